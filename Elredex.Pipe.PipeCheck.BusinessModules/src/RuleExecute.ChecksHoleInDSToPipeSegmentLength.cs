/*
 * Runs configured data-quality rules over pipe survey tables. Each method reads rows through OLE
 * DB, tests them against the current m_Rule's fields and parameter, and appends one finding per
 * offending row or point to m_RecordSet. Most methods first call pDbUtil.ParseField, whose
 * m_FieldName and m_FieldType outputs shape the SQL text. The methods share the class-level pCmd,
 * pReader and strSql fields and the m_StartExpNO, m_EndExpNO, m_ErrInfo and m_Value fields, so one
 * check must finish before another starts. m_Rule.IsPoint decides whether a finding is keyed by
 * one point number or by start and end points. Exceptions are caught and shown in a message box
 * rather than rethrown.
 */
using System;
using System.Collections;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data.OleDb;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        /// <summary>
        /// Compares each row's 总孔数 value with the sum of the hole counts written before each φ in
        /// its 管径 value. A row is reported when both are present and the two disagree.
        /// </summary>
        public void CheckHoleInDS()
        {
            try
            {
                PipeSegmentColl pSegColl = new PipeSegmentColl();

                // Every row of the table is read; the hole-count comparison is done client-side
                // rather than in SQL.
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Calling ToString on a DBNull column yields an empty string, so null cells
                    // take the blank-value paths below instead of throwing.
                    string diameter = pReader["管径"].ToString();
                    string holecount = pReader["总孔数"].ToString();

                    int totalholecount = 0;
                    // A diameter may list several groups separated by '/'. For example
                    // "4φ100/2φ50" splits into "4φ100" and "2φ50", which add 4 + 2 = 6 to
                    // totalholecount.
                    string[] DS = diameter.Split('/');
                    for (int i = 0; i < DS.Length; i++)
                    {
                        // The text before φ is the count for that group. An index of 0 (φ first)
                        // or -1 (no φ) adds nothing, so a group such as "φ100" counts as zero
                        // holes.
                        int index = DS[i].IndexOf("φ");
                        // Convert.ToInt16 throws on a non-numeric or out-of-range prefix. That
                        // exception is caught below and ends the whole check for the remaining
                        // rows.
                        if (index > 0)
                            totalholecount = totalholecount + Convert.ToInt16(DS[i].Substring(0,index));
                    }

                    //存在管页信息但总孔数和管径对应不上
                    if (holecount.Trim().Length>0 && diameter.IndexOf("φ") > 0
                        && (Convert.ToInt16(holecount) != totalholecount))
                    {                        
                        // Reached only when 总孔数 is non-blank, 管径 has a φ after its first
                        // character, and the parsed total differs. With the "4φ100/2φ50" example,
                        // 总孔数 = 6 passes and 5 is reported.
                        m_ErrInfo = "管径φ前为总孔数,与总孔数数据不对应!";
                        // Point rules identify the finding by the single point number. Line rules
                        // use the segment's start and end point numbers.
                        if (m_Rule.IsPoint == true)
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                        }
                        else
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        }
                        // The finding carries the rule id and description, the pipe description
                        // with its code in brackets, the two point numbers and the message.
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                // Closing the reader here matters because pReader is reused by the next check on
                // the same connection.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                // The message box reports the failure, but findings already added to m_RecordSet
                // before the exception are kept.
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports rows whose field value is not among the 名称 entries of the code table named by
        /// m_Rule.Parameter in the system database. The error text ends with the rule's HelpInfo.
        /// </summary>
        private void CheckInCodeTable()
        {
            string strValueList = "";
                try
                { 
                    // ParseField fills m_FieldName and m_FieldType from the rule's Fields text.
                    // Both the query and the value lookup below depend on m_FieldName.
                    pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                    ArrayList pArrValue = new ArrayList();
                    // The rule parameter is used directly as the code table name, and the code
                    // table is read from m_SysConn rather than the pipe connection.
                    pCmd = new OleDbCommand("Select 名称 from " + m_Rule.Parameter, m_SysConn);
                    pReader = pCmd.ExecuteReader();
                    while (pReader.Read())
                    {
                        pArrValue.Add(pReader["名称"].ToString());
                        // The list text is built as "A,B," and trimmed at the end. An empty code
                        // table leaves it empty, and the Substring call then throws and lands in
                        // the catch.
                        strValueList += pReader["名称"].ToString() + ",";
                    }
                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();
                    // For entries A and B this gives "值域范围(A,B)".
                    strValueList = "值域范围(" + strValueList.Substring(0, strValueList.Length-1) + ")";

                    // Null, Empty and whitespace-only values are excluded in SQL, so missing
                    // values are never reported by this check.
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim("+m_FieldName+") <>'' ";
                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pReader = pCmd.ExecuteReader();
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // ArrayList.Contains compares strings by exact, case-sensitive equality. A
                        // value differing from a code only by case or padding inside the text is
                        // therefore reported.
                        if (!pArrValue.Contains(m_Value))
                        {
                            if (m_Rule.IsPoint == true)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                // The message is the offending value followed by the rule's help
                                // text, and is the same for point and line rules.
                                m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();
                }
                catch (Exception Err)
                {
                    XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
        }

        /// <summary>
        /// Reports rows whose field value lies outside the '/'-separated list in m_Rule.Parameter.
        /// The membership test is done entirely in SQL with NOT IN.
        /// </summary>
        private void CheckInValues()
        {
            string strValueList = "";
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string[] arrValReal = m_Rule.Parameter.Split('/');
                // String and date fields need quoted literals, while other types are inserted
                // bare. Parameter "A/B" gives "('A','B')" for a text field and "(A,B)" otherwise.
                if (m_FieldType == "System.String" || m_FieldType == "System.DateTime")
                {
                    for (int i = 0; i < arrValReal.Length; i++)
                    {
                        strValueList = strValueList + "'" + arrValReal.GetValue(i).ToString() + "',";
                    }
                    // Removes the trailing comma before wrapping the list in brackets.
                    strValueList = "(" + strValueList.Substring(0, strValueList.Length - 1) + ")";
                }
                else
                {
                    for (int i = 0; i < arrValReal.Length; i++)
                    {
                        strValueList = strValueList + arrValReal.GetValue(i).ToString() + ",";
                    }
                    strValueList = "(" + strValueList.Substring(0, strValueList.Length - 1) + ")";
                }


                // For 流向 the query skips the empty-string comparison and only tests IsNull and
                // IsEmpty. Every other field also excludes '' before the NOT IN test.
                if (m_FieldName == "流向")
                {
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and " + m_FieldName + " not in " + strValueList;
                }
                else
                {
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and " + m_FieldName + "<>'' and " + m_FieldName + " not in " + strValueList;
                }

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                // The query returns only violations, so every row read here becomes a finding with
                // its value and the help text.
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法;" + m_Rule.HelpInfo;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports every row whose field holds a non-blank value, using the rule's HelpInfo as the
        /// message. It is the counterpart of a "must be empty" rule.
        /// </summary>
        private void CheckIsNull()
        {
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string sWhere = m_Rule.LinkIDs.Trim();
                // For a string field the query keeps rows that are non-null, non-Empty and not
                // only spaces. Only this type branch assigns strSql.
                if (m_FieldType == "System.String")
                {
                    strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false  and trim("+ m_FieldName+") <>'') ";
                }
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {                    
                    // The message is the rule's help text, not the cell value.
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }           
        }  

        /// <summary>
        /// Reports rows whose field is present and whose trimmed text is not '0'. The message is
        /// the value found.
        /// </summary>
        private void CheckIsNullNumber()
        {
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string sWhere = m_Rule.LinkIDs.Trim();
                // A value whose text is exactly 0 is passed over. Null and Empty values are
                // excluded, so only non-zero contents are reported.
                strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false  and trim(" + m_FieldName + ") <>'0') ";                
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }           
        }   

        /// <summary>
        /// Reports rows whose field value is at or below m_Rule.Parameter. The comparison is built
        /// according to the field's type.
        /// </summary>
        private void CheckMoreValue()
        {
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

                if (m_FieldType == "System.String")
                {
                    // Text fields are converted with int() before comparing with the bare
                    // parameter. Rows whose trimmed text is null are filtered out.
                    strSql = "Select * from " + m_TableName + " where int(" + m_FieldName + ") <= " + m_Rule.Parameter + "  AND TRIM(" + m_FieldName + ") is not null";                    
                }
                else if (m_FieldType == "System.DateTime")
                {
                    // Date fields compare against the parameter as a quoted literal.
                    strSql = "Select * from " + m_TableName + " where " + m_FieldName + " <= '" + m_Rule.Parameter + "' AND " + m_FieldName + " is not null";
                }
                else
                {
                    // Numeric fields parse the parameter first, so non-numeric parameter text
                    // throws here and is shown by the catch. With parameter "0", values such as 0
                    // and -1.5 are reported.
                    strSql = "Select * from " + m_TableName + " where " + m_FieldName + " <= " + Double.Parse(m_Rule.Parameter) + " AND " + m_FieldName + " is not null";
                }

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        // The message is the offending value followed by 非法.
                        m_ErrInfo = m_Value + "  非法";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds branch points whose Feature starts with one of the listed characters and compares
        /// the centre depth of the pipes meeting there. A point is reported when the centre depths
        /// of a compared pair differ by more than m_Rule.Parameter.
        /// </summary>
        private void CheckMultiBranchCenterDeepConsistent()
        {
            string sWhere = "";
            string strSPoint = "";
            ArrayList arrSPoints = new ArrayList();
            ArrayList arrDS = new ArrayList();
            ArrayList arrSD = new ArrayList();
            ArrayList arrED = new ArrayList();
            bool isError = false;
            try
            {
                // The field names used here are fixed rather than taken from the rule: Feature on
                // the point table, and D_S, S_Deep and E_Deep on the line table.
                m_FieldName = "Feature";
                string sPipeSize = "D_S";
                string sStarDeep = "S_Deep";
                string sEndDeep = "E_Deep";


                sWhere = "('三','四','五','六','七','多')";
                // The point table is joined to every line that starts or ends at the point.
                // Ordering by point number makes all lines of one point arrive as consecutive
                // rows, which the grouping below relies on.
                strSql = "Select p." + m_Field_ExpNO + ",l." + m_Field_SPoint + ",l." + sPipeSize + ",l." + sStarDeep + ",l." + sEndDeep + " from " + m_Pipe.Code + "Point as p," + m_Pipe.Code + "Line as l where left(p." + m_FieldName + ",1) in" + sWhere + " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p."+m_Field_ExpNO;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // The first column is the branch point's own number, while m_Field_SPoint
                    // holds the start point of the joined line.
                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                    // A new point number closes the group collected for the previous point,
                    // strSPoint, and that group is evaluated first. On the first row strSPoint is
                    // "" and the lists are empty, so nothing is checked.
                    if (strSPoint != m_StartExpNO)
                    {
                        isError = false;
                        if (arrSPoints.Count == 1)
                        {
                            //不进行检查，因为如果只有一个，肯定对应了下一个管点
                        }
                        else
                        {
                            // Lines are compared in consecutive pairs (i-1, i) in the order the
                            // query returned them.
                            for (int i = 1; i < arrSPoints.Count; i++)
                            {
                                double dbValue1, dbValue2;
                                // A line whose start point equals the branch point touches it at
                                // its start, so S_Deep applies; otherwise E_Deep applies. For
                                // example, S_Deep 1.2 with D_S 300 gives 1.35, and E_Deep 1.5 with
                                // D_S 200 gives 1.6. The difference of 0.25 exceeds a parameter of
                                // 0.2.
                                if (arrSPoints[i - 1].ToString() == strSPoint && arrSPoints[i].ToString() == strSPoint)
                                {//分支点两个管段均为起点
                                    dbValue1 = Double.Parse(arrSD[i - 1].ToString()) + Double.Parse(arrDS[i - 1].ToString())/2000;//起点埋深+外管径/1000*/2
                                    dbValue2 = Double.Parse(arrSD[i].ToString()) + Double.Parse(arrDS[i].ToString())/2000;//起点埋深+外管径/1000*/2
                                    // Blank depth or size text makes Double.Parse throw, which
                                    // stops the whole check through the catch.
                                    isError = Math.Abs(dbValue1 - dbValue2) > Double.Parse(m_Rule.Parameter);
                                }
                                else if (arrSPoints[i - 1].ToString() == strSPoint && arrSPoints[i].ToString() != strSPoint)
                                {//分支点一个为起点一个为终点
                                    dbValue1 = Double.Parse(arrSD[i - 1].ToString()) + Double.Parse(arrDS[i - 1].ToString()) / 2000;//起点埋深+外管径/1000*/2
                                    dbValue2 = Double.Parse(arrED[i].ToString()) + Double.Parse(arrDS[i].ToString()) / 2000;//终点埋深+外管径/1000*/2
                                    isError = Math.Abs(dbValue1 - dbValue2) > Double.Parse(m_Rule.Parameter);
                                }
                                else if (arrSPoints[i - 1].ToString() != strSPoint && arrSPoints[i].ToString() == strSPoint)
                                {//分支点一个为终点一个为起点
                                    dbValue1 = Double.Parse(arrED[i - 1].ToString()) + Double.Parse(arrDS[i - 1].ToString()) / 2000;//终点埋深+外管径/1000*/2
                                    dbValue2 = Double.Parse(arrSD[i].ToString()) + Double.Parse(arrDS[i].ToString()) / 2000;//起点埋深+外管径/1000*/2
                                    isError = Math.Abs(dbValue1 - dbValue2) > Double.Parse(m_Rule.Parameter);
                                }
                                else
                                { //分支点两个管段均为终点                                
                                    dbValue1 = Double.Parse(arrED[i - 1].ToString()) + Double.Parse(arrDS[i - 1].ToString()) / 2000;//终点埋深+外管径/1000*/2
                                    dbValue2 = Double.Parse(arrED[i].ToString()) + Double.Parse(arrDS[i].ToString()) / 2000;//终点埋深+外管径/1000*/2
                                    isError = Math.Abs(dbValue1 - dbValue2) > Double.Parse(m_Rule.Parameter);
                                }                                
                            }
                            if (isError == true)
                            {
                                m_ErrInfo = "不一致";
                                // The finding is keyed by the branch point alone, with an empty
                                // end number.
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", strSPoint, "", m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }

                        // The lists are reset and seeded with the current row, which is the first
                        // line of the new point.
                        arrSPoints.Clear();
                        arrDS.Clear();
                        arrSD.Clear();
                        arrED.Clear();
                        arrSPoints.Add(pReader[m_Field_SPoint].ToString());
                        arrDS.Add(pReader[sPipeSize].ToString());
                        arrSD.Add(pReader[sStarDeep].ToString());
                        arrED.Add(pReader[sEndDeep].ToString());
                    }
                    else
                    {
                        arrSPoints.Add(pReader[m_Field_SPoint].ToString());
                        arrDS.Add(pReader[sPipeSize].ToString());
                        arrSD.Add(pReader[sStarDeep].ToString());
                        arrED.Add(pReader[sEndDeep].ToString());
                    }
                    // Remembers the point number so the next row can tell whether it belongs to
                    // the same group.
                    strSPoint = m_StartExpNO;
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }     

        /// <summary>
        /// Counts the lines attached to each point and reports points that have fewer than two.
        /// Points can be excluded by feature and accessory values taken from the rule.
        /// </summary>
        private void CheckNonBreakPointPipes()
        {
            string attributevalues1 = "";
            string attributevalues2 = "";

            int PipeCount = 0;
            try
            {

                //附属物
                string AccessoryField = "";
                string AccessoryValue = "";
                //特征物
                string FeatureField = "";
                string FeatureValue = "";

                string AccessoryValueCondition = "";
                string FeatureValueCondition = "";
                // Fields is expected as "first&second". The first part goes to FeatureField and
                // the second to AccessoryField. Without '&' both stay empty and no exclusion is
                // built.
                if (m_Rule.Fields.IndexOf('&') >= 0)
                {
                    string[] strFieldInfo = m_Rule.Fields.Split('&');                    
                    FeatureField = strFieldInfo[0];                    
                    AccessoryField = strFieldInfo[1];
                    
                }

                // Parameter uses the same '&' layout, with '/' separating values within each part.
                // "a/b&c" gives ('a','b') for the first list and ('c') for the second.
                if (m_Rule.Parameter.IndexOf('&') >= 0)
                {
                    string[] strFieldInfo = m_Rule.Parameter.Split('&');
                    FeatureValue = strFieldInfo[0];
                    AccessoryValue = strFieldInfo[1];
                    string[] arrValReal = FeatureValue.Split('/');
                    for (int i = 0; i < arrValReal.Length; i++)
                    {
                        attributevalues1 = attributevalues1 + "'" + arrValReal.GetValue(i).ToString() + "',";
                    }
                    attributevalues1 = "(" + attributevalues1.Substring(0, attributevalues1.Length - 1) + ")";
                    // The first list becomes a NOT IN condition only when the first field is
                    // exactly 特征. It is stored in AccessoryValueCondition.
                    if (FeatureField == "特征")
                    {
                        AccessoryValueCondition = FeatureField + " not in " + attributevalues1 + " and ";
                    }
                    arrValReal = AccessoryValue.Split('/');
                    for (int i = 0; i < arrValReal.Length; i++)
                    {
                        attributevalues2 = attributevalues2 + "'" + arrValReal.GetValue(i).ToString() + "',";
                    }
                    attributevalues2 = "(" + attributevalues2.Substring(0, attributevalues2.Length - 1) + ")";
                    // The second list becomes a NOT IN condition only when the second field is
                    // exactly 附属物. It is stored in FeatureValueCondition, which has every "and"
                    // removed when the query is built.
                    if (AccessoryField == "附属物")
                    {
                        FeatureValueCondition = AccessoryField + " not in " + attributevalues2 + " and ";
                    }
                }
                //统计所有管线的点，凡是在点表中与管线链接数小于2的都在结果里体现

                strSql = "Select p."+m_Field_ExpNO + ",count(*) as pipecount from " + m_Pipe.Code + "POINT as p," + m_Pipe.Code + "LINE as l where "+AccessoryValueCondition+FeatureValueCondition.Replace("and","")+"  (l."+m_Field_SPoint+" = p."+m_Field_ExpNO+" or l."+m_Field_EPoint+" = p."+m_Field_ExpNO+") group by p."+m_Field_ExpNO;

                // The query groups the joined point-line rows by point number, so pipecount is the
                // number of lines meeting that point.
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    PipeCount = int.Parse(pReader["pipecount"].ToString());
                    // Because of the inner join, a point with no lines yields no row at all. Only
                    // points with exactly one line reach this branch.
                    if (PipeCount < 2)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = "此端点不是终端，但是只关联" + PipeCount.ToString() + "条管线";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                // This check uses its own caption instead of the configuration-error caption used
                // elsewhere.
                XtraMessageBox.Show(Err.Message, "非终端点关联管线数检查", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }      

        /// <summary>
        /// Reports rows whose field is missing. The test used depends on the field name and, for
        /// D_S, on the dataset.
        /// </summary>
        private void CheckNotNull()
        {
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                // For these named fields only IsNull and IsEmpty are tested; there is no
                // comparison with ''.
                if (m_FieldName == "Mdate" || m_FieldName == "X坐标" || m_FieldName == "Y坐标" || m_FieldName == "地面高程" || m_FieldName == "终点埋深" || m_FieldName == "起点埋深" || m_FieldName == "起点高程" || m_FieldName == "终点高程" || m_FieldName == "流向")
                {
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true ";
                }
                else if (m_FieldName == "Voltage")
                {
                    // Voltage is also reported when it holds an empty string.
                    strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true or "+m_FieldName+"='')";
                }
                else if (m_FieldName == "D_S" && (m_Pipe.m_DataSet == "电力" || m_Pipe.m_DataSet == "通讯"))
                {
                    //按照老的方法，可以允许特征为直埋的管径为空
                    strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true or " + m_FieldName + "='') and D_Type<>'ZM'";
                }
                else
                {
                    // All other fields are reported when null, Empty or an empty string.
                    strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true or " + m_FieldName + "=''";
                }

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        // The message is the rule's help text for both point and line rules.
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }  

        /// <summary>
        /// Works like CheckInCodeTable. It reports non-blank values missing from the code table
        /// named by m_Rule.Parameter, but the message is only the value followed by 非法, without the
        /// help text.
        /// </summary>
        private void CheckNullOrInCodeTable()
        {
            string strValueList = "";
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                ArrayList arrValues = new ArrayList();
                pCmd = new OleDbCommand("Select 名称 from " + m_Rule.Parameter, m_SysConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    arrValues.Add(pReader["名称"].ToString());
                    strValueList += pReader["名称"].ToString() + ",";
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                // An empty code table leaves strValueList empty, so this Substring throws and the
                // catch reports it.
                strValueList = "值域范围(" + strValueList.Substring(0, strValueList.Length - 1) + ")";

                // Blank values are filtered out in SQL, so an empty field passes this check; only
                // non-blank values outside the code table are reported.
                strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim("+m_FieldName+")<>'' ";
               
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    // Matching uses exact, case-sensitive string equality against the 名称 values.
                    if (!arrValues.Contains(m_Value))
                    {
                        if (m_Rule.IsPoint == true)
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
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }  

        /// <summary>
        /// Reports rows that meet a linked condition and whose listed fields all satisfy the
        /// comparison operator and limit given by the rule. For example, F='V' and every listed
        /// field greater than 2.
        /// </summary>
        private void CheckOtherValuesWhenConditionDefined()
        {
            string sWhere = "";
            try
            {
                string sFieldName = m_Rule.Fields;
                string strLink;
                string[] arrFields;
                double minlen;
                string[] arrLinkIDs;
                string strLinkID,strParmDescription;
                arrFields = sFieldName.Split('/');
                // The rule parameter must be numeric; otherwise double.Parse throws before any
                // query runs.
                minlen=double.Parse(m_Rule.Parameter);
                // LinkIDs holds "field%value". Without a '%', index 1 is out of range and the
                // catch handles it.
                arrLinkIDs = m_Rule.LinkIDs.Split('%');
                strParmDescription = m_Rule.ParameterDescription;
                if (arrLinkIDs[0].IndexOf('!') >= 0)
                {
                    // A '!' marks a not-equal condition and is expected as the last character of
                    // the field part, which Substring cuts off. "F!%V" becomes "F <> 'V' " and
                    // "F%V" becomes "F='V' ".
                    strLink = arrLinkIDs[0].Substring(0, arrLinkIDs[0].Length - 1) + " <> '" + arrLinkIDs[1] + "' ";
                }
                else
                {
                    strLink = arrLinkIDs[0] + "='" + arrLinkIDs[1] + "' ";
                }
                foreach (string s in arrFields)
                {
                    strLinkID = s;
                    // ParseField is called for each listed field only to learn its type.
                    // m_FieldName ends up holding the last field parsed.
                    pDbUtil.ParseField(m_TableName, strLinkID, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                    if (m_FieldType == "System.String")
                    {
                        // ParameterDescription supplies the comparison operator, for example '>'.
                        // Text fields get the limit quoted and other types get it bare.
                        sWhere = sWhere + " " + strLinkID + strParmDescription + "'" + minlen + "' and";
                    }
                    else
                    {
                        sWhere = sWhere + " " + strLinkID + strParmDescription  + " " + minlen + " and";
                    }
                }
                // Cuts the trailing "and". With operator '>', limit 2 and numeric fields A/B, the
                // condition becomes " A> 2 and B> 2 ".
                sWhere = sWhere.Substring(0, sWhere.Length - 3);
                
                strSql = "select * from " + m_TableName + " where " + strLink + " and " + sWhere;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint == true)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        // For point rules only the start number is set here.
                        m_ErrInfo = "值错误";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = "值错误";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }  

        /// <summary>
        /// Reports every line row whose segment is already in the collection built from earlier
        /// rows. The first occurrence is kept, and each later match is reported as a possible
        /// duplicate.
        /// </summary>
        private void CheckPipeSegmentExclusive()
        {
            try
            {
                PipeSegmentColl pSegColl = new PipeSegmentColl();

                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();
                    // A segment is built from the pipe and the row's start and end point numbers.
                    // Whether two segments match is decided by PipeSegmentColl.Contains.
                    PipeSegment pSeg = new PipeSegment(m_Pipe, m_StartExpNO, m_EndExpNO);
                    if (!pSegColl.Contains(pSeg))
                    {
                        pSegColl.Add(pSeg);
                    }
                    else
                    {
                        m_ErrInfo = "可能存在重复管线段";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads every segment of the current pipe and reports those whose 3D length exceeds
        /// m_Rule.Parameter.
        /// </summary>
        private void CheckPipeSegmentLength()
        {
            try
            {
                PipeSegmentColl pSegColl = new PipeSegmentColl();
                // Fill reads the segments over m_PipeConn itself, so this check opens no reader of
                // its own.
                pSegColl.Fill(m_Pipe, m_PipeConn);
                foreach (PipeSegment pSeg in pSegColl)
                {
                    // The parameter is parsed on each iteration, so a non-numeric limit throws on
                    // the first segment. With limit 50, a segment of 62.3 is reported as "62.3
                    // 大于限定值".
                    if (pSeg.Length3D > double.Parse(m_Rule.Parameter))
                    {
                        m_ErrInfo = pSeg.Length3D + "  大于限定值";
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", pSeg.StartExpNO, pSeg.EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
            }
            catch (Exception Err)
            {
                XtraMessageBox.Show(Err.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
