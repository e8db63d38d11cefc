-- sysdata/CheckSystem.mdb: the program's system database (an SQLite file, read through stubs/OleDb).
-- Only the tables, columns and rows the code reads (024 MainForm, 025 SystemDB/PipeParamConfig/PipeCatalogColl/
-- NewRuleColl/NewRuleExecute/NewResultRecordSet, 026 PropertyCheckCommand).

-- Names of tables and fields in a survey database (025 PipeParamConfig.GetBaseIDName/GetMarkName/GetTableName):
-- 目标参数 (upper case) + 描述 -> 源参数 (a name not listed stands for itself); 归类='点线表类型' rows list the
-- table kinds, 标识 '1' point, '2' line (rows in sysdata/CheckRules.sql, with the rules that use them).
CREATE TABLE 特殊参数对照表 (目标参数 TEXT(50), 描述 TEXT(50), 源参数 TEXT(50), 归类 TEXT(50), 标识 TEXT(10));
INSERT INTO 特殊参数对照表 VALUES ('_GX', '数据库标识', '_GX', '数据库', NULL);

-- Pipe catalogs (025 PipeCatalogColl.Fill): 名称 = line table name + the database mark; 代码 = table name prefix;
-- 类型 = the 管线类型 of the rules in CheckRuleTest that check this catalog (rows in sysdata/CheckRules.sql).
CREATE TABLE 管线定义表 (编码 INT, 名称 TEXT(50), 类型 TEXT(50), 代码 TEXT(10), 描述 TEXT(50), 所属大类 TEXT(50));

-- Pipe codes at the head of a point number (025 NewRuleExecute.CheckTypeInPipeID).
CREATE TABLE 新管线分类表 (管线代码 TEXT(10), 大类名称 TEXT(50));
INSERT INTO 新管线分类表 VALUES ('JS', '给水');
INSERT INTO 新管线分类表 VALUES ('YS', '排水');
INSERT INTO 新管线分类表 VALUES ('WS', '排水');
INSERT INTO 新管线分类表 VALUES ('RQ', '燃气');
INSERT INTO 新管线分类表 VALUES ('DL', '电力');
INSERT INTO 新管线分类表 VALUES ('TX', '通信');

-- Field value ranges (025 NewRuleExecute, rules whose parameter names a field here).
CREATE TABLE 数值范围表 (字段 TEXT(50), 最小值 DOUBLE, 最大值 DOUBLE);

-- Check rules (025 NewRuleColl.Fill; rows per rule code are added with the rules 025 runs).
-- 成果类型: '1' point, '2' line, '3' aux point, '4' aux line, '5' point note, '6' line note; 有效性: 'True'/'False'.
CREATE TABLE CheckRuleTest (编号 INT, 管线类型 TEXT(50), 字段 TEXT(255), 规则代号 TEXT(10), 规则参数 TEXT(255),
    成果类型 TEXT(10), 有效性 TEXT(10), 规则描述 TEXT(255), 关联规则 TEXT(255), 帮助信息 TEXT(255), 类型 INT);

-- Check results (025 NewResultRecordSet writes, 026 PropertyCheckCommand and 024 MainForm read and delete).
CREATE TABLE 检查结果表 (管线类型 TEXT(50), 规则编码 INT, 起始点号 TEXT(50), 终止点号 TEXT(50), 检查项 TEXT(255),
    错误信息 TEXT(255), 提示信息 TEXT(255), 成果类型 TEXT(10), 错误 BIT);

-- Field names used in drawing and locating (024 MainForm, 025 NewRuleExecute): 源 -> 值. A survey point is numbered
-- by 物探点号 and a line names its ends by 起始点号/终止点号 (024 MainForm.menuItemEdit_Click reads the check result
-- grids' columns 管点编号/起点点号/终点点号 only for these names); 特殊参数对照表 names the same fields (CheckRules.sql).
CREATE TABLE 成图字段映射表 (源 TEXT(50), 值 TEXT(50));
INSERT INTO 成图字段映射表 VALUES ('一般管点主字段', '物探点号');
INSERT INTO 成图字段映射表 VALUES ('一般管线起点点号', '起始点号');
INSERT INTO 成图字段映射表 VALUES ('一般管线终点点号', '终止点号');
INSERT INTO 成图字段映射表 VALUES ('X坐标', 'X坐标');
INSERT INTO 成图字段映射表 VALUES ('Y坐标', 'Y坐标');
INSERT INTO 成图字段映射表 VALUES ('注记X坐标', 'X坐标');
INSERT INTO 成图字段映射表 VALUES ('注记Y坐标', 'Y坐标');
