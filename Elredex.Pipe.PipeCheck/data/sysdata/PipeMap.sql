-- sysdata/CheckSystem.mdb, the rows part 025 PipeMap (map making, PipeMap.DoDataBaseConvert) reads for the sample's
-- pipe codes JS and RQ: the survey line tables and the target classes they become (表名对照表; a point class's name follows
-- from its line class's by the 线 -> 点 tokens of 成图字段映射表), the field maps of point and line tables (点表/线表字段对照表, 类型 '管线')
-- and the name tokens and ID fields of 成图字段映射表 that PipeMap looks up besides those in CheckSystem.mdb.sql.
-- The target classes are in sysdata/管线数据_GIS_basic.mdb.sql.
CREATE TABLE 表名对照表 (源表名 TEXT(50), 目标表名 TEXT(50));
INSERT INTO 表名对照表 VALUES ('JSLINE', 'JSLINE_QDGX');
INSERT INTO 表名对照表 VALUES ('RQLINE', 'RQLINE_QDGX');

CREATE TABLE 点表字段对照表 (源表字段 TEXT(50), 目标表字段 TEXT(50), 类型 TEXT(50));
INSERT INTO 点表字段对照表 VALUES ('管点编号', '管点编号', '管线');
INSERT INTO 点表字段对照表 VALUES ('物探点号', '物探点号', '管线');
INSERT INTO 点表字段对照表 VALUES ('特征', '特征', '管线');
INSERT INTO 点表字段对照表 VALUES ('X坐标', 'X坐标', '管线');
INSERT INTO 点表字段对照表 VALUES ('Y坐标', 'Y坐标', '管线');
INSERT INTO 点表字段对照表 VALUES ('地面高程', '地面高程', '管线');

CREATE TABLE 线表字段对照表 (源表字段 TEXT(50), 目标表字段 TEXT(50), 类型 TEXT(50));
INSERT INTO 线表字段对照表 VALUES ('起始点号', '起始点号', '管线');
INSERT INTO 线表字段对照表 VALUES ('终止点号', '终止点号', '管线');
INSERT INTO 线表字段对照表 VALUES ('材质', '材质', '管线');
INSERT INTO 线表字段对照表 VALUES ('管径', '管径', '管线');
INSERT INTO 线表字段对照表 VALUES ('起点埋深', '起点埋深', '管线');
INSERT INTO 线表字段对照表 VALUES ('终点埋深', '终点埋深', '管线');
-- The line classes' S_Point/E_Point (read by 碰撞检查) get no row: PipeMap keys these maps by source field, one target
-- each, and 起始点号/终止点号 already go to the same-named fields that its locate and select calls query.

-- Table name tokens: a survey table is <code> + token (JSLINE, JSPOINT, ...); road, civil-defence, utility-tunnel and
-- special-note tables are told by their tokens.
INSERT INTO 成图字段映射表 VALUES ('线', 'LINE');
INSERT INTO 成图字段映射表 VALUES ('点', 'POINT');
INSERT INTO 成图字段映射表 VALUES ('辅助点', 'AUXPOINT');
INSERT INTO 成图字段映射表 VALUES ('辅助线', 'AUXLINE');
INSERT INTO 成图字段映射表 VALUES ('点注记', 'POINTNOTE');
INSERT INTO 成图字段映射表 VALUES ('线注记', 'LINENOTE');
INSERT INTO 成图字段映射表 VALUES ('道路', 'ROAD');
INSERT INTO 成图字段映射表 VALUES ('人防', 'RF');
INSERT INTO 成图字段映射表 VALUES ('综合管沟', 'GG');
INSERT INTO 成图字段映射表 VALUES ('特殊注记', 'TSZJ');
INSERT INTO 成图字段映射表 VALUES ('道路中心点字段', '中心点号');
INSERT INTO 成图字段映射表 VALUES ('道路管线起点点号', '起点点号');
INSERT INTO 成图字段映射表 VALUES ('道路管线终点点号', '终点点号');
INSERT INTO 成图字段映射表 VALUES ('注记起点点号', '起点点号');
INSERT INTO 成图字段映射表 VALUES ('注记终点点号', '终点点号');
