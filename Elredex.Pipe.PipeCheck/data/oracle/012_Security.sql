-- Users, roles, rights and the operation log of part 012 AlsaRel (ManageModul, Manger, its forms), in the
-- Oracle-side database (oracle/PipeCheck.db); run after PipeCheck.db.sql (sysvalueset).
CREATE TABLE SECURITY_USER (USER_ID NUMBER, USER_NAME VARCHAR2(50), USER_PWD VARCHAR2(50), USER_CREATETIME VARCHAR2(30),
    USER_LASTLOGINTIME VARCHAR2(30), USER_MODIFYTIME VARCHAR2(30), USER_DEPARTMENT VARCHAR2(100),
    USER_DESCRIPTION VARCHAR2(255), USER_ENABLEFLAG NUMBER, USER_DEFAULTPROJECT VARCHAR2(2000));
CREATE TABLE SECURITY_ROLE (ROLE_ID NUMBER, ROLE_NAME VARCHAR2(50), ROLE_DESCRIPTION VARCHAR2(255));
CREATE TABLE SECURITY_USER_ROLE (USER_ID NUMBER, ROLE_ID NUMBER);
-- RIGHT_TYPE: 1 command, 2-5 layer read/write/export/print, 6 region (AlsaRel.PublicModul.enumRightType).
CREATE TABLE SECURITY_RIGHT (RIGHT_ID NUMBER, RIGHT_NAME VARCHAR2(100), RIGHT_DESCRIPTION VARCHAR2(255), LINKOBJECT VARCHAR2(255),
    RIGHT_TYPE NUMBER, ENABLE_FLAG NUMBER, DATABASEID VARCHAR2(20));
-- RIGHT_ID holds a right id, or "top@id" as FormRightList and Manger.LoadUserRight write and read it.
CREATE TABLE SECURITY_USER_RIGHT (USER_ID NUMBER, RIGHT_ID VARCHAR2(40), ENABLE_FLAG NUMBER);
CREATE TABLE SECURITY_ROLE_RIGHT (ROLE_ID NUMBER, RIGHT_ID NUMBER, ENABLE_FLAG NUMBER);
-- The corner points of a region right (ManageModul.AddRegionRight / FindRegionRightByID / DeleteRegionRight).
CREATE TABLE SECURITY_REGIONRIGHT (RIGHT_ID NUMBER, POINTORDER NUMBER, X NUMBER, Y NUMBER);
-- Points with arc angles (ManageModul.WriteToDB).
CREATE TABLE SECURITY_REGION_RIGHT (REGIONRIGHT_ID NUMBER, POINTORDER NUMBER, X NUMBER, Y NUMBER, ANGLE NUMBER);
CREATE TABLE SECURITY_LOGGER (LOGID NUMBER, USERLOG VARCHAR2(50), COMPUTERLOG VARCHAR2(100), DATELOG VARCHAR2(30),
    EVENTLOG VARCHAR2(255), IPLOG VARCHAR2(50));

-- The login/rights/log web services (ManageModul.checkuser, getUserRight, WriteLog): none is had; the settings
-- point at this machine, where nothing answers, so every call is refused.
INSERT INTO sysvalueset VALUES ('LoginCheckIP', 'http://127.0.0.1:18080');
INSERT INTO sysvalueset VALUES ('GetRightsIp', 'http://127.0.0.1:18080');

-- The accounts of the login (Security.sql) as users of the security screens (application menu 修改密码 ... 日志管理),
-- under the id the main window gives the user logged in (Global.CurUser:
-- the person's ID; 0 for the administrator), their roles, and the command rights of pipe database 1 (LINKOBJECT '0':
-- a ribbon page; else the id of its page).
INSERT INTO SECURITY_USER (USER_ID, USER_NAME, USER_PWD, USER_CREATETIME, USER_DEPARTMENT, USER_ENABLEFLAG) VALUES (0, 'admin', 'admin', '2024-01-01 08:00:00', '信息中心', 1);
INSERT INTO SECURITY_USER (USER_ID, USER_NAME, USER_PWD, USER_CREATETIME, USER_DEPARTMENT, USER_ENABLEFLAG) VALUES (1, 'zhangsan', '123456', '2024-01-01 08:00:00', '检测部', 1);
INSERT INTO SECURITY_USER (USER_ID, USER_NAME, USER_PWD, USER_CREATETIME, USER_DEPARTMENT, USER_ENABLEFLAG) VALUES (2, 'lisi', '123456', '2024-01-01 08:00:00', '检测部', 0);
INSERT INTO SECURITY_ROLE VALUES (1, '系统管理员', '管理用户、角色与权限');
INSERT INTO SECURITY_ROLE VALUES (2, '检查员', '管线数据检查');
INSERT INTO SECURITY_USER_ROLE VALUES (0, 1);
INSERT INTO SECURITY_USER_ROLE VALUES (1, 2);
INSERT INTO SECURITY_RIGHT VALUES (1, '管线检查', '管线检查', '0', 1, 1, '1');
INSERT INTO SECURITY_RIGHT VALUES (2, 'OpenPipeDatabaseCommand', '打开点线表', '1', 1, 1, '1');
INSERT INTO SECURITY_RIGHT VALUES (3, 'PropertyCheckCommand', '属性检查', '1', 1, 1, '1');
INSERT INTO SECURITY_RIGHT VALUES (4, '地图工程', '地图工程', '0', 1, 1, '1');
INSERT INTO SECURITY_RIGHT VALUES (5, 'OpenProjectClass', '打开工程', '4', 1, 1, '1');
INSERT INTO SECURITY_RIGHT VALUES (6, 'MapPrint', '地图打印', '0', 1, 1, '1');
-- A person may change his own password (menu item 修改密码).
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '90');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '9001');
