-- Check rules of the attribute check (part 025 NewRuleColl.Fill / NewRuleExecute.Execute), run after the schema
-- of CheckSystem.mdb. Columns as NewRuleColl.Fill reads them; 关联规则/帮助信息/类型 feed NewRule.LinkIDs/HelpInfo/Type
-- (类型: 1 simple, 2 condition, 3 result). 成果类型: 1 point, 2 line, 3 aux point, 4 aux line, 5 point note, 6 line note.
CREATE TABLE IF NOT EXISTS CheckRuleTest (编号 INTEGER, 管线类型 TEXT, 字段 TEXT, 规则代号 TEXT, 规则参数 TEXT,
  成果类型 TEXT, 有效性 TEXT, 规则描述 TEXT, 关联规则 TEXT, 帮助信息 TEXT, 类型 INTEGER);
INSERT INTO CheckRuleTest VALUES (1, 'JS', '特征', 'A09', '', '1', 'True', '管点特征不能为空', '', '', 1);
INSERT INTO CheckRuleTest VALUES (2, 'JS', '管点编号', 'A01', '', '1', 'True', '管点编号唯一', '', '', 1);
INSERT INTO CheckRuleTest VALUES (3, 'JS', '材质', 'A06', '材质代码表', '2', 'True', '管线材质在代码表中', '', '', 1);
INSERT INTO CheckRuleTest VALUES (4, 'JS', '', 'B01', '', '2', 'True', '管线段不重复', '', '', 1);
INSERT INTO CheckRuleTest VALUES (5, 'JS', '', 'B07', '100', '2', 'True', '管线段长度不大于100米', '', '', 1);
INSERT INTO CheckRuleTest VALUES (6, 'JS', '管径', 'A09', '', '2', 'False', '管径不能为空（停用）', '', '', 1);
INSERT INTO CheckRuleTest VALUES (7, 'JS', '起点埋深', 'A07', '0.5-3', '2', 'True', '管线起点埋深在0.5-3米之间', '', '', 1);

-- Code table named by rule 3's 规则参数 (CheckInCodeTable reads its 名称 column).
CREATE TABLE IF NOT EXISTS 材质代码表 (名称 TEXT);
INSERT INTO 材质代码表 VALUES ('铸铁');
INSERT INTO 材质代码表 VALUES ('钢');
INSERT INTO 材质代码表 VALUES ('PE');

-- Names the checks of the JS sample resolve through PipeParamConfig.GetBaseIDName / GetMarkName: the point, line,
-- auxiliary point/line and point/line note table markers (upper case, as NewPipeDBCheck upper-cases table names;
-- the same tokens as 成图字段映射表 in PipeMap.sql), the line end fields (as 成图字段映射表's 一般管线起点点号/终点点号)
-- and the point coordinate fields that PipePointColl reads.
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('POINT', '管点标识', 'POINT', '点线表类型', '1');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('LINE', '管线标识', 'LINE', '点线表类型', '2');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('PANNEXE', '管点辅助点', 'AUXPOINT', '点线表类型', '3');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('LANNEXE', '管线辅助线', 'AUXLINE', '点线表类型', '4');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('POINTTEXT', '管点注记', 'POINTNOTE', '点线表类型', '5');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('LINETEXT', '管线注记', 'LINENOTE', '点线表类型', '6');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('起点点号', '起点点号', '起始点号', '', '');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('终点点号', '终点点号', '终止点号', '', '');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('管点X字段名', '管点X字段名', 'X坐标', '', '');
INSERT INTO 特殊参数对照表 (目标参数, 描述, 源参数, 归类, 标识) VALUES ('管点Y字段名', '管点Y字段名', 'Y坐标', '', '');

-- The 给水 catalog: survey table JSLINE (+ the "_GX" database marker) with its point table JSPOINT; the 燃气 catalog
-- RQLINE/RQPOINT (no rule above checks kind RQ).
INSERT INTO 管线定义表 (编码, 名称, 类型, 代码, 描述, 所属大类) VALUES (1, 'JSLINE_GX', 'JS', 'JS', '给水', '给水管线');
INSERT INTO 管线定义表 (编码, 名称, 类型, 代码, 描述, 所属大类) VALUES (2, 'RQLINE_GX', 'RQ', 'RQ', '燃气', '燃气管线');
