-- sde/PipeSDE.db: the history classes of the sample's pipe classes that 数据入库 (007 NewDataInspectGX.GetGxGroupList) opens
-- beside each class it imports into, "H_" + the class name: a feature an import replaces or deletes is kept there when
-- history is ticked (HandleHistory: the class's fields, 数据类型 the reason, ENDTIME the import time). No rows.
CREATE TABLE "SDE.H_SSPOINT_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 井底深 DOUBLE, 偏心井点号 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14), 唯一标识 INTEGER, SUBSID TEXT(50), 数据类型 TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('SDE.H_SSPOINT_QDGX', 'SHAPE', 1, 0);
CREATE VIEW "H_SSPOINT_QDGX" AS SELECT * FROM "SDE.H_SSPOINT_QDGX";
CREATE TABLE "SDE.H_SSLINE_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 起点高程 DOUBLE, 终点高程 DOUBLE, 管径 TEXT(20), 材质 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 建设日期 TEXT(10), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14), 唯一标识 INTEGER, 数据类型 TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('SDE.H_SSLINE_QDGX', 'SHAPE', 3, 0);
CREATE VIEW "H_SSLINE_QDGX" AS SELECT * FROM "SDE.H_SSLINE_QDGX";
CREATE TABLE "SDE.H_TRPOINT_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 管点编号 TEXT(20), 物探点号 TEXT(20), 特征 TEXT(20), 附属物 TEXT(20), X坐标 DOUBLE, Y坐标 DOUBLE, 地面高程 DOUBLE, 井底深 DOUBLE, 偏心井点号 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14), 唯一标识 INTEGER, 数据类型 TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('SDE.H_TRPOINT_QDGX', 'SHAPE', 1, 0);
CREATE VIEW "H_TRPOINT_QDGX" AS SELECT * FROM "SDE.H_TRPOINT_QDGX";
CREATE TABLE "SDE.H_TRLINE_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 起点埋深 DOUBLE, 终点埋深 DOUBLE, 起点高程 DOUBLE, 终点高程 DOUBLE, 管径 TEXT(20), 材质 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), 道路名称 TEXT(50), 权属单位 TEXT(50), 探测单位 TEXT(50), 工程编号 TEXT(20), 建设日期 TEXT(10), 要素代码 TEXT(10), STARTTIME TEXT(14), ENDTIME TEXT(14), 唯一标识 INTEGER, 数据类型 TEXT(20));
INSERT INTO GDB_GeomColumns VALUES ('SDE.H_TRLINE_QDGX', 'SHAPE', 3, 0);
CREATE VIEW "H_TRLINE_QDGX" AS SELECT * FROM "SDE.H_TRLINE_QDGX";
