-- Project/temp/data.mdb: the blocks class (街坊区域, data/sde/011_RalveDex.sql) by its name without the owner, with no rows,
-- for the layer 街坊区域 of Project/默认.mxd (pointed at the SDE class when the document is opened).
CREATE TABLE 街坊区域 (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, ID INTEGER, MC TEXT(50), STARTTIME TEXT(14), ENDTIME TEXT(14));
INSERT INTO GDB_GeomColumns VALUES ('街坊区域', 'SHAPE', 4, 0);
