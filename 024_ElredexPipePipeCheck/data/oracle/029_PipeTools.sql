-- oracle/PipeCheck.db, part 029's pipe tools (run after 017_SdeSample.sql).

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

-- 辅助设计 (AssistDesign): the planned-pipe layer (sde/029_Planning.sql) and its point layer; its pipe kind field PIPETYPE
-- (管线类型, the full name of the pipe layer the planned pipe is of); the burial types offered (AttCodeConversion 埋设方式).
INSERT INTO sysvalueset VALUES ('GHLineName', 'GHLINE_GX');
INSERT INTO layerlist VALUES ('GHLINE_GX', 'GHLINE', '规划管线', '1', '1', 'L', 'FALSE', '管径;');
INSERT INTO layerlist VALUES ('GHPOINT_GX', 'GHPOINT', '规划管点', '1', '1', 'P', 'FALSE', '物探点号;');
INSERT INTO fieldlist VALUES ('GHLINE', '1', 'PIPETYPE', '管线类型', '管线类型');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '直埋', '直埋');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '管沟', '管沟');
INSERT INTO AttCodeConversion VALUES ('埋设方式', '1', '顶管', '顶管');
