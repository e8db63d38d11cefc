-- oracle/PipeCheck.db, part 013 (ZenroZo.FrameWork.Snap, SnapDataAccessClass): the snap settings per layer (DCISNAPSET:
-- the feature class name without the SDE owner, upper case; per hit part '1' snaps, '0' does not, '-1' not set) and the
-- snap marker settings (DCIVALUESET keys SnapColorR/G/B, SnapMarkerSize, SnapKeySDown 'y', SnapTolerance; a missing key
-- takes the engine's default: green, 8, no S key, 2). 捕捉设置 edits both.
CREATE TABLE DCISNAPSET (LAYERNAME VARCHAR2(100), LAYERCHINAME VARCHAR2(100), VERTEX VARCHAR2(2), BOUNDARY VARCHAR2(2),
    MIDPOINT VARCHAR2(2), CENTROID VARCHAR2(2), ENDPOINT VARCHAR2(2));
CREATE TABLE DCIVALUESET (KEYNAME VARCHAR2(50), VALUE VARCHAR2(100));
-- The sample pipe layers (sde/PipeSDE.db): points snap on their vertex, lines on their vertices and end points.
INSERT INTO DCISNAPSET VALUES ('SSPOINT_QDGX', '给水管点', '1', '0', '0', '0', '0');
INSERT INTO DCISNAPSET VALUES ('TRPOINT_QDGX', '燃气管点', '1', '0', '0', '0', '0');
INSERT INTO DCISNAPSET VALUES ('SSLINE_QDGX', '给水管线', '1', '0', '0', '0', '1');
INSERT INTO DCISNAPSET VALUES ('TRLINE_QDGX', '燃气管线', '1', '0', '0', '0', '1');
-- A tolerance that catches a point within a few pixels (the engine searches a fifth of it, in points).
INSERT INTO DCIVALUESET VALUES ('SnapTolerance', '10');
