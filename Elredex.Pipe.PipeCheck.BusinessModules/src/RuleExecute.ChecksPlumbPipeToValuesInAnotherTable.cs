/*
 * Runs attribute and geometry checks against a pipe network's OLE DB tables, and adds a result to
 * the shared m_RecordSet for each row or point that fails. Each check reads its settings from a
 * rule (m_Rule, or the Rule r passed in): Fields, Parameter and LinkIDs. It builds a SQL string
 * around m_TableName or the pipe code's POINT/LINE tables and runs it through the shared
 * pCmd/pReader fields on m_PipeConn, or on m_SysConn for configuration tables. IsPoint then
 * decides whether a row is identified by one exploration number or by start and end numbers.
 * Because strSql, pCmd, pReader, m_FieldName, m_Value and the number fields are shared, checks
 * must run one at a time, and each closes its reader before the next query. The checks that take
 * where and Condition also add a record with ID -1 after their rows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;


namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        #region check规则函数
        //检测板体口类型
        #region 检测板体口类型 check
        private void CheckPlumbPipe()
        {
            // Reset for every row; it decides whether the current line gets an error record.
            bool boolExit = false;
            try
            {
                //取得方管、板体口
                m_FieldName = @"Line_Style";
                // Parameter must parse as a double, the largest x offset allowed between a line's
                // two points; otherwise the parse throws and the empty catch ends the check with
                // no records and no message.
                double YC = double.Parse(m_Rule.Parameter);

                //取得管点对象
                PipePointColl pPointColl = new PipePointColl();
                // Loads the pipe's point table (pipe code plus "POINT") so each line's start and
                // end numbers can be resolved to coordinates.
                pPointColl.Fill(m_Pipe.Code + "POINT", m_PipeConn);
                if (pPointColl.Count == 0)
                {
                    // With no points, no line can be resolved, so the line table is never queried.
                    return;
                }

                // Every line row is read; the style filter is applied in code below, not in the
                // SQL.
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    boolExit = false;
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    string strStyle = pReader[m_FieldName].ToString();
                    PipePoint pSPoint = pPointColl.Find(m_StartExpNO);
                    PipePoint pEPoint = pPointColl.Find(m_EndExpNO);
                    // A line whose start or end number is not among the loaded points is skipped,
                    // not reported.
                    if (pSPoint == null || pEPoint == null)
                    {
                        boolExit = false;
                    }
                    else
                    {

                        // Only rows whose Line_Style text is exactly "3" are tested, and only x is
                        // compared; with a threshold of 0.5, x values 100.2 and 100.9 differ by
                        // 0.7 and are reported, while a difference of exactly 0.5 passes because
                        // the test is strict.
                        if (strStyle == "3" && (Math.Abs(pSPoint.x - pEPoint.x) > YC))
                        {

                            //板体口
                            boolExit = true;

                        }
                    }
                    if (boolExit)
                    {
                        //加入记录
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, "该管线的上下管点坐标不一致", "", m_Rule.IsPoint,true);

                    }
                }

                // Closes the reader so the shared pCmd/pReader can be used by the next check.
                pReader.Close(); pReader = null; pCmd.Dispose();


            }
            catch (Exception eError)
            {

            }
        }
        #endregion

        //检查在管线图层中的管线起止点在管线图层中的底深等于0
        #region 检查在管线图层中的管线起止点在管线图层中的底深等于0
        public void CheckPointBottomDeep()
        {
            // Fields is "typeField/depthField" and Parameter a slash-separated list of type
            // values; the SQL alone selects the failing rows, so every returned row is reported.
            try
            {
                //分析字段
                m_FieldName = m_Rule.Fields;
                //设置底深字段
                string pMydeep = m_FieldName.Split('/')[1];
                //判断管线类型字段
                string pType = m_FieldName.Split('/')[0];
                //设置字段值

                string[] pSetting =m_Rule.Parameter.Split('/');
                // Builds a quoted IN list: Parameter "A/B'C" becomes ('A','B''C'); doubling single
                // quotes keeps each value a literal.
                string pMatchingField = "";
                for(int SetValue=0;SetValue<pSetting.Length;SetValue++)
                {
                    pMatchingField += "'" + pSetting.GetValue(SetValue).ToString().Replace("'", "''") + "',";
                }
                // Drops the trailing comma before wrapping in parentheses; an empty Parameter
                // still splits into one empty item and gives ('').
                pMatchingField = "(" + pMatchingField.Substring(0,pMatchingField.Length - 1) + ")";

                //拼接sql命令，判断起止点类别配置的管线埋深是否为0
                string textsql = "select * from " + m_TableName + " where ("+pMydeep+"=0 or  isNull("+pMydeep+")=true) and "+pType+" in "+pMatchingField;


                // The filter keeps rows whose depth is 0 or null and whose type is in the list;
                // isNull(...)=true is the Jet/Access SQL form of a null test.
                pCmd = new OleDbCommand(textsql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // The depth text ("0", or empty for a null) becomes part of the error message.
                    m_Value=pReader[pMydeep].ToString();

                    // Point rows are identified by one exploration number; line rows by start and
                    // end numbers, so the columns read depend on the rule type.
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法";
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint,true);
                }
                pReader.Close(); pReader = null; pCmd.Dispose();
            }
            catch (Exception exp)
            {

            }


           
        }
        #endregion

        /// <summary>
        /// Rows that match a usage filter taken from LinkIDs are reported when the field named in
        /// Fields is empty, null or only spaces; pDbUtil.ParseField resolves Fields into
        /// m_FieldName and m_FieldType first.
        /// </summary>
        private void CheckPressByUseage()
        {
            Util pUtil = new Util();
            try
            {
                //分析字段
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                //parameter
                string[] strParameter = m_Rule.LinkIDs.Split('/');
                string strUsageFieldName = "";//使用状况字段
                string strUsageFieldValue = "";//使用状况字段值
                string strWhere = "=";

                // LinkIDs must split into exactly "usageField/value"; any other shape runs no
                // query and adds no record.
                if (strParameter.Length == 2)
                {
                    strUsageFieldName = strParameter[0].ToString();
                    strUsageFieldValue = strParameter[1].ToString();
                    // A '!' anywhere in the field part turns the test into not-equal: "!Usage/Old"
                    // gives "Usage<> 'Old'", with every '!' removed from the field name.
                    if (strUsageFieldName.IndexOf("!") >= 0)
                    {
                        strWhere = "<>";
                        strUsageFieldName = strUsageFieldName.Replace("!", "");
                    }
                    else
                    {
                        strWhere = "=";
                    }


                    // IsEmpty, isNull and trim(...)='' together catch empty, null and blank-only
                    // values, so all three count as missing.
                    strSql = "Select * from " + m_TableName + " where " + strUsageFieldName + strWhere + " '"
                                    + strUsageFieldValue.Replace("'", "''") + "' and ( IsEmpty(" + m_FieldName + ")=true or isNull("
                                    + m_FieldName + ")=true or trim(" + m_FieldName + ")='')";

                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pReader = pCmd.ExecuteReader();

                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        if (!m_Rule.IsPoint)
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";
                        }
                        else
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法";
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint,true);

                    }
                    pReader.Close(); pReader = null; pCmd.Dispose();

                }
            }
            catch (Exception exp)
            {
                // Failures here, such as a column name that does not exist, are shown to the user
                // as a configuration-table error instead of being dropped.
                DevExpress.XtraEditors.XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        private void CheckRangeFromTo()
        {
           
        }


        #region 自由数据规则检查-和 CheckRangeFromTo 关联
        /// <summary>
        /// Reads a minimum and maximum for the rule's Parameter from the 数值范围表 of the system
        /// database, then reports rows of m_TableName whose Fields value lies outside them.
        /// </summary>
        public void CheckRangeInValueTable()
        {
            // Both bounds stay 0 when no range row matches, so in that case every nonzero value is
            // reported.
            double MinValue = 0;
            double MaxValue = 0;
            try
            {
                //分析字段
                m_FieldName = m_Rule.Fields;
                //设置字段值
                strSql = "Select 最小值,最大值 from 数值范围表 where 字段 = '" + (m_Rule.Parameter ?? "").Replace("'", "''") + "'";
                pCmd = new OleDbCommand(strSql, m_SysConn);
                pReader = pCmd.ExecuteReader();
                // Only the first matching range row is used.
                if (pReader.Read())
                {
                    // A null or non-numeric bound makes double.Parse throw, which ends up in the
                    // message box below.
                    MinValue = double.Parse(pReader["最小值"].ToString());
                    MaxValue = double.Parse(pReader["最大值"].ToString());
                }
                pReader.Close(); pReader = null; pCmd.Dispose();


                // Stores the range text in the shared m_HelpInfo field, e.g. "Depth的范围(0-5)".
                m_HelpInfo = m_FieldName + "的范围(" + MinValue + "-" + MaxValue + ")";
                // The bounds are inclusive: with 0 and 5, the values 0 and 5 pass while -0.1 and
                // 5.1 are reported; null values satisfy neither comparison and are not returned.
                strSql = "Select * from " + m_TableName + " where " + m_FieldName + " < " + MinValue
                        + " or " + m_FieldName + " > " + MaxValue;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  超出范围";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  超出范围";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint,true);

                }
                pReader.Close(); pReader = null; pCmd.Dispose();
            }
            catch (Exception exp)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 固定数值范围规则检查(针对电力的范围)
        /// <summary>
        /// Rows matching the caller's where clause are tested in code against the format named by
        /// r.Parameter: "DoublekV" is a number followed by "kV", "Int" is a value pUtil.TypeIsInt32
        /// accepts, "IntXInt" is two such values joined by 'X', and "Int/IntXInt" allows either
        /// form. Any other Parameter reads no rows but still adds the ID -1 record; exceptions end
        /// the check silently.
        /// </summary>
        private void CheckResultFormat(string where, string Condition, Rule r)
        {
            Util pUtil = new Util();
            try
            {
                //分析字段
                m_FieldName = r.Fields;

                // info replaces the rule description in each record: Condition "A=1" with field F
                // gives "A=1,则F" followed by r.HelpInfo.
                string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description
                //设置字段值
                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                //折分字段返回值 | 500kV

                if (r.Parameter == "DoublekV")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // "500kV" passes if "500" is accepted as a double; "500KV" fails because
                        // EndsWith is case-sensitive, and "kV" alone leaves an empty number part
                        // for TypeIsDouble to judge.
                        if (!(m_Value.EndsWith("kV") && pUtil.TypeIsDouble(m_Value.Substring(0, m_Value.Length - 2))))
                        {
                            if (r.IsPoint)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                        }
                    }
                }

                    //整数
                else if (r.Parameter == "Int")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        if (!pUtil.TypeIsInt32(m_Value))
                        {
                            if (r.IsPoint)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                        }
                    }
                }
                    //整数X整数
                else if (r.Parameter == "IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // Splits on uppercase 'X' only: "100X200" gives two parts and is tested,
                        // "100x200" gives one part and "1X2X3" three, so both are reported.
                        string[] items = m_Value.Split(new char[] { 'X' });
                        if (items.Length != 2 || !pUtil.TypeIsInt32(items.GetValue(0)) || !pUtil.TypeIsInt32(items.GetValue(1)))
                        {
                            if (r.IsPoint)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                        }
                    }
                }
                    //整数/整数X整数
                else if (r.Parameter == "Int/IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // An 'X' after the first character selects the pair form; a value with no
                        // 'X', or one starting with 'X', is tested as a single integer instead.
                        if (m_Value.IndexOf('X') > 0)
                        {
                            string[] items = m_Value.Split(new char[] { 'X' });
                            if (items.Length != 2 || !pUtil.TypeIsInt32(items.GetValue(0)) || !pUtil.TypeIsInt32(items.GetValue(1)))
                            {
                                if (r.IsPoint)
                                {
                                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                    m_EndExpNO = "";
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                else
                                {
                                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                            }
                        }
                        else
                        {
                            if (!pUtil.TypeIsInt32(m_Value))
                            {
                                if (r.IsPoint)
                                {
                                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                    m_EndExpNO = "";
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                else
                                {
                                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                            }
                        }
                    }
                }
                // The reader is closed before the ID -1 record is added, so that record follows
                // all of this rule's results.
                pReader.Close(); pReader = null; pCmd.Dispose();

                //分段增加股线管和管线点的检查结果记录
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false,false);

            }
            catch (Exception exp)
            {

            }
        }
        #endregion

        #region 某一字段是另外一个字段(自身)的数值范围规则检查
        #region 某一字段是另外一个字段(自身)的数值范围规则检查 check
        /// <summary>
        /// A row matching where passes only when TypeIsInt32 accepts the value and it is strictly
        /// greater than r.Parameter; with Parameter "0", the values "0" and "-3" are both reported.
        /// Start and end point numbers are read whatever r.IsPoint says.
        /// </summary>
        private void CheckResultMore(string where, string Condition, Rule r)
        {
            Util pUtil = new Util();
            // m_FieldName and info are set before the try, so they are in place even if the query
            // fails.
            m_FieldName = r.Fields;

            string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description
            try
            {
                //设置字段值
                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    // The || short-circuits, so double.Parse on the value is reached only after
                    // TypeIsInt32 has accepted it; a non-numeric Parameter still throws and ends
                    // the check silently.
                    if ((!pUtil.TypeIsInt32(m_Value)) || ((!(double.Parse(m_Value) > double.Parse(r.Parameter)))))
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法";
                        m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                    }
                }
                pReader.Close(); pReader = null; pCmd.Dispose();

                //分段增加股线管和管线点的检查结果记录
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false,false);

            }
            catch (Exception exp)
            {

            }
        }
        #endregion
        #endregion

        #region 某一字段不大于另外一个字段(后一)规则检查
        #region 某一字段不大于另外一个字段(后一)规则检查 check
        /// <summary>
        /// r.Fields names the tested column and r.Parameter a second column of the same row; a row
        /// is reported when either value is rejected by TypeIsDouble or the tested value is the
        /// larger one.
        /// </summary>
        private void CheckResultNotMoreThanAnotherField(string where, string Condition, Rule r)
        {
           
            Util pUtil = new Util();
            try
            {
                //分析字段
                m_FieldName = r.Fields;
                //设置字段值
                string FieldValue = r.Parameter;
                string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description
                //配置解析字段：当第一个字段的值大于当前字段的值，则返回错误值
                strSql = "Select * from " + m_TableName + " where " + where;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();

                    // Parameter is read as a column name here, not as a value.
                    string check = pReader[FieldValue].ToString();
                    // Equal values pass: 3 against 3 is fine, 3.1 against 3 is reported; the two
                    // type checks come first so double.Parse only sees accepted text.
                    if ((!pUtil.TypeIsDouble(m_Value)) || (!pUtil.TypeIsDouble(check)) || (double.Parse(m_Value) > double.Parse(check)))
                    {
                        if (r.IsPoint)
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法";
                        }
                        else
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";
                        }
                        m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                    }
                }
                pReader.Close(); pReader = null; pCmd.Dispose();

                //分段增加股线管和管线点的检查结果记录
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false, false);

            }
            catch (Exception exp)
            {

            }
        }
        #endregion
        #endregion

        #region 必须字段不为空规则检查
        #region 必须字段不为空规则检查 check
        private void CheckResultNotNull(string where, string Condition, Rule r)
        {
            //分析字段
            m_FieldName = r.Fields;

            string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description

            //设置字段值
            string Condition_LX = where + " and (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true)";
            try
            {

                // The null-or-empty test is added to the caller's where clause, so every row
                // returned fails; a value of only spaces is not caught, as there is no trim test
                // here.
                strSql = "Select * from " + m_TableName + " where " + Condition_LX;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (r.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    }
                    // The message is the fixed text for empty rather than the value read above.
                    m_ErrInfo = "空";
                    m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                }
                pReader.Close(); pReader = null; pCmd.Dispose();

                //分段增加股线管和管线点的检查结果记录
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false,false);

            }
            catch (Exception exp)
            {

            }

        }
        #endregion
        #endregion

        #region 字段值必须为空
        #region 字段值必须为空 check
        /// <summary>
        /// The inverse of CheckResultNotNull: rows matching where whose field is neither null nor
        /// empty are reported, using the value itself as the message.
        /// </summary>
        private void CheckResultNull(string where, string Condition, Rule r)
        {

            //分析字段
            m_FieldName = r.Fields;

            string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description

            //设置字段值
            string Condition_LX = where + " and (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false)";
            try
            {

                strSql = "Select * from " + m_TableName + " where " + Condition_LX;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (r.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    }
                    m_ErrInfo = m_Value;
                    m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

                }
                pReader.Close(); pReader = null; pCmd.Dispose();

                //分段增加股线管和管线点的检查结果记录
                m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false, false);

            }
            catch (Exception exp)
            {

            }

        }
        #endregion
        #endregion

        #region 必须为空或值在某一取值范围内规则检查
        #region 必须为空或值在某一取值范围内规则检查 check
		/// <summary>
		/// Null, empty and blank values pass through the SQL filter; any other value must exactly
		/// equal one of Parameter's slash-separated items, and Fields is resolved through
		/// pDbUtil.ParseField.
		/// </summary>
		private void CheckResultNullOrInValues(string where, string Condition, Rule r)
		{

			try
			{
				//分析字段
				char[] sp = new char[] { '/' };
				pDbUtil.ParseField(m_TableName, r.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

				string info = Condition + ",则" + m_FieldName + r.HelpInfo;//r.Description
				System.Collections.ArrayList ls = new System.Collections.ArrayList();
				// Parameter "PE/PVC" accepts "PE" but reports "pe" and "PE ", because
				// ArrayList.Contains compares whole strings by case-sensitive equality.
				string[] items = r.Parameter.Split(sp);
				for (int i = 0; i < items.Length; i++)
				{
					ls.Add(items.GetValue(i).ToString());
				}
				//设置字段值
				string Condition_LX = where + " and IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>''";

				// The trim(...)<>'' condition leaves blank-only values out, so they pass like
				// empty ones.
				strSql = "Select * from " + m_TableName + " where " + Condition_LX;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{

					m_Value = pReader[m_FieldName].ToString();
					//判断属性值是否在指定取值范围内
					if (!ls.Contains(m_Value))
					{
						if (r.IsPoint)
						{
							m_StartExpNO = pReader[m_Field_ExpNO].ToString();
							m_EndExpNO = "";
							m_ErrInfo = m_Value + "  非法";
						}
						else
						{
							m_StartExpNO = pReader[m_Field_SPoint].ToString();
							m_EndExpNO = pReader[m_Field_EPoint].ToString();
							m_ErrInfo = m_Value + "  非法";
						}

						m_RecordSet.Add(r.ID, info, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", r.IsPoint, true);

					}


				}
				pReader.Close(); pReader = null; pCmd.Dispose();
				//分段增加股线管和管线点的检查结果记录
				m_RecordSet.Add(-1, "", m_PipeType, "", "", "", "", false, false);

			}
			catch (Exception exp)
			{

			}
		}
        #endregion
        #endregion

        #region 物探点号中管线代码和分类代码检查
        #region 物探点号中管线代码和分类代码检查 check
        /// <summary>
        /// Reads the code-to-category table 管线分类表 from the system database, then checks each point
        /// of m_TableName: the first two characters of ExpWt must be a known code whose category
        /// equals the table name without "管点", and WorkGrou looked up by the third character must
        /// equal the point's WorkGorup.
        /// </summary>
        public void CheckTypeInPipeID()
        {
            try
            {
                //代码表中的编码和类别的对应关系
                OleDbDataAdapter adpt = new OleDbDataAdapter("SELECT 管线代码,大类名称 from 管线分类表", m_SysConn);
                System.Data.DataTable dtTable = new System.Data.DataTable();
                // The whole code table is held in memory so each point needs only a
                // DataTable.Select, not another query.
                adpt.Fill(dtTable);

                //管线物探点
                PipePointColl pColl = new PipePointColl();
                PipePointColl PointColl = new PipePointColl();
                //取得体管点表所有物探点号
                PointColl.Fill(m_TableName, m_PipeConn);
                // Any exception inside the loop ends the whole check silently; records already
                // added for earlier points remain.
                foreach (PipePoint p in PointColl)
                {
                    //取得物探点号前两位
                    string strCode = p.ExpWt.Substring(0, 2);
                    //取得勘查类型代码
                    string strType = p.ExpWt.Substring(2, 1);
                    //取得勘查单位编码
                    bool boolDept =(WorkGrou[strType]).ToString() == p.WorkGorup;

                    //查找物探点类别代码是否存在
                    System.Data.DataRow[] rows = dtTable.Select("管线代码='" + strCode + "'");

                    // An unknown code and a category mismatch produce the same message.
                    if (rows.Length == 0)
                    {
                        m_ErrInfo = "物探点号中的管线代码错误";
                        m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", p.ExpNO, "", m_ErrInfo, "", m_Rule.IsPoint,true);
                    }
                    //查找物探点类别对应关系是否一致
                    else if (rows.Length > 0 && m_TableName.Replace("管点", "").Trim() != rows[0]["大类名称"].ToString().Trim())
                    {
                        // Table "XX管点" becomes "XX" and must equal the trimmed 大类名称 of the first
                        // row with that code.
                        m_ErrInfo = "物探点号中的管线代码错误";
                        m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", p.ExpNO, "", m_ErrInfo, "", m_Rule.IsPoint,true);
                    }
                    //查找物探单位是否一致
                    if (!boolDept)
                    {
                        // The unit test runs regardless of the code tests, so one point can get
                        // two records.
                        m_ErrInfo = "物探点号中的勘查单位错误";
                        m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", p.ExpNO, "", m_ErrInfo, "", m_Rule.IsPoint,true);
                    }

                }

            }
            catch (Exception exp)
            {

            }
        }
        #endregion
        #endregion

        #region 管线某一字段的变化除唯一标识相同外，应与另外一字段的变化一致
        #region 管线某一字段的变化除唯一标识相同外，应与另外一字段的变化一致
        /// <summary>
        /// Fields is "pointField/lineField" and Parameter a slash list of point values to leave
        /// out. The query joins each remaining point to every line that starts or ends at it,
        /// ordered by point number, so each point's lines arrive as one consecutive group. A group
        /// is judged when the next point number appears, and the last group after the loop; the
        /// point is reported when its lines do not all carry the same lineField value.
        /// </summary>
        public void CheckValuesChangeByanotherValue()
        {
            Boolean boolFlag = false;
            string strId = "";
            string pointFiiterString = "";
            // These stay null until the first row, and a null lineValues means no group is open
            // yet.
            ArrayList startPoints = null;
            ArrayList endPoints = null;
            ArrayList lineValues = null;
            //分析参数
            string strParameter = m_Rule.Fields;
            string intLinkType = "";
            try
            {
                #region 体点表值范围检查
                string[] parameter = strParameter.Split('/');
                string pointField = parameter[0];
                string lineField = parameter[1];
                //点值范围
                string[] items = m_Rule.Parameter.Split('/');
                //取得管线类型
                if (m_Rule.LinkIDs.Trim() != "")
                {

                    string[] linkTypes = m_Rule.LinkIDs.Split(new char[] { '/' });
                    // LinkIDs "Usage!/Old" adds " and Usage<>'Old'": the last character of the
                    // first part is dropped, so the '!' is expected at its end; without a '!' no
                    // filter is added.
                    if (linkTypes[0].IndexOf('!') >= 0)
                    {
                        intLinkType = " and " + linkTypes[0].Substring(0, linkTypes[0].Length - 1) + "<>'" + linkTypes[1].Replace("'", "''") + "'";
                    }

                }

                // Same quoted IN list as in CheckPointBottomDeep: "A/B" becomes ('A','B').
                for (int i = 0; i < items.Length; i++)
                {
                    pointFiiterString = pointFiiterString + "'" + items[i].ToString().Replace("'", "''") + "',";
                }
                pointFiiterString = "(" + pointFiiterString.Substring(0, pointFiiterString.Length - 1) + ")";

                // DISTINCT drops repeated join rows, and ordering by point number is what keeps
                // each point's lines next to each other for the grouping below.
                this.strSql = "Select distinct p." + m_Field_ExpNO + ",p." + pointField + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ","
                        + "l." + lineField + " from " + m_Pipe.Code + "POINT as p," + m_Pipe.Code + "LINE as l where p." + pointField + " not in " + pointFiiterString
                        + " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") "
                        + intLinkType + "order by p." + m_Field_ExpNO + "";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // Cleared on every row so that only the closing of a group can set an error.
                    m_ErrInfo = "";
                    m_ExpNO = pReader[m_Field_ExpNO].ToString();
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    //判断是否是同一个管点
                    if (strId != m_ExpNO)
                    {
                        //如果current集合对象>0,将三个集合中的数据取出检查
                        if (lineValues != null)
                        {
                            string value = startPoints[0].ToString() + " " + endPoints[0].ToString();
                            // A point with a single line cannot show a change, so only groups of
                            // two or more are compared.
                            if (lineValues.Count >= 2)
                            {
                                boolFlag = false;
                                for (int i = 1; i < lineValues.Count; i++)
                                {
                                    // Any differing neighbouring pair sets the flag: values 1.0,
                                    // 1.0, 1.6 differ at the second pair, which means the group is
                                    // not uniform.
                                    boolFlag |= !(lineValues[i-1].Equals(lineValues[i]));
                                    value = value + "," + startPoints[i].ToString() + "  " + endPoints[i].ToString();
                                }

                                if (boolFlag)
                                {
                                    m_ErrInfo = "管线压力值变化";
                                }
                            }
                            lineValues.Clear();
                            startPoints.Clear();
                            endPoints.Clear();
                        }

                        // Opens a new group with the current row, which is the first row of the
                        // new point.
                        startPoints = new ArrayList();
                        startPoints.Add(pReader[m_Field_SPoint]);
                        endPoints = new ArrayList();
                        endPoints.Add(pReader[m_Field_EPoint]);
                        lineValues = new ArrayList();
                        lineValues.Add(pReader[lineField]);


                    }
                    else
                    {
                        startPoints.Add(pReader[m_Field_SPoint]);
                        endPoints.Add(pReader[m_Field_EPoint]);
                        lineValues.Add(pReader[lineField]);
                    }


                    if (m_ErrInfo != "")
                    {
                        // The error belongs to the group just closed, so it is recorded under
                        // strId, the previous point number, before strId moves on.
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", strId, "", m_ErrInfo, "", m_Rule.IsPoint,true);
                    }


                    // Remembers the current point so the next row can tell whether it starts a new
                    // group.
                    strId = m_ExpNO;

                }
                //最后一个管点的集合
                if (lineValues != null && lineValues.Count >= 2)
                {
                    // The last group has no following point to trigger it, so it is checked here
                    // with the same comparison.
                    boolFlag = false;
                    for (int i = 1; i < lineValues.Count; i++)
                    {
                        boolFlag |= !(lineValues[i - 1].Equals(lineValues[i]));
                    }
                    if (boolFlag)
                    {
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", strId, "", "管线压力值变化", "", m_Rule.IsPoint,true);
                    }
                }
                pReader.Close(); pReader = null; pCmd.Dispose();
                #endregion
            }
            catch (Exception exp)
            {

            }

        }
        #endregion
        #endregion

        #region 检查某一字段的值域被另外一个表限定
        /// <summary>
        /// Builds a set of allowed values from the table and column named in Parameter, then
        /// reports rows of m_TableName whose non-empty Fields value is not in that set.
        /// </summary>
        private void CheckValuesInAnotherTable()
        {
            string FieldName = "";
            try
            {
                //配置解析字段：判断某一字段的值域被另外一个表静态选择限定，如扩建方式字段
                string[] strTabcolumn = m_Rule.Parameter.Split('/');
                // "ModeTable/Mode/管线类型" selects Mode from ModeTable only where 管线类型 equals the
                // rule's PipeType (null treated as empty).
                if (strTabcolumn.Length == 3 && strTabcolumn.GetValue(2).ToString() == "管线类型")//方式 ，方式表 /方式/管线类型
                {
                    FieldName = strTabcolumn.GetValue(1).ToString();
                    strSql = "Select " + strTabcolumn.GetValue(1) + " from " + strTabcolumn.GetValue(0)
                    + " where 管线类型 = '" + (m_Rule.PipeType ?? "").Replace("'", "''") + "'";
                }

                else if (strTabcolumn.GetValue(0).ToString() == "PointDataTable")//点类型
                {
                    // A first part of "PointDataTable" takes the allowed values from a column of
                    // the pipe's own POINT table.
                    FieldName = strTabcolumn.GetValue(1).ToString();
                    strSql = "Select " + FieldName + " from " + m_Pipe.Code + "POINT";
                }
                else
                {
                    // Any other Parameter uses its first two parts as table and column; a
                    // Parameter without a '/' throws at GetValue(1) and reaches the message box.
                    FieldName = strTabcolumn.GetValue(1).ToString();
                    strSql = "Select " + strTabcolumn.GetValue(1) + " from " + strTabcolumn.GetValue(0);

                }
                ArrayList ls = new ArrayList();

                //删除重复值
                if (strTabcolumn.GetValue(0).ToString() == "PointDataTable")
                {
                    // The POINT table lives in the pipe database and the other tables in the
                    // system database, so the connection follows the same test.
                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                }
                else
                {
                    pCmd = new OleDbCommand(strSql, m_SysConn);
                }
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Each value is kept once; the set compares string forms, e.g. a numeric cell
                    // is matched by its ToString text.
                    if (!(ls.Contains(pReader[FieldName].ToString())))
                    {
                        ls.Add(pReader[FieldName].ToString());
                    }
                }

                pReader.Close(); pReader = null; pCmd.Dispose();

                //分析字段
                m_FieldName = m_Rule.Fields;
                //设置字段值
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    // Empty values pass; any other value must equal a stored string exactly, case
                    // included.
                    if (m_Value != "" && !(ls.Contains(m_Value)))
                    {
                        if (m_Rule.IsPoint)
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法,该点不存在";
                        }
                        else
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法,该点不存在";
                        }

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint,true);

                    }

                }
                pReader.Close(); pReader = null; pCmd.Dispose();


            }
            catch (Exception exp)
            {
                // Failures are shown to the user with this rule's title instead of being dropped.
                DevExpress.XtraEditors.XtraMessageBox.Show(exp.Message, "某个字段的值域被另外一个表限定", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #endregion
    }
}
