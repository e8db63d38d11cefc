-- oracle/PipeCheck.db, follow-ups (helper hdata; runs last).

-- Pipe_CZJJ (029 getPipeJJInfo.GetCZGJGF, 范围碰撞分析 and 垂直净距分析): the least vertical clearance (m) between crossing
-- pipes, one row per kind (pipecode) and one column per kind, as GetPipeFeatureCZKind names them (JS water, RQ gas, PS
-- drainage: the sample's kinds); an empty value reads as 可以为任意. The values follow the table of least vertical
-- clearances of crossing pipes of GB 50289 (城市工程管线综合规划规范): 0.15, but 0.40 between drainage and water.
CREATE TABLE IF NOT EXISTS Pipe_CZJJ (pipecode VARCHAR2(10), JS VARCHAR2(10), RQ VARCHAR2(10), PS VARCHAR2(10));
INSERT INTO Pipe_CZJJ (pipecode, JS, RQ, PS) VALUES ('JS', '0.15', '0.15', '0.40');
INSERT INTO Pipe_CZJJ (pipecode, JS, RQ, PS) VALUES ('RQ', '0.15', '0.15', '0.15');
INSERT INTO Pipe_CZJJ (pipecode, JS, RQ, PS) VALUES ('PS', '0.40', '0.15', '0.15');

-- DataSetList: besides DATASETFULLNAME (the SDE feature dataset), the code reads each dataset's ID (layerlist.DATASETID
-- names it), its Chinese name DATASETCHNNAME and its sub-database DATABASEID (007 数据入库's tree, 012's rights, 029's
-- network list). The sample's datasets are all of the pipe sub-database; the gas and planned-pipe layers sit in their own.
ALTER TABLE DataSetList ADD COLUMN ID VARCHAR2(20);
ALTER TABLE DataSetList ADD COLUMN DATASETCHNNAME VARCHAR2(100);
ALTER TABLE DataSetList ADD COLUMN DATABASEID VARCHAR2(20);
UPDATE DataSetList SET ID = '1', DATASETCHNNAME = '给水', DATABASEID = '1' WHERE DATASETFULLNAME = 'JS';
UPDATE DataSetList SET ID = '3', DATASETCHNNAME = '燃气', DATABASEID = '1' WHERE DATASETFULLNAME = 'RQ';
UPDATE DataSetList SET ID = '4', DATASETCHNNAME = '规划', DATABASEID = '1' WHERE DATASETFULLNAME = 'GH';
UPDATE layerlist SET DATASETID = '3' WHERE LAYERFULLNAME IN ('TRPOINT_QDGX', 'TRLINE_QDGX');
UPDATE layerlist SET DATASETID = '4' WHERE LAYERFULLNAME IN ('GHPOINT_QDGX', 'GHLINE_QDGX');
