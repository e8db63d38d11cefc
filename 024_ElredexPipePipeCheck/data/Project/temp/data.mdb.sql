-- Project/temp/data.mdb: an empty personal geodatabase, which the graphic restores of part 010 (FormRestorGDB,
-- FormRestorMdb, Global.setDataSource) open while they replace the SDE data.
CREATE TABLE GDB_GeomColumns (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER);
