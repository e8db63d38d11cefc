-- oracle/PipeCheck.db, part 022 (Elredex.Pipe.BusinessModules): the attribute code lists that the planned-feature
-- attribute editor frmGHEditFeatureAtt reads through 015 Chi2EngConversion.AttCodeConversionTab (a field whose
-- ATTNAME has rows is edited by choosing "KIND [CODE]", and CODE is stored). An installation fills it with its
-- own code lists; none ship.
CREATE TABLE IF NOT EXISTS AttCodeConversion (ATTNAME VARCHAR2(50), DATABASEID VARCHAR2(10), KIND VARCHAR2(50), CODE VARCHAR2(20));
