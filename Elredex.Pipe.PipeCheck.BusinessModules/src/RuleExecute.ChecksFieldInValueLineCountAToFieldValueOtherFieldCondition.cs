/*
 * Runs a set of field-relationship rule checks on the pipe database and adds one entry to
 * m_RecordSet for each offending row. Each method reads its settings from m_Rule (Fields,
 * Parameter, LinkIDs, ParameterDescription, HelpInfo). In those settings, '&' separates entries
 * and '/' separates a field from its value. Each method pastes these settings into an SQL string
 * for m_TableName over m_PipeConn; several also query a companion table whose name replaces
 * "POINT" with "LINE". For every row judged a violation, the method fills the shared fields
 * m_Value, m_StartExpNO, m_EndExpNO and m_ErrInfo and hands them to m_RecordSet.Add. Most methods
 * also share pCmd, pReader, strSql and m_FieldName, so two checks must not run at the same time.
 * An exception thrown inside a method's try block is shown in an XtraMessageBox and ends that
 * check without being rethrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        //字段关系值1
        private void Checkfieldinvaluelinecount_a()
        {
            // Builds a comma-separated column list from LinkIDs, split on '/' and trimmed; for
            // example "A / B" becomes "A,B". The same list is used below as both the SELECT list
            // and the GROUP BY list.
            var strFieldsList = "";
            // The line table is named after the point table, with every "POINT" in the name
            // replaced by "LINE". For example, "WSPOINT" becomes "WSLINE".
            var strLineTableName = m_TableName.Replace("POINT", "LINE");
            var strFieldsValue = m_Rule.LinkIDs;
            var strFields = strFieldsValue.Split('/');
            for (var i = 0; i < strFields.Length; i++)
            {
                strFieldsList = strFieldsList + strFields[i].Trim() + ",";
            }

            // Drops the trailing comma left by the loop.
            strFieldsList = strFieldsList.Substring(0, strFieldsList.Length - 1);
            var strFieldsCondition = "";
            var strLinkConditions = "";
            // Each Fields entry "name/value" becomes "name in value". The value is pasted in raw,
            // so it must carry its own parentheses: "F1/('a','b')" becomes "F1 in ('a','b')". An
            // entry without '/' throws IndexOutOfRangeException here, before the try block, so the
            // error reaches the caller rather than the message box.
            if (m_Rule.Fields.Trim() != "")
            {
                strFields = m_Rule.Fields.Split('&');
                for (var i = 0; i < strFields.Length; i++)
                {
                    var TempFieldName = strFields[i].Split('/')[0];
                    var TempFieldValue = strFields[i].Split('/')[1];
                    strFieldsCondition = strFieldsCondition + TempFieldName + " in " + TempFieldValue + " and ";
                }

                // Removes only the final "and " (four characters), so a trailing space stays,
                // which SQL ignores.
                strFieldsCondition = strFieldsCondition.Substring(0, strFieldsCondition.Length - 4);
            }

            // Parameter uses the same "name/value&name/value" form, but its conditions filter the
            // line table rather than the point table.
            if (m_Rule.Parameter.Trim() != "")
            {
                strFields = m_Rule.Parameter.Split('&');
                for (var i = 0; i < strFields.Length; i++)
                {
                    var TempFieldName = strFields[i].Split('/')[0];
                    var TempFieldValue = strFields[i].Split('/')[1];
                    strLinkConditions = strLinkConditions + TempFieldName + " in " + TempFieldValue + " and ";
                }

                strLinkConditions = strLinkConditions.Substring(0, strLinkConditions.Length - 4);
            }

            try
            {
                //查询当前表中的所有要素
                var sourceTable = new DataTable();
                var sourceTableSql = "";
                var strCoonTableSql = "";
                // Collects the distinct point numbers to test, narrowed by the Fields conditions
                // when any are given.
                if (strFieldsCondition != "")
                {
                    sourceTableSql = "Select distinct 管点编号 from " + m_TableName + " where " + strFieldsCondition;
                }
                else
                {
                    sourceTableSql = "select distinct 管点编号 from " + m_TableName;
                }
                new OleDbDataAdapter(sourceTableSql, m_PipeConn).Fill(sourceTable);
                // Runs one line-table query per point, so the cost grows with the number of
                // distinct points.
                foreach (DataRow pSourceRow in sourceTable.Rows)
                {
                    //遍历每一个要素，通过连接关系查找到关联的要素，然后通过相关定义计算数量
                    var relationTable = new DataTable();
                    // The two '?' markers are positional: OleDb binds parameters by order, not by
                    // name. The two AddWithValue calls below must therefore stay in the same order
                    // and count as these markers.
                    if (strLinkConditions != "")
                    {
                        strCoonTableSql = "select " + strFieldsList + " from " + strLineTableName + " where " +
                                     strLinkConditions +
                                     " and 起点点号=? or 终点点号=?";
                    }
                    else
                    {
                        strCoonTableSql = "select " + strFieldsList + " from " + strLineTableName +
                                     " where  起点点号=? or 终点点号=?";
                    }

                    // Grouping by the selected columns collapses lines that share the same
                    // combination of values. The row count is therefore the number of distinct
                    // combinations among the lines that start or end at this point, not the number
                    // of lines.
                    var relationAdapter = new OleDbDataAdapter(strCoonTableSql + " group by " + strFieldsList, m_PipeConn);
                    // Both markers receive the same point number, so a line matches whether this
                    // point is its start or its end.
                    relationAdapter.SelectCommand.Parameters.AddWithValue("@起点点号", pSourceRow["管点编号"].ToString());
                    relationAdapter.SelectCommand.Parameters.AddWithValue("@终点点号", pSourceRow["管点编号"].ToString());
                    relationAdapter.Fill(relationTable);
                    // ParameterDescription holds the minimum number of distinct combinations. With
                    // a minimum of 2, a point whose lines all share one combination gives 1 < 2
                    // and is recorded. A non-numeric or empty ParameterDescription throws
                    // FormatException, which is caught below and ends the whole check.
                    if (relationTable.Rows.Count < int.Parse(m_Rule.ParameterDescription))
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.IsPoint)
                        {
                            // The source rows hold only the 管点编号 column, so m_Field_ExpNO must
                            // name that column for this lookup to find a value.
                            m_StartExpNO = pSourceRow[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        else
                        {
                            m_StartExpNO = "";
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }

                        // Arguments are the rule id, the rule description, the pipe label
                        // "Description(Code)", the start and end numbers, the message, an empty
                        // string, the point flag and true.
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                        m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                    
                }


               
            }
            catch (Exception pe)
            {
                // A configuration or SQL error stops the loop at the failing point. Records added
                // before the error stay in m_RecordSet.
                XtraMessageBox.Show(pe.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值2
        private void Checkfieldinvalueotherfieldinrange()
        {
            // Parameter entries are raw SQL predicates joined by '&'. Every one of them must hold
            // for a point-line pair to be reported.
            var i = 0;
            var strRangeTable = "";
            // Companion line table, named by replacing "POINT" with "LINE" in the point table
            // name.
            var pThirdTableName = m_TableName.Replace("POINT", "LINE");
            var strRangeValues = m_Rule.Parameter; //取出范围值
            var strRanges = strRangeValues.Split('&');
            for (i = 0; i < strRanges.Length; i++)
            {
                strRangeTable = strRangeTable + strRanges[i].Trim() + " and ";
            }

            // Strips the last "and ", so the range text ends in a space.
            strRangeTable = strRangeTable.Substring(0, strRangeTable.Length - 4);
            // Joins the point table to the line table through the WHERE clause: a pair matches
            // when the point is either the start or the end of the line. Column names are
            // qualified with the table names because both tables take part in the join.
            var pAppendCondition = " where (" + m_TableName + ".管点编号=" + pThirdTableName + ".起点点号 or " +
                                   pThirdTableName +
                                   ".终点点号=" + m_TableName + ".管点编号) and ";
            var strFieldsAndValues = m_Rule.Fields; //取出对应的字段
            var strFields = strFieldsAndValues.Split('&');
            // Each Fields entry "name/value" adds "name in value", with the value pasted in raw.
            for (i = 0; i < strFields.Length; i++)
            {
                var strFieldName = strFields[i].Split('/')[0];
                var strFieldValue = strFields[i].Split('/')[1];
                pAppendCondition = pAppendCondition + strFieldName + " in " + strFieldValue + " and ";
            }

            // The final clause is the join condition, the IN filters and the range predicates, all
            // joined by "and". For example, Fields "F1/(1,2)" and Parameter "X>0&Y<5" give "...
            // and F1 in (1,2)  and X>0 and Y<5 ".
            pAppendCondition = pAppendCondition.Substring(0, pAppendCondition.Length - 4) + " and " +
                               strRangeTable;
            try
            {
                var pQuerySQLRecord = new DataTable();
                // The selected names carry no table prefix, so each must exist in only one of the
                // two joined tables.
                var condition = "Select 管点编号,起点点号,终点点号 from " + m_TableName + "," +
                                pThirdTableName + pAppendCondition;
                new OleDbDataAdapter(condition, m_PipeConn).Fill(pQuerySQLRecord);
                // Each row is one point-line pair. A point that touches two matching lines is
                // therefore reported twice.
                foreach (DataRow pRow in pQuerySQLRecord.Rows)
                {
                    // Column 0 is 管点编号, the first name in the SELECT list.
                    m_Value = pRow[0].ToString();
                    // In the point case the message is only the suffix, because m_StartExpNO has
                    // just been set to empty. The line case puts the point number before the
                    // suffix.
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_StartExpNO + "  非法";
                    }
                    else
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法";
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //存在字段关系
        private void Checkfieldinvalueotherfieldrange()
        {
            // Reports point-line pairs whose fields lie outside the listed values while at least
            // one range predicate holds.
            var i = 0;
            var strRangeTable = "";
            var thirdtableName = m_TableName.Replace("POINT", "LINE");
            var strRangeValues = m_Rule.Parameter; //取出范围值
            var strRanges = strRangeValues.Split('&');
            for (i = 0; i < strRanges.Length; i++)
            {
                // Range predicates are joined with " or " here, unlike the previous method, which
                // joins them with " and ".
                strRangeTable = strRangeTable + strRanges[i].Trim() + " or ";
            }

            // Removes the final "or " (three characters). The result is wrapped in parentheses
            // below, so the OR stays separate from the ANDs.
            strRangeTable = strRangeTable.Substring(0, strRangeTable.Length - 3);
            var appendCondition = " where (" + m_TableName + ".管点编号=" + thirdtableName + ".起点点号 or " +
                                  thirdtableName +
                                  ".终点点号=" + m_TableName + ".管点编号) and ";
            var strFieldsAndValues = m_Rule.Fields; //取出对应的字段
            var strFields = strFieldsAndValues.Split('&');
            for (i = 0; i < strFields.Length; i++)
            {
                var strFieldName = strFields[i].Split('/')[0];
                var strFieldValue = strFields[i].Split('/')[1];
                // Uses "not in", so a pair is kept only when the field value is outside the listed
                // set.
                appendCondition = appendCondition + strFieldName + " not in " + strFieldValue + " and ";
            }

            // For example, Fields "F1/(1,2)" and Parameter "X>0&Y<5" give "... and F1 not in (1,2)
            // and (X>0 or Y<5 )".
            appendCondition = appendCondition.Substring(0, appendCondition.Length - 4) + " and (" +
                              strRangeTable + ")";
            try
            {
                var pQuerySQLRecord = new DataTable();
                // Selects only 管点编号, 起点点号 and 终点点号, with no table prefix, from the joined point
                // and line tables.
                var condition = "Select 管点编号,起点点号,终点点号 from " + m_TableName + "," +
                                thirdtableName + appendCondition;
                new OleDbDataAdapter(condition, m_PipeConn).Fill(pQuerySQLRecord);
                foreach (DataRow pRow in pQuerySQLRecord.Rows)
                {
                    // The report text comes from HelpInfo, so m_Value is cleared instead of
                    // holding a field value.
                    m_Value = "";
                    if (m_Rule.IsPoint)
                    {
                        // The row holds only the three selected columns, so m_Field_ExpNO must
                        // name one of them.
                        m_StartExpNO = pRow[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Rule.HelpInfo;
                    }
                    else
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Rule.HelpInfo;
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值4
        private void Checkfieldnotnullandnull()
        {
            // Fields and Parameter each hold a single column name. The query returns rows where
            // both columns are blank or both are filled, so a row passes only when exactly one of
            // the two has a value. For example, F1='A' with F2 null passes, while 'A' with 'B' is
            // reported.
            var StrField1 = m_Rule.Fields;
            var StrField2 = m_Rule.Parameter;
            // A column counts as blank when IsNull or IsEmpty is true or it equals ''. It counts
            // as filled only when all three tests say otherwise.
            var strSql = "select * from " + m_TableName + " where ((IsNull(" + StrField1 + ")=true or IsEmpty(" +
                         StrField1 + ")=true or " + StrField1 + "='') and (IsNull(" + StrField2 + ")=true or IsEmpty(" +
                         StrField2 + ")=true or " + StrField2 + "='')) or ((IsNull(" + StrField1 +
                         ")=false and IsEmpty(" + StrField1 + ")=false and " + StrField1 + "<>'') and (IsNull(" +
                         StrField2 + ")=false and IsEmpty(" + StrField2 + ")=false and " + StrField2 + "<>''))";

            try
            {
                // pCmd and pReader are class fields shared with the other checks. The reader must
                // be closed before another command runs on m_PipeConn.
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else
                    {
                        // Line records take their start and end numbers from the m_Field_SPoint
                        // and m_Field_EPoint columns.
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                // Closing the reader frees the connection for the next check. Disposing the
                // command releases its resources.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值5
        private void CheckFieldRelateFormat()
        {
            // Util supplies TypeIsInt32, which decides whether each piece of a formatted value
            // counts as an integer.
            var util = new Util();
            try
            {
                // Fills m_FieldName and m_FieldType from the rule's Fields text for this table.
                // m_FieldName is the column whose format is checked below.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName,
                                   out m_FieldType);
                // LinkIDs must be exactly "field/value": only rows whose field equals that value
                // are checked. Any other number of parts makes the method return without querying
                // or recording anything.
                var strFieldsAndValues = m_Rule.LinkIDs;
                string[] strFieldsAndValueList = strFieldsAndValues.Split('/');
                string strEqualField = "";
                string strEqualField_Value = "";
                if (strFieldsAndValueList.Length == 2)
                {
                    strEqualField = strFieldsAndValueList[0].ToString();
                    strEqualField_Value = strFieldsAndValueList[1].ToString();
                }
                else

                    return;
                // Keeps only rows whose checked column is not null, not empty and not blank after
                // trim, and whose filter column equals the bound value.
                strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName +
                         ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" +
                         m_FieldName + ")<>'' and " + strEqualField + " = ?";

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pCmd.Parameters.AddWithValue("@EqualValue", strEqualField_Value);
                pReader = pCmd.ExecuteReader();
                // Parameter chooses the expected format. The five branches compare exact strings,
                // so at most one of them runs, and the reader can be consumed only once anyway. A
                // Parameter matching none of them reads no rows and records nothing.
                if (m_Rule.Parameter == "IntφInt/IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // Each separator must appear somewhere after the first character (IndexOf
                        // > 0). A value starting with a separator, or missing one, is reported.
                        if (m_Value.IndexOf('X') > 0 && m_Value.IndexOf('φ') > 0 &&
                            m_Value.IndexOf('/') > 0)
                        {
                            // Checks each piece in turn. For "300φ20/4X5" the first split gives
                            // "300" and "20/4X5", the '/' split gives "20" and "4X5", and the 'X'
                            // split gives "4" and "5". All four pass TypeIsInt32, so the row is
                            // skipped as valid.
                            string[] parts = m_Value.Split('φ');
                            if (util.TypeIsInt32(parts.GetValue(0)))
                            {
                                parts = parts.GetValue(1).ToString().Split('/');
                                if (util.TypeIsInt32(parts.GetValue(0)))
                                {
                                    parts = parts.GetValue(1).ToString().Split('X');
                                    if (util.TypeIsInt32(parts.GetValue(0)) &&
                                        util.TypeIsInt32(parts.GetValue(1)))
                                    {
                                        // A valid value skips the reporting code. Any failing test
                                        // falls through to the report below.
                                        continue;
                                    }
                                }
                            }
                        }
                        // Reached when the value failed a separator test or a TypeIsInt32 test.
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

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                        m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                if (m_Rule.Parameter == "IntφInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // The value must contain 'φ' after its first character. Only the first two
                        // pieces of the split are tested, so parts beyond the second are ignored.
                        if (m_Value.IndexOf('φ') > 0)
                        {
                            var tempIntField1 = m_Value.Split('φ');
                            if (util.TypeIsInt32(tempIntField1.GetValue(0)) &&
                                util.TypeIsInt32(tempIntField1.GetValue(1)))
                            {
                                continue;
                            }
                        }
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

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                        m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }

                if (m_Rule.Parameter == "IntXInt")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // Same rule with 'X'. For example, "1X2X3" passes when "1" and "2" pass
                        // TypeIsInt32, because the third piece is never tested.
                        if (m_Value.IndexOf('X') > 0)
                        {
                            var tempIntField2 = m_Value.Split('X');
                            if (util.TypeIsInt32(tempIntField2.GetValue(0)) &&
                                util.TypeIsInt32(tempIntField2.GetValue(1)))
                            {
                                continue;
                            }
                        }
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

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                        m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }

                if (m_Rule.Parameter == "Int")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // The whole value must pass TypeIsInt32 as a single integer.
                        if (!util.TypeIsInt32(m_Value))
                        {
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

                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                            m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                }
                // With no format given, any non-blank value is reported. The query has already
                // dropped values that trim to empty in SQL.
                if (m_Rule.Parameter.Trim() == "")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        if (m_Value.Trim() != "")
                        {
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

                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                            m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                }
                // Closed once, after whichever branch consumed the reader.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值6
        private void Checkfieldvalueanothercondition()
        {
            // Parameter is a raw WHERE clause that selects the rows to check.
            var m_pAppendCondition = " where ";
            var strFieldsAndValues = m_Rule.Fields;
            var strRightEqual = m_Rule.Parameter;
            var strLinkFields = m_Rule.LinkIDs;
            m_pAppendCondition += strRightEqual;
            string pQuerySqlStr = "select 管点编号,偏心井点号,X坐标,Y坐标 from " + m_TableName + m_pAppendCondition;
            try
            {
                string strField, strFieldType;
                // Resolves the rule's Fields text for this table into strField and strFieldType.
                pDbUtil.ParseField(m_TableName, strFieldsAndValues, m_SysConn, m_PipeConn, out strField,
                                   out strFieldType);
                pCmd = new OleDbCommand(pQuerySqlStr, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // For each selected row, looks up the coordinates of the point whose 管点编号
                    // equals this row's 偏心井点号, in the same table.
                    var pSubCmd = new OleDbCommand(
                        "select X坐标,Y坐标 from " + m_TableName + " where 管点编号=?", m_PipeConn);
                    pSubCmd.Parameters.AddWithValue("@管点编号", pReader["偏心井点号"].ToString());
                    OleDbDataReader subReader = pSubCmd.ExecuteReader();
                    // If no point carries that number, the row is skipped without a report.
                    if (subReader.Read())
                    {
                        // Straight-line distance between the two points. For example, (100,200)
                        // and (130,240) give dx = -30 and dy = -40, so the distance is 50. A
                        // coordinate that double.Parse rejects throws FormatException, which is
                        // caught below and ends the whole check.
                        var xDistance = double.Parse(pReader["X坐标"].ToString()) -
                                        double.Parse(subReader["X坐标"].ToString());
                        double squareDistance1 = xDistance * xDistance;
                        var yDistance = double.Parse(pReader["Y坐标"].ToString()) -
                                        double.Parse(subReader["Y坐标"].ToString());
                        double squareDistance2 = yDistance * yDistance;
                        var Distance = Math.Sqrt(squareDistance1 + squareDistance2);
                        // Distances from 20 to 100, both ends included, pass. A distance of 10 or
                        // 120 is reported.
                        if (Distance < 20 || Distance > 100)
                        {
                            if (m_Rule.IsPoint)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value;
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                            m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                    // The inner reader and its command are released every iteration, before the
                    // outer reader moves to the next row.
                    subReader.Close();
                    subReader = null;
                    pSubCmd.Dispose();
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值7
        private void CheckFieldValueCompare()
        {
            try
            {
                // Resolves the rule's Fields text into m_FieldName. Parameter is then pasted in as
                // the comparison value.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName,
                                   out m_FieldType);
                // Reports rows whose field is greater than Parameter. With Parameter "5", a value
                // of 7 is reported and a value of 5 is not.
                strSql = "Select * from " + m_TableName + " where " + m_FieldName + " > " + m_Rule.Parameter +
                         " AND " + m_FieldName + " is not null";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // The offending value leads the message, followed by the "  非法" suffix.
                    m_Value = pReader[m_FieldName].ToString();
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

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值8
        private void CheckFieldValueCompareOthersSum()
        {
            // Fields holds two column names as "A/B", and Parameter holds the right-hand side of
            // the comparison.
            var strLeftField = m_Rule.Fields;
            var strRightField = m_Rule.Parameter;
            try
            {
                // Fields without '/' throws IndexOutOfRangeException inside the try block, so it
                // ends up in the message box.
                var FieldGroup = strLeftField.Split('/');
                var strFieldValue = FieldGroup[0];
                var strFieldValueTwo = FieldGroup[1];
                // Reports rows where A + B is less than Parameter. With A=2, B=3 and Parameter 6,
                // the sum 5 is below 6, so the row is reported.
                strSql = "select * from " + m_TableName + " where " + strFieldValue + "+" + strFieldValueTwo +
                         " < " + strRightField;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        // The message is the fixed text "值错误" rather than the field values.
                        m_ErrInfo = "值错误";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = "值错误";
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception pe)
            {
                XtraMessageBox.Show(pe.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值9
        private void Checkfieldvaluediff()
        {
            // Checks whether a point field exceeds the sum of two line-table fields. LinkIDs names
            // the line column that is matched to the point's 管点编号.
            var strCurrentFields = m_Rule.Fields;
            var strRightEqual = m_Rule.Parameter;
            // Parameter must be "len/wide". Without '/', indexing [1] throws here, before the try
            // block, so the error reaches the caller.
            var strRightEqualLen = strRightEqual.Split('/')[0];
            var strRightEqualWide = strRightEqual.Split('/')[1];
            var RightOtherValue = m_Rule.LinkIDs;
            var strThirdTable = m_TableName.Replace("POINT", "LINE");
            try
            {
                string strField;
                // Each ParseField call replaces its input name with the resolved column name;
                // strField only receives the unused type output. The two line-table names are
                // resolved against the line table, not the point table.
                pDbUtil.ParseField(m_TableName, strCurrentFields, m_SysConn, m_PipeConn, out strCurrentFields,
                                   out strField);
                pDbUtil.ParseField(strThirdTable, strRightEqualLen, m_SysConn, m_PipeConn, out strRightEqualLen,
                                   out strField);
                pDbUtil.ParseField(strThirdTable, strRightEqualWide, m_SysConn, m_PipeConn, out strRightEqualWide,
                                   out strField);
                // Reports rows where current - len - wide > 0.001. For example, 3.0 - 1.2 - 1.5 =
                // 0.3 is reported, 2.7 gives 0 and passes, and any current value below the sum
                // passes too. Only an excess of more than 0.001 is reported.
                string strSql = "select 管点编号,起点点号,终点点号," + strCurrentFields + "," + strRightEqualLen +
                                "," + strRightEqualWide + " from " + m_TableName + "," + strThirdTable + " where " +
                                m_TableName + ".管点编号=" + strThirdTable + "." + RightOtherValue + " and " +
                                strCurrentFields + "-" + strRightEqualLen + "-" + strRightEqualWide + ">0.001";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Every reported row gets the same fixed message "等式不成立".
                    m_Value = "等式不成立";
                    if (m_Rule.IsPoint)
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

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception pe)
            {
                XtraMessageBox.Show(pe.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //字段关系值10
        private void Checkfieldvalueotherfieldcondition()
        {
            // Builds a filter from Fields entries "name/value", each trimmed and turned into "name
            // in value and ".
            var strWhere = "";
            var fieldValues = m_Rule.Fields;
            var strFieldValues = fieldValues.Split('&');
            for (var i = 0; i < strFieldValues.Length; i++)
            {
                var fieldValue = strFieldValues[i].Split('/');
                var strName = fieldValue[0].Trim();
                var strValue = fieldValue[1].Trim();
                strWhere = strWhere + strName + " in " + strValue + " and ";
            }
            // Parameter is appended as the final predicate after the trailing "and ". For example,
            // Fields "F1/(1,2)&F2/('a')" with Parameter "F3>0" give "F1 in (1,2) and F2 in ('a')
            // and F3>0". An empty Parameter leaves the query ending in "and ", so the query fails
            // and the message box is shown.
            strWhere += m_Rule.Parameter;
            var strQuery = "select * from " + m_TableName + " where " + strWhere;
            try
            {
                pCmd = new OleDbCommand(strQuery, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // The reported value is the Parameter condition text itself, not a field value
                    // from the row.
                    m_Value = m_Rule.Parameter;
                    if (m_Rule.IsPoint)
                    {
                        // The point case leaves both numbers empty. Only line rows carry start and
                        // end numbers from m_Field_SPoint and m_Field_EPoint.
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value + "  非法";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法";
                    }

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                    m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO,
                                    m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception pe)
            {
                XtraMessageBox.Show(pe.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
    }
}
