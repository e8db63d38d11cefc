-- Project/专业管线数据模版.mdb: the template personal geodatabase of 023's 专业数据输出 (ExportZYHandler): for each SDE class
-- that PIPE_ZY_LAYERS maps (oracle/094_PLOutputs.sql), the class named by its DESLAYERNAME, in a feature dataset, with the
-- fields PIPE_ZY_FIELDSRELATION fills, no rows; the output gets a copy of each class (and its dataset) and the features.
-- Kept like every personal geodatabase of this program (stubs/ESRI.ArcGIS/DataSourcesGDB/AccessWorkspace.cs).
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);
CREATE TABLE GDB_FeatureDatasets (DatasetName TEXT(255), TableName TEXT(255));
CREATE TABLE GDB_ObjectClasses (Name TEXT(255), AliasName TEXT(255));

CREATE TABLE JS_POINT (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), 地面高程 DOUBLE,
    权属单位 TEXT(50), 数据来源 TEXT(20));
CREATE TABLE JS_LINE (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点编号 TEXT(20), 终点编号 TEXT(20), 管径 TEXT(20), 材质 TEXT(20),
    埋设日期 TEXT(10), 权属单位 TEXT(50), 管长 DOUBLE, 数据来源 TEXT(20));
CREATE TABLE RQ_POINT (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), 地面高程 DOUBLE,
    权属单位 TEXT(50), 数据来源 TEXT(20));
CREATE TABLE RQ_LINE (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点编号 TEXT(20), 终点编号 TEXT(20), 管径 TEXT(20), 材质 TEXT(20),
    埋设日期 TEXT(10), 权属单位 TEXT(50), 管长 DOUBLE, 数据来源 TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('JS_POINT', 'SHAPE', 1, 0);
INSERT INTO GDB_GeomColumns VALUES ('JS_LINE', 'SHAPE', 3, 0);
INSERT INTO GDB_GeomColumns VALUES ('RQ_POINT', 'SHAPE', 1, 0);
INSERT INTO GDB_GeomColumns VALUES ('RQ_LINE', 'SHAPE', 3, 0);
INSERT INTO GDB_FeatureDatasets VALUES ('给水', 'JS_POINT');
INSERT INTO GDB_FeatureDatasets VALUES ('给水', 'JS_LINE');
INSERT INTO GDB_FeatureDatasets VALUES ('燃气', 'RQ_POINT');
INSERT INTO GDB_FeatureDatasets VALUES ('燃气', 'RQ_LINE');
INSERT INTO GDB_ObjectClasses VALUES ('JS_POINT', '给水管点');
INSERT INTO GDB_ObjectClasses VALUES ('JS_LINE', '给水管线');
INSERT INTO GDB_ObjectClasses VALUES ('RQ_POINT', '燃气管点');
INSERT INTO GDB_ObjectClasses VALUES ('RQ_LINE', '燃气管线');
