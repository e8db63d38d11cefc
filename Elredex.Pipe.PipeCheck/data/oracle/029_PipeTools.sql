-- oracle/PipeCheck.db, part 029's network analyses (run after 017_SdeSample.sql): the valve settings per user and
-- network point layer, the names of the water points' codes, and the fire-station name field.

-- Pipe_NetSet: per user (SysUser) and point layer (layerfullname) the codes (Valve) that count as valves and their type
-- name (valvetype); 网络分析设置 (frmNetAnalyseSet) writes them, the burst analysis reads them. admin's valves of the
-- sample's water network ship.
CREATE TABLE IF NOT EXISTS Pipe_NetSet (Valve VARCHAR2(50), valvetype VARCHAR2(100), SysUser VARCHAR2(50), layerfullname VARCHAR2(100));
INSERT INTO Pipe_NetSet VALUES ('5103', '阀门', 'admin', 'SSPOINT_QDGX');

-- frmNetAnalyseSet and the hydrant analysis name a point layer's codes (SHPCODE) by COMPARISON's NAME.
ALTER TABLE COMPARISON ADD COLUMN NAME VARCHAR2(100);
UPDATE COMPARISON SET NAME = '给水管点' WHERE SHPLAYERNAME = 'SSPOINT' AND SHPCODE = '5102';
UPDATE COMPARISON SET NAME = '燃气管点' WHERE SHPLAYERNAME = 'TRPOINT' AND SHPCODE = '5202';
INSERT INTO COMPARISON VALUES ('SSPOINT', '5103', '1', 'P', '', 'JS', '0,0,255', '0,0,255', '', 0, '', '阀门');
INSERT INTO COMPARISON VALUES ('SSPOINT', '5104', '1', 'P', '', 'JS', '0,0,255', '0,0,255', '', 0, '', '消防栓');

-- The hydrant analysis looks hydrants up by their 要素编码: in the sample it is the 要素代码 field.
INSERT INTO fieldlist VALUES ('SSPOINT', '1', '要素代码', '要素代码', '要素编码');

-- The fire stations' name field (frmXFS).
INSERT INTO sysvalueset VALUES ('XFZName', 'XFZMC');

-- The road feature dataset (sde/029_GeometricNetwork.sql) that 消防路网初始化 extracts to ROADNET.gdb and builds its road
-- network in, and that frmXFS opens it by (without the SDE prefix).
INSERT INTO sysvalueset VALUES ('RoadDataSet', 'ROADNET');

-- The pipe line layers whose networks 网络初始化 can build and the analyses list (Chi2EngConversion
-- GetFilterCheckLayerName("ISNETPIPE")): the water and gas lines.
ALTER TABLE layerlist ADD COLUMN ISNETPIPE VARCHAR2(10);
UPDATE layerlist SET ISNETPIPE = CASE WHEN LAYERFULLNAME IN ('SSLINE_QDGX', 'TRLINE_QDGX') THEN 'TRUE' ELSE 'FALSE' END;


-- 寿命分析 (LifeAnalyse, settings in Formset): the service life in years of each pipe material (pipe_field), the warning
-- levels by the remaining life in months (PIPE_alarm), and the last chosen materials and levels (SETLIFEANALYSIS, one row:
-- id, '$'-joined materials, their years + '月', '$'-joined levels, their months + '月'). The sample's water pipes
-- (球墨铸铁, built 2020-05) and gas pipes (PE, built 2021-06) fall into the levels of these lives.
CREATE TABLE pipe_field (TYPE VARCHAR2(50), YEAR VARCHAR2(10));
INSERT INTO pipe_field VALUES ('球墨铸铁', '12');
INSERT INTO pipe_field VALUES ('PE', '8');
INSERT INTO pipe_field VALUES ('钢', '30');
INSERT INTO pipe_field VALUES ('铸铁', '40');
CREATE TABLE PIPE_alarm (ALARMLEVER VARCHAR2(50), ALARMLIFE VARCHAR2(10));
INSERT INTO PIPE_alarm VALUES ('一级预警', '24');
INSERT INTO PIPE_alarm VALUES ('二级预警', '48');
INSERT INTO PIPE_alarm VALUES ('三级预警', '72');
CREATE TABLE SETLIFEANALYSIS (ID VARCHAR2(10), FIELDS VARCHAR2(500), FIELDYEARS VARCHAR2(500), ALARMS VARCHAR2(500), ALARMLIVES VARCHAR2(500));
INSERT INTO SETLIFEANALYSIS VALUES ('1', '$球墨铸铁$PE', '$12月$8月', '$一级预警$二级预警$三级预警', '$24月$48月$72月');

-- 辅助设计 (AssistDesign): the planned-pipe layer (sde/029_Planning.sql) and its point layer; their pipe kind field PIPETYPE
-- (管线类型, the full name of the pipe layer the planned pipe is of); the burial types offered (AttCodeConversion 埋设方式).
INSERT INTO sysvalueset VALUES ('GHLineName', 'GHLINE_QDGX');
INSERT INTO layerlist VALUES ('GHLINE_QDGX', 'GHLINE', '规划管线', '1', '1', 'L', 'FALSE', '管径;', 'FALSE');
INSERT INTO layerlist VALUES ('GHPOINT_QDGX', 'GHPOINT', '规划管点', '1', '1', 'P', 'FALSE', '物探点号;', 'FALSE');
INSERT INTO fieldlist VALUES ('GHLINE', '1', 'PIPETYPE', '管线类型', '管线类型');
INSERT INTO fieldlist VALUES ('GHPOINT', '1', 'PIPETYPE', '管线类型', '管线类型');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '直埋', '直埋');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '管沟', '管沟');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '顶管', '顶管');

-- 横断面分析 reads the road's name and cross-section (道路断面结构, sde/029_Planning.sql) by their standard names.
INSERT INTO fieldlist VALUES ('LRCL', '2', 'ROADNAME', '道路名称', '道路名称');
INSERT INTO fieldlist VALUES ('LRCL', '2', '道路断面结构', '道路断面结构', '道路断面结构');
