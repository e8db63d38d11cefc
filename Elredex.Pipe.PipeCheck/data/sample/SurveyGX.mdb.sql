-- sample/SurveyGX.mdb: the sample survey's clean gas kind (Survey.mdb's RQPOINT Q1, Q2 and RQLINE Q1-Q2) as 数据入库 (023
-- MDBImport, 007 NewDataInspectGX) takes a survey: a personal geodatabase (an SQLite file, see
-- sysdata/管线数据_GIS_basic.mdb.sql) whose classes are named as the SDE classes they go into (the gas kind TR:
-- TRPOINT_QDGX, TRLINE_QDGX, layerlist LAYERFULLNAME), with the SDE's field names, the shapes at the survey's X坐标/Y坐标,
-- 唯一标识 empty (a new feature: no stored OBJECTID to match) and 更新状态, which the import reads of each feature.
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);
CREATE TABLE TRPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20),
    X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 唯一标识 INTEGER, 更新状态 TEXT(10));
INSERT INTO GDB_GeomColumns VALUES ('TRPOINT_QDGX', 'SHAPE', 1, 0);
INSERT INTO TRPOINT_QDGX VALUES (1, X'010100000000000000005490400000000000F08E40', 'Q1', 'Q1', '直通', 1045, 990, 10, NULL, ''); -- POINT (1045 990)
INSERT INTO TRPOINT_QDGX VALUES (2, X'010100000000000000005490400000000000908F40', 'Q2', 'Q2', '直通', 1045, 1010, 10, NULL, ''); -- POINT (1045 1010)
CREATE TABLE TRLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 材质 TEXT(20),
    管径 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 唯一标识 INTEGER, 更新状态 TEXT(10));
INSERT INTO GDB_GeomColumns VALUES ('TRLINE_QDGX', 'SHAPE', 3, 0);
INSERT INTO TRLINE_QDGX VALUES (1, X'01020000000200000000000000005490400000000000F08E4000000000005490400000000000908F40', 'Q1', 'Q2', 'PE', '100', 1.0, 1.0, NULL, ''); -- LINESTRING (1045 990, 1045 1010)
