-- sde/PipeSDE.db: what the SDE sample's checks, 3D scene and SQL queries read besides the classes (helper hdat; runs
-- after the files that add classes).
-- The edge points of 接边检查 (007 frmEdgeCheck; oracle/095_Checks.sql: JoinField 特征, JoinFieldValue 出测区): the
-- water and gas mains leave the surveyed area at their east ends J5 and Q5.
UPDATE "SDE.SSPOINT_QDGX" SET 特征 = '出测区' WHERE 管点编号 = 'J5';
UPDATE "SDE.TRPOINT_QDGX" SET 特征 = '出测区' WHERE 管点编号 = 'Q5';
-- Alias names of the classes with pipes, as the map-making template gives its classes (GDB_ObjectClasses, read by the
-- ArcGIS stand-in's geodatabase workspaces): 003 frmPipeScene2 finds the map layer of a picked 3D pipe by its class's
-- alias, which holds the scene layer's name (the map layer's name, 给水管线).
CREATE TABLE IF NOT EXISTS GDB_ObjectClasses (Name TEXT(255), AliasName TEXT(255));
INSERT INTO GDB_ObjectClasses VALUES ('SDE.SSPOINT_QDGX', '给水管点');
INSERT INTO GDB_ObjectClasses VALUES ('SDE.SSLINE_QDGX', '给水管线');
INSERT INTO GDB_ObjectClasses VALUES ('SDE.TRPOINT_QDGX', '燃气管点');
INSERT INTO GDB_ObjectClasses VALUES ('SDE.TRLINE_QDGX', '燃气管线');
INSERT INTO GDB_ObjectClasses VALUES ('SDE.YSPOINT_QDGX', '雨水管点');
INSERT INTO GDB_ObjectClasses VALUES ('SDE.YSLINE_QDGX', '雨水管线');
-- ArcSDE's system tables that 014 SQLView (模糊查询, SQL查询) reads through the Oracle connection, where this file is the
-- schema SDE (SDE.column_registry, SDE.GEOMETRY_COLUMNS): each owner's class column with its SDE type (2 integer,
-- 4 double, 5 string, 8 shape), and each class's geometry table (the class's own table, whose shape it holds). Views
-- of this file's classes (tables "SDE.<name>"), so that they list every class and the geodatabase workspace, which
-- reads tables, leaves them out.
CREATE VIEW column_registry AS SELECT substr(m.name, 5) AS table_name, 'SDE' AS owner, p.name AS column_name,
    CASE WHEN p.type LIKE 'INT%' THEN 2 WHEN p.type LIKE 'DOUBLE%' THEN 4 WHEN p.type LIKE 'TEXT%' THEN 5 ELSE 8 END AS sde_type
    FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name LIKE 'SDE.%';
CREATE VIEW GEOMETRY_COLUMNS AS SELECT 'SDE' AS F_TABLE_SCHEMA, substr(TableName, 5) AS F_TABLE_NAME, FieldName AS F_GEOMETRY_COLUMN,
    'SDE' AS G_TABLE_SCHEMA, substr(TableName, 5) AS G_TABLE_NAME FROM GDB_GeomColumns WHERE TableName LIKE 'SDE.%';
