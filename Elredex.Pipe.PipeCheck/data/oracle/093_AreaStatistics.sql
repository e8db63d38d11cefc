-- oracle/PipeCheck.db: the layers that 014's element statistics count (frmSelectLayer lists the layerlist rows whose ISYSBM
-- is 'TRUE', Chi2EngConversion.GetFilterCheckLayerName; frmYSStatic counts their features in the picked area by 要素代码,
-- named by COMPARISON): 行政区域统计, 图幅要素统计, 多边形要素统计 and the other 要素统计 commands. The sample's pipe points,
-- whose codes COMPARISON names (给水管点, 阀门, 消防栓, 燃气管点).
ALTER TABLE layerlist ADD COLUMN ISYSBM VARCHAR2(10);
UPDATE layerlist SET ISYSBM = CASE WHEN LAYERFULLNAME IN ('SSPOINT_QDGX', 'TRPOINT_QDGX') THEN 'TRUE' ELSE 'FALSE' END;
-- 编辑单位 (014 frmUnitMody, from 组合信息统计) writes a unit with the column SIMPLEKIND too (empty, as CODE); added after
-- the files that insert AttCodeConversion's rows by position (017_SdeSample.sql, 029_PipeTools.sql).
ALTER TABLE AttCodeConversion ADD COLUMN SIMPLEKIND VARCHAR2(50);
