-- Project/temp/data.mdb: the personal geodatabase that the program's saved map documents refer to (017 SystemApp.SaveLastMxd,
-- 023 RestorNew point a map's layers at it; Global.setDataSource points each of its layers back at the SDE feature class
-- of the same name when a document is opened, as 打开默认地图 does with Project/默认.mxd). It holds the classes of the
-- sample SDE geodatabase (data/sde/PipeSDE.sql) by their names without the owner, with no rows. Kept like every personal
-- geodatabase of this program (stubs/ESRI.ArcGIS/DataSourcesGDB/AccessWorkspace.cs).
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);
CREATE TABLE SSPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 井底深 DOUBLE, 偏心井点号 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SSPOINT_QDGX', 'SHAPE', 1, 0);
CREATE TABLE SSLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 起点高程 DOUBLE, 终点高程 DOUBLE, 管径 TEXT(20), 材质 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 建设日期 TEXT(10), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SSLINE_QDGX', 'SHAPE', 3, 0);
CREATE TABLE TRPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 井底深 DOUBLE, 偏心井点号 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('TRPOINT_QDGX', 'SHAPE', 1, 0);
CREATE TABLE TRLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 起点高程 DOUBLE, 终点高程 DOUBLE, 管径 TEXT(20), 材质 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 建设日期 TEXT(10), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('TRLINE_QDGX', 'SHAPE', 3, 0);
CREATE TABLE INDEX500 (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, TFH TEXT(20), TFMC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('INDEX500', 'SHAPE', 4, 0);
CREATE TABLE ROAD (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, ROADCODE TEXT(20), ROADNAME TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('ROAD', 'SHAPE', 3, 0);
CREATE TABLE GCFW (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 工程编号 TEXT(20), 工程名称 TEXT(100), 工程地点 TEXT(100), 管线种类 TEXT(20), 任务描述 TEXT(255), 勘测单位 TEXT(50), 测量员 TEXT(20), 检查员 TEXT(20), 绘图员 TEXT(20), 测量时间 TEXT(10), 坐标系统 TEXT(20), 高程基准 TEXT(20), 建设单位 TEXT(50), 权属单位 TEXT(50), 监理单位 TEXT(50), 更新日期 TEXT(10), 更新人员 TEXT(20), 备注 TEXT(255), 调用时间 TEXT(20), 调用人员 TEXT(20), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('GCFW', 'SHAPE', 4, 0);
CREATE TABLE DW (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, DWMC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('DW', 'SHAPE', 1, 0);
CREATE TABLE BOUA (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, MC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('BOUA', 'SHAPE', 4, 0);
