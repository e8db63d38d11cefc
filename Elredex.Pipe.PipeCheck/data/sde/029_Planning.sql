-- sde/PipeSDE.db, part 029's design aid (辅助设计, run after PipeSDE.sql): the planned pipes it draws (sysvalueset GHLineName
-- names the line class; its point class is the name with LINE -> POINT). Empty: the design aid adds the rows in an edit
-- session (008 Common: STARTTIME the edit time, ENDTIME '99999999999999' while current). Fields by the standard names,
-- except the pipe kind PIPETYPE (管线类型 in fieldlist, on lines and points), which the data move (数据迁移) sorts by.
CREATE TABLE "SDE.GHLINE_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 管径 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), PIPETYPE TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SDE.GHLINE_QDGX', 'SHAPE', 3, 0);
CREATE VIEW "GHLINE_QDGX" AS SELECT * FROM "SDE.GHLINE_QDGX";
CREATE TABLE "SDE.GHPOINT_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 物探点号 TEXT(20), PIPETYPE TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SDE.GHPOINT_QDGX', 'SHAPE', 1, 0);
CREATE VIEW "GHPOINT_QDGX" AS SELECT * FROM "SDE.GHPOINT_QDGX";

-- 横断面分析 (HDMToolNew) draws a road's cross-section from its 道路断面结构 (lanes left to right: p 人行道, b 非机动车道,
-- a 机动车道, g 绿化带, each with its width in metres): both sample roads are 30 m wide.
ALTER TABLE "SDE.LRCL" ADD COLUMN 道路断面结构 TEXT(50);
UPDATE "SDE.LRCL" SET 道路断面结构 = 'p4b3a8a8b3p4';
