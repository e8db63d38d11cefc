-- Map services of part 011 (ZenroZo.RalveDex): AddWMSCommand reads "select * from mapservices where isdefault=1"
-- (first row: ALIASSERVERNAME, SERVERNAME, HTTP, servertype 'WMS'|'AGS'); AddNewMapServerForm inserts rows.
-- No rows: a service is entered through AddNewMapServerForm or by the site.
CREATE TABLE mapservices (id INT, aliasservername VARCHAR2(100), servername VARCHAR2(100), http VARCHAR2(400), servertype VARCHAR2(10), isdefault INT);
