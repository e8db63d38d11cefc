-- sde/PipeSDE.db, part 029's network analyses (run after sde/PipeSDE.sql): the valves and the hydrant of the water
-- network, the fire stations, and the end time that marks the pipes' current rows as 029's code reads them.

-- The code marks a current row with the end time '99999999999999' (006 VersionManager and 008 write it; 029's network
-- build, picks and valve settings select by it); the sample's current pipe rows take it.
UPDATE "SDE.SSPOINT_QDGX" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99999999999999';
UPDATE "SDE.SSLINE_QDGX" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99999999999999';
UPDATE "SDE.TRPOINT_QDGX" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99999999999999';
UPDATE "SDE.TRLINE_QDGX" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99999999999999';

-- Valves (要素代码 5103) at J2 and J4 on the water main, the hydrant (5104) at J6 on the branch: a burst on J3-J4 is
-- shut off by the valves at J2 and J4 (COMPARISON names the codes, oracle/029_PipeTools.sql).
UPDATE "SDE.SSPOINT_QDGX" SET 附属物 = '阀门井' WHERE 物探点号 = 'J4';
UPDATE "SDE.SSPOINT_QDGX" SET 要素代码 = '5103' WHERE 附属物 = '阀门井';
UPDATE "SDE.SSPOINT_QDGX" SET 要素代码 = '5104' WHERE 附属物 = '消防栓';

-- Fire stations (map layer 消防站 in Project/默认.mxd); XFZMC is their name field (sysvalueset XFZName).
CREATE TABLE "SDE.XFZ_QDGX" (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, XFZMC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('SDE.XFZ_QDGX', 'SHAPE', 1, 0);
CREATE VIEW "XFZ_QDGX" AS SELECT * FROM "SDE.XFZ_QDGX";
INSERT INTO "SDE.XFZ_QDGX" VALUES (1, X'010100000000000000C0B3E34000000000808ADD40', '城东消防站', '20200101000000', '99999999999999'); -- POINT (40350 30250)
INSERT INTO "SDE.XFZ_QDGX" VALUES (2, X'010100000000000000408EE340000000000051DD40', '解放路消防站', '20200101000000', '99999999999999'); -- POINT (40050 30020)
