-- Project/temp/data.mdb, part 029 (run after data.mdb.sql): the fire stations' class of sde/029_Network.sql, no rows.
CREATE TABLE XFZ_QDGX (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, XFZMC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('XFZ_QDGX', 'SHAPE', 1, 0);
