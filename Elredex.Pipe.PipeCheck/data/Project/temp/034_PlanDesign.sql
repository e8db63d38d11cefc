-- Project/temp/data.mdb, part 034's plan design (规划设计, 022 frmPlanDesign): a planned water-pipe pair, its line class
-- named GH_... (the plan layers frmPlanDesign offers; opening the map leaves GH_ layers in this local geodatabase, see 017
-- Global.setDataSource) and its point class by LINE -> POINT, both in one feature dataset (the edit session is taken from
-- it). Empty: the plan tools add the rows.
CREATE TABLE GH_JSLINE_GX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 管径 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), PIPETYPE TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('GH_JSLINE_GX', 'SHAPE', 3, 0);
CREATE TABLE GH_JSPOINT_GX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 物探点号 TEXT(20), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('GH_JSPOINT_GX', 'SHAPE', 1, 0);
CREATE TABLE GDB_FeatureDatasets (DatasetName TEXT(255), TableName TEXT(255));
INSERT INTO GDB_FeatureDatasets VALUES ('GH_JS', 'GH_JSLINE_GX'), ('GH_JS', 'GH_JSPOINT_GX');
