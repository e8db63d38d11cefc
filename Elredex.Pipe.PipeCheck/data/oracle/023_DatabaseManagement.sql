-- oracle/PipeCheck.db, part 023 (Elredex.Pipe.DatabaseManagement.Plugin): the tables its commands read.
-- pipe_pllaberset: the label field (FIELD) per pipe kind (PARENTCODE) and TYPE 点/线, per user (SYSUSER, '原始' for all);
--   read by GDBZ (标注管点) and GXBZ (标注管线).
-- DataSetList: the feature datasets (DATASETFULLNAME, without the SDE prefix) that RestorNew restores.
-- PIPE_ZY_LAYERS / PIPE_ZY_FIELDSRELATION: the discipline ("专业") export's layer and field mapping (ZYGXFieldSettings,
--   SCSZFrm); the property names of ZYGXLayerSetting / ZYGXFieldSetting are the column names; the sample's rows are in
--   094_PLOutputs.sql.
CREATE TABLE IF NOT EXISTS pipe_pllaberset (SYSUSER VARCHAR2(50), TYPE VARCHAR2(10), PARENTCODE VARCHAR2(50), FIELD VARCHAR2(100));
CREATE TABLE IF NOT EXISTS DataSetList (DATASETFULLNAME VARCHAR2(100));
CREATE TABLE IF NOT EXISTS PIPE_ZY_LAYERS (ID VARCHAR2(50), SOURLAYERNAME VARCHAR2(100), SOURLAYERALIASNAME VARCHAR2(100),
  DESLAYERNAME VARCHAR2(100), DESLAYERALIASNAME VARCHAR2(100));
CREATE TABLE IF NOT EXISTS PIPE_ZY_FIELDSRELATION (ID VARCHAR2(50), LAYERID VARCHAR2(50), SOURFIELDNAME VARCHAR2(100),
  SOURFIELDALIASNAME VARCHAR2(100), DESFIELDNAME VARCHAR2(100), DESFIELDALIASNAME VARCHAR2(100), DEFAULTVALUE VARCHAR2(255),
  EXPRESSION VARCHAR2(255), COMPAREFIELDS VARCHAR2(255));
