-- sde/PipeSDE.db, follow-ups (helper hdata; runs last).
-- The code marks a current row with the end time '99999999999999' (016's sheet picker Form_TFQuery lists only such rows,
-- as 029_Network.sql already did for the pipe layers): the index and base layers' current rows follow it.
UPDATE "SDE.INDEX500" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99991231235959';
UPDATE "SDE.LRCL" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99991231235959';
UPDATE "SDE.UPDATEAREA_QDGX" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99991231235959';
UPDATE "SDE.DW" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99991231235959';
UPDATE "SDE.BOUA" SET ENDTIME = '99999999999999' WHERE ENDTIME = '99991231235959';

-- The planted unconnected gas line Q9-Q10 (OBJECTID 8): 入库拓扑检查 (023 TopoCheck.CheckUnconnected) reports a line end
-- farther than its tolerance (5 cm) from the point it names, so the line stops 0.5 m short of Q10.
UPDATE "SDE.TRLINE_QDGX" SET SHAPE = X'0102000000020000000000000040B1E3400000000080A3DD400000000070B7E3400000000080A3DD40' WHERE OBJECTID = 8; -- LINESTRING (40330 30350, 40379.5 30350)
