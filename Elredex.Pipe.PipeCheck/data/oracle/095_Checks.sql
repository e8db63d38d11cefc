-- oracle/PipeCheck.db: the settings and records that 007's edge check and 014's project statistics read (helper hdat).
-- Check_ValueSet (007 frmEdgeCheck, and the imports' edge joining of 007/022 DataInspectGX): the pipe sub-database's
-- edge points are the current points whose field JoinField holds JoinFieldValue; in the SDE sample, the main pipes'
-- east ends J5 and Q5 at the area's edge (sde/095_Catalog.sql).
INSERT INTO Check_ValueSet VALUES ('JoinField', '特征', '1');
INSERT INTO Check_ValueSet VALUES ('JoinFieldValue', '出测区', '1');
-- 管线更新情况记录表 (written by 007 frmInsetInfo after an import, read by 014 frmGCStatic 项目信息统计 joined to the
-- update-range layer UPDATEAREA_QDGX by 工程编号): per project, pipe kind (pipekind.PIPEKIND), geometry (P/L) and update
-- operation (the imported rows' 更新状态), the count and the lines' length in metres. The SDE sample's two projects
-- as their rows came in: GC2020-001 the water's 8 points and 7 lines (672 m), GC2020-002 the gas's 10 points and
-- 8 lines (719.5 m).
CREATE TABLE IF NOT EXISTS 管线更新情况记录表 (工程编号 VARCHAR2(20), 管线种类 VARCHAR2(50), 几何类别 VARCHAR2(10),
    更新操作 VARCHAR2(20), 数量 VARCHAR2(20), 长度 VARCHAR2(20), 备注 VARCHAR2(255));
INSERT INTO 管线更新情况记录表 VALUES ('GC2020-001', '给水', 'P', '新增', '8', '', '');
INSERT INTO 管线更新情况记录表 VALUES ('GC2020-001', '给水', 'L', '新增', '7', '672', '');
INSERT INTO 管线更新情况记录表 VALUES ('GC2020-002', '燃气', 'P', '新增', '10', '', '');
INSERT INTO 管线更新情况记录表 VALUES ('GC2020-002', '燃气', 'L', '新增', '8', '719.5', '');
