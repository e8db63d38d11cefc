-- Project/temp/data.mdb, part 029's design aid (run after data.mdb.sql): the planned-pipe classes of the SDE sample
-- (data/sde/029_Planning.sql) by their names without the owner, with no rows, for the default map's 规划管线/规划管点 layers.
CREATE TABLE GHLINE_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点点号 TEXT(20), 终点点号 TEXT(20), 管径 TEXT(20), 埋设方式 TEXT(20), 压力值 TEXT(20), PIPETYPE TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('GHLINE_QDGX', 'SHAPE', 3, 0);
CREATE TABLE GHPOINT_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 物探点号 TEXT(20), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('GHPOINT_QDGX', 'SHAPE', 1, 0);
