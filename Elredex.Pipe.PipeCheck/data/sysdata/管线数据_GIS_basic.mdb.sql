-- sysdata/管线数据_GIS_basic.mdb: the template personal geodatabase that part 025 PipeMap copies to the user's
-- chosen file and fills (an SQLite file read by the ArcGIS stand-in, stubs/ESRI.ArcGIS/DataSourcesGDB/AccessWorkspace.cs:
-- a feature class is a table with OBJECTID, a WKB geometry column and its attribute columns; GDB_GeomColumns names
-- each class's geometry column, its shape type (esriGeometryType: 1 point, 3 polyline) and whether it has Z;
-- GDB_ObjectClasses gives each class its alias name).
-- Only the classes and fields PipeMap writes for the sample's pipe codes JS and RQ: the 表名对照表 targets of JSLINE and
-- RQLINE (JSLINE_QDGX, RQLINE_QDGX) and their point classes, the 点表/线表字段对照表 target fields, and the ID fields
-- that PipeMap's locate and select calls query (管点编号, 起始点号, 终止点号). 025 PipeCollision (碰撞检查) checks the
-- line classes, told by an alias holding 管线, and reads their S_Point/E_Point (no field map fills them: see PipeMap.sql).
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);
CREATE TABLE GDB_ObjectClasses (Name TEXT(255), AliasName TEXT(255));

CREATE TABLE JSPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20),
    X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE);
INSERT INTO GDB_GeomColumns VALUES ('JSPOINT_QDGX', 'SHAPE', 1, 0);
INSERT INTO GDB_ObjectClasses VALUES ('JSPOINT_QDGX', '给水管点');

CREATE TABLE JSLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20),
    管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, S_Point TEXT(20), E_Point TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('JSLINE_QDGX', 'SHAPE', 3, 0);
INSERT INTO GDB_ObjectClasses VALUES ('JSLINE_QDGX', '给水管线');

CREATE TABLE RQPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20),
    X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE);
INSERT INTO GDB_GeomColumns VALUES ('RQPOINT_QDGX', 'SHAPE', 1, 0);
INSERT INTO GDB_ObjectClasses VALUES ('RQPOINT_QDGX', '燃气管点');

CREATE TABLE RQLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20),
    管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, S_Point TEXT(20), E_Point TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('RQLINE_QDGX', 'SHAPE', 3, 0);
INSERT INTO GDB_ObjectClasses VALUES ('RQLINE_QDGX', '燃气管线');
