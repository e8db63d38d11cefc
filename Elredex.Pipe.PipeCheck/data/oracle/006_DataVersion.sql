-- oracle/PipeCheck.db, parts 006 (DataVersionManager), 007 (PelvaLix) and 008 (ZenroZo.CydeTix): the version
-- bookkeeping of the SDE pipe data (editions -> sub-projects -> time points) and the sub-database and layer lists
-- they read. An installation fills them (the import dialogs of 007 create editions and sub-projects, each import or
-- saved edit adds a time point); none ship. IF NOT EXISTS: other parts may make the shared lists too.
CREATE TABLE IF NOT EXISTS SubDataBaseList (DATABASEID VARCHAR2(20), SUBDATABASEDES VARCHAR2(100), TYPE VARCHAR2(20),
    DATACLASS_POSTFIX VARCHAR2(20), DATABASESCALE VARCHAR2(20));
CREATE TABLE IF NOT EXISTS layerlist (LAYERFULLNAME VARCHAR2(100), LAYERENGNAME VARCHAR2(100), LAYERCHNNAME VARCHAR2(100),
    DATABASEID VARCHAR2(20), DATASETID VARCHAR2(20), TYPE VARCHAR2(10), ISMEET VARCHAR2(10), FIELDINFO VARCHAR2(2000));
CREATE TABLE IF NOT EXISTS COMPARISON (SHPLAYERNAME VARCHAR2(100), DATABASEID VARCHAR2(20));
-- Import settings per sub-database: KEYNAME JoinField, JoinFieldValue, JointBufferValue, UpdateAreaName.
CREATE TABLE IF NOT EXISTS Check_ValueSet (KEYNAME VARCHAR2(50), MVALUE VARCHAR2(100), DATABASEID VARCHAR2(20));
-- "end" = '是' once an edition is closed; History = '是' when its data went to the history SDE.
CREATE TABLE IF NOT EXISTS version_edition (E_ID VARCHAR2(20), E_NAME VARCHAR2(100), E_TIME VARCHAR2(14),
    E_DESCRIBE VARCHAR2(255), "end" VARCHAR2(10), HISTORY VARCHAR2(10), DATABASEID VARCHAR2(20));
CREATE TABLE IF NOT EXISTS version_edition_project (E_ID VARCHAR2(20), P_ID VARCHAR2(20));
CREATE TABLE IF NOT EXISTS version_project (P_ID VARCHAR2(20), P_NAME VARCHAR2(100), P_TIME VARCHAR2(14),
    P_DESCRIBE VARCHAR2(255), HISTORY VARCHAR2(10), DATABASEID VARCHAR2(20));
CREATE TABLE IF NOT EXISTS version_time (TIME VARCHAR2(14), P_ID VARCHAR2(20), USERNAME VARCHAR2(50),
    USERCOMPUTER VARCHAR2(100), IP VARCHAR2(50), HISTORY VARCHAR2(10), DATABASEID VARCHAR2(20));
