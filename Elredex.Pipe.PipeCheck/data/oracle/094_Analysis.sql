-- oracle/PipeCheck.db: the settings and standards that 029's analyses read (helper hana).

-- Pipe_FTSD (029 getPipeJJInfo.GetFTGJGF, 覆土深度分析): the least cover depth (m) of a pipe under the sidewalk (pipecode
-- RXD) and under the carriageway (CXD), one column per kind group (PARENTCODE); power, telecom and heat as buried (1) or
-- in a duct or trench (2), as GetFTGJGF names them (GB 50289 table 4.1.1).
CREATE TABLE IF NOT EXISTS Pipe_FTSD (pipecode VARCHAR2(10), JS VARCHAR2(10), PS VARCHAR2(10), RQ VARCHAR2(10),
    RL1 VARCHAR2(10), RL2 VARCHAR2(10), DL1 VARCHAR2(10), DL2 VARCHAR2(10), TX1 VARCHAR2(10), TX2 VARCHAR2(10));
INSERT INTO Pipe_FTSD VALUES ('RXD', '0.6', '0.6', '0.6', '0.5', '0.2', '0.7', '0.5', '0.6', '0.5');
INSERT INTO Pipe_FTSD VALUES ('CXD', '0.7', '0.7', '0.9', '0.7', '0.2', '1.0', '0.5', '0.9', '0.6');

-- The sample's rain-water network (sde/094_Drainage.sql): its layers (in dataset PS, DataSetList's ID 5), pipe kind YS 雨水
-- in the drainage group PS (015 Chi2EngConversion.isdrain, which 029's 流向 jobs go by) and fields (as 017_SdeSample.sql's,
-- and 流向 on the lines, which DoFlowOld reads); 排积水分析 (029 PWFXTool) lists the rain pipes of the drawn area
-- (PWFXLayer, a layer full name).
INSERT INTO layerlist (LAYERFULLNAME, LAYERENGNAME, LAYERCHNNAME, DATABASEID, DATASETID, TYPE, ISMEET, FIELDINFO, ISNETPIPE, ISYSBM)
    VALUES ('YSPOINT_QDGX', 'YSPOINT', '雨水管点', '1', '5', 'P', 'TRUE', '管点编号;', 'FALSE', 'FALSE');
INSERT INTO layerlist (LAYERFULLNAME, LAYERENGNAME, LAYERCHNNAME, DATABASEID, DATASETID, TYPE, ISMEET, FIELDINFO, ISNETPIPE, ISYSBM)
    VALUES ('YSLINE_QDGX', 'YSLINE', '雨水管线', '1', '5', 'L', 'TRUE', '管径;材质;', 'FALSE', 'FALSE');
INSERT INTO pipekind VALUES ('YSLINE_QDGX', '雨水', 'YS', '排水', 'PS');
INSERT INTO pipekind VALUES ('YSPOINT_QDGX', '雨水', 'YS', '排水', 'PS');
INSERT INTO fieldlist SELECT 'YSPOINT', DATABASEID, FIELDENGNAME, FIELDCHNNAME, STDFIELDNAME FROM fieldlist WHERE LAYERENGNAME = 'SSPOINT';
INSERT INTO fieldlist SELECT 'YSLINE', DATABASEID, FIELDENGNAME, FIELDCHNNAME, STDFIELDNAME FROM fieldlist WHERE LAYERENGNAME = 'SSLINE';
INSERT INTO fieldlist VALUES ('YSLINE', '1', '流向', '流向', '流向');
INSERT INTO sysvalueset VALUES ('PWFXLayer', 'YSLINE_QDGX');

-- Version ids are numbers (007 GXDataSet puts an edition's E_ID unquoted into its sub-project query, frmProjectCreat
-- numbers a new sub-project max(P_ID) + 1): the sample's edition 1 with its sub-projects 1 (water) and 2 (gas).
UPDATE version_edition SET E_ID = '1' WHERE E_ID = 'E1';
UPDATE version_edition_project SET E_ID = '1' WHERE E_ID = 'E1';
UPDATE version_edition_project SET P_ID = substr(P_ID, 2) WHERE P_ID IN ('P1', 'P2');
UPDATE version_project SET P_ID = substr(P_ID, 2) WHERE P_ID IN ('P1', 'P2');
UPDATE version_time SET P_ID = substr(P_ID, 2) WHERE P_ID IN ('P1', 'P2');

-- The rain points among the layers 014's 要素统计 offer (ISYSBM, oracle/093_AreaStatistics.sql), and the names of the
-- rain pipes' 要素代码 (sde/094_Drainage.sql) with their CAD symbols in the drainage colour (管线定义表 排水), as
-- 017_SdeSample.sql and 029_PipeTools.sql give the water's and gas's.
UPDATE layerlist SET ISYSBM = 'TRUE' WHERE LAYERFULLNAME = 'YSPOINT_QDGX';
INSERT INTO COMPARISON VALUES ('YSLINE', '5301', '1', 'L', '', 'PS', '', '128,64,0', '', 0, '', NULL);
INSERT INTO COMPARISON VALUES ('YSPOINT', '5302', '1', 'P', '', 'PS', '128,64,0', '128,64,0', '', 0, '', '雨水管点');
INSERT INTO COMPARISON VALUES ('YSPOINT', '5303', '1', 'P', '', 'PS', '128,64,0', '128,64,0', '', 0, '', '检查井');
INSERT INTO COMPARISON VALUES ('YSPOINT', '5304', '1', 'P', '', 'PS', '128,64,0', '128,64,0', '', 0, '', '雨水篦');
