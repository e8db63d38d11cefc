/*
 * Reads SDE system tables for the layer table named in a tree node's Tag. It builds three
 * index-aligned lists from them: stored column names, display names and SDE type codes. Lookups
 * then run against these lists. Instances come only from newSQLView, which checks its arguments
 * and shows a message instead of throwing. Separate helpers build left-join text from a node tree
 * and load coded-value domains and road names into hash tables. The domain and road lookups fall
 * back to a default (false, -1, an empty string or the code itself) when their table was not
 * loaded, and GetFldType and GetOldName do the same for a name not in the lists.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ComStructEnumLib;
using ZenroZo.Utility;
using System.Data;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using System.Collections;
using ESRI.ArcGIS.Display;


namespace ZenroZo.AlveZa
{
    class SQLView
    {
        private string p_JoinString = "";

        private const string SdeLayerLastName = "_wjdx1000";

        /// <summary>
        /// The three lists are filled in step, one entry per column, so position i in each
        /// describes the same column.
        /// </summary>
        private ArrayList OldColName_Value = new ArrayList();
        private ArrayList NewColName_Value = new ArrayList();
        private ArrayList fldSdeType_Value = new ArrayList();
        private string mainTblName = "";
        /// <summary>
        /// When true, GetFldType looks up the plain field name instead of a table-prefixed one.
        /// </summary>
        private bool isSingleTbl = false;
        private string g_TableName = "";
        private TreeNode p_Node;
        private MyHash roadHash = null;
        private Hashtable domainHash = null;
        private IWorkspaceDomains wkspDomains = null;

        private SQLView() { }
        /// <summary>
        /// tables receives only the node's tag, so it holds one entry: isSingleTbl becomes true and
        /// the loop runs once through the single-table branch. The mapControl argument is not read
        /// here.
        /// </summary>
        private SQLView(TreeNode node, IMapControlDefault mapControl)
        {
            p_Node = new TreeNode();
            p_Node = node;
            ArrayList tables = new ArrayList();
            string sql = "";
            string fieldName = "";
            string realTableName = "";
            string viewName = "";
            string tableName = "";

            // A node without a Tag leaves every list empty and every name blank.
            if (p_Node.Tag == null)
                return;

            // The tag is upper-cased before the prefix is removed, and Replace is case-sensitive,
            // so the prefix is stripped only where it matches in upper case.
            tableName = p_Node.Tag.ToString().ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
            if (!tables.Contains(tableName))   //加上图层表名
                tables.Add(tableName);
            if (tables.Count == 1)
                isSingleTbl = true;

            DataTable fieldDt = new DataTable();
            for (int i = 0; i < tables.Count; i++)
            {
                viewName = tables[i].ToString();    //  视图表名
                // viewName keeps the "VIEW_" prefix for qualifying columns, while tableName, e.g.
                // "PIPE" from "VIEW_PIPE", is what the system tables are searched by.
                tableName = viewName.Replace("VIEW_", "");   //  原始表名

                //获得要素各的个字段名、数据类型
                sql = "select t.column_name, t.sde_type from " + ComStructEnumLib.ComClass.SdeDefault + "column_registry t ";
                // Keeps out two sde_type codes, the SHAPE column and both time columns, and limits
                // rows to the owner taken from the prefix with dots removed; quotes in the table
                // name are doubled so the literal stays intact.
                sql += "where t.table_name = '" + tableName.Replace("'", "''") + "' and t.sde_type <> 12 and t.sde_type <> 6 and t.column_name <> 'SHAPE' and t.column_name <> '" + ComStructEnumLib.ComClass.p_starttime + "' and t.column_name <> '" + ComStructEnumLib.ComClass.p_endtime + "' and owner='" + ComStructEnumLib.ComClass.SdeSeverPre.Replace(".", "").ToUpper() + "'";
                fieldDt = DbUtil.GetInstance.GetDBTable(sql);

                //获得图层名
                sql = "select G_TABLE_NAME from " + ComStructEnumLib.ComClass.SdeDefault + "GEOMETRY_COLUMNS where F_TABLE_NAME = '" + tableName.ToUpper().Replace("'", "''") + "' and F_TABLE_SCHEMA='" + ComStructEnumLib.ComClass.SdeSeverPre.Replace(".", "").ToUpper() + "'";
                // Looks up the layer's geometry table name from GEOMETRY_COLUMNS under the same
                // schema rule.
                DataTable layerNameDt = DbUtil.GetInstance.GetDBTable(sql);

                // Without a geometry-column row the constructor stops before any list is filled or
                // mainTblName is set, so viewName and tableName stay empty.
                if (layerNameDt == null || layerNameDt.Rows.Count == 0)
                    return;
                // Lower-cased prefix followed by the stored name, exposed through G_TableName.
                g_TableName = ComStructEnumLib.ComClass.SdeSeverPre.ToLower() + layerNameDt.Rows[0][0].ToString();

                // The single-table branch stores bare column names, and the other branch qualifies
                // them by view name.
                if (tables.Count == 1)
                {
                    //表字段设置
                    for (int j = 0; j < fieldDt.Rows.Count; j++)
                    {
                        OldColName_Value.Add(fieldDt.Rows[j][0].ToString());
                        // The display name comes from Chi2EngConversion, keyed by column and
                        // table.
                        NewColName_Value.Add(Chi2EngConversion.GetInstance.GetChiFieldName(fieldDt.Rows[j][0].ToString(), tableName));
                        // The SDE type is stored as text; GetFldType parses it back to an int.
                        fldSdeType_Value.Add(fieldDt.Rows[j][1].ToString());
                    }
                }
                else
                {
                    for (int j = 0; j < fieldDt.Rows.Count; j++)
                    {
                        // E.g. view "VIEW_PIPE" and column "DIAM" give "VIEW_PIPE.DIAM", and the
                        // display name is looked up as "PIPE_DIAM".
                        OldColName_Value.Add(viewName + "." + fieldDt.Rows[j][0].ToString());
                        NewColName_Value.Add(Chi2EngConversion.GetInstance.GetChiFieldName(tableName + "_" + fieldDt.Rows[j][0].ToString(), tableName));
                        fldSdeType_Value.Add(fieldDt.Rows[j][1].ToString());
                    }
                }
            }
            // The first table is the main one behind viewName and tableName.
            mainTblName = tables[0].ToString();
        }

        /// <summary>
        /// 工厂方法
        /// </summary>
        /// <param name="node"></param>
        /// <param name="mapControl"></param>
        /// <returns></returns>
        public static SQLView newSQLView(TreeNode node, IMapControlDefault mapControl)
        {
            // Callers must check for null, which is returned after the message box for either
            // failure.
            if (node == null || mapControl == null)
            {
                XtraMessageBox.Show("传入 SQLView.Init(TreeNode node, AxMapControl mapControl) 的参数不正确的！", "提示信息");
                return null;
            }
            // A map with no layers is refused before any database work is done.
            if (mapControl.LayerCount == 0)
            {
                XtraMessageBox.Show("请打开相关图层以进行SQL查询！", "提示信息");
                return null;
            }
            return new SQLView(node, mapControl);
        }

        /// <summary>
        /// Recursively walks the node's children and asks the relationship-class tables whether a
        /// relation joins the node's table and the child's table by name. With exactly one match it
        /// appends a left join of the child's own subtree; with zero or several, that child and
        /// everything under it are left out. Every joined table name is added to tables.
        /// </summary>
        private string ReadNode(TreeNode node, ArrayList tables)
        {
            //先加上当前节点的表
            string tbl1Name = node.Text;
            if (!tables.Contains(tbl1Name))   //加上图层表名
                tables.Add(tbl1Name);

            string sql_text = "";
            string sql = "";
            string leftTable = "";
            string rightTable = "";
            string leftKey = "";
            string rightKey = "";
            string tbl2Name;
            DataTable relDt;

            string retStr = node.Text;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                tbl2Name = node.Nodes[i].Text;
                // Builds an IN list of both names with quotes doubled, e.g. "('A','B')".
                string strTableNames = "('" + node.Text.Replace("'", "''") + "','" + node.Nodes[i].Text.Replace("'", "''") + "')";
                sql = "select b.name 源表,a.originprimarykey 源键,a.originforeignkey 目标键 ";
                sql += " from " + ComStructEnumLib.ComClass.SdeSeverPre + "gdb_relclasses a, " + ComStructEnumLib.ComClass.SdeSeverPre + "gdb_objectclasses b, " + ComStructEnumLib.ComClass.SdeSeverPre + "gdb_objectclasses c ";
                sql += " where a.originclassid = b.id and a.destclassid = c.id ";
                sql += " and b.name in " + strTableNames + " and c.name in " + strTableNames;
                relDt = DbUtil.GetInstance.GetDBTable(sql);

                if (relDt.Rows.Count == 1)
                {
                    string sourceTbl = relDt.Rows[0]["源表"].ToString();
                    // Whichever side's name ends with the origin class name becomes the left side
                    // of the join.
                    if (tbl1Name.EndsWith(sourceTbl))   //后者不是连接后的名称，而是连接后形成的字段
                    {
                        leftTable = tbl1Name;
                        rightTable = tbl2Name;
                    }
                    else
                    {
                        leftTable = tbl2Name;
                        rightTable = tbl1Name;
                    }
                    // The origin primary key is matched on the origin (left) table and the origin
                    // foreign key on the other.
                    leftKey = relDt.Rows[0]["源键"].ToString();
                    rightKey = relDt.Rows[0]["目标键"].ToString();
                    if (!tables.Contains(leftTable))   //加上图层表名
                        tables.Add(leftTable);
                    if (!tables.Contains(rightTable))   //加上图层表名
                        tables.Add(rightTable);

                    // E.g. node A with child B, related by A.ID = B.AID, gives "A left join (B) on
                    // A.ID = B.AID ".
                    retStr += " left join (" + ReadNode(node.Nodes[i], tables) + ") on " + leftTable + "." + leftKey + " = " + rightTable + "." + rightKey + " ";
                }
            }
            return retStr;
        }

        public string joinString
        {
            get { return p_JoinString; }
        }

        private void InitDomainHash(ArrayList tables)
        {
            // Builds an IN list of the table names with "VIEW_" removed, e.g. VIEW_PIPE and VALVE
            // give "('PIPE','VALVE')".
            string inStr = "(";
            for (int i = 0; i < tables.Count; i++)
            {
                inStr += "'" + tables[i].ToString().Replace("VIEW_", "").Replace("'", "''") + "',";
            }
            // Drops the trailing comma left by the loop.
            inStr = inStr.Substring(0, inStr.Length - 1);
            inStr += ")";
            string sql = "select b.name 表名,a.fieldname 字段名,a.defaultdomainname 域名 from " + ComStructEnumLib.ComClass.SdeSeverPre + "gdb_fieldinfo a," + ComStructEnumLib.ComClass.SdeSeverPre + "gdb_objectclasses b ";
            sql += "where b.name in " + inStr + " and length(a.defaultdomainname) > 0 and a.classid = b.id";
            DataTable dtFldDomais = DbUtil.GetInstance.GetDBTable(sql);
            // With no domain-bearing fields domainHash stays null, so isDomainFld answers false
            // and the domain getters return their defaults.
            if (dtFldDomais.Rows.Count < 1)
                return;
            domainHash = new Hashtable();
            for (int i = 0; i < dtFldDomais.Rows.Count; i++)
            {
                // Keys use the "table_field" form that isDomainFld and the GetDomain methods
                // rebuild from their arguments.
                string fullName = dtFldDomais.Rows[i][0].ToString() + "_" + dtFldDomais.Rows[i][1].ToString();
                string domainName = dtFldDomais.Rows[i][2].ToString();
                ICodedValueDomain codedDomain = wkspDomains.get_DomainByName(domainName) as ICodedValueDomain;
                MyHash tempHash = new MyHash();
                for (int j = 0; j < codedDomain.CodeCount; j++)
                {
                    // Each code must parse as Int32, or Int32.Parse throws and loading stops.
                    tempHash.Add(Int32.Parse(codedDomain.get_Value(j).ToString()), codedDomain.get_Name(j));
                }
                // Hashtable.Add throws ArgumentException if the same table_field key comes back
                // twice.
                domainHash.Add(fullName, tempHash);
            }
        }

        private void InitRoadHash()
        {
            string sql = "select 道路编码,道路名称 from 道路中线";
            DataTable dtRoad = DbUtil.GetInstance.GetDBTable(sql);
            // roadHash is created only when the road table has rows.
            if (dtRoad.Rows.Count > 0)
                roadHash = new MyHash();
            for (int i = 0; i < dtRoad.Rows.Count; i++)
            {
                // Road codes must parse as Int32, or Int32.Parse throws.
                int code = Int32.Parse(dtRoad.Rows[i][0].ToString());
                string name = dtRoad.Rows[i][1].ToString();
                // The first code seen wins, and a name already mapped to another code is skipped,
                // so each code and each name is stored once.
                if (roadHash.ContainsKey(code))
                    continue;
                else if (roadHash.ContainsValue(name))
                    continue;
                roadHash.Add(code, name);
            }
        }

        public string G_TableName
        {
            get { return g_TableName; }
        }

        public string viewName
        {
            get
            {
                return mainTblName;
            }
        }

        public string tableName
        {
            get
            {
                // E.g. "VIEW_PIPE" gives "PIPE"; a name without the prefix is returned unchanged.
                return mainTblName.Replace("VIEW_", "");
            }
        }

        public ArrayList OldColName
        {
            get { return OldColName_Value; }
        }

        public ArrayList NewColName
        {
            get { return NewColName_Value; }
        }

        public string GetRoadName(int roadCode)
        {
            // With no road table, or a code not in it, the code itself is returned as text.
            if (roadHash == null)
                return roadCode.ToString();
            object roadName = roadHash[roadCode];
            return roadName == null ? roadCode.ToString() : roadName.ToString();
        }

        public int GetRoadCode(string roadName)
        {
            // A name not in the table (or with no road table loaded) may still be a numeric code
            // typed directly; -1 signals neither worked.
            int code = roadHash == null ? -1 : roadHash.GetKey(roadName);
            if (code != -1)
                return code;
            try
            {
                int i = Int32.Parse(roadName);
                return i;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return -1;
            }
        }

        public bool isRoadFld(string fldName)
        {
            ArrayList fieldNames = new ArrayList();
            fieldNames.Add("所属道路编码");
            fieldNames.Add("所在道路");
            // An exact, case-sensitive match against the two road field names.
            return fieldNames.Contains(fldName);
        }

        public bool isDomainFld(string tblName, string fldName)
        {
            // With no domain table loaded this overload answers false, as does the single-argument
            // overload.
            if (domainHash == null)
                return false;
            string fullName = tblName + "_" + fldName;
            return domainHash.Contains(fullName);
        }

        public bool isDomainFld(string fullName)
        {
            if (domainHash == null)
                return false;
            return domainHash.Contains(fullName);
        }

        public string GetDomainValue(string tblName, string fldName, int domainKey)
        {
            string fullName = tblName + "_" + fldName;
            return GetDomainValue(fullName, domainKey);
        }

        public string GetDomainValue(string fullName, int domainKey)
        {
            // An empty string means no domain table was loaded or the field has no domain.
            if (domainHash == null)
                return "";
            else if (!domainHash.Contains(fullName))
                return "";
            MyHash tempHash = domainHash[fullName] as MyHash;
            return tempHash[domainKey].ToString();
        }

        public int GetDomainKey(string tblName, string fldName, string domainValue)
        {
            string fullName = tblName + "_" + fldName;
            return GetDomainKey(fullName, domainValue);
        }

        public int GetDomainKey(string fullName, string domainValue)
        {
            // -1 means no domain table was loaded or the field has no domain.
            if (domainHash == null)
                return -1;
            else if (!domainHash.Contains(fullName))
                return -1;
            MyHash tempHash = domainHash[fullName] as MyHash;
            return tempHash.GetKey(domainValue);
        }

        public int GetFldType(string table, string field)
        {
            string fldName = field;
            // In multi-table mode the field is looked up as "table_field".
            if (!isSingleTbl)
            {
                fldName = table + "_" + field;
            }
            // Returns -1 when the name is absent, otherwise the stored SDE type code parsed to an
            // int.
            int i = NewColName.IndexOf(fldName);
            if (i == -1)
                return -1;
            return Int32.Parse(fldSdeType_Value[i].ToString());
        }

        public string GetOldName(string newName)
        {
            // The first matching display name wins, and an empty string means no match.
            int i = NewColName.IndexOf(newName);
            if (i == -1)
                return "";
            return OldColName_Value[i].ToString();
        }
    }
}
