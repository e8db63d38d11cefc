-- oracle/PipeCheck.db, follow-ups (helper hdata; runs last).

-- Pipe_CZJJ (029 getPipeJJInfo.GetCZGJGF, 范围碰撞分析 and 垂直净距分析): the least vertical clearance (m) between crossing
-- pipes, one row per kind (pipecode) and one column per kind, as GetPipeFeatureCZKind names them (JS water, RQ gas, PS
-- drainage, RL heat; power DL1 buried (埋设方式 直埋 or empty) or DL2 in a duct or trench, telecom DX1 / DX2 alike); an empty
-- value reads as 可以为任意. The values follow the table of least vertical clearances of crossing pipes of GB 50289
-- (城市工程管线综合规划规范): 0.15, but 0.40 between drainage and water; buried power 0.50 from all but water (0.15), power in
-- a duct likewise but 0.15 from gas; buried telecom 0.50 from water, drainage and gas (heat 0.15), telecom in a duct 0.15;
-- telecom 0.25 from telecom, power 0.50 from telecom and power.
CREATE TABLE IF NOT EXISTS Pipe_CZJJ (pipecode VARCHAR2(10), JS VARCHAR2(10), RQ VARCHAR2(10), PS VARCHAR2(10),
    RL VARCHAR2(10), DL1 VARCHAR2(10), DL2 VARCHAR2(10), DX1 VARCHAR2(10), DX2 VARCHAR2(10));
INSERT INTO Pipe_CZJJ VALUES ('JS', '0.15', '0.15', '0.40', '0.15', '0.15', '0.15', '0.50', '0.15');
INSERT INTO Pipe_CZJJ VALUES ('RQ', '0.15', '0.15', '0.15', '0.15', '0.50', '0.15', '0.50', '0.15');
INSERT INTO Pipe_CZJJ VALUES ('PS', '0.40', '0.15', '0.15', '0.15', '0.50', '0.50', '0.50', '0.15');
INSERT INTO Pipe_CZJJ VALUES ('RL', '0.15', '0.15', '0.15', '0.15', '0.50', '0.50', '0.15', '0.15');
INSERT INTO Pipe_CZJJ VALUES ('DL1', '0.15', '0.50', '0.50', '0.50', '0.50', '0.50', '0.50', '0.50');
INSERT INTO Pipe_CZJJ VALUES ('DL2', '0.15', '0.15', '0.50', '0.50', '0.50', '0.50', '0.50', '0.50');
INSERT INTO Pipe_CZJJ VALUES ('DX1', '0.50', '0.50', '0.50', '0.15', '0.50', '0.50', '0.25', '0.25');
INSERT INTO Pipe_CZJJ VALUES ('DX2', '0.15', '0.15', '0.15', '0.15', '0.50', '0.50', '0.25', '0.25');

-- DataSetList: besides DATASETFULLNAME (the SDE feature dataset), the code reads each dataset's ID (layerlist.DATASETID
-- names it), its Chinese name DATASETCHNNAME and its sub-database DATABASEID (007 数据入库's tree, 012's rights, 029's
-- network list). The pipe datasets are of the pipe sub-database, each with its layers; the roads ROADNET of the base map
-- (2), whose layer LRCL it alone holds (the base map's other layers sit in no dataset).
ALTER TABLE DataSetList ADD COLUMN ID VARCHAR2(20);
ALTER TABLE DataSetList ADD COLUMN DATASETCHNNAME VARCHAR2(100);
ALTER TABLE DataSetList ADD COLUMN DATABASEID VARCHAR2(20);
UPDATE DataSetList SET ID = '1', DATASETCHNNAME = '给水', DATABASEID = '1' WHERE DATASETFULLNAME = 'JS';
UPDATE DataSetList SET ID = '3', DATASETCHNNAME = '燃气', DATABASEID = '1' WHERE DATASETFULLNAME = 'RQ';
UPDATE DataSetList SET ID = '4', DATASETCHNNAME = '规划', DATABASEID = '1' WHERE DATASETFULLNAME = 'GH';
UPDATE DataSetList SET ID = '5', DATASETCHNNAME = '排水', DATABASEID = '1' WHERE DATASETFULLNAME = 'PS';
UPDATE DataSetList SET ID = '2', DATASETCHNNAME = '道路', DATABASEID = '2' WHERE DATASETFULLNAME = 'ROADNET';
UPDATE layerlist SET DATASETID = '3' WHERE LAYERFULLNAME IN ('TRPOINT_QDGX', 'TRLINE_QDGX');
UPDATE layerlist SET DATASETID = '4' WHERE LAYERFULLNAME IN ('GHPOINT_QDGX', 'GHLINE_QDGX');
UPDATE layerlist SET DATASETID = NULL WHERE DATASETID = '2' AND LAYERFULLNAME <> 'LRCL';
