-- oracle/PipeCheck.db: the mappings of the 点线表 and 专业 outputs for the sample SDE classes (sde/PipeSDE.sql).
-- layerlist.FIELDINFO: each field a layer's outputs write, as "name,type,length;" (type C text of that length, F/DB double,
--   I integer, D date): 010 ExpPLClass.CreateT and 023 ExportSelectionClass.CreateT make the 点线表 columns of it, the CAD
--   outputs write its names as a feature's extended data, 009's flag labels read a field's type in it.
-- check_pipelayerconver: per SDE class (TAGETLAYER) the 点线表 table it is written to (SOURCELAYER), the tables of the
--   survey 点线表 that 打开点线表 opens (sample/Survey.mdb: JSPOINT/JSLINE, RQPOINT/RQLINE, AREA); a point and a line
--   table are named alike but for POINT/LINE.
-- check_pipefieldconver: per SDE class (LAYERNAME) and FIELDINFO field (TFIELD) its 点线表 column (SFIELD); UPDATEAREA_QDGX is
--   the update area (check_valueset UpdateAreaName), which also gets the column XY坐标 of its outline.
UPDATE layerlist SET FIELDINFO = '管点编号,C,20;物探点号,C,20;特征,C,20;X坐标,F,8;Y坐标,F,8;地面高程,F,8;'
  WHERE LAYERFULLNAME IN ('SSPOINT_QDGX', 'TRPOINT_QDGX', 'YSPOINT_QDGX');
UPDATE layerlist SET FIELDINFO = '管径,C,20;材质,C,20;起点点号,C,20;终点点号,C,20;起点埋深,F,8;终点埋深,F,8;'
  WHERE LAYERFULLNAME IN ('SSLINE_QDGX', 'TRLINE_QDGX', 'YSLINE_QDGX');
UPDATE layerlist SET FIELDINFO = '工程编号,C,20;测量时间,C,10;更新日期,C,10;' WHERE LAYERFULLNAME = 'UPDATEAREA_QDGX';

INSERT INTO check_pipelayerconver VALUES ('SSPOINT_QDGX', 'JSPOINT');
INSERT INTO check_pipelayerconver VALUES ('SSLINE_QDGX', 'JSLINE');
INSERT INTO check_pipelayerconver VALUES ('TRPOINT_QDGX', 'RQPOINT');
INSERT INTO check_pipelayerconver VALUES ('TRLINE_QDGX', 'RQLINE');
INSERT INTO check_pipelayerconver VALUES ('UPDATEAREA_QDGX', 'AREA');

INSERT INTO check_pipefieldconver SELECT l, t, s FROM (SELECT 'SSPOINT_QDGX' AS l UNION ALL SELECT 'TRPOINT_QDGX' UNION ALL SELECT 'YSPOINT_QDGX'),
  (SELECT '管点编号' AS t, '管点编号' AS s UNION ALL SELECT '物探点号', '物探点号' UNION ALL SELECT '特征', '特征'
   UNION ALL SELECT 'X坐标', 'X坐标' UNION ALL SELECT 'Y坐标', 'Y坐标' UNION ALL SELECT '地面高程', '地面高程');
INSERT INTO check_pipefieldconver SELECT l, t, s FROM (SELECT 'SSLINE_QDGX' AS l UNION ALL SELECT 'TRLINE_QDGX' UNION ALL SELECT 'YSLINE_QDGX'),
  (SELECT '起点点号' AS t, '起始点号' AS s UNION ALL SELECT '终点点号', '终止点号' UNION ALL SELECT '材质', '材质'
   UNION ALL SELECT '管径', '管径' UNION ALL SELECT '起点埋深', '起点埋深' UNION ALL SELECT '终点埋深', '终点埋深');
INSERT INTO check_pipefieldconver VALUES ('UPDATEAREA_QDGX', '工程编号', 'Area_No');
INSERT INTO check_pipefieldconver VALUES ('UPDATEAREA_QDGX', '测量时间', 'Sur_Date');
INSERT INTO check_pipefieldconver VALUES ('UPDATEAREA_QDGX', '更新日期', 'Db_Date');

