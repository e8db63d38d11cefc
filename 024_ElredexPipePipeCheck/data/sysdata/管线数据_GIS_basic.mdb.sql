-- sysdata/管线数据_GIS_basic.mdb: the template personal geodatabase that part 025 PipeMap copies to the user's
-- chosen file and fills (an SQLite file read by the ArcGIS stand-in, stubs/ESRI.ArcGIS/DataSourcesGDB/AccessWorkspace.cs:
-- a feature class is a table with OBJECTID, a WKB geometry column and its attribute columns; GDB_GeomColumns names
-- each class's geometry column, its shape type (esriGeometryType: 1 point, 3 polyline) and whether it has Z).
-- Only the classes and fields PipeMap writes for the sample's pipe code JS: the 表名对照表 target of JSLINE
-- (JSLINE_QDGX) and its point class (JSPOINT_QDGX), the 点表/线表字段对照表 target fields, and the ID fields that
-- PipeMap's locate and select calls query (管点编号, 起始点号, 终止点号).
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);

CREATE TABLE JSPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20),
    X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE);
INSERT INTO GDB_GeomColumns VALUES ('JSPOINT_QDGX', 'SHAPE', 1, 0);

CREATE TABLE JSLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起始点号 TEXT(20), 终止点号 TEXT(20), 材质 TEXT(20),
    管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE);
INSERT INTO GDB_GeomColumns VALUES ('JSLINE_QDGX', 'SHAPE', 3, 0);
