-- oracle/PipeCheck.db: the rows that describe the sample SDE geodatabase (sde/PipeSDE.db, see data/sde/PipeSDE.sql):
-- its sub-databases, layers, pipe kinds, fields, index layers, code lists, CAD symbols and version history. Runs after
-- the per-part files that create these tables (006, 010, 016, 022, 023). Table names in SDE are "SDE." + LAYERFULLNAME
-- (sysvalueset SDEPreStr); LAYERFULLNAME = LAYERENGNAME + the sub-database's DATACLASS_POSTFIX.

-- Sub-databases: the pipes (1) and the base map with its index layers (2).
INSERT INTO SubDataBaseList VALUES ('1', '地下管线', '管线', '_QDGX', '500');
INSERT INTO SubDataBaseList VALUES ('2', '基础地理', '基础', '', '500');

-- Layers; TYPE P point, L line, R area; ISMEET 'TRUE' for the pipe layers that the label commands list; FIELDINFO the
-- fields that label a feature in a CAD drawing (';'-separated; 094_PLOutputs.sql gives the pipe and area layers theirs as
-- name,type,length).
INSERT INTO layerlist VALUES ('SSPOINT_QDGX', 'SSPOINT', '给水管点', '1', '1', 'P', 'TRUE', '管点编号;');
INSERT INTO layerlist VALUES ('SSLINE_QDGX', 'SSLINE', '给水管线', '1', '1', 'L', 'TRUE', '管径;材质;');
INSERT INTO layerlist VALUES ('TRPOINT_QDGX', 'TRPOINT', '燃气管点', '1', '1', 'P', 'TRUE', '管点编号;');
INSERT INTO layerlist VALUES ('TRLINE_QDGX', 'TRLINE', '燃气管线', '1', '1', 'L', 'TRUE', '管径;材质;');
INSERT INTO layerlist VALUES ('INDEX500', 'INDEX500', '图幅结合表', '2', '2', 'R', 'FALSE', 'TFH;');
INSERT INTO layerlist VALUES ('LRCL', 'LRCL', '道路', '2', '2', 'L', 'FALSE', 'ROADNAME;');
INSERT INTO layerlist VALUES ('UPDATEAREA_QDGX', 'UPDATEAREA', '工程范围', '1', NULL, 'R', 'FALSE', '工程编号;');
INSERT INTO layerlist VALUES ('DW', 'DW', '单位', '2', '2', 'P', 'FALSE', 'DWMC;');
INSERT INTO layerlist VALUES ('BOUA', 'BOUA', '行政区', '2', '2', 'R', 'FALSE', 'MC;');

-- Pipe kinds of the pipe layers (015 Chi2EngConversion: isPipeLine, GetPipeParentCode, GetPipeKindCustomInfo). PIPEKINDCODE is
-- one of the 36 kind codes that name the pipe classes <code>POINT_QDGX / <code>LINE_QDGX (014 SQLStatics.LoadDictionary,
-- 017 Project, 023 SCSZFrm): the sample's water is 饮用水（上水） SS, its gas 天然气 TR; PARENTCODE the kind group (JS 给水,
-- RQ 燃气) that labels, clearances and hydrants go by.
CREATE TABLE IF NOT EXISTS pipekind (LAYERFULLNAME VARCHAR2(100), PIPEKIND VARCHAR2(50), PIPEKINDCODE VARCHAR2(10),
    PARENTKINDE VARCHAR2(50), PARENTCODE VARCHAR2(10));
INSERT INTO pipekind VALUES ('SSLINE_QDGX', '给水', 'SS', '给水', 'JS');
INSERT INTO pipekind VALUES ('SSPOINT_QDGX', '给水', 'SS', '给水', 'JS');
INSERT INTO pipekind VALUES ('TRLINE_QDGX', '燃气', 'TR', '燃气', 'RQ');
INSERT INTO pipekind VALUES ('TRPOINT_QDGX', '燃气', 'TR', '燃气', 'RQ');

-- Fields of the pipe layers: the sample keeps the standard names as its field names, so each maps to itself
-- (015 Chi2EngConversion GetS2UserDataFieldName, GetChiFieldName).
CREATE TABLE IF NOT EXISTS fieldlist (LAYERENGNAME VARCHAR2(100), DATABASEID VARCHAR2(20), FIELDENGNAME VARCHAR2(100),
    FIELDCHNNAME VARCHAR2(100), STDFIELDNAME VARCHAR2(100));
WITH layers(name, kind) AS (VALUES ('SSPOINT', 'P'), ('TRPOINT', 'P'), ('SSLINE', 'L'), ('TRLINE', 'L')),
     fields(name, kind) AS (VALUES ('管点编号', 'P'), ('物探点号', 'P'), ('特征', 'P'), ('附属物', 'P'), ('X坐标', 'P'),
        ('Y坐标', 'P'), ('地面高程', 'P'), ('井底深', 'P'), ('偏心井点号', 'P'), ('起点点号', 'L'), ('终点点号', 'L'),
        ('起点埋深', 'L'), ('终点埋深', 'L'), ('起点高程', 'L'), ('终点高程', 'L'), ('管径', 'L'), ('材质', 'L'),
        ('埋设方式', 'L'), ('压力值', 'L'), ('建设日期', 'L'), ('道路名称', '*'), ('权属单位', '*'), ('探测单位', '*'),
        ('工程编号', '*'), ('要素代码', '*'))