-- The other classes of the default map (Project/默认.mxd), which its layer dialog ticks by default: the rain pipes (their
-- fields the water's, above), to the tables of their layerlist short names YSPOINT / YSLINE, and so the fire stations
-- XFZ_QDGX (of the pipe sub-database, as the update area) to XFZ; the points of interest RANP and blocks (layerlist rows
-- of their own), roads, units, district and map sheets written as they are (010 ExtractDataOthers), to tables and
-- columns of their own names;
-- the empty pipe-kind classes (GH plan pipes, GH_JS*, the 34 other kinds), which write no table (CreateT makes a table
-- only of found features) but whose class ExpDXData looks up all the same. The CAD outputs draw the two classes of the
-- pipe sub-database that have no feature code (POINTCODE 要素代码) on DWG layers of their own (COMPARISON, code 0000 as
-- 010 reads a class without it); the base map's take the 背景 rows.
INSERT INTO layerlist VALUES ('XFZ_QDGX', 'XFZ', '消防站', '1', NULL, 'P', 'FALSE', 'XFZMC,C,50;', 'FALSE', 'FALSE');
INSERT INTO layerlist VALUES ('RANP', 'RANP', '兴趣点', '2', NULL, 'P', 'FALSE', 'MC,C,50;', 'FALSE', 'FALSE');
INSERT INTO layerlist VALUES ('街坊区域', '街坊区域', '街坊区域', '2', NULL, 'R', 'FALSE', 'ID,I,10;MC,C,50;', 'FALSE', 'FALSE');
UPDATE layerlist SET FIELDINFO = CASE LAYERFULLNAME WHEN 'LRCL' THEN 'ROADCODE,C,20;ROADNAME,C,50;道路断面结构,C,50;'
  WHEN 'DW' THEN 'DWMC,C,50;' WHEN 'BOUA' THEN 'MC,C,50;' WHEN 'INDEX500' THEN 'TFH,C,20;TFMC,C,50;' END
  WHERE LAYERFULLNAME IN ('LRCL', 'DW', 'BOUA', 'INDEX500');
INSERT INTO check_pipelayerconver SELECT column1 || t || '_QDGX', column1 || t FROM (VALUES ('YS'), ('GH'), ('DC'), ('GD'), ('GG'), ('LD'),
  ('XH'), ('BM'), ('EX'), ('GB'), ('JK'), ('JY'), ('TV'), ('TX'), ('GT'), ('PZ'), ('SY'), ('TQ'), ('TY'), ('YQ'), ('AS'), ('DS'),
  ('FS'), ('LS'), ('XS'), ('ZS'), ('AQ'), ('HS'), ('WS'), ('RS'), ('ZQ'), ('MQ'), ('YH'), ('WZ'), ('ZH')),
  (SELECT 'POINT' AS t UNION ALL SELECT 'LINE');
INSERT INTO check_pipelayerconver SELECT column1, column1 FROM (VALUES ('GH_JSPOINT_GX'), ('GH_JSLINE_GX'), ('RANP'), ('街坊区域'),
  ('LRCL'), ('DW'), ('BOUA'), ('INDEX500'));
INSERT INTO check_pipelayerconver VALUES ('XFZ_QDGX', 'XFZ');
INSERT INTO COMPARISON VALUES ('XFZ', '0000', '1', 'P', '', 'XFZ', '255,0,0', '255,0,0', '', 0, '', NULL);
INSERT INTO COMPARISON VALUES ('UPDATEAREA', '0000', '1', 'R', '', 'UPDATEAREA', '', '255,128,0', '', 0, '', NULL);
INSERT INTO check_pipefieldconver WITH RECURSIVE f(l, t, r) AS (SELECT LAYERFULLNAME, '', FIELDINFO FROM layerlist
  WHERE DATABASEID = '2' OR LAYERFULLNAME = 'XFZ_QDGX' UNION ALL SELECT l, substr(r, 1, instr(r, ',') - 1), substr(r, instr(r, ';') + 1) FROM f WHERE r <> '')
  SELECT l, t, t FROM f WHERE t <> '';

-- PIPE_ZY_LAYERS: per SDE class (SOURLAYERNAME) the class of the 专业 template Project/专业管线数据模版.mdb (DESLAYERNAME)
--   that 专业数据输出 copies into the output and fills; PIPE_ZY_FIELDSRELATION: per layer (LAYERID) each template field
--   (DESFIELDNAME) and where its value comes from: a fixed DEFAULTVALUE, an EXPRESSION (SHAPE.LENGTH: the line's length),
--   or the SDE field SOURFIELDNAME.
INSERT INTO PIPE_ZY_LAYERS VALUES ('1', 'SSPOINT_QDGX', '给水管点', 'JS_POINT', '给水管点');
INSERT INTO PIPE_ZY_LAYERS VALUES ('2', 'SSLINE_QDGX', '给水管线', 'JS_LINE', '给水管线');
INSERT INTO PIPE_ZY_LAYERS VALUES ('3', 'TRPOINT_QDGX', '燃气管点', 'RQ_POINT', '燃气管点');
INSERT INTO PIPE_ZY_LAYERS VALUES ('4', 'TRLINE_QDGX', '燃气管线', 'RQ_LINE', '燃气管线');
INSERT INTO PIPE_ZY_FIELDSRELATION (ID, LAYERID, SOURFIELDNAME, SOURFIELDALIASNAME, DESFIELDNAME, DESFIELDALIASNAME, DEFAULTVALUE, EXPRESSION)
  SELECT l || '.' || n, l, s, s, d, d, v, e FROM (SELECT '1' AS l UNION ALL SELECT '3'),
  (SELECT 1 AS n, '管点编号' AS s, '管点编号' AS d, NULL AS v, NULL AS e UNION ALL SELECT 2, '特征', '特征', NULL, NULL
   UNION ALL SELECT 3, '附属物', '附属物', NULL, NULL UNION ALL SELECT 4, '地面高程', '地面高程', NULL, NULL
   UNION ALL SELECT 5, '权属单位', '权属单位', NULL, NULL UNION ALL SELECT 6, NULL, '数据来源', '管线普查', NULL);
INSERT INTO PIPE_ZY_FIELDSRELATION (ID, LAYERID, SOURFIELDNAME, SOURFIELDALIASNAME, DESFIELDNAME, DESFIELDALIASNAME, DEFAULTVALUE, EXPRESSION)
  SELECT l || '.' || n, l, s, s, d, d, v, e FROM (SELECT '2' AS l UNION ALL SELECT '4'),
  (SELECT 1 AS n, '起点点号' AS s, '起点编号' AS d, NULL AS v, NULL AS e UNION ALL SELECT 2, '终点点号', '终点编号', NULL, NULL
   UNION ALL SELECT 3, '管径', '管径', NULL, NULL UNION ALL SELECT 4, '材质', '材质', NULL, NULL
   UNION ALL SELECT 5, '建设日期', '埋设日期', NULL, NULL UNION ALL SELECT 6, '权属单位', '权属单位', NULL, NULL
   UNION ALL SELECT 7, NULL, '管长', NULL, 'SHAPE.LENGTH' UNION ALL SELECT 8, NULL, '数据来源', '管线普查', NULL);
