-- oracle/PipeCheck.db, part 016 (DCIWindows): the index-layer table that the sheet picker Form_TFQuery reads through
-- 015 Chi2EngConversion.IndexManageMentTab (rows with INDEXNAME '图幅号索引定位' name the sheet index layers, their
-- Chinese names and sheet-number fields). An installation fills it with its own index layers; none ship.
CREATE TABLE IF NOT EXISTS IndexManageMent (INDEXNAME VARCHAR2(50), LAYERNAME VARCHAR2(50), LAYERCHINAME VARCHAR2(50), FIELDNAME VARCHAR2(50), DATABASEID VARCHAR2(10));
