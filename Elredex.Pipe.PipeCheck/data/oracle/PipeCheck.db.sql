-- oracle/PipeCheck.db: the program's Oracle-side tables (an SQLite file, read through stubs/System.Data.OracleClient;
-- the configuration names it for the Oracle data sources, see OracleConnection.cs). Only what the code reads.

-- Settings of this installation, one mvalue per keyname (015 DbUtil/OperateSysValueSetClass, 021 DB_SDE_ConnClass,
-- ConnValidationHandler): SDE owner prefix, SDE version prefix, the time and road fields, units.
CREATE TABLE sysvalueset (keyname VARCHAR2(50), mvalue VARCHAR2(255));
INSERT INTO sysvalueset VALUES ('SDEPreStr', 'SDE.');
INSERT INTO sysvalueset VALUES ('SDEDefault', 'SDE.');
INSERT INTO sysvalueset VALUES ('STARTTIME', 'STARTTIME');
INSERT INTO sysvalueset VALUES ('ENDTIME', 'ENDTIME');
INSERT INTO sysvalueset VALUES ('RoadLayerName', 'LRCL');
INSERT INTO sysvalueset VALUES ('RoadCodeField', 'ROADCODE');
INSERT INTO sysvalueset VALUES ('RoadNameField', 'ROADNAME');
INSERT INTO sysvalueset VALUES ('BelongUnit', '权属单位');
INSERT INTO sysvalueset VALUES ('SurveyUnit', '探测单位');
