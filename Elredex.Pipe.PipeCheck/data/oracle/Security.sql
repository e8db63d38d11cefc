-- Security tables of the login (030 Elredex.Framework.Modules AdminProxy/OrgProxy/LogDao, see its DAL/SecurityDb.cs),
-- in the same file as the other Oracle-side tables (oracle/PipeCheck.db).
-- Accounts: administrator admin/admin (scope 1); person zhangsan/123456; person lisi/123456 is disabled (STATE 1).
-- Their passwords are those of the same-named users in SECURITY_USER (012_Security.sql), which 修改密码 changes.
CREATE TABLE SYS_ADMIN (ACCOUNT VARCHAR2(50), SCOPE VARCHAR2(10));
INSERT INTO SYS_ADMIN VALUES ('admin', '1');

CREATE TABLE SYS_PERSON (ID VARCHAR2(40), ACCOUNT VARCHAR2(50), STATE NUMBER);
INSERT INTO SYS_PERSON VALUES ('1', 'zhangsan', 0);
INSERT INTO SYS_PERSON VALUES ('2', 'lisi', 1);

-- A system's ribbon document (XMLDOC: the ribbon XML text); rows go with that XML.
CREATE TABLE SYS_SYSTEM (ID VARCHAR2(40), XMLDOC CLOB);

-- The functions (ribbon node 编号) a person may use in a system; rows go with the ribbon XML.
CREATE TABLE SYS_PERSON_FUNCTION (PERSONID VARCHAR2(40), SYSTEMID VARCHAR2(40), FUNCTIONID VARCHAR2(40));

-- The operation log (written at login).
CREATE TABLE SYS_LOG (USERNAME VARCHAR2(50), SYSTEMID VARCHAR2(40), FUNCTIONID VARCHAR2(40), LOGTYPE VARCHAR2(50),
    OPERATIONDESC VARCHAR2(255), COMPUNAME VARCHAR2(100), IPADDRESS VARCHAR2(50), LOGTIME DATE);
