-- Pipe kinds and their colours for the 3D pipe scene (003 frmPipeScene2.FillImageList/GetPipeColor:
-- SELECT * from 管线定义表 order by 编码; 描述 = a pipe layer's name without 管线/管点, RGB颜色 = "r,g,b").
-- These are the usual pipe survey colours.
CREATE TABLE 管线定义表 (编码 INT, 名称 VARCHAR2(50), 描述 VARCHAR2(50), RGB颜色 VARCHAR2(20));
INSERT INTO 管线定义表 VALUES (1, '给水管线', '给水', '0,0,255');
INSERT INTO 管线定义表 VALUES (2, '排水管线', '排水', '128,64,0');
INSERT INTO 管线定义表 VALUES (3, '燃气管线', '燃气', '255,0,255');
INSERT INTO 管线定义表 VALUES (4, '热力管线', '热力', '255,128,0');
INSERT INTO 管线定义表 VALUES (5, '电力管线', '电力', '255,0,0');
INSERT INTO 管线定义表 VALUES (6, '通信管线', '通信', '0,255,0');
INSERT INTO 管线定义表 VALUES (7, '工业管线', '工业', '0,0,0');
