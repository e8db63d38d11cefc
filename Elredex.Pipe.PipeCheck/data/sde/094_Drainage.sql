-- sde/PipeSDE.db: a small rain-water network (pipe kind YS 雨水, kind group PS 排水; classes of sde/093_PipeKinds.sql, layers
-- 雨水管点/雨水管线 of the default map) for 029's drainage jobs: 当前范围流向, 全图流向, 区域流向 (DoFlowOld, the layers whose
-- PARENTCODE is PS) and 排积水分析 (sysvalueset PWFXLayer). DN400 concrete along the south side of 解放路 (Y=30092), Y1 -> Y2
-- -> outfall Y3, and an inlet branch Y4 -> Y2 from the south-west. 流向 gives the flow against the line's digitised direction
-- when '1' (DoFlowOld.DrowFlow): Y3-Y2 is stored from the outfall and flows to it.
ALTER TABLE "SDE.YSLINE_QDGX" ADD COLUMN 流向 TEXT(2);
-- The points' 建设日期 is their pipes' (as sde/091_Statistics.sql gives the other kinds' points).
INSERT INTO "SDE.YSPOINT_QDGX" VALUES (1, X'0101000000000000004089E340000000000063DD40', 'Y1', 'Y1', '检查井', '检查井', 30092, 40010, 10.0, NULL, '', '解放路', '市排水公司', '城市测绘院', '', '', '20200101000000', '99999999999999', '2020-05-01'); -- POINT (40010 30092)
INSERT INTO "SDE.YSPOINT_QDGX" VALUES (2, X'0101000000000000008094E340000000000063DD40', 'Y2', 'Y2', '三通', '检查井', 30092, 40100, 10.0, NULL, '', '解放路', '市排水公司', '城市测绘院', '', '', '20200101000000', '99999999999999', '2020-05-01'); -- POINT (40100 30092)
INSERT INTO "SDE.YSPOINT_QDGX" VALUES (3, X'010100000000000000C09FE340000000000063DD40', 'Y3', 'Y3', '出水口', '', 30092, 40190, 10.0, NULL, '', '解放路', '市排水公司', '城市测绘院', '', '', '20200101000000', '99999999999999', '2020-05-01'); -- POINT (40190 30092)
INSERT INTO "SDE.YSPOINT_QDGX" VALUES (4, X'0101000000000000000092E340000000000056DD40', 'Y4', 'Y4', '预留口', '雨水篦', 30040, 40080, 10.0, NULL, '', '解放路', '市排水公司', '城市测绘院', '', '', '20200101000000', '99999999999999', '2020-05-01'); -- POINT (40080 30040)
INSERT INTO "SDE.YSLINE_QDGX" VALUES (1, X'010200000002000000000000004089E340000000000063DD40000000008094E340000000000063DD40', 'Y1', 'Y2', 1.2, 1.4, 8.8, 8.6, '400', '混凝土', '直埋', '', '解放路', '市排水公司', '城市测绘院', '', '2020-05-01', '', '20200101000000', '99999999999999', '0'); -- LINESTRING (40010 30092, 40100 30092)
INSERT INTO "SDE.YSLINE_QDGX" VALUES (2, X'01020000000200000000000000C09FE340000000000063DD40000000008094E340000000000063DD40', 'Y3', 'Y2', 1.6, 1.4, 8.4, 8.6, '400', '混凝土', '直埋', '', '解放路', '市排水公司', '城市测绘院', '', '2020-05-01', '', '20200101000000', '99999999999999', '1'); -- LINESTRING (40190 30092, 40100 30092)
INSERT INTO "SDE.YSLINE_QDGX" VALUES (3, X'010200000002000000000000000092E340000000000056DD40000000008094E340000000000063DD40', 'Y4', 'Y2', 1.0, 1.4, 9.0, 8.6, '400', '混凝土', '直埋', '', '解放路', '市排水公司', '城市测绘院', '', '2020-05-01', '', '20200101000000', '99999999999999', '0'); -- LINESTRING (40080 30040, 40100 30092)
-- As the other pipe kinds (010_DataExp.sql): the classes sit in their feature dataset SDE.PS, which the MDB output
-- (010 Form_XMExpMdb) copies whole, and carry the field 唯一标识 in which it numbers them (each feature's OBJECTID).
INSERT INTO GDB_FeatureDatasets VALUES ('SDE.PS', 'SDE.YSPOINT_QDGX'), ('SDE.PS', 'SDE.YSLINE_QDGX');
ALTER TABLE "SDE.YSPOINT_QDGX" ADD COLUMN 唯一标识 INTEGER;
ALTER TABLE "SDE.YSLINE_QDGX" ADD COLUMN 唯一标识 INTEGER;
UPDATE "SDE.YSPOINT_QDGX" SET 唯一标识 = OBJECTID;
UPDATE "SDE.YSLINE_QDGX" SET 唯一标识 = OBJECTID;
-- 要素代码 as the water and gas pipes carry it (oracle/094_Analysis.sql's COMPARISON names the codes, which 014's 要素统计
-- count): the lines 5301, the points 5302, the inspection wells (附属物 检查井) 5303, the gully (雨水篦) 5304.
UPDATE "SDE.YSLINE_QDGX" SET 要素代码 = '5301';
UPDATE "SDE.YSPOINT_QDGX" SET 要素代码 = CASE 附属物 WHEN '检查井' THEN '5303' WHEN '雨水篦' THEN '5304' ELSE '5302' END;
