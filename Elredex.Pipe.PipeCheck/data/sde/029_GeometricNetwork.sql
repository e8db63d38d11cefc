-- sde/PipeSDE.db, part 029's geometric-network analyses (run after sde/010_DataExp.sql, which puts the pipe classes into
-- the feature datasets JS, RQ and GH): the geometric networks of the water and gas datasets that 几何网络分析 opens
-- (NetWorkTool lists the datasets holding one), and the road dataset that 消防路网初始化 extracts and builds its road
-- network from (sysvalueset RoadDataSet, oracle/029_PipeTools.sql).
CREATE TABLE GDB_GeometricNetworks (NetworkName TEXT(255), DatasetName TEXT(255), TableName TEXT(255), FeatureType INTEGER);
-- FeatureType: esriFTSimpleEdge 8 (the pipe lines), esriFTSimpleJunction 7 (the pipe points).
INSERT INTO GDB_GeometricNetworks VALUES ('SDE.JS_Net', 'SDE.JS', 'SDE.SSLINE_QDGX', 8), ('SDE.JS_Net', 'SDE.JS', 'SDE.SSPOINT_QDGX', 7),
  ('SDE.RQ_Net', 'SDE.RQ', 'SDE.TRLINE_QDGX', 8), ('SDE.RQ_Net', 'SDE.RQ', 'SDE.TRPOINT_QDGX', 7);
INSERT INTO GDB_FeatureDatasets VALUES ('SDE.ROADNET', 'SDE.LRCL');
-- The burst analysis (NetWorkTool) takes the valves of the picked pipe's network as barriers by their SUBSID, the
-- dataset's title (DataSetList) joined to 阀门井.
ALTER TABLE "SDE.SSPOINT_QDGX" ADD COLUMN SUBSID TEXT(50);
UPDATE "SDE.SSPOINT_QDGX" SET SUBSID = '给水' || 附属物 WHERE 附属物 = '阀门井';
