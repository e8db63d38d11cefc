/*
 * Runs one configured check per method against pipe tables reached through the OleDb connection
 * m_PipeConn. Each check builds SQL from the current rule (m_Rule.Fields, Parameter, LinkIDs,
 * ParameterDescription) and from m_TableName. For each offending row it sets m_Value,
 * m_StartExpNO, m_EndExpNO and m_ErrInfo, then appends a record to m_RecordSet. TypeValue "1"
 * reports a finding by point number, and "2" reports it by line end points or blanks. Point and
 * line tables are paired by swapping "POINT" and "LINE" in the table name. Most failures inside
 * each try block are shown in an error box, and the method then returns normally.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry; 
using DevExpress.XtraEditors;

using Elredex.Framework;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class NewRuleExecute
    {
        #region 验证方法
        /// <summary>
        /// 字段值在关联字段中存在检查
        /// </summary>
        private void Checkfieldinanotherfield()
        {

            // Keys are looked up in the table named here. For the "管点编号" link, a line table's name
            // has "LINE" swapped for "POINT", so line values are checked against the paired point
            // table.
            string usertablename;
            // Fields lists the checked columns separated by '/', and Parameter names the key
            // column in usertablename. An empty Fields gives one empty column name, so the SQL
            // fails and the catch reports it.
            string[] fields = m_Rule.Fields.Split('/');
            string pkfield = m_Rule.Parameter;
            if (m_Rule.LinkIDs == "管点编号")
            {
                usertablename = m_TableName.Replace("LINE", "POINT");
            }
            else
            {
                usertablename = m_TableName;
            }
            try
            {
                string strfields = "";
                string wherestr = "";
                int i = 0;
                for (; i < fields.Length; i++)
                {
                    strfields = strfields + fields[i].Trim() + ",";
                    // A row is selected only when every listed column is non-null, not empty and
                    // not ''. Blank values are therefore never checked against the keys.
                    wherestr = wherestr + " IsNull(" + fields[i].Trim() + ")=false and IsEmpty(" + fields[i].Trim() + ")=false and " + fields[i].Trim() + "<>'' and";
                }
                // Drops the trailing " and". For Fields "A/B", this gives " IsNull(A)=false and
                // IsEmpty(A)=false and A<>'' and IsNull(B)=false and IsEmpty(B)=false and B<>''".
                wherestr = wherestr.Substring(0, wherestr.Length - 4);
                // Drops the trailing comma, so "A,B," becomes "A,B".
                strfields = strfields.Substring(0, strfields.Length - 1);
                DataTable checkedRows = new DataTable();
                OleDbDataAdapter checkedAdapter = new OleDbDataAdapter("Select " + strfields + " from " + m_TableName  + " where " + wherestr, m_PipeConn);
                checkedAdapter.Fill(checkedRows);
                DataTable keyRows = new DataTable();
                // DISTINCT and the non-null filter keep the key column free of duplicates and
                // nulls, so setting it as the primary key below does not throw.
                OleDbDataAdapter keyAdapter = new OleDbDataAdapter("Select distinct " + pkfield + " from " + usertablename + " where " + pkfield + " is not null", m_PipeConn);
                keyAdapter.Fill(keyRows);
                // Rows.Contains searches by primary key, so the key column must be set as the key
                // before the loop.
                keyRows.PrimaryKey = new DataColumn[] { keyRows.Columns[0] };//定义主键
                foreach (DataRow r in checkedRows.Rows)
                {
                    // For the "管点编号" link, every selected column is checked. Otherwise the first
                    // column is skipped and only the rest are looked up.
                    if (m_Rule.LinkIDs == "管点编号")
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                    for (; i < checkedRows.Columns.Count; i++)
                    {
                        // Each column value missing from the keys adds its own record, so one row
                        // can produce several findings.
                        if (!keyRows.Rows.Contains(r[i].ToString()))
                        {
                            m_Value = m_Rule.HelpInfo;
                            if (m_Rule.TypeValue == "1")
                            {
                                // r holds only the columns listed in Fields. m_Field_ExpNO, or for
                                // type 2 m_Field_SPoint and m_Field_EPoint, must be among them, or
                                // the indexer throws into the catch.
                                m_StartExpNO = r[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value ;
                            }
                            else if(m_Rule.TypeValue =="2")
                            {
                                m_StartExpNO = r[m_Field_SPoint].ToString();
                                m_EndExpNO = r[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                m_EndExpNO, m_ErrInfo, "",m_Rule.TypeValue, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Records added before the failure stay in m_RecordSet.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message,"配置表配置错误",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 验证唯一
        /// </summary>
        private void Checkfieldinvalueanotherfieldvalue()
        {
            string pkfields = "";
            // The line table is always derived from the point table name by swapping "POINT" for
            // "LINE".
            string tablename = m_TableName.Replace("POINT", "LINE");
            // LinkIDs lists the line columns, separated by '/', whose distinct combinations are
            // counted at each point.
            string[] p = m_Rule.LinkIDs.Split('/');
            for (int i = 0; i < p.Length; i++)
            {
                pkfields += p[i].Trim() + ",";
            }
            // Drops the trailing comma. "A/B" becomes "A,B".
            pkfields = pkfields.Substring(0, pkfields.Length - 1);
            string field=m_Rule.Fields;
            // Parameter lists the values of the checked field that exempt a point from this check.
            string[] whereconditions = m_Rule.Parameter.Split('/');

            try
            {
                DataTable pointRows = new DataTable();
                // A point number that appears with two different field values is examined once for
                // each pair.
                OleDbDataAdapter pointAdapter = new OleDbDataAdapter("select distinct 管点编号," + field + " from " + m_TableName , m_PipeConn);
                pointAdapter.Fill(pointRows);
                foreach (DataRow d in pointRows.Rows)
                {
                    DataTable lineGroups = new DataTable();
                    // The GROUP BY returns one row per distinct LinkIDs combination among the
                    // lines that start or end at the point. The row count is therefore the number
                    // of differing combinations.
                    OleDbDataAdapter lineGroupAdapter = new OleDbDataAdapter("select " + pkfields + " from " + tablename + " where  起点点号=? or 终点点号=?" +
                         " group by " + pkfields, m_PipeConn);
                    // OleDb binds '?' placeholders by position, so the start-point value must be
                    // added before the end-point value. The parameter names are not matched.
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@SPoint", d["管点编号"].ToString());
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@EPoint", d["管点编号"].ToString());
                    lineGroupAdapter.Fill(lineGroups);
                    bool inwherecondition = false;
                    // Values are compared as trimmed strings. With Parameter "X/Y" and a field
                    // value " Y", the point is exempt.
                    for (int i = 0; i < whereconditions.Length; i++)
                    {
                        if (whereconditions[i].Trim() == d[field].ToString().Trim())
                        {
                            inwherecondition = true;
                            break;
                        }
                    }
                    // Example: three touching lines whose LinkIDs values are PE, PE and PVC group
                    // into 2 rows. Because 2 > 1, the point is reported unless it is exempt.
                    if (lineGroups.Rows.Count > 1 && inwherecondition == false)
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.TypeValue == "1")
                        {
                            // d holds only 管点编号 and the checked field, so m_Field_ExpNO must name
                            // one of them.
                            m_StartExpNO = d[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            // A type 2 finding carries no point numbers, only the help text.
                            m_StartExpNO = "";
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                        m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
            }
            catch(Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private void Checkfieldinvaluelinecount()
        {
            string pkfields = "";
            string tablename = m_TableName.Replace("POINT", "LINE");
            string[] p = m_Rule.LinkIDs.Split('/');
            for (int i = 0; i < p.Length; i++)
            {
                pkfields += p[i].Trim() + ",";
            }
            // Drops the trailing comma from the grouped column list.
            pkfields = pkfields.Substring(0, pkfields.Length - 1);
            string fieldwhere="";
            string parawhere="";
            // Fields holds "name/list" pairs joined by '&'. These become IN filters on the point
            // query. For example, "A/(1,2)&B/('x')" gives "A in (1,2) and B in ('x') ". Parsing
            // runs before the try block, so a pair without '/' throws out of the method instead of
            // showing the error box.
            if (m_Rule.Fields.Trim() != "")
            {
                string[] fields = m_Rule.Fields.Split('&');
                for (int i = 0; i < fields.Length; i++)
                {
                    string fieldname = fields[i].Split('/')[0];
                    string fieldvalue = fields[i].Split('/')[1];
                    fieldwhere = fieldwhere + fieldname + " in " + fieldvalue + " and ";
                }
                // Cutting four characters removes the final "and " and leaves a trailing space.
                fieldwhere = fieldwhere.Substring(0, fieldwhere.Length - 4);
            }
            // Parameter uses the same "name/list" format, but its filters are added to the line
            // query.
            if (m_Rule.Parameter.Trim() != "")
            {
                string[] paras = m_Rule.Parameter.Split('&');
                for (int i = 0; i < paras.Length; i++)
                {
                    string fieldname = paras[i].Split('/')[0];
                    string fieldvalue = paras[i].Split('/')[1];
                    parawhere = parawhere + fieldname + " in " + fieldvalue + " and ";
                }
                parawhere = parawhere.Substring(0, parawhere.Length - 4);
            }
            try
            {
                DataTable pointRows = new DataTable();
                string pointSql="";
                string lineGroupSql="";
                // Type 1 takes point numbers from the checked point table. Type 2 takes them from
                // the point table paired with the checked line table. Any other type leaves pointSql
                // empty, and the fill throws.
                if (m_Rule.TypeValue == "1")
                {
                    if (fieldwhere != "")
                    {
                        pointSql = "Select distinct 管点编号 from " + m_TableName + " where " + fieldwhere;
                    }
                    else
                    {
                        pointSql = "select distinct 管点编号 from " + m_TableName;
                    }
                }
                else if (m_Rule.TypeValue == "2")
                {
                    if (fieldwhere != "")
                    {
                        pointSql = "Select distinct 管点编号 from " + m_TableName.Replace("LINE", "POINT") + " where " + fieldwhere;
                    }
                    else
                    {
                        pointSql = "select distinct 管点编号 from " + m_TableName.Replace("LINE", "POINT");
                    }
                }
                OleDbDataAdapter pointAdapter = new OleDbDataAdapter(pointSql, m_PipeConn);
                pointAdapter.Fill(pointRows);
                foreach (DataRow d in pointRows.Rows)
                {
                    DataTable lineGroups = new DataTable();
                    // The IN filters from Parameter are written ahead of the end-point test in the
                    // same WHERE clause.
                    if (parawhere != "")
                    {
                        lineGroupSql = "select " + pkfields + " from " + tablename + " where " + parawhere + " and 起点点号=? or 终点点号=?";
                    }
                    else
                    {
                        lineGroupSql = "select " + pkfields + " from " + tablename + " where  起点点号=? or 终点点号=?";
                    }
                    // The row count after grouping is the number of distinct LinkIDs combinations
                    // among the matched lines.
                    OleDbDataAdapter lineGroupAdapter = new OleDbDataAdapter(lineGroupSql+
                        " group by " + pkfields, m_PipeConn);
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@SPoint", d["管点编号"].ToString());
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@EPoint", d["管点编号"].ToString());
                    lineGroupAdapter.Fill(lineGroups);

                    // More than one combination at a point is a finding. A point with zero or one
                    // combination passes.
                    if (lineGroups.Rows.Count > 1)
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.TypeValue == "1")
                        {
                            // pointRows holds only 管点编号, so m_Field_ExpNO must name that column.
                            m_StartExpNO = d[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                 m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            // Type 2 reports each line touching the point by its end points. lineGroups
                            // is cleared first so the grouped rows from the count are not reported
                            // as lines.
                            string touchingLinesSql= "select 起点点号, 终点点号 from " + tablename + " where  起点点号=? or 终点点号=?";
                            OleDbDataAdapter touchingLinesAdapter = new OleDbDataAdapter(touchingLinesSql, m_PipeConn);
                            touchingLinesAdapter.SelectCommand.Parameters.AddWithValue("@SPoint", d["管点编号"].ToString());
                            touchingLinesAdapter.SelectCommand.Parameters.AddWithValue("@EPoint", d["管点编号"].ToString());
                            lineGroups.Clear();
                            touchingLinesAdapter.Fill(lineGroups);                           
                            foreach (DataRow lineRow in lineGroups.Rows)
                            {
                                m_StartExpNO = lineRow["起点点号"].ToString();
                                m_EndExpNO = lineRow["终点点号"].ToString();
                                m_ErrInfo = m_Value;
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                     m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private void Checkfieldinvaluelinecount_a()
        {
            string pkfields = "";
            // Builds pkfields, fieldwhere and parawhere exactly as Checkfieldinvaluelinecount
            // does, with the same parsing outside the try block.
            string tablename = m_TableName.Replace("POINT", "LINE");
            string[] p = m_Rule.LinkIDs.Split('/');
            for (int i = 0; i < p.Length; i++)
            {
                pkfields += p[i].Trim() + ",";
            }
            pkfields = pkfields.Substring(0, pkfields.Length - 1);
            string fieldwhere = "";
            string parawhere = "";
            if (m_Rule.Fields.Trim() != "")
            {
                string[] fields = m_Rule.Fields.Split('&');
                for (int i = 0; i < fields.Length; i++)
                {
                    string fieldname = fields[i].Split('/')[0];
                    string fieldvalue = fields[i].Split('/')[1];
                    fieldwhere = fieldwhere + fieldname + " in " + fieldvalue + " and ";
                }
                fieldwhere = fieldwhere.Substring(0, fieldwhere.Length - 4);
            }
            if (m_Rule.Parameter.Trim() != "")
            {
                string[] paras = m_Rule.Parameter.Split('&');
                for (int i = 0; i < paras.Length; i++)
                {
                    string fieldname = paras[i].Split('/')[0];
                    string fieldvalue = paras[i].Split('/')[1];
                    parawhere = parawhere + fieldname + " in " + fieldvalue + " and ";
                }
                parawhere = parawhere.Substring(0, parawhere.Length - 4);
            }
            try
            {
                DataTable pointRows = new DataTable();
                string pointSql = "";
                string lineGroupSql = "";
                // Unlike Checkfieldinvaluelinecount, points always come from m_TableName, whatever
                // the TypeValue.
                if (fieldwhere != "")
                {
                    pointSql = "Select distinct 管点编号 from " + m_TableName + " where " + fieldwhere;
                }
                else
                {
                    pointSql = "select distinct 管点编号 from " + m_TableName;
                }
                OleDbDataAdapter pointAdapter = new OleDbDataAdapter(pointSql, m_PipeConn);
                pointAdapter.Fill(pointRows);
                foreach (DataRow d in pointRows.Rows)
                {
                    DataTable lineGroups = new DataTable();
                    if (parawhere != "")
                    {
                        lineGroupSql = "select " + pkfields + " from " + tablename + " where " + parawhere + " and 起点点号=? or 终点点号=?";
                    }
                    else
                    {
                        lineGroupSql = "select " + pkfields + " from " + tablename + " where  起点点号=? or 终点点号=?";
                    }
                    OleDbDataAdapter lineGroupAdapter = new OleDbDataAdapter(lineGroupSql +
                        " group by " + pkfields, m_PipeConn);
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@SPoint", d["管点编号"].ToString());
                    lineGroupAdapter.SelectCommand.Parameters.AddWithValue("@EPoint", d["管点编号"].ToString());
                    lineGroupAdapter.Fill(lineGroups);

                    // ParameterDescription is the minimum number of distinct combinations. With
                    // "2", a point whose lines form one group is reported. A point with no
                    // matching lines has 0 groups and is also reported. A non-numeric value throws
                    // FormatException into the catch.
                    if (lineGroups.Rows.Count < int.Parse(m_Rule.ParameterDescription))
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.TypeValue == "1")
                        {
                            m_StartExpNO = d[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value ;
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            // A type 2 finding carries no point numbers, only the help text.
                            m_StartExpNO = "";
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                        m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 其他字段包含检查
        /// </summary>
        private void Checkfieldinvalueotherfieldinrange()
        {
            string pkFields = "";
            string tablename = m_TableName.Replace("POINT", "LINE");
            // Parameter holds raw SQL conditions joined by '&'. They are trimmed and combined with
            // AND.
            string[] p = m_Rule.Parameter.Split('&');
            for (int i = 0; i < p.Length; i++)
            {
                pkFields += p[i].Trim() + " and ";
            }
            // Removes "and " from the final " and ". "x>1 and " becomes "x>1 ".
            pkFields= pkFields.Substring(0, pkFields.Length - 4);
            // Joins each point to every line that starts or ends at it. Column names are qualified
            // by table because both tables are in the FROM list.
            string tablecondition =" where (" + m_TableName + ".管点编号="+tablename+".起点点号 or "+tablename+".终点点号="+m_TableName+".管点编号) and ";
            string[] fields = m_Rule.Fields.Split('&');
            for (int i = 0; i < fields.Length; i++)
            {
                string fieldname = fields[i].Split('/')[0];
                string fieldvalue = fields[i].Split('/')[1];
                // Each "name/list" pair in Fields becomes an IN filter on the joined rows.
                tablecondition = tablecondition + fieldname + " in " + fieldvalue + " and ";
            }
            // Example: Fields "A/(1)" with Parameter "C>0" gives "... and A in (1)  and C>0 ".
            tablecondition = tablecondition.Substring(0, tablecondition.Length - 4)+" and "+pkFields;
            try
            {
                DataTable pointLineRows = new DataTable();
                // A point is returned once for each matching line, so one point can yield several
                // records.
                OleDbDataAdapter pointLineAdapter = new OleDbDataAdapter("Select 管点编号,起点点号,终点点号 from " + m_TableName + "," + tablename + tablecondition, m_PipeConn);
                pointLineAdapter.Fill(pointLineRows);
                foreach (DataRow d in pointLineRows.Rows)
                {
                    // Column 0 is 管点编号, and it becomes the value named in the type 2 message.
                    m_Value = d[0].ToString();
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_StartExpNO + "  非法";
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO ="";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                    m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 其他字段范围检查
        /// </summary>
        private void Checkfieldinvalueotherfieldrange()
        {
            string pkFields = "";
            string tablename = m_TableName.Replace("POINT", "LINE");
            // These Parameter conditions are joined with OR and wrapped in parentheses, so a row
            // needs to meet only one of them.
            string[] p = m_Rule.Parameter.Split('&');
            for (int i = 0; i < p.Length; i++)
            {
                pkFields += p[i].Trim() + " or ";
            }
            // " or " is four characters, and cutting three leaves its leading space. "x>1 or "
            // becomes "x>1 ".
            pkFields = pkFields.Substring(0, pkFields.Length - 3);
            string tablecondition = " where (" + m_TableName + ".管点编号=" + tablename + ".起点点号 or " + tablename + ".终点点号=" + m_TableName + ".管点编号) and ";
            string[] fields = m_Rule.Fields.Split('&');
            for (int i = 0; i < fields.Length; i++)
            {
                string fieldname = fields[i].Split('/')[0];
                string fieldvalue = fields[i].Split('/')[1];
                // This check is the reverse of Checkfieldinvalueotherfieldinrange: a row qualifies
                // when its value is outside every listed set.
                tablecondition = tablecondition + fieldname + " not in " + fieldvalue + " and ";
            }
            tablecondition = tablecondition.Substring(0, tablecondition.Length - 4) + " and (" + pkFields+")";
            try
            {
                DataTable pointLineRows = new DataTable();
                OleDbDataAdapter pointLineAdapter = new OleDbDataAdapter("Select 管点编号,起点点号,终点点号 from " + m_TableName + "," + tablename + tablecondition, m_PipeConn);
                pointLineAdapter.Fill(pointLineRows);
                foreach (DataRow d in pointLineRows.Rows)
                {
                    m_Value = "";
                    if (m_Rule.TypeValue == "1")
                    {
                        // Only 管点编号, 起点点号 and 终点点号 are selected, so m_Field_ExpNO must name one of
                        // them.
                        m_StartExpNO = d[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Rule.HelpInfo ;
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                    m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 两个字段同时非空或同时空
        /// </summary>
        private void Checkfieldnotnullandnull()
        {
            // Fields and Parameter each hold one column name, and they are pasted into the SQL as
            // given.
            string field1 = m_Rule.Fields;
            string field2 = m_Rule.Parameter;
            // A value counts as empty when it is Null, an Empty Variant or ''. The query returns
            // rows where both columns are empty or both are filled, and every returned row is
            // reported.
            string strsql = "select * from " + m_TableName + " where ((IsNull(" + field1 + ")=true or IsEmpty(" + field1 + ")=true or " +
                          field1 + "='') and (IsNull(" + field2 + ")=true or IsEmpty(" + field2 + ")=true or " + field2 + "=''))" +
                          " or ((IsNull(" + field1 + ")=false and IsEmpty(" + field1 + ")=false and " +
                          field1 + "<>'') and (IsNull(" + field2 + ")=false and IsEmpty(" + field2 + ")=false and " +
                          field2 + "<>''))";
            try
            {
                // pCmd and pReader are class-level fields shared with other checks. They are
                // overwritten here without being closed first.
                pCmd = new OleDbCommand(strsql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.TypeValue == "1")
                    {
                        // TypeValue "1" reports the row's point number. "2" reports the line's
                        // start and end point columns, which must exist in m_TableName.
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                    m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                // The reader is closed before the command is disposed, which frees the connection
                // for the next check's query.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ex)
            {
                // Records read before the failure stay in m_RecordSet.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
