-- oracle/PipeCheck.db, part 010 (ZenroZo.DataExp): the tables the CAD and point/line-table exports read.
-- comparison: per SDE layer (SHPLAYERNAME) and code (SHPCODE) the DWG layer, block (ENTITYNAME) and colours
--   ("R,G,B" or an AutoCAD colour index), line width and DGN colour; rows with SHPLAYERNAME '背景' are the fallback.
--   Part 006 creates this table with two columns only, so this file must run before 006_DataVersion.sql.
-- pipe_cadlaber: which fields label which DWG layer (TYPE 点/线), per user (SYSUSER).
-- check_pipelayerconver / check_pipefieldconver: the point/line-table (.mdb) layer and field mapping; the sample's rows
--   are in 094_PLOutputs.sql. An installation fills the others with its own settings.
CREATE TABLE IF NOT EXISTS COMPARISON (SHPLAYERNAME VARCHAR2(100), SHPCODE VARCHAR2(50), DATABASEID VARCHAR2(20),
  SHPLAYERTYPE VARCHAR2(20), ENTITYNAME VARCHAR2(100), DWGLAYERNAME VARCHAR2(100), BLOCKCOLOR VARCHAR2(20),
  LINECOLOR VARCHAR2(20), HATCHCOLOR VARCHAR2(20), LWIDTH NUMBER, DGNCOLOR VARCHAR2(20));
CREATE TABLE IF NOT EXISTS pipe_cadlaber (CADLAYER VARCHAR2(100), FIELD VARCHAR2(100), TYPE VARCHAR2(10), SYSUSER VARCHAR2(50));
CREATE TABLE IF NOT EXISTS check_pipelayerconver (TAGETLAYER VARCHAR2(100), SOURCELAYER VARCHAR2(100));
CREATE TABLE IF NOT EXISTS check_pipefieldconver (LAYERNAME VARCHAR2(100), TFIELD VARCHAR2(100), SFIELD VARCHAR2(100));
-- user_tables: Oracle's list of the connected user's tables, which the business-data backup (FormBacDmp) reads;
--   here the tables of this file.
CREATE VIEW IF NOT EXISTS USER_TABLES AS SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%';
-- DataSetList: the feature datasets of the SDE sample (sde/PipeSDE.db, see data/sde/010_DataExp.sql), without the SDE
--   prefix, that the graphic restores bring back: the pipes JS, RQ, GH, the rain network PS (sde/094_Drainage.sql) and
--   the roads ROADNET (sde/029_GeometricNetwork.sql).
CREATE TABLE IF NOT EXISTS DataSetList (DATASETFULLNAME VARCHAR2(100));
INSERT INTO DataSetList VALUES ('JS');
INSERT INTO DataSetList VALUES ('RQ');
INSERT INTO DataSetList VALUES ('GH');
INSERT INTO DataSetList VALUES ('PS');
INSERT INTO DataSetList VALUES ('ROADNET');
