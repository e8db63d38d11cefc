-- sde/PipeSDE.db, part 010 (ZenroZo.DataExp): the pipe classes sit in feature datasets, one per pipe kind (SDE.JS, SDE.RQ, the planned
-- pipes SDE.GH made by sde/029_Planning.sql),
-- since the graphic backup (FormExportFileGDB), its restores (FormRestorGDB, FormRestorMdb) and the MDB output
-- (Form_XMExpMdb) copy whole feature datasets; DataSetList (oracle/010_DataExp.sql) names them. 唯一标识: the field in
-- which the MDB output numbers each pipe feature it writes, and by which 数据入库's 按范围更新 (007 NewDataInspectGX) finds
-- the stored feature of a submitted one: each feature's OBJECTID.
CREATE TABLE GDB_FeatureDatasets (DatasetName TEXT(255), TableName TEXT(255));
INSERT INTO GDB_FeatureDatasets VALUES ('SDE.JS', 'SDE.SSPOINT_QDGX'), ('SDE.JS', 'SDE.SSLINE_QDGX'),
  ('SDE.RQ', 'SDE.TRPOINT_QDGX'), ('SDE.RQ', 'SDE.TRLINE_QDGX'), ('SDE.GH', 'SDE.GHPOINT_QDGX'), ('SDE.GH', 'SDE.GHLINE_QDGX');
ALTER TABLE "SDE.SSPOINT_QDGX" ADD COLUMN 唯一标识 INTEGER;
ALTER TABLE "SDE.SSLINE_QDGX" ADD COLUMN 唯一标识 INTEGER;
ALTER TABLE "SDE.TRPOINT_QDGX" ADD COLUMN 唯一标识 INTEGER;
ALTER TABLE "SDE.TRLINE_QDGX" ADD COLUMN 唯一标识 INTEGER;
UPDATE "SDE.SSPOINT_QDGX" SET 唯一标识 = OBJECTID;
UPDATE "SDE.SSLINE_QDGX" SET 唯一标识 = OBJECTID;
UPDATE "SDE.TRPOINT_QDGX" SET 唯一标识 = OBJECTID;
UPDATE "SDE.TRLINE_QDGX" SET 唯一标识 = OBJECTID;
