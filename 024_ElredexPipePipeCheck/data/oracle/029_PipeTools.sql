-- oracle/PipeCheck.db, part 029's network analyses (run after 017_SdeSample.sql): the valve settings per user and
-- network point layer, the names of the water points' codes, and the fire-station name field.

-- Pipe_NetSet: per user (SysUser) and point layer (layerfullname) the codes (Valve) that count as valves and their type
-- name (valvetype); 网络分析设置 (frmNetAnalyseSet) writes them, the burst analysis reads them. admin's valves of the
-- sample's water network ship.
CREATE TABLE IF NOT EXISTS Pipe_NetSet (Valve VARCHAR2(50), valvetype VARCHAR2(100), SysUser VARCHAR2(50), layerfullname VARCHAR2(100));
INSERT INTO Pipe_NetSet VALUES ('5103', '阀门', 'admin', 'JSPOINT_GX');

-- frmNetAnalyseSet and the hydrant analysis name a point layer's codes (SHPCODE) by COMPARISON's NAME.
ALTER TABLE COMPARISON ADD COLUMN NAME VARCHAR2(100);
UPDATE COMPARISON SET NAME = '给水管点' WHERE SHPLAYERNAME = 'JSPOINT' AND SHPCODE = '5102';
UPDATE COMPARISON SET NAME = '燃气管点' WHERE SHPLAYERNAME = 'RQPOINT' AND SHPCODE = '5202';
INSERT INTO COMPARISON VALUES ('JSPOINT', '5103', '1', 'P', '', 'JS', '0,0,255', '0,0,255', '', 0, '', '阀门');
INSERT INTO COMPARISON VALUES ('JSPOINT', '5104', '1', 'P', '', 'JS', '0,0,255', '0,0,255', '', 0, '', '消防栓');

-- The hydrant analysis looks hydrants up by their 要素编码: in the sample it is the 要素代码 field.
INSERT INTO fieldlist VALUES ('JSPOINT', '1', '要素代码', '要素代码', '要素编码');

-- The fire stations' name field (frmXFS).
INSERT INTO sysvalueset VALUES ('XFZName', 'XFZMC');

-- The pipe line layers whose networks 网络初始化 can build and the analyses list (Chi2EngConversion
-- GetFilterCheckLayerName("ISNETPIPE")): the water and gas lines.
ALTER TABLE layerlist ADD COLUMN ISNETPIPE VARCHAR2(10);
UPDATE layerlist SET ISNETPIPE = CASE WHEN LAYERFULLNAME IN ('JSLINE_GX', 'RQLINE_GX') THEN 'TRUE' ELSE 'FALSE' END;
