-- Sample survey database (a 给水 JS point table and line table, a 燃气 RQ point table and line table), for tries and the
-- tests of part 025. The gas line Q1-Q2 crosses the water line J2-J3 at (1045, 1000): 碰撞检查 lists that pair on the map
-- 管线成图 makes (all depths are 2D, so it is a 垂直净距不符合标准 row). The gas tables are clean: they match the structure
-- template and the system database's rules check kind JS only.
-- Planted faults, as the system database's rules (sysdata/CheckRules.sql) and the structure template
-- (sysdata/点线表标准模版.mdb.sql) find them:
--   attributes: point J3 has no 特征 (rule 1); point number J2 occurs twice (rule 2); line J2-J3 is of
--     material 木头, not in 材质代码表 (rule 3); line J2-J1 repeats J1-J2 (rule 4); line J3-J4 is 200 m long
--     (rule 5, limit 100); line J3-J4 has no 管径, whose rule 6 is switched off (so it is not listed); line
--     J1-J2 starts 0.3 m deep, outside 0.5-3 (rule 7).
--   structure: JSPOINT lacks 备注 and has 地面高程 as INTEGER (template: DOUBLE); JSLINE has an extra field
--     临时; table TEMP is not in the template.
-- Point numbers: lines name their ends by the survey point number 物探点号 (起始点号/终止点号), the field that the
-- system database's 成图字段映射表 (一般管点主字段, 一般管线起点点号/终点点号) and 特殊参数对照表 name; 管点编号 holds
-- the same numbers here.
CREATE TABLE JSPOINT (管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 INTEGER);
INSERT INTO JSPOINT VALUES ('J1', 'J1', '直通', 1000, 1000, 10);
INSERT INTO JSPOINT VALUES ('J2', 'J2', '三通', 1030, 1000, 10);
INSERT INTO JSPOINT VALUES ('J3', 'J3', '', 1060, 1000, 10);
INSERT INTO JSPOINT VALUES ('J4', 'J4', '直通', 1060, 1200, 10);
INSERT INTO JSPOINT VALUES ('J2', 'J2', '直通', 1030, 1010, 10);

CREATE TABLE JSLINE (起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20), 管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 临时 TEXT(20));
INSERT INTO JSLINE VALUES ('J1', 'J2', '铸铁', '200', 0.3, 1.2, '');
INSERT INTO JSLINE VALUES ('J2', 'J3', '木头', '200', 1.2, 1.2, '');
INSERT INTO JSLINE VALUES ('J3', 'J4', '铸铁', '', 1.2, 1.2, '');
INSERT INTO JSLINE VALUES ('J2', 'J1', '铸铁', '200', 1.2, 1.2, '');

-- The catalog's auxiliary point/line and point/line note tables (table names as 特殊参数对照表 gives them), with the
-- fields the checks read from them.
CREATE TABLE RQPOINT (管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 备注 TEXT(50));
INSERT INTO RQPOINT VALUES ('Q1', 'Q1', '直通', 1045, 990, 10, '');
INSERT INTO RQPOINT VALUES ('Q2', 'Q2', '直通', 1045, 1010, 10, '');

CREATE TABLE RQLINE (起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20), 管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE);
INSERT INTO RQLINE VALUES ('Q1', 'Q2', 'PE', '100', 1.0, 1.0);

CREATE TABLE JSAUXPOINT (辅助点管点编号 TEXT(20), X DOUBLE, Y DOUBLE);
INSERT INTO JSAUXPOINT VALUES ('F1', 1015, 1005);

CREATE TABLE JSAUXLINE (辅助线起点编号 TEXT(20), 辅助线终点编号 TEXT(20));
INSERT INTO JSAUXLINE VALUES ('F1', 'J1');

CREATE TABLE JSPOINTNOTE (点注记内容字段 TEXT(50), X坐标 DOUBLE, Y坐标 DOUBLE);
INSERT INTO JSPOINTNOTE VALUES ('J1', 1000, 1003);

CREATE TABLE JSLINENOTE (线注记内容字段 TEXT(50), X坐标 DOUBLE, Y坐标 DOUBLE);
INSERT INTO JSLINENOTE VALUES ('DN200 铸铁', 1015, 1003);

CREATE TABLE AREA (Area_No TEXT(20), Sur_Date TEXT(20), Db_Date TEXT(20), E_Code TEXT(20));
INSERT INTO AREA VALUES ('A001', '2024-05-01', '2024-05-20', 'E01');

CREATE TABLE TEMP (说明 TEXT(50));