INSERT INTO fieldlist SELECT layers.name, '1', fields.name, fields.name, fields.name FROM layers, fields
    WHERE fields.kind IN (layers.kind, '*');

-- Index layers (015 Chi2EngConversion GetIndexManageLayer/Field; 016 and 010 sheet pickers read 图幅号索引定位).
INSERT INTO IndexManageMent VALUES ('图幅号索引定位', 'INDEX500', '1:500图幅', 'TFH', '1');
INSERT INTO IndexManageMent VALUES ('路名索引定位', 'LRCL', '道路', 'ROADNAME', '1');
INSERT INTO IndexManageMent VALUES ('更新范围索引定位', 'UPDATEAREA_QDGX', '工程范围', '工程编号', '1');
INSERT INTO IndexManageMent VALUES ('单位索引定位', 'DW', '单位', 'DWMC', '1');

-- Code lists: a coded attribute's stored value (CODE) and its short name (KIND), per sub-database. The units (权属单位)
-- as 014's 编辑单位 (frmUnitMody) writes them: the name the pipes store as KIND, CODE empty (组合信息统计 lists KIND and
-- selects the pipes whose 权属单位 is it).
INSERT INTO AttCodeConversion VALUES ('权属单位', '1', '市自来水公司', '');
INSERT INTO AttCodeConversion VALUES ('权属单位', '1', '市燃气公司', '');
INSERT INTO AttCodeConversion VALUES ('权属单位', '1', '市排水公司', '');
INSERT INTO AttCodeConversion VALUES ('探测单位', '1', '测绘院', '城市测绘院');

