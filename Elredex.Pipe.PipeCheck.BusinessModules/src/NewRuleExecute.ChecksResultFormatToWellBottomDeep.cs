/*
 * Checks attribute values of pipe-survey tables through OleDb and records every failing row. Each
 * method builds a SELECT from the rule's where clause, fields and parameter, reads the rows
 * through the shared pCmd and pReader, and adds one entry per failure to m_RecordSet, labelled
 * with the rule ID, a rule text and the pipe as "Description(Code)". All methods overwrite the
 * same instance fields (m_FieldName, m_Value, m_StartExpNO, m_EndExpNO, m_ErrInfo, strSql), so
 * they must run one at a time. With TypeValue "1" an error is placed at the point number column,
 * and with "2" at the line's start and end point columns. The grouping checks rely on rows ordered
 * by point number to gather each point's lines.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry ;
using ESRI.ArcGIS.Display ;
using ESRI.ArcGIS.Controls ;
using System.Data.OleDb;
using System.Data ;
using DevExpress.XtraEditors;
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 执行单个检查规则类，有具体的检查规则的具体方法
    /// </summary>
    public partial class NewRuleExecute
    {
        #region 检查属性值是否符合要求 CheckResultFormat(string where, NewRule r)
        /// <summary>
        /// 检查属性值是否符合要求(只针对字符型)
        /// 为TypeValue等于1  ,报错情况：过滤出来的结果的Field字段值不满足此规则，就输出报错。
        ///                  ，检查结果：输出Field字段，报错位置为物探点处,即ExpNo字段
        ///                  ，任务结果：为点 满足此规则
        /// 为TypeVale等于2  ,报错情况：过滤出来的结果的Field字段值不满足此规则，就输出报错
        ///                  , 检查结果：输出Field字段，报错位置为管线的头尾处，SPoint 和EPoint字段
        ///                  ，任务结果：为管线 满足此规则  
        /// </summary>
        /// <param name="where">字段满足的条件</param>
        /// <param name="r">NewRule对象</param>
        private void CheckResultFormat(string where,string Condition,NewRule r)
        {
            // Util supplies the TypeIsDouble and TypeIsInt32 string tests that decide which values
            // count as well formed.
            Util u = new Util();
            try
            {
                // The column read from every row is kept in the shared m_FieldName, so whichever
                // check runs next overwrites it.
                m_FieldName = r.Fields;

                // The rule text joins the condition, the field and the help text. For example,
                // Condition "材质='PE'", field "管径" and help "必须为整数" give "材质='PE',则管径必须为整数".
                string guize = Condition + ",则" + m_FieldName + r.HelpInfo;

                // The where argument is pasted in as a complete SQL predicate, so it must not be
                // empty. "Select * from T where " alone is not valid SQL, and the exception ends
                // the check with nothing recorded.
                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                // The reader stays open in the shared pReader until it is closed after the
                // matching branch. A Parameter that matches no branch reads no rows, and only the
                // closing entry is added.
                pReader = pCmd.ExecuteReader();
                //如果规则为DoublekV则需要检查是否为双精度，而且还带有KV
                if (r.Parameter == "DoublekV")
                {
                    // With DoublekV, each value must be a number followed by the unit text "kV".
                    while (pReader.Read())
                    {
                        #region
                        // Values are read as text, so a DBNull becomes an empty string and fails
                        // the unit test below.
                        m_Value = pReader[m_FieldName].ToString();
                        // EndsWith is case sensitive. "10kV" passes, with its "10" tested by
                        // TypeIsDouble, while "10KV" is reported. Substring only runs after
                        // EndsWith has confirmed at least two characters.
                        if (!m_Value.EndsWith("kV") || !u.TypeIsDouble(m_Value.Substring(0, m_Value.Length - 2)))
                        {
                            // Only "1" and "2" set the position. For any other TypeValue, the
                            // entry reuses the position and message left by the previous row or
                            // check.
                            if (r.TypeValue == "1")
                            {
                                // A point rule locates the error at the point's own number and
                                // leaves the end empty.
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";

                            }
                            else if (r.TypeValue == "2")
                            {
                                // A line rule locates the error by the numbers of the line's start
                                // and end points.
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            // The last argument is true for a failing row; the closing entry added
                            // after the scan passes false.
                            m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                        }
                        #endregion
                    }

                }
                else if (r.Parameter == ("Int"))
                {
                    //如果规则为Int则需要检查是否为Int
                    while (pReader.Read())
                    {
                        #region
                        m_Value = pReader[m_FieldName].ToString();
                        // With Int, the whole value must pass TypeIsInt32, and no unit or size
                        // part is accepted.
                        if (!u.TypeIsInt32(m_Value))
                        {
                            if (r.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";

                            }
                            else if (r.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                        }
                        #endregion
                    }

                }//验证是否为int
                else if (r.Parameter == "IntXInt")//验证是否是int做数int
                {
                    while (pReader.Read())
                    {
                        #region
                        m_Value = pReader[m_FieldName].ToString();
                        // Split uses only an uppercase 'X'. "200X300" gives two parts, each tested
                        // as an integer. "200x300" gives one part and "200X300X400" gives three,
                        // and both of these are reported.
                        string[] sizeParts = m_Value.Split('X');
                        if (sizeParts.Length != 2 || !u.TypeIsInt32(sizeParts.GetValue(0)) || !u.TypeIsInt32(sizeParts.GetValue(1)))
                        {
                            if (r.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";

                            }
                            else
                            {
                                // This is a plain else, so here every TypeValue other than "1"
                                // takes the start and end point columns.
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                        }
                        #endregion
                    }
                }
                else if (r.Parameter == ("Int/IntXInt"))
                {
                    while (pReader.Read())
                    {
                        #region
                        m_Value = pReader[m_FieldName].ToString();
                        // IndexOf must be above zero, so only a value with an 'X' after its first
                        // character is treated as a size. "X300" falls to the plain integer test
                        // instead.
                        if (m_Value.IndexOf('X') > 0)
                        {
                            string[] sizeParts = m_Value.Split('X');
                            if (sizeParts.Length != 2 || !u.TypeIsInt32(sizeParts.GetValue(0)) || !u.TypeIsInt32(sizeParts.GetValue(1)))
                            {
                                if (r.TypeValue == "1")
                                {
                                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                    m_EndExpNO = "";
                                    m_ErrInfo = m_Value + "  非法";

                                }
                                else if (r.TypeValue == "2")
                                {
                                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                            }
                        }
                        else if (!u.TypeIsInt32(m_Value))
                        {
                            if (r.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";

                            }
                            else if (r.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                        }

                        #endregion
                    }

                }
                // The reader is closed before the command is disposed. pReader is cleared because
                // every check shares the field.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                // A closing entry with ID -1, the pipe type and flag false is added after the
                // scan, even when no row failed. An exception before this point skips it, because
                // the catch records nothing.
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);
            }
            catch (Exception ee)
            {
            }
        }
        #endregion 检查属性值是否符合要求

        #region 记录多条信息，主要是有属性值间的关系检查  CheckResultMore()
        /// <summary>
        /// 记录多条信息，主要是有属性值间的关系检查
        /// </summary>
        /// <param name="r">NewRule对象</param>
        private void CheckResultMore(string where,string Condition,NewRule r)
        {

            Util u = new Util();
            m_FieldName = r.Fields;
            string guize = Condition + ",则"+m_FieldName + r.HelpInfo;

            try
            {

                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                // Every selected row must hold an integer strictly greater than the number in
                // r.Parameter.
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();

                    // TypeIsInt32 is tested first, so double.Parse only sees accepted values. With
                    // Parameter "100", "150" passes, while "100" (not greater) and "abc" are
                    // reported. A Parameter that double.Parse rejects throws on the first row and
                    // ends the check.
                    if (!u.TypeIsInt32(m_Value) || !(double.Parse(m_Value) > double.Parse(r.Parameter)))
                    {
                        
                            // The error is placed at the line's start and end points whatever
                            // r.TypeValue says, so the table must have the SPoint and EPoint
                            // columns.
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";

                            m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                    }


                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);
            }
            catch (Exception ee)
            {
            }
        }
        # endregion  记录多条信息，主要是有属性值间的关系检查

        #region  检查某个字段的值不大于另外一个字段
        /// <summary>
        /// 试验规则5：检查某个字段的值不大于另外一个字段
        /// </summary>
        private void CheckResultNotMoreThanAnotherField(string where,string Condition,NewRule r)
        {
            Util u = new Util();
            try
            {
                m_FieldName = r.Fields;

                // r.Parameter names a second column of the same row, whose value is the upper
                // bound for the first.
                string anotherField = r.Parameter;
                string guize = Condition + ",则" + m_FieldName + r.HelpInfo;

                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    string AnotherFiledValue = pReader[anotherField].ToString();

                    // A row is reported when either value is not numeric or the first exceeds the
                    // second. Equal values pass: 1.5 against 1.5 is accepted, while 1.8 against
                    // 1.5 is reported.
                    if (!u.TypeIsDouble(m_Value) || !u.TypeIsDouble(AnotherFiledValue) || double.Parse(m_Value) > double.Parse(AnotherFiledValue))
                    {
                        if (r.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法";

                        }
                        else if (r.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";
                        }
                        m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);
                    }

                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);

            }
            catch (Exception ee)
            {
            }
        }
        #endregion 检查某个字段的值不大于另外一个字段

        #region  检查某字段不能为空 CheckResultNotNull(string where, NewRule r)
        /// <summary>
        /// 某字段不能为空，并记录此管线的开始点号和结束点号。
        /// </summary>
        /// <param name="where">限定条件</param>
        /// <param name="r">NewRule对象</param>
        private void CheckResultNotNull(string where,string Condition, NewRule r)
        {
            m_FieldName = r.Fields;
            string guize = Condition + ",则"+m_FieldName + r.HelpInfo;
            // The appended clause keeps only rows whose field is null or empty, so every row
            // returned already breaks the rule and the loop does no test of its own. The clause is
            // joined with "and", so where must be a valid predicate.
            string newWhere = where + " and (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true)";

            try
            {
                strSql = "Select * from " + m_TableName + " where " + newWhere;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();


                    // Any TypeValue other than "1" is treated as a line rule here.
                    if (r.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    }
                    // The message is the fixed text "空", since there is no value to show.
                    m_ErrInfo = "空";

                    m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);


                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);
            }

            catch (Exception ee)
            {
            }


        }
        #endregion 检查某字段不能为空

        #region  检查某字段是否为空  CheckResultNull(string where, NewRule r)
        /// <summary>
        /// 某字段一定要为空，并记录此管线的开始点号和结束点号。
        /// </summary>
        /// <param name="where">限定条件</param>
        /// <param name="r">NewRule对象</param>
        private void CheckResultNull(string where,string Condition, NewRule r)
        {
            m_FieldName = r.Fields;
            string guize =Condition + ",则"+ m_FieldName + r.HelpInfo;
            // This reverse filter keeps rows whose field is not null, not empty and not blank
            // after trim. A value of only spaces therefore counts as empty and is not reported.
            string newWhere = where + " and (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ") <>'')";
            try
            {
                strSql = "Select * from " + m_TableName + " where " + newWhere;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();

                    if (r.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    }
                    // The offending value itself becomes the message.
                    m_ErrInfo = m_Value;
                    m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);


                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);

            }
            catch (Exception ee)
            {
            }


        }
        #endregion 检查改字段是否为空 

        #region 检查某字段的值必须是某值域中的值
        /// <summary>
        /// 检查某字段的值必须是某值域中的值  
        /// m_Rule.Parameter中已经存储了具体的值系列了，“安全/失效/占用”
        /// </summary>
        private void CheckResultNullOrInValues(string where,string Condition, NewRule r)
        {
            try
            {
                char[] sp = new char[] { '/' };
                // The column name comes from pDbUtil.ParseField, given r.Fields and both
                // connections, rather than from r.Fields directly.
                pDbUtil.ParseField(m_TableName, r.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

                string guize =Condition + ",则"+ m_FieldName + r.HelpInfo;

                System.Collections.ArrayList allowedValues = new System.Collections.ArrayList();

                // Splitting on '/' turns "安全/失效/占用" into three allowed values. ArrayList.Contains
                // uses string equality, so the match is exact, case sensitive and space sensitive.
                string[] allowedItems = r.Parameter.Split(sp);

                for (int ss = 0; ss < allowedItems.Length; ss++)
                {
                    allowedValues.Add(allowedItems.GetValue(ss).ToString());
                }

                // Blank values are filtered out in SQL, so this rule never reports an empty field.
                // A value such as "安全 " is not blank, fails the exact match and is reported.
                strSql = "Select * from " + m_TableName + " where " + where + " and IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>''";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();

                    if (!allowedValues.Contains(m_Value))
                    {
                        if (r.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法";

                        }
                        else if (r.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";
                        }

                        m_RecordSet.Add(r.ID, guize, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.TypeValue, true);

                    }


                }


                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", "2", false);
            }//结束try代码块
            catch (Exception ee)
            {
            }

        }
        #endregion 检查某字段的值必须是某值域中的值

        #region 检查起点和终点值是否一样
        /// <summary>
        /// Uses m_Rule and m_Pipe rather than arguments, and makes two passes. The first reports
        /// duplicate point numbers among the pipe's points. The second reports lines whose two ends
        /// are the same point by ID, or lie less than 0.02 apart. Neither pass adds the closing -1
        /// entry.
        /// </summary>
        private void CheckStartIDAndEndIDIsRepeated()
        {
            try
            {
                DataTable pointRows = new DataTable();
                DataTable lineRows = new DataTable();
                // OleDb matches '?' placeholders by position, so the name "@Code" is only a label.
                // Both queries select by the pipe's Code.
                OleDbDataAdapter pointAdapter = new OleDbDataAdapter("select NodeID,X,Y from tbPoint where Code=?", m_PipeConn);
                pointAdapter.SelectCommand.Parameters.AddWithValue("@Code", m_Pipe.Code);
                OleDbDataAdapter lineAdapter = new OleDbDataAdapter("select * from TBLINE where Code=?", m_PipeConn);
                lineAdapter.SelectCommand.Parameters.AddWithValue("@Code", m_Pipe.Code);

                // Both tables are loaded into memory so that DataTable.Select can serve as the
                // lookup by NodeID.
                pointAdapter.Fill(pointRows);
                lineAdapter.Fill(lineRows);

                for (int j = 0; j < pointRows.Rows.Count; j++)
                {
                    string tempStr = pointRows.Rows[j]["NodeID"].ToString();
                    // The filter counts rows sharing this NodeID, with quotes doubled for the
                    // filter literal. Each copy of a duplicate is reported, so an ID present three
                    // times yields three entries.
                    if (pointRows.Select("NodeID='" + tempStr.Replace("'", "''") + "'").Length > 1)
                    {
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", tempStr, "", "管点编号重复", "", m_Rule.TypeValue, true);
                    }
                }

                for (int i = 0; i < lineRows.Rows.Count; i++)
                {
                    string tempStartStr = "";
                    string tempEndStr = "";
                   
                    // Both end IDs are trimmed, and a line with either end missing is skipped
                    // entirely.
                    tempStartStr = lineRows.Rows[i]["SnodeID"].ToString().Trim();
                    tempEndStr = lineRows.Rows[i]["EnodeID"].ToString().Trim();
                    if (tempStartStr != "" && tempEndStr!="")
                    {
                        // Identical IDs are reported directly, without looking up coordinates.
                        if (tempStartStr == tempEndStr)
                        {

                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", tempStartStr, tempEndStr, "管线起点ID和管线终点ID相同", "", m_Rule.TypeValue, true);
                        }
                        else
                        {
                            try
                            {
                                DataRow[] drs = pointRows.Select("NodeID='" + tempStartStr.Replace("'", "''") + "'");
                                if (drs != null && drs.Length > 0)
                                {
                                    // Columns 1 and 2 are X and Y by their order in the point
                                    // query's select list. Only the first row with this NodeID is
                                    // used.
                                    double x = Convert.ToDouble(drs[0][1].ToString().Trim());
                                    double y = Convert.ToDouble(drs[0][2].ToString().Trim());
                                   
                                    // If the end ID has no point row, nothing is reported for this
                                    // line; the same holds for the start ID above.
                                    drs = pointRows.Select("NodeID='" + tempEndStr.Replace("'", "''") + "'");

                                    if (drs != null && drs.Length > 0)
                                    {
                                        double endX = Convert.ToDouble(drs[0][1].ToString().Trim());
                                        double endY = Convert.ToDouble(drs[0][2].ToString().Trim());
                                        // The distance is plain Euclidean, in coordinate units.
                                        // Points (100, 200) and (100.01, 200.01) are about 0.0141
                                        // apart, which is under 0.02, so the line is reported.
                                        double dis = Math.Sqrt((x - endX) * (x - endX) + (y - endY) * (y - endY));
                                        if (dis < 0.02)
                                        {
                                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", tempStartStr, tempEndStr, "管线起点坐标和管线终点坐标相同", "", m_Rule.TypeValue, true);
                                        }
                                    }
                                }
                            }
                            catch
                            { }


                        }
                    }
                }
                
            }
            catch
            { }
        }

        #endregion 检查起点和终点值是否一样

        #region 检查每个图层的编号名与PipeID有一种对应关系（新增）
        /// <summary>
        /// 检查每个图层的编号名与PipeID有一种对应关系（新增）,这里没有将此检查定义为开关
        /// </summary>
        public void CheckTypeInPipeID()
        {
            try
            {
                // The code-to-class table is read from the system connection, while the points
                // come from the pipe connection.
                OleDbDataAdapter odda = new OleDbDataAdapter("SELECT 管线代码,大类名称 from 新管线分类表", m_SysConn);
                DataTable pipeClasses = new DataTable();
                odda.Fill(pipeClasses);

                PipePointColl p3colls = new PipePointColl();
                PipePointColl pcolls = new PipePointColl();
                // Fill loads the points of the current table, m_TableName.
                pcolls.Fill(m_TableName, m_PipeConn);

                foreach (PipePoint pp in pcolls)
                {
                    // The first two characters of ExpWt are the pipe code looked up in the class
                    // table. An ExpWt shorter than three characters makes Substring throw, which
                    // ends the whole check.
                    string pipeCode = pp.ExpWt.Substring(0, 2);
                    string thirdCharacter = pp.ExpWt.Substring(2, 1);

                    // Quotes are doubled so the code can sit inside the filter literal.
                    DataRow[] matchingClasses = pipeClasses.Select("管线代码='" + pipeCode.Replace("'", "''") + "'");
                    if (matchingClasses.Length == 0)
                    {
                        // A code missing from the class table is reported under the point's ExpNO.
                        m_ErrInfo = "物探点号中的管线代码错误";
                        m_RecordSet.Add (m_Rule.ID , m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", pp.ExpNO, "", m_ErrInfo, "", m_Rule.TypeValue, true);

                    } 
                    else if (matchingClasses.Length > 0 && m_TableName.Replace("管点","").Trim() != matchingClasses[0]["大类名称"].ToString().Trim())
                    {
                        // A known code must also belong to this layer. The table name, with "管点"
                        // removed and trimmed, must equal the class name of the first matching
                        // row. In a table named "给水管点", for example, the code must map to "给水".
                        // Both failures share one message.
                        m_ErrInfo = "物探点号中的管线代码错误";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", pp.ExpNO, "", m_ErrInfo, "", m_Rule.TypeValue, true);

                    }
                }

            }
            catch (Exception ee)
            {
            }

        }
        #endregion 检查每个图层的编号名与PipeID有一种对应关系

        #region 检查属性值发生变化
        /// <summary>
        /// 检查属性值发生变化，针对压力展开检查
        /// </summary>
        public void CheckValuesChangeByanotherValue()
        {
            bool havaError = false;
            string expNo = "";
            string strExpno = "";//已经检查过的管点值除去
            System.Collections.ArrayList startPoints = null;
            System.Collections.ArrayList lineValues = null;
            System.Collections.ArrayList endPoints = null;

            // Fields holds two names separated by '/'. The first is a point column used to exclude
            // points, and the second is the line column whose values are compared. A Fields
            // without '/' throws on index 1 and ends the check.
            string valueChangeFieldName = m_Rule.Fields;
            string typeStr = "";
            try
            {
                string fieldName1 = valueChangeFieldName.Split('/')[0];

                string fieldName2 = valueChangeFieldName.Split('/')[1];

                // Parameter lists the values of the first column whose points are left out of the
                // check.
                string[] exceptionFieldNames = m_Rule.Parameter.Split('/');
                if (m_Rule.LinkIDs.Trim() != "")//如果不为空就表示加上类型的限定
                {
                    string[] linkIDsarrays = m_Rule.LinkIDs.Split ('/');
                    // A first part containing '!' adds an inequality filter, with the last
                    // character dropped. LinkIDs "类型!/阀门" gives " and 类型<>'阀门'". Without '!', no
                    // filter is added.
                    if (linkIDsarrays[0].IndexOf('!') >= 0)
                    {
                        typeStr = " and " + linkIDsarrays[0].Substring(0, linkIDsarrays[0].Length - 1) + "<>'" + linkIDsarrays[1].Replace("'", "''") + "'";
                        
                    }
                }

                // The exclusions become a quoted SQL list. Parameter "0/1" yields "('0','1')", and
                // an empty Parameter yields "('')".
                int fn = 0;
                while (fn < exceptionFieldNames.Length)
                {
                    strExpno = strExpno + "'" + exceptionFieldNames[fn].ToString().Replace("'", "''") + "',";
                    fn = fn + 1;
                }
                strExpno = "(" + strExpno.Substring(0, strExpno.Length - 1) + ")";


                //这个sql语句要把压力值不同的数据给过滤出来
                strSql = "Select distinct p." + m_Field_ExpNO + ",p." + fieldName1 + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + fieldName2 + " from " + m_Pipe.Code + "POINT as p," + m_Pipe.Code + "LINE as l where p." + fieldName1 + " not in " + strExpno + " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") " + typeStr + "order by p." + m_Field_ExpNO;

                // The query pairs each point of the Code+"POINT" table with every Code+"LINE" line
                // that starts or ends at it, excluding the listed points. It orders by point
                // number, so each point's lines arrive as one consecutive run.
                pCmd = new OleDbCommand(strSql, m_PipeConn);

                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // m_ErrInfo is reset for every row and set only when a point's run is closed,
                    // so at most one entry is added per point.
                    m_ErrInfo = "";
                    m_ExpNO = pReader[m_Field_ExpNO].ToString();
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    // The previous point's group is evaluated only when a new point number
                    // arrives. The rows of the last point are evaluated after the loop ends.
                    if (expNo != m_ExpNO)
                    {
                        // lineValues is null only before the first run, so nothing is judged on
                        // the first row.
                        if (lineValues != null)
                        {
                            //开始进行判断
                            string origantypes = startPoints[0].ToString() + " " + lineValues[0].ToString();
                            // A point with a single connected line cannot show a change.
                            if (lineValues.Count >= 2)
                            {
                                havaError = false;

                                for (int k = 1; k < lineValues.Count; k++)
                                {
                                    // Any adjacent pair that differs marks the point. For values
                                    // 0.4, 0.4, 1.6, the second comparison differs, so the run is
                                    // flagged. Equals compares the raw column objects.
                                    havaError = havaError | !lineValues[k - 1].Equals(lineValues[k]);
                                    origantypes = origantypes + "," + startPoints[k].ToString() + "  " + endPoints[k].ToString();
                                }
                                if (havaError)
                                {
                                    m_ErrInfo = "管线压力值变化";
                                }
                            }
                            lineValues.Clear();
                            startPoints.Clear();
                            endPoints.Clear();

                        }
                        // New lists are started with the current row as the first line of the next
                        // point's run.
                        startPoints = new System.Collections.ArrayList();
                        startPoints.Add(pReader[m_Field_SPoint]);

                        endPoints = new System.Collections.ArrayList();
                        endPoints.Add(pReader[m_Field_EPoint]);

                        lineValues = new System.Collections.ArrayList();
                        lineValues.Add(pReader[fieldName2]);
                    }
                    else
                    {
                        // Each further row of the same point adds its line to the open run.
                        startPoints.Add(pReader[m_Field_SPoint]);
                        endPoints.Add(pReader[m_Field_EPoint]);
                        lineValues.Add(pReader[fieldName2]);
                    }
                    // The entry is written under expNo, which still holds the previous point's
                    // number because expNo is only updated afterwards.
                    if (m_ErrInfo != "")
                    {
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", expNo, "", m_ErrInfo, "", m_Rule.TypeValue, true);

                    }
                    expNo = m_ExpNO;


                }
                // The final run has no following point to close it, so it is judged here with the
                // same test.
                if (lineValues != null && lineValues.Count >= 2)
                {
                    havaError = false;
                    for (int k = 1; k < lineValues.Count; k++)
                    {
                        havaError = havaError | !lineValues[k - 1].Equals(lineValues[k]);
                    }
                    if (havaError)
                    {
                        m_ErrInfo = "管线压力值变化";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", expNo, "", m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
                // The reader and command are released only after the final run has been judged.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

            }
            catch (Exception ee)
            {
            }
        }
        #endregion 检查属性值发生变化

        #region 检查某个字段的值必须在某个表中取值
        /// <summary>
        /// Builds a set of allowed values from a lookup table named in m_Rule.Parameter, then
        /// reports every non-empty value of m_Rule.Fields in m_TableName that is not in it.
        /// Parameter takes one of three forms. "table/column" reads every row of the lookup column.
        /// "table/column/管线类型" keeps only lookup rows whose 管线类型 equals the rule's PipeType.
        /// "PointDataTable/column" draws the values from the pipe's own point table.
        /// </summary>
        private void CheckValuesInAnotherTable()
        {
            string anoterString = "";
            try
            {
                string[] parStrs = m_Rule.Parameter.Split('/');

                if (parStrs.Length == 3 && parStrs.GetValue(2).ToString() == "管线类型")
                {
                    anoterString = parStrs.GetValue(1).ToString();

                    // A null PipeType concatenates as an empty string, giving "管线类型 = ''".
                    strSql = "Select " + parStrs.GetValue(1) + " from " + parStrs.GetValue(0) + " where 管线类型 = '" + (m_Rule.PipeType == null ? null : m_Rule.PipeType.Replace("'", "''")) + "'";
                }
                else
                {
                    if (parStrs.GetValue(0).ToString() == "PointDataTable")
                    {
                        anoterString = parStrs.GetValue(1).ToString();
                        strSql = "Select " + anoterString + " from " + m_Pipe.Code + "POINT";
                    }
                    else
                    {
                        anoterString = parStrs.GetValue(1).ToString();
                        strSql = "Select " + parStrs.GetValue(1) + " from " + parStrs.GetValue(0);
                    }
                }

                System.Collections.ArrayList al = new System.Collections.ArrayList();


                // Only "PointDataTable" reads from the pipe connection; every other lookup table
                // is queried on the system connection.
                if (parStrs.GetValue(0).ToString() == "PointDataTable")
                {
                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                }
                else
                {
                    pCmd = new OleDbCommand(strSql, m_SysConn);
                }

                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // Each distinct value is kept once and compared as a string.
                    if (!al.Contains(pReader[anoterString].ToString()))
                    {
                        al.Add(pReader[anoterString].ToString());
                    }
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                // The checked column comes from m_Rule.Fields, while the lookup column comes from
                // Parameter.
                m_FieldName = m_Rule.Fields;

                // The checked table is read without a where clause, so every row is tested.
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {

                    m_Value = pReader[m_FieldName].ToString();
                    // DBNull converts to an empty string, so null and empty values are both
                    // skipped.
                    if (m_Value != "")
                    {
                        if (!al.Contains(m_Value))//包含不报错
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法,该点不存在";

                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法,该点不存在";
                            }

                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);

                        }
                    }

                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

            }
            catch (Exception ee)
            {
                // Unlike the other checks, a failure here is shown to the user in a message box.
                DevExpress.XtraEditors.XtraMessageBox.Show(ee.Message, "某个字段的值域被另外一个表限定", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion 检查某个字段的值必须在某个表中取值

        #region 检查井底埋深
        /// <summary>
        /// 检查井底埋深
        /// </summary>
        private void CheckWellBottomDeep()
        {
            try
            {

                // The column names are fixed, and the tables are named from m_Pipe.Name plus "管点"
                // and "管线".
                string WellBottomField = "井底埋深";
                string S_DeepField = "S_Deep";
                string E_DeepField = "E_Deep";
                // m_FieldName is read from each result row, and the select list holds only six
                // columns. Fields must therefore name one of them; any other name throws on the
                // first row and ends the check.
                m_FieldName = m_Rule.Fields;


                // The first select returns lines whose S_Deep exceeds the start point's well
                // bottom by more than 0.001. The second returns lines whose E_Deep exceeds the end
                // point's well bottom by the same margin. With a well bottom of 2.000, an S_Deep
                // of 2.0005 passes and 2.010 is reported. UNION drops identical rows.
                strSql = "Select p." + m_Field_ExpNO + ",p." + WellBottomField + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + S_DeepField + ",l." + E_DeepField + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where (l." + S_DeepField + "- p." + WellBottomField + ")>0.001  and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + ") union  Select p." + m_Field_ExpNO + ",p." + WellBottomField + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + S_DeepField + ",l." + E_DeepField + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where (l." + E_DeepField + "- p." + WellBottomField + ")>0.001 and (l." + m_Field_EPoint + " = p." + m_Field_ExpNO + ")";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {

                    m_ExpNO = pReader[m_Field_ExpNO].ToString();
                    m_Value = pReader[m_FieldName].ToString();
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    // A row whose point number equals the line's start point is read as the S_Deep
                    // case; otherwise it is read as the E_Deep case.
                    if (m_ExpNO == m_StartExpNO)
                    {
                        m_ErrInfo = "井底埋深：" + m_Value + " ，S_Deep大于井底埋深，管线：" + m_StartExpNO + " " + m_EndExpNO;
                    }
                    else
                    {
                        m_ErrInfo = "井底埋深：" + m_Value + " ，E_Deep大于井底埋深，管线：" + m_StartExpNO + " " + m_EndExpNO;

                    }
                    // Here the rule's HelpInfo goes into the seventh argument, where the other
                    // checks pass an empty string.
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_ExpNO, "", m_ErrInfo, m_Rule.HelpInfo, m_Rule.TypeValue, true);

                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();



            }
            catch (Exception ee)
            {
            }
        }
        #endregion

        #region 检查井底埋深（以前的写法）
        /// <summary>
        /// Compares the B_Deep of well points whose S_Code is listed in m_Rule.Parameter against
        /// the depth of each connected line at that point. It collects each point's lines into four
        /// parallel lists and judges a point when the next point number starts.
        /// </summary>
        private void CheckWellBottomDeepOld()
        {
            string FieldValueCoding = "";
            string preExpNO = "";
            string preValue = "";
            System.Collections.ArrayList startPoints = new System.Collections.ArrayList();
            System.Collections.ArrayList endPoints = new System.Collections.ArrayList();
            System.Collections.ArrayList startDepths = new System.Collections.ArrayList();
            System.Collections.ArrayList endDepths = new System.Collections.ArrayList();
            bool werror = false;
            double wellDeep, lineDeep;
            try
            {
                string WellBottomField = "B_Deep";
                string S_DeepField = "S_Deep";
                string E_DeepField = "E_Deep";
                m_FieldName = "S_Code";


                // The codes are joined without quotes, so Parameter "7/8" gives "(7,8)", and the
                // S_Code values must be valid SQL literals as written.
                string[] WellTypeStrs = m_Rule.Parameter.Split('/');
                int j = 0;
                while (j < WellTypeStrs.Length)
                {
                    FieldValueCoding = FieldValueCoding + "," + WellTypeStrs.GetValue(j).ToString();
                    j = j + 1;
                }
                FieldValueCoding = "(" + FieldValueCoding.Substring(1) + ")";

                // Ordering by point number keeps each point's lines together for the grouping
                // below.
                strSql = "Select p." + m_Field_ExpNO + ",p." + WellBottomField + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + S_DeepField + ",l." + E_DeepField + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where p." + m_FieldName + " in " + FieldValueCoding + " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p." + m_Field_ExpNO;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {

                    // Here m_StartExpNO holds the point number, not a line start.
                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();

                    // Like the pressure check, this relies on the rows being ordered by point
                    // number. The group of the last point is evaluated after the loop.
                    if (preExpNO != m_StartExpNO)
                    {
                        // On the first row preExpNO and the lists are empty, so nothing is judged.
                        j = 0;
                        for (j = 0; j < startPoints.Count; j++)
                        {
                            // The line end that touches the point decides which depth is compared:
                            // a line starting at the point uses its S_Deep, and any other line its
                            // E_Deep.
                            if (startPoints[j].ToString() == preExpNO)
                            {
                                // Unlike the newer version, there is no tolerance here. A strictly
                                // greater line depth is reported, and a non-numeric value is not
                                // reported.
                                werror = double.TryParse(preValue, out wellDeep) && double.TryParse(startDepths[j].ToString(), out lineDeep) && wellDeep < lineDeep;
                            }
                            else
                            {
                                werror = double.TryParse(preValue, out wellDeep) && double.TryParse(endDepths[j].ToString(), out lineDeep) && wellDeep < lineDeep;

                            }
                            if (werror)
                            {
                                // The message names the line by its two ends, for example
                                // "J1-J2：大于井底埋深", and the entry is placed at the point just
                                // finished.
                                m_ErrInfo = startPoints[j].ToString() + "-" + endPoints[j].ToString() + "：大于井底埋深";
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", preExpNO, "", m_ErrInfo, "", m_Rule.TypeValue, true);

                            }
                        }
                        // The new point's number and well depth are taken from its first row.
                        preExpNO = m_StartExpNO;
                        preValue = pReader[WellBottomField].ToString();


                        // The lists are emptied and seeded with the current row to start the new
                        // point's group.
                        startPoints.Clear();
                        endPoints.Clear();
                        startDepths.Clear();
                        endDepths.Clear();
                        startPoints.Add(pReader[m_Field_SPoint].ToString());
                        endPoints.Add(pReader[m_Field_EPoint].ToString());
                        startDepths.Add(pReader[S_DeepField].ToString());
                        endDepths.Add(pReader[E_DeepField].ToString());


                    }
                    else
                    {
                        // Further rows of the same point append their line to the parallel lists
                        // at matching indexes.
                        startPoints.Add(pReader[m_Field_SPoint].ToString());
                        endPoints.Add(pReader[m_Field_EPoint].ToString());
                        startDepths.Add(pReader[S_DeepField].ToString());
                        endDepths.Add(pReader[E_DeepField].ToString());

                    }


                }
                // The last point has no successor to trigger its check, so its group is judged
                // here in the same way.
                for (j = 0; j < startPoints.Count; j++)
                {
                    if (startPoints[j].ToString() == preExpNO)
                    {
                        werror = double.TryParse(preValue, out wellDeep) && double.TryParse(startDepths[j].ToString(), out lineDeep) && wellDeep < lineDeep;
                    }
                    else
                    {
                        werror = double.TryParse(preValue, out wellDeep) && double.TryParse(endDepths[j].ToString(), out lineDeep) && wellDeep < lineDeep;
                    }
                    if (werror)
                    {
                        m_ErrInfo = startPoints[j].ToString() + "-" + endPoints[j].ToString() + "：大于井底埋深";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", preExpNO, "", m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();


            }
            catch (Exception ee)
            {
            }
        }
        #endregion 

    }
}
