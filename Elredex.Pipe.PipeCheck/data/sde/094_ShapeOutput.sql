-- sde/PipeSDE.db, SHAPE格式输出 (010 DCIC_Exp2SHP.OutputData): it opens each ticked layer's class in the SDE workspace by
-- the layer's name for it, and the default map's plan layers 规划给水管点 / 规划给水管线 (kept in Project/temp/data.mdb, see
-- 017 Global.setDataSource) name GH_JSPOINT_GX / GH_JSLINE_GX: the same classes here, empty as there.
CREATE TABLE "SDE.GH_JSLINE_GX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 管径 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), PIPETYPE TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SDE.GH_JSLINE_GX', 'SHAPE', 3, 0);
CREATE VIEW "GH_JSLINE_GX" AS SELECT * FROM "SDE.GH_JSLINE_GX";
CREATE TABLE "SDE.GH_JSPOINT_GX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 物探点号 TEXT(20), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SDE.GH_JSPOINT_GX', 'SHAPE', 1, 0);
CREATE VIEW "GH_JSPOINT_GX" AS SELECT * FROM "SDE.GH_JSPOINT_GX";
