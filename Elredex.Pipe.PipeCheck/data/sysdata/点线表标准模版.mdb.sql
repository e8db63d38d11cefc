-- Structure template of the survey tables (part 025 NewPipeDBCheck.CheckTableSchema compares every table,
-- field, type and text length of the checked database with it).
CREATE TABLE JSPOINT (管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 备注 TEXT(50));
CREATE TABLE JSLINE (起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20), 管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE);
CREATE TABLE RQPOINT (管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 备注 TEXT(50));
CREATE TABLE RQLINE (起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20), 管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE);
CREATE TABLE JSAUXPOINT (辅助点管点编号 TEXT(20), X DOUBLE, Y DOUBLE);
CREATE TABLE JSAUXLINE (辅助线起点编号 TEXT(20), 辅助线终点编号 TEXT(20));
CREATE TABLE JSPOINTNOTE (点注记内容字段 TEXT(50), X坐标 DOUBLE, Y坐标 DOUBLE);
CREATE TABLE JSLINENOTE (线注记内容字段 TEXT(50), X坐标 DOUBLE, Y坐标 DOUBLE);
CREATE TABLE AREA (Area_No TEXT(20), Sur_Date TEXT(20), Db_Date TEXT(20), E_Code TEXT(20));
