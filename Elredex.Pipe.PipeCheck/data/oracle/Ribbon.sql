-- oracle/PipeCheck.db: the ribbon document of system 1, read after a login (021 GlobalBusinessHandler.GetBarDocument
-- through 030 OrgProxy.GetSystemXmlDocument) instead of the configured XML file. It is the program's own
-- Config/RibbonMainFormUI.xml (sqlite3 runs in Elredex.Pipe.PipeCheck/). An administrator gets the whole document;
-- a person gets the nodes whose 编号 are among his functions: zhangsan may use the page 管线检查 (10) and its tools.
INSERT INTO SYS_SYSTEM VALUES ('1', CAST(readfile('Config/RibbonMainFormUI.xml') AS TEXT));
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '10');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1001');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1002');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1003');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1004');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1005');
INSERT INTO SYS_PERSON_FUNCTION VALUES ('1', '1', '1006');