-- CAD symbols (010 Exp2Dwg): per layer (LAYERENGNAME) and feature code (要素代码) the DWG layer and colours; the 背景
-- rows serve the layers and codes that have none of their own (code 0000: a layer without a code field).
INSERT INTO COMPARISON VALUES ('SSPOINT', '5102', '1', 'P', '', 'JS', '0,0,255', '0,0,255', '', 0, '');
INSERT INTO COMPARISON VALUES ('SSLINE', '5101', '1', 'L', '', 'JS', '', '0,0,255', '', 0, '');
INSERT INTO COMPARISON VALUES ('TRPOINT', '5202', '1', 'P', '', 'RQ', '255,0,255', '255,0,255', '', 0, '');
INSERT INTO COMPARISON VALUES ('TRLINE', '5201', '1', 'L', '', 'RQ', '', '255,0,255', '', 0, '');
INSERT INTO COMPARISON VALUES ('背景', '0000', '2', 'P', '', 'BACKGROUND', '7', '7', '', 0, '');
INSERT INTO COMPARISON VALUES ('背景', '0000', '2', 'L', '', 'BACKGROUND', '7', '7', '', 0, '');
INSERT INTO COMPARISON VALUES ('背景', '0000', '2', 'R', '', 'BACKGROUND', '7', '7', '', 0, '');
INSERT INTO COMPARISON VALUES ('背景', '0000', '2', 'A', '', 'BACKGROUND', '7', '7', '', 0, '');
-- The pipe database's background, road and POLY rows that 006's roll-back counts on and skips (it runs through the rest,
-- its progress bar's maximum three less than their number); code 0000, no type: no CAD symbol nor code name of their own.
INSERT INTO COMPARISON (SHPLAYERNAME, SHPCODE, DATABASEID) VALUES ('背景', '0000', '1');
INSERT INTO COMPARISON (SHPLAYERNAME, SHPCODE, DATABASEID) VALUES ('道路', '0000', '1');
INSERT INTO COMPARISON (SHPLAYERNAME, SHPCODE, DATABASEID) VALUES ('POLY', '0000', '1');

-- Version history of the sample (006 DataVersionManager): one edition per pipe kind's survey, each with its project and
-- the time its data came in (the STARTTIME of its rows).
INSERT INTO version_edition VALUES ('E1', '2020年版', '20200101000000', '解放路、人民路管线竣工测量入库', '否', '否', '1');
INSERT INTO version_edition_project VALUES ('E1', 'P1');
INSERT INTO version_edition_project VALUES ('E1', 'P2');
INSERT INTO version_project VALUES ('P1', 'GC2020-001 解放路给水管线工程', '20200101000000', '给水管线入库', '否', '1');
INSERT INTO version_project VALUES ('P2', 'GC2020-002 人民路燃气管线工程', '20210701000000', '燃气管线入库', '否', '1');
INSERT INTO version_time VALUES ('20200101000000', 'P1', 'admin', 'localhost', '127.0.0.1', '否', '1');
INSERT INTO version_time VALUES ('20210701000000', 'P2', 'admin', 'localhost', '127.0.0.1', '否', '1');

-- Owned by other parts, added here only as far as the sample's jobs need them (their owners may extend them):
-- Check_ValueSet (023): the feature-code field of the pipe sub-database's points and lines, which 010's CAD export
-- reads (keys POINTCODE, LINECODE); the update-range layer.
INSERT INTO Check_ValueSet VALUES ('POINTCODE', '要素代码', '1');
INSERT INTO Check_ValueSet VALUES ('LINECODE', '要素代码', '1');
INSERT INTO Check_ValueSet VALUES ('UpdateAreaName', 'UPDATEAREA_QDGX', '1');
-- Pipe_SPJJ (029): the least horizontal clearance (m) between pipes, one row (pipecode) and one column per kind as 029
-- getPipeJJInfo.GetPipeFeatureSPKind names them: JS1 water > DN200, JS2 water <= DN200; PS drainage (the rain network);
-- gas by its 压力值, RQ22 中压, RQ32 高压 and RQ1 any other (低压 or empty); heat RL1 buried (埋设方式 直埋 or empty), RL2
-- otherwise (in a trench); power DL1 / DL2 and telecom DX1 / DX2 alike. The values follow the table of least horizontal
-- clearances between pipes of GB 50289 (城市工程管线综合规划规范), whose kinds these codes are: water 0.5 beside low-pressure
-- gas, 1.5 beside high-pressure gas and heat, 0.5 beside power, 1.0 beside telecom; drainage 1.5 beside water over DN200,
-- 1.0 up to DN200, 1.0 / 1.2 / 2.0 beside low / medium / high-pressure gas, 1.5 beside heat, 0.5 beside power, 1.0 beside
-- telecom; gas beside buried / trench heat 1.0 / 1.0 (low), 1.0 / 1.5 (medium), 2.0 / 4.0 (high), beside power 0.5 (high
-- 1.5), beside buried / ducted telecom 0.5 / 1.0 (high 1.5); heat 2.0 beside power, 1.0 beside telecom; power 0.5 beside
-- telecom (high pressure at the standard's upper class, 0.8-1.6 MPa). None is set within a kind (empty, 可以为任意); gas
-- beside gas never reaches the table (GetSPGJGF takes 0.4, or 0.5 over DN300, as the standard does).
CREATE TABLE IF NOT EXISTS Pipe_SPJJ (pipecode VARCHAR2(10), JS1 VARCHAR2(10), JS2 VARCHAR2(10), RQ22 VARCHAR2(10), PS VARCHAR2(10),
    RQ1 VARCHAR2(10), RQ32 VARCHAR2(10), RL1 VARCHAR2(10), RL2 VARCHAR2(10), DL1 VARCHAR2(10), DL2 VARCHAR2(10), DX1 VARCHAR2(10), DX2 VARCHAR2(10));
INSERT INTO Pipe_SPJJ VALUES ('JS1', '', '', '1.0', '1.5', '0.5', '1.5', '1.5', '1.5', '0.5', '0.5', '1.0', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('JS2', '', '', '0.5', '1.0', '0.5', '1.5', '1.5', '1.5', '0.5', '0.5', '1.0', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('RQ22', '1.0', '0.5', '', '1.2', '', '', '1.0', '1.5', '0.5', '0.5', '0.5', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('PS', '1.5', '1.0', '1.2', '', '1.0', '2.0', '1.5', '1.5', '0.5', '0.5', '1.0', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('RQ1', '0.5', '0.5', '', '1.0', '', '', '1.0', '1.0', '0.5', '0.5', '0.5', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('RQ32', '1.5', '1.5', '', '2.0', '', '', '2.0', '4.0', '1.5', '1.5', '1.5', '1.5');
INSERT INTO Pipe_SPJJ VALUES ('RL1', '1.5', '1.5', '1.0', '1.5', '1.0', '2.0', '', '', '2.0', '2.0', '1.0', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('RL2', '1.5', '1.5', '1.5', '1.5', '1.0', '4.0', '', '', '2.0', '2.0', '1.0', '1.0');
INSERT INTO Pipe_SPJJ VALUES ('DL1', '0.5', '0.5', '0.5', '0.5', '0.5', '1.5', '2.0', '2.0', '', '', '0.5', '0.5');
INSERT INTO Pipe_SPJJ VALUES ('DL2', '0.5', '0.5', '0.5', '0.5', '0.5', '1.5', '2.0', '2.0', '', '', '0.5', '0.5');
INSERT INTO Pipe_SPJJ VALUES ('DX1', '1.0', '1.0', '0.5', '1.0', '0.5', '1.5', '1.0', '1.0', '0.5', '0.5', '', '');
INSERT INTO Pipe_SPJJ VALUES ('DX2', '1.0', '1.0', '1.0', '1.0', '1.0', '1.5', '1.0', '1.0', '0.5', '0.5', '', '');
