/*
 * Runs configured data checks over pipe tables. Each method reads its settings from the current
 * rule m_Rule: Fields, Parameter, LinkIDs, TypeValue and HelpInfo. It builds an SQL query on
 * m_TableName or the point and line tables, runs it on m_PipeConn through the shared pCmd and
 * pReader members, and adds one record to m_RecordSet for each offending row. TypeValue decides
 * whether a record carries the single point number (m_Field_ExpNO) or the start and end points
 * (m_Field_SPoint, m_Field_EPoint). Because pCmd and pReader are shared, each method closes its
 * reader before opening another. Any exception, including one from malformed rule settings, ends
 * the check and is shown in a message box.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    //<summary>
    //检查类型执行类
    //</summary>
    public partial class NewRuleExecute
    {
        #region 方法

        //<summary>
        //检查字段值与其它不为空
        //解决管偏心距弯管角度都不为0，偏心井点号就得填写值
        //</summary>
        private void Checkfieldvalueotherisnotempty()
        {
            // codeFieldName and codeFieldType only receive the out values of ParseField in the
            // loop below.
            string codeFieldName;
            string codeFieldType;
            string whereSql = " where (";
            // Fields holds one or more column names separated by '/', for example "A/B".
            string[] judgeField = m_Rule.Fields.Split('/');
            string paraSelectOtherFieldName = m_Rule.Parameter;
            string paraOtherFieldValue = m_Rule.LinkIDs;
            // Two field names get fixed conditions. The first joins emptiness checks on 偏心井点号 and
            // 偏距; the second checks only 井底埋深. Any other list goes to the generic loop.
            if (judgeField[0] == "偏心井点号" && judgeField[0] == "偏心井点号")
            {
                whereSql = " where ( IsEmpty(偏心井点号)=true or IsNull(偏心井点号)=true or 偏心井点号='' or  IsEmpty(偏距)=true or IsNull(偏距)=true)";

            }
                //井底埋深为空的检查
            else if (judgeField[0] == "井底埋深")
            {
                whereSql = " where (IsEmpty(井底埋深)=true or IsNull(井底埋深)=true)";
            }
            else
            {
                // For Fields "A/B" each pass appends " IsEmpty(A)=true or IsNull(A)=true  or A=''
                // or ", so every listed column adds three alternatives that are all joined by OR.
                for (int i = 0; i < judgeField.Length; i++)
                {
                    whereSql += " IsEmpty(" + judgeField[i].Trim() + ")=true or IsNull(" + judgeField[i].Trim() + ")=true ";
                    whereSql += " or " + judgeField[i].Trim() + "='' or ";
                }
                // The string ends in " or ". Dropping the last three characters removes "or " and
                // leaves a trailing space before the closing parenthesis, so the OR group stays
                // well formed.
                whereSql = whereSql.Substring(0, whereSql.Length - 3) + ")";
            }
            // The OR group is already parenthesised, so the appended AND applies to the whole
            // group. The column named by Parameter must equal the single bound value.
            whereSql += " and " + paraSelectOtherFieldName + "=?";
            string strSql = "select * from " + m_TableName + whereSql;
            try
            {
                // Each judged field goes through pDbUtil.ParseField before the command is built,
                // so an exception thrown there goes to the catch block and no query is run.
                for (int i = 0; i < judgeField.Length; i++)
                {
                    pDbUtil.ParseField(m_TableName, judgeField[i].Trim(), m_SysConn, m_PipeConn, out codeFieldName,
                                       out codeFieldType);
                }
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                // OLE DB text commands bind '?' markers by position, so the "@p0" name has no
                // effect. A null LinkIDs is bound as an empty string.
                pCmd.Parameters.AddWithValue("@p0", paraOtherFieldValue ?? "");
                // Every row returned has an empty judged field while the other column holds the
                // configured value. Each such row is one finding.
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = "";
                    // TypeValue "1" reports a point by its own number. TypeValue "2" reports a
                    // line by its start and end points. Both use HelpInfo as the message.
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")",
                                    m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                // The reader is closed and the field cleared so the next check can reuse pReader
                // and pCmd on the same connection.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                // Any failure is treated as a configuration problem and shown to the user. It
                // leaves m_RecordSet with the records added so far.
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //<summary>
        //检查字段值与其它不为空
        //</summary>
        private void Checkfieldvalueothernotnull()
        {
            string whereSql = "";
            string paraAll = m_Rule.Fields;
            // Only the part of Fields before the first '&' is used. It must have the form
            // "column/value", otherwise paraJudge[1] throws and the catch block reports it.
            string paraSelectField = paraAll.Split('&')[0];
            string[] paraJudge = paraSelectField.Split('/');
            string charType = paraJudge[0].Trim();
            string charValue = paraJudge[1].Trim();
            // charType is the column tested with LIKE. The '?' is bound later to a pattern built
            // from charValue.
            whereSql = charType + " like ? and (";
            string paraSelectOtherField = m_Rule.Parameter;
            string[] paraOtherField = paraSelectOtherField.Split('&');
            // Parameter lists the other columns separated by '&'. For "A&B" the loop yields "
            // IsNull( A)=true or IsEmpty(A)=true or  IsNull( B)=true or IsEmpty(B)=true or ".
            for (int i = 0; i < paraOtherField.Length; i++)
            {
                whereSql += " IsNull( " + paraOtherField[i].Trim() + ")=true or IsEmpty(" + paraOtherField[i].Trim() +
                            ")=true or ";
            }
            // Dropping the last three characters removes the trailing "or " before the group is
            // closed, so the condition reads: column like pattern AND (any listed column null or
            // empty).
            whereSql = whereSql.Substring(0, whereSql.Length - 3) + ")";
            string strsql = "select * from " + m_TableName + " where " + whereSql;
            try
            {
                pCmd = new OleDbCommand(strsql, m_PipeConn);
                // The pattern is "%" followed by charValue, so it matches values that end with
                // charValue. For charValue "abc", both "abc" and "xabc" match.
                pCmd.Parameters.AddWithValue("@p0", "%" + charValue);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Here the message is always HelpInfo. With TypeValue "1" the point numbers
                    // are left empty, so such a record names no point.
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")",
                                    m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查多条件取值
        //</summary>
        private void CheckForbidenValueWhenMultiConditionDefined()
        {
            Util _util = new Util();
            try
            {
                // ParseField resolves Fields into m_FieldName and m_FieldType. m_FieldName is the
                // column whose forbidden values are searched for.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName,
                                   out m_FieldType);
                string linkIDs = m_Rule.LinkIDs;
                string checkFieldName = "";
                string checkFieldValue = "";
                // LinkIDs must be "column/value" and is split at the first '/'. Without a '/',
                // IndexOf returns -1, Substring(0, -1) throws, and the catch block reports it.
                int splitIndex = linkIDs.IndexOf("/");
                checkFieldName = linkIDs.Substring(0, splitIndex);
                checkFieldValue = linkIDs.Substring(splitIndex + 1);
                string[] strForbidenFieldValue = m_Rule.Parameter.Split('/');
                string _value = "";
                // One '?' marker per forbidden value. Parameter "a/b/c" gives "?,?,?," and, after
                // the trailing comma is removed, "(?,?,?)".
                for (int i = 0; i < strForbidenFieldValue.Length; i++)
                {
                    _value += "?,";
                }
                _value = _value.Substring(0, _value.Length - 1);
                _value = "(" + _value + ")";
                // A row is reported when its checked column holds one of the forbidden values and
                // the condition column equals the LinkIDs value.
                strSql = "select * from " + m_TableName + " where " + m_FieldName + " in " + _value + " and " +
                         checkFieldName + "=?";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                // Parameters are added in marker order: the forbidden values first as p0..pn-1,
                // then the condition value. OLE DB binds by position, so this order must match the
                // SQL text.
                for (int i = 0; i < strForbidenFieldValue.Length; i++)
                {
                    pCmd.Parameters.AddWithValue("@p" + i, strForbidenFieldValue[i]);
                }
                pCmd.Parameters.AddWithValue("@p" + strForbidenFieldValue.Length, checkFieldValue);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        // The message is the fixed text "值错误" for either report type.
                        m_ErrInfo = "值错误";
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = "值错误";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")",
                                    m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, " 配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查字段的数据格式
        //</summary>
        private void CheckFormat()
        {
            Util _util = new Util();
            try
            {
                //表名,字段名
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                // Only rows whose field is non-null, non-empty and not blank after trim are read.
                // Missing values are not format errors here.
                strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                         m_FieldName + ") = false and trim(" + m_FieldName + ")<>'' ";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                // Parameter selects the format rule. A value not matched by any branch reads no
                // rows and reports nothing.
                if (m_Rule.Parameter == "Int")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        if (_util.TypeIsInt32(m_Value) == false)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                else if (m_Rule.Parameter == "IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // Split is case-sensitive, so "100X200" yields two parts, while "100x200"
                        // yields one part and is reported.
                        string[] values = m_Value.Split('X');
                        string checkTypeFieldName = "";
                        string checkTypeFieldValue = "";
                        //解决井框类型IntXInt的检查项，当井框类型为忽略时，不检查
                        if (m_Rule.LinkIDs.Trim() != "")
                        {
                            // LinkIDs, when set, is "column/value". It is parsed again for each
                            // row, and a LinkIDs without '/' throws at index [1] and ends the
                            // check.
                            checkTypeFieldName = m_Rule.LinkIDs.Split('/')[0].Trim();
                            checkTypeFieldValue = m_Rule.LinkIDs.Split('/')[1].Trim();
                        }
                        // A malformed value is reported only when no condition is configured, or
                        // when the row's condition column, trimmed, equals the configured value.
                        // Rows with other values in that column are skipped.
                        if (((values.Length != 2) || (_util.TypeIsInt32(values.GetValue(0)) == false) ||
                            (_util.TypeIsInt32(values.GetValue(1)) == false)) && (checkTypeFieldName == "" || pReader[checkTypeFieldName].ToString().Trim()==checkTypeFieldValue))
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                    //判断kV的输入
                else if (m_Rule.Parameter == "DoublekV")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // The value must end in "kV", and everything before those two characters
                        // must pass TypeIsDouble. For "10kV" the prefix "10" is tested; for "kV"
                        // alone the empty prefix is tested.
                        if (m_Value.EndsWith("kV") == false ||
                            _util.TypeIsDouble(m_Value.Substring(0, m_Value.Length - 2)) == false)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                    //判断管径,用于通信网监督管理系统数据格式检查
                else if (m_Rule.Parameter == "Int/IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // An 'X' after the first character means the two-part form, which is
                        // checked like IntXInt. A value without 'X', or starting with 'X' such as
                        // "X5", is checked as one whole integer.
                        if (m_Value.IndexOf('X') > 0)
                        {
                            string[] values = m_Value.Split('X');
                            if ((values.Length != 2) || (_util.TypeIsInt32(values.GetValue(0)) == false) ||
                                (_util.TypeIsInt32(values.GetValue(1)) == false))
                            {
                                if (m_Rule.TypeValue == "1")
                                {
                                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                    m_EndExpNO = "";
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                else if (m_Rule.TypeValue == "2")
                                {
                                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                    m_ErrInfo = m_Value + "  非法";
                                }
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                                m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                                m_ErrInfo, "", m_Rule.TypeValue, true);
                            }
                        }
                        else if (_util.TypeIsInt32(m_Value) == false)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                else if (m_Rule.Parameter == "datetime")
                {
                    DateTime d;
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // DateTime.TryParse follows the current culture, so which strings pass
                        // depends on the machine's regional settings.
                        if (DateTime.TryParse(m_Value, out d) == false)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法";
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                else if (m_Rule.Parameter == "mapno")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // A map number must have exactly six characters, pass TypeIsInt32 and not
                        // be negative. Because the ORs short-circuit, Convert.ToInt32 runs only on
                        // six-character integer text. For example, "-12345" has six characters and
                        // parses, but fails the sign test.
                        if (m_Value.Length != 6 || _util.TypeIsInt32(m_Value) == false ||
                            Convert.ToInt32(m_Value) < 0)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                            m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                // Reached for every Parameter, including unknown ones, so the reader is always
                // closed on the normal path.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查首直孔是否存在点属性
        //</summary>
        private void CheckHiddenDirectPiontProperties()
        {
            // getFieldNames collects the line columns to select, each written as ",l.column".
            string getFieldNames = "";
            string fieldName = "特征";
            string fieldValue = "";
            // isDepth is true only when Fields names both S_Deep and E_Deep. Their positions are
            // then kept in isDepthOfStart and isDepthOfEnd.
            bool isDepth = false;
            int isDepthOfStart = -1;
            int isDepthOfEnd = -1;

            string startPointiTemp = "";
            string endPointiTemp = "";
            string startPoint = "";

            // valueList holds one '@'-joined attribute string per line at the current point.
            // expList holds each line's start point. boolList holds one "differs" flag per field.
            // errList and expList2 are parallel lists of messages and point numbers.
            System.Collections.ArrayList valueList = null;
            System.Collections.ArrayList expList = null;
            System.Collections.ArrayList boolList = null;
            System.Collections.ArrayList expList2 = null;
            System.Collections.ArrayList errList = null;

            try
            {
                char[] split = { '/' };
                char[] split2 = { '@' };

                // Fields lists the line attributes to compare, separated by '/', for example
                // "A/B/S_Deep/E_Deep".
                string[] spitRule = m_Rule.Fields.Split(split);

                if (spitRule.Length > 0)
                {
                    for (int i = 0; i < spitRule.Length; i++)
                    {
                        if (spitRule.GetValue(i).ToString() == "S_Deep")
                        {
                            isDepthOfStart = i;
                        }
                        if (spitRule.GetValue(i).ToString() == "E_Deep")
                        {
                            isDepthOfEnd = i;
                        }

                        // For Fields "A/B" this builds ",l.A,l.B", which is appended to the select
                        // list after the point and line numbers.
                        getFieldNames += "," + "l." + spitRule.GetValue(i);
                    }
                    if (isDepthOfStart != -1 && isDepthOfEnd != -1)
                    {
                        isDepth = true;
                    }
                    fieldName = "特征";
                    errList = new System.Collections.ArrayList();
                    expList2 = new System.Collections.ArrayList();
                    // The query joins the point table and line table named from m_Pipe.Name. It
                    // keeps points whose 特征 is '直通点' or null or empty, and every line that starts
                    // or ends at such a point, ordered by point number.
                    strSql =
                        "Select p." + m_Field_ExpNO + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + getFieldNames +
                        " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where  (p." + fieldName +
                        " = '直通点' or (IsNull(p." + fieldName + ") = true or IsEmpty(p." + fieldName +
                        ") = true)) and  (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint +
                        " = P." + m_Field_ExpNO + ") order by p." + m_Field_ExpNO;
                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pReader = pCmd.ExecuteReader();

                    // Rows arrive sorted by point number, so all lines meeting at one
                    // straight-through point come in a row. A group is judged when the point
                    // number changes or the rows run out, and is then replaced by a new group for
                    // the new point.
                    bool hasRow;
                    // After the last row, hasRow is false but the last group is still pending
                    // (valueList is not null), so the loop runs once more to judge it and then
                    // breaks. When the query returns no rows, valueList stays null and the loop
                    // ends at once.
                    while ((hasRow = pReader.Read()) || valueList != null)
                    {
                        //取出起点号
                        m_StartExpNO = hasRow ? pReader[m_Field_ExpNO].ToString() : null;
                        //判定当前点号和起点号是否相同
                        if (startPoint != m_StartExpNO)
                        {
                            // valueList is null only before the first group starts, so the first
                            // row judges nothing and just opens a group.
                            if (valueList != null)
                            {
                                // A straight-through point is expected to join at least two lines.
                                // A group with a single line is reported with the message
                                // "只找到1条管线".
                                if (valueList.Count < 2)
                                {
                                    m_ErrInfo = "只找到1条管线";
                                    errList.Add(m_ErrInfo);
                                    expList2.Add(startPoint);
                                }
                                else
                                {
                                    // Each line is compared with the one before it, and the flags
                                    // accumulate with OR. A field is flagged if any adjacent pair
                                    // differs.
                                    for (int i = 1; i < valueList.Count; i++)
                                    {
                                        string intStartSplit = valueList[i - 1].ToString();
                                        string intCurSplit = valueList[i].ToString();
                                        string[] startPointSplit = intStartSplit.Split(split2);
                                        string[] curPointSplit = intCurSplit.Split(split2);
                                        // startPointSplit and curPointSplit hold the values in
                                        // Fields order, so index selects the same field in both
                                        // lines.
                                        for (int index = 0; index < spitRule.Length; index++)
                                        {
                                            if (isDepth && (spitRule.GetValue(index).ToString() == "S_Deep" ||
                                                spitRule.GetValue(index).ToString() == "E_Deep"))
                                            {
                                                if (expList[i - 1].ToString() == startPoint)
                                                    startPointiTemp = startPointSplit.GetValue(isDepthOfStart).ToString();
                                                else
                                                    startPointiTemp = startPointSplit.GetValue(isDepthOfEnd).ToString();

                                                if (expList[i].ToString() == startPoint)
                                                    endPointiTemp = curPointSplit.GetValue(isDepthOfStart).ToString();
                                                else
                                                    endPointiTemp = curPointSplit.GetValue(isDepthOfEnd).ToString();

                                                // Both the S_Deep and E_Deep slots receive the same
                                                // depth comparison. The E_Deep slot is reset after
                                                // each pair, so a depth difference is reported once,
                                                // under the S_Deep slot.
                                                boolList[index] = bool.Parse(boolList[index].ToString()) ||
                                                                  startPointiTemp != endPointiTemp;
                                            }
                                            else
                                            {
                                                //比较每个值，只要不同就为真
                                                boolList[index] = bool.Parse(boolList[index].ToString()) ||
                                                           !startPointSplit.GetValue(index).Equals(curPointSplit.GetValue(index));
                                            }
                                        }
                                        //每一次判断置为假
                                        if (isDepthOfEnd != -1)
                                            boolList[isDepthOfEnd] = false;
                                    }
                                    // Each flagged field adds one message for this point. The
                                    // S_Deep slot is reported as "埋深不一致", and any other field as
                                    // "<name>不一致".
                                    for (int index = 0; index < spitRule.Length; index++)
                                    {
                                        if (bool.Parse(boolList[index].ToString()))
                                        {
                                            if (index == isDepthOfStart)
                                                m_ErrInfo = "埋深不一致";
                                            else
                                                m_ErrInfo = spitRule.GetValue(index) + "不一致";
                                            errList.Add(m_ErrInfo);
                                            expList2.Add(startPoint);
                                        }
                                    }
                                }
                                // The lists are cleared before new ones are created for the next
                                // point.
                                valueList.Clear();
                                boolList.Clear();
                            }
                            // This is the extra pass after the last row. The final group has just
                            // been judged, so the loop ends here.
                            if (!hasRow)
                                break;
                            // A new point starts a group, and its first line's values become the
                            // first entry.
                            startPoint = m_StartExpNO;
                            fieldValue = "";
                            valueList = new System.Collections.ArrayList();
                            expList = new System.Collections.ArrayList();
                            boolList = new System.Collections.ArrayList();
                            for (int i = 0; i < spitRule.Length; i++)
                            {
                                // Field values are joined with a leading '@'. The Substring(1)
                                // below drops it, so "A/B" with values 1 and 2 becomes "1@2".
                                fieldValue = fieldValue + "@" + pReader[spitRule.GetValue(i).ToString()].ToString();
                                boolList.Add(false);
                            }
                            valueList.Add(fieldValue.Substring(1));
                            // The line's start point is stored so the depth comparison can tell
                            // whether the line starts or ends at the grouped point.
                            expList.Add(pReader[m_Field_SPoint]);
                        }
                        else
                        {
                            // A further line at the same point adds its joined values and start
                            // point to the open group.
                            fieldValue = "";
                            for (int i = 0; i < spitRule.Length; i++)
                            {
                                fieldValue = fieldValue + "@" + pReader[spitRule.GetValue(i).ToString()].ToString();
                            }
                            valueList.Add(fieldValue.Substring(1));
                            expList.Add(pReader[m_Field_SPoint]);
                        }
                    }
                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();

                    // Findings are written only after the reader is closed. Each record uses the
                    // point number as its start and an empty end.
                    for (int i = 0; i < errList.Count; i++)
                    {
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", expList2[i].ToString(), "",
                                        errList[i].ToString(), "", m_Rule.TypeValue, true);
                    }
                    if (valueList != null)
                    {
                        valueList.Clear();
                        boolList.Clear();
                        expList.Clear();
                        errList.Clear();
                        expList2.Clear();
                    }
                }
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查管径φ前的孔数之和与总孔数是否一致
        //</summary>
        public void CheckHoleInDS()
        {
            try
            {
                // Every row of the table is read, and the 管径 and 总孔数 columns must exist in it.
                PipeSegmentColl pipeSegments = new PipeSegmentColl();
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    string pDS = pReader["管径"].ToString();
                    string pTotalNum = pReader["总孔数"].ToString();
                    int pDS1 = 0;
                    bool badValue = false;
                    // 管径 may hold several '/'-separated parts, each with a hole count before 'φ'.
                    // For "2φ100/4φ50" the counts 2 and 4 add up to 6.
                    string[] pDSS = pDS.Split('/');
                    for (int i = 0; i < pDSS.Length; i++)
                    {
                        //查找口径
                        int index = pDSS[i].IndexOf("φ");
                        short count;
                        // Parts without 'φ', or starting with 'φ', add nothing. A count that does
                        // not parse as a short marks the whole value as bad.
                        if (index > 0)
                        {
                            //累加φ前的孔数
                            if (short.TryParse(pDSS[i].Substring(0, index), out count))
                                pDS1 += count;
                            else
                                badValue = true;

                        }
                    }
                    short total;
                    // A row is reported only when 总孔数 is not blank and 管径 has 'φ' after its first
                    // character, and when the counts are bad, 总孔数 is not a short, or the sum
                    // differs. Sum 6 against 总孔数 "6" passes; against "5" it is reported.
                    if (pTotalNum.Trim().Length > 0 && pDS.IndexOf("φ")>0 && (badValue || !short.TryParse(pTotalNum, out total) || total != pDS1))
                    {
                        m_ErrInfo = "管径φ前为总孔数,与总孔数数据不对应!";
                        // The point numbers are taken from the current row by rule type.
                        if (m_Rule.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                        m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查字段的值是否在编码表中
        //</summary>
        private void CheckInCodeTable()
        {
            string Descrip = "";
            try
            {
                //表名,字段名
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                //从编码表中取出数据
                ArrayList arryString = new ArrayList();
                // Parameter names a code table in the system database (m_SysConn). Its 名称 column
                // gives the allowed values.
                pCmd = new OleDbCommand("Select 名称 from " + m_Rule.Parameter, m_SysConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    arryString.Add(pReader["名称"].ToString());
                    // Descrip collects the allowed names separated by commas. The trailing comma
                    // is removed below.
                    Descrip += pReader["名称"].ToString() + ",";
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                // If the code table has no rows, Descrip is empty, Substring(0, -1) throws, and
                // the catch block reports it before any data is checked.
                Descrip = "值域范围(" + Descrip.Substring(0, Descrip.Length - 1) + ")";
                // The first reader is closed by this point, so pReader and pCmd can be reused for
                // the data query on m_PipeConn.
                strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                         m_FieldName + ") = false and trim(" + m_FieldName + ") <>'' ";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    // The ArrayList lookup compares string values exactly, so a difference in case
                    // or spacing counts as not in the code table.
                    if (arryString.Contains(m_Value) == false)
                    {
                        if (m_Rule.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                        m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查字段的值
        //</summary>
        private void CheckInValues()
        {
            string dd = "";
            try
            {
                //表名,字段名
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                int i;
                // Parameter lists the allowed values separated by '/'. An empty Parameter gives
                // one empty value and so a single marker.
                string[] strFieldValue = m_Rule.Parameter.Split('/');
                bool isText = m_FieldType == "System.String" || m_FieldType == "System.DateTime";
                // Both branches build the same marker list. For three values it is "(?,?,?)".
                if (isText)
                {
                    for (i = 0; i < strFieldValue.Length; i++)
                    {
                        dd += "?,";
                    }
                    dd = "(" + dd.Substring(0, dd.Length - 1) + ")";
                }
                else
                {
                    for (i = 0; i < strFieldValue.Length; i++)
                    {
                        dd += "?,";
                    }
                    dd = "(" + dd.Substring(0, dd.Length - 1) + ")";
                }
                // For 流向 the blank-string test is left out, so only null and empty values are
                // excluded before the NOT IN test.
                if (m_FieldName == "流向")//判断流向的取值是否在指定范围之内
                {
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                             m_FieldName + ") = false and " + m_FieldName + " not in " + dd;
                }
                else
                {
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                             m_FieldName + ") = false and " + m_FieldName + "<>'' and " + m_FieldName + " not in " +
                             dd;
                }
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                // Markers are bound in order p0..pn-1. On text or date fields every value is bound
                // as a string. On other fields a value that parses as an invariant-culture double
                // is bound as a number, and any other value stays a string. For example, "1.5"
                // binds as 1.5 on a numeric field, while "1,5" fails to parse and stays text.
                for (i = 0; i < strFieldValue.Length; i++)
                {
                    double numberValue;
                    if (isText || !double.TryParse(strFieldValue[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numberValue))
                    {
                        pCmd.Parameters.AddWithValue("@p" + i, strFieldValue[i]);
                    }
                    else
                    {
                        pCmd.Parameters.AddWithValue("@p" + i, numberValue);
                    }
                }
                pReader = pCmd.ExecuteReader();
                // Each returned row holds a value outside the allowed list. The message is that
                // value followed by HelpInfo.
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查字段是否为空
        //</summary>
        private void CheckIsNull()
        {
            try
            {
                //表名,字段名
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string JudgePara = m_Rule.LinkIDs.Trim();
                // The query keeps rows whose field holds a value. Every returned row is recorded
                // with HelpInfo as its message.
                if (m_FieldType == "System.String")
                {
                    // String fields also exclude values that trim to ''. Other fields exclude
                    // only null and empty values.
                    strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                             m_FieldName + ") = false  and trim(" + m_FieldName + ") <>'') ";
                }
                else
                {
                    strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                             m_FieldName + ") = false) ";
                }
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.TypeValue == "1")
                    {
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
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //<summary>
        //检查字段为数字字段是否为0
        //解决深度(m)、高程(m)、SXY、SXZ、SYY、SYZ等字段不能0
        //</summary>
        private void CheckIsNullNumber()
        {
            try
            {
                //表名,字段名
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string JudgePara = m_Rule.LinkIDs.Trim();
                // Rows are kept when the field is non-null, non-empty and its trimmed text is not
                // '0'. Each kept row is recorded with the field's own value as its message.
                strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" +
                         m_FieldName + ") = false  and trim(" + m_FieldName + ") <>'0') ";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.TypeValue == "1")
                    {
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
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.TypeValue, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
