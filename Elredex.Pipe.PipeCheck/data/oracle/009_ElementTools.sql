-- oracle/PipeCheck.db: the label fields of 009's 扯旗标注 (FlagAttributeTool, FlagAttributeSetCommand) and 标注字段设置
-- (PLAttributeSet): sysuser '原始' holds the defaults per Type ('线' line fields, '点' point fields; CQDefault 'TRUE' for
-- those a flag label shows); a user's own choice is saved under the user's name with Type '扯旗'. FIELD is the sample
-- layers' field name, CHNNAME its caption.
CREATE TABLE IF NOT EXISTS pipe_laberfield (SYSUSER VARCHAR2(50), TYPE VARCHAR2(10), CQDEFAULT VARCHAR2(10),
    FIELD VARCHAR2(100), CHNNAME VARCHAR2(100));
INSERT INTO pipe_laberfield VALUES ('原始', '线', 'TRUE', '管径', '管径');
INSERT INTO pipe_laberfield VALUES ('原始', '线', 'TRUE', '材质', '材质');
INSERT INTO pipe_laberfield VALUES ('原始', '线', 'FALSE', '埋设方式', '埋设方式');
INSERT INTO pipe_laberfield VALUES ('原始', '点', 'FALSE', '管点编号', '管点编号');
