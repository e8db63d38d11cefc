/*
 * Runs configurable data-quality rules against the tables on m_PipeConn and appends one error
 * record to m_RecordSet for each offending row. Each method reads the settings of the current
 * m_Rule (Fields, Parameter, LinkIDs, HelpInfo, IsPoint), builds a SELECT from them, and walks the
 * reader. Point rules report an exploration number, or nothing, and line rules report the start
 * and end point columns. The methods share the instance fields pCmd, pReader, strSql, m_Value,
 * m_ErrInfo, m_StartExpNO, m_EndExpNO, m_FieldName and m_FieldType and overwrite them on each run,
 * so two checks must not run at once. A failure inside a method's try block shows a message box
 * and ends that check, while records already added stay in m_RecordSet.
 */
using System;
using Elredex.GIS.Desktop.Utility;
using System.Data.OleDb;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        /// <summary>
        /// Flags rows where every Fields condition holds and at least one Parameter column is null,
        /// empty or (for most columns) the empty string; each hit gets the rule's HelpInfo as its
        /// message.
        /// </summary>
        private void Checkfieldvalueotherfieldnotnull()
        {
            int index = 0;
            string sc = "";
            string fields = m_Rule.Fields;
            char[] separator = new char[] { '&' };
            // Fields is a '&'-separated list of "column/list" items, and the list text is pasted
            // verbatim after "in", so it must already be a parenthesised SQL list such as
            // ('a','b'). An item without '/' makes pair[1] throw, and because this parsing sits
            // outside the try block, that exception leaves the method instead of showing the
            // message box.
            string[] fieldItems = fields.Split(separator);
            for (index = 0; index < fieldItems.Length; index++)
            {
                string item = fieldItems[index];
                char[] slash = new char[] { '/' };
                string[] pair = item.Split(slash);
                string fieldName = pair[0].Trim();
                string valueList = pair[1].Trim();
                // Each item is ANDed, so all Fields conditions must match. The trailing " and " is
                // kept so the Parameter group can follow it.
                sc = sc + fieldName + " in " + valueList + " and ";
            }
            sc = sc + " (";
            string parameter = m_Rule.Parameter;
            char[] ampersand = new char[] { '&' };
            string[] paramFields = parameter.Split(ampersand);
            for (index = 0; index < paramFields.Length; index++)
            {
                // These two column names get only the IsNull/IsEmpty tests; every other column
                // also gets an ='' comparison.
                if (paramFields[index].Trim() == "已用孔数" || paramFields[index].Trim() == "总孔数")
                {
                    sc = sc + " IsNull( " + paramFields[index].Trim() + ")=true or IsEmpty(" + paramFields[index].Trim() + ")=true or ";
                }
                else
                {
                    sc = sc + " IsNull( " + paramFields[index].Trim() + ")=true or IsEmpty(" + paramFields[index].Trim() + ")=true or " + paramFields[index].Trim() + "='' or ";
                }
            }
            // Removes the final "or " (three characters) and closes the group. Example: Fields
            // "A/('x')" and Parameter "B" give "A in ('x') and  ( IsNull( B)=true or
            // IsEmpty(B)=true or B='' )".
            sc = sc.Substring(0, sc.Length - 3) + ")";
            string cmdText = "select * from " + m_TableName + " where " + sc;
            try
            {
                // The SQL is built by plain concatenation of configuration text, so a malformed
                // rule surfaces as an exception from ExecuteReader, which the catch turns into the
                // configuration-error message.
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = "";
                        m_EndExpNO = "";
                        m_ErrInfo = m_Value;
                    }
                    else
                    {
                        // Line rows report their start and end point columns, while point rows in
                        // this method report no point number at all.
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value;
                    }
                    // Record arguments are rule ID, rule description, a "Description(Code)" label
                    // for the pipe, start and end numbers, the message, an empty detail, IsPoint,
                    // and true.
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                // Any failure while querying or reading ends this rule; records added before the
                // failure remain.
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The inverse of the previous check: flags rows where the Fields conditions hold and every
        /// Parameter column carries a value. The message lists those columns.
        /// </summary>
        private void Checkfieldvalueotherfieldnull()
        {
            int index = 0;
            string sc = "";
            string names = "";
            string fields = m_Rule.Fields;
            char[] separator = new char[] { '&' };
            string[] fieldItems = fields.Split(separator);
            for (index = 0; index < fieldItems.Length; index++)
            {
                string item = fieldItems[index];
                char[] slash = new char[] { '/' };
                string[] pair = item.Split(slash);
                string fieldName = pair[0].Trim();
                string valueList = pair[1].Trim();
                sc = sc + fieldName + " in " + valueList + " and ";
            }
            sc = sc + " (";
            string parameter = m_Rule.Parameter;
            char[] ampersand = new char[] { '&' };
            string[] paramFields = parameter.Split(ampersand);
            for (index = 0; index < paramFields.Length; index++)
            {
                if (paramFields[index].Trim() == "已用孔数" || paramFields[index].Trim() == "总孔数")
                {
                    // Here the tests are negated and joined with "and", so a row is reported only
                    // when all Parameter columns are filled.
                    sc = sc + " IsNull( " + paramFields[index].Trim() + ")=false and IsEmpty(" + paramFields[index].Trim() + ")=false and ";
                }
                else
                {
                    sc = sc + " IsNull( " + paramFields[index].Trim() + ")=false and IsEmpty(" + paramFields[index].Trim() + ")=false and " + paramFields[index].Trim() + "<>'' and ";
                }
                // Collects the Parameter column names, separated by '、', for the error message.
                names = names + paramFields[index].Trim() + "、";
            }
            // Drops the one trailing separator character. An empty Parameter still yields one
            // (empty) item from Split, so the string is never empty here.
            names = names.Substring(0, names.Length - 1);
            // Removes the final "and " (four characters, one more than "or ") before closing the
            // group.
            sc = sc.Substring(0, sc.Length - 4) + ")";
            string cmdText = "select * from " + m_TableName + " where " + sc;
            try
            {
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Every reported row gets the same message: the joined column names followed
                    // by the fixed suffix.
                    m_Value = names;
                    if (m_Rule.IsPoint)
                    {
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
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Flags rows where the Fields conditions hold but at least one Parameter column falls
        /// outside its allowed list. Both Fields and Parameter use the "column/list" item format.
        /// </summary>
        private void Checkfieldvalueotherfieldvalue()
        {
            int index = 0;
            string[] pair;
            string fieldName;
            string valueList;
            string current;
            string condition = "";
            string names = "";
            string fields = m_Rule.Fields;
            char[] separator = new char[] { '&' };
            string[] fieldItems = fields.Split(separator);
            for (index = 0; index < fieldItems.Length; index++)
            {
                string item = fieldItems[index];
                char[] slash = new char[] { '/' };
                pair = item.Split(slash);
                fieldName = pair[0].Trim();
                valueList = pair[1].Trim();
                current = condition;
                // Fields items are ANDed exactly as in the two methods above.
                condition = current + fieldName + " in " + valueList + " and ";
            }
            condition = condition + " (";
            string parameter = m_Rule.Parameter;
            char[] ampersand = new char[] { '&' };
            string[] paramItems = parameter.Split(ampersand);
            for (index = 0; index < paramItems.Length; index++)
            {
                string item = paramItems[index];
                char[] slash = new char[] { '/' };
                pair = item.Split(slash);
                // A Parameter item without '/' throws at pair[1]; this loop is also outside the
                // try block.
                fieldName = pair[0].Trim();
                valueList = pair[1].Trim();
                current = condition;
                // "not in" joined by "or": one column outside its list is enough to report the
                // row. Example: Parameter "B/(1,2)&C/(3)" gives "( B not in (1,2) or C not in (3)
                // )" after trimming.
                condition = current + fieldName + " not in " + valueList + " or ";
                names = names + fieldName + "、";
            }
            names = names.Substring(0, names.Length - 1);
            // Strips the final "or " (three characters) and closes the group.
            condition = condition.Substring(0, condition.Length - 3) + ")";
            string cmdText = "select * from " + m_TableName + " where " + condition;
            try
            {
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = names;
                    if (m_Rule.IsPoint)
                    {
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
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Flags rows whose Parameter column equals one of the '/'-separated LinkIDs values while
        /// the single Fields column holds a value. Fields and Parameter are each used here as one
        /// column name, not as a list.
        /// </summary>
        private void Checkfieldvalueotherisempty()
        {
            string inList = "";
            string fields = m_Rule.Fields;
            string parameter = m_Rule.Parameter;
            // Values are bound as parameters, not pasted into the SQL; they are trimmed only when
            // bound below.
            string[] linkIds = m_Rule.LinkIDs.Split(new char[] { '/' });
            for (int i = 0; i < linkIds.Length; i++)
            {
                // One '?' placeholder per value; for three values the loop yields "?,?,?," and the
                // next line drops the final comma.
                inList = inList + "?,";
            }
            inList = inList.Substring(0, inList.Length - 1);
            // cmdText is fixed at this point with the raw Fields and Parameter text, so the
            // ParseField results below do not change the query.
            string cmdText = "select * from " + m_TableName + " where " + parameter + " in (" + inList + ") and (IsNull(" + fields + ")=false and IsEmpty(" + fields + ")=false)";
            try
            {
                string fieldType;
                // After these calls, fields holds the parsed column name, which is what the reader
                // lookup and the detail text further down use.
                pDbUtil.ParseField(m_TableName, parameter, m_SysConn, m_PipeConn, out parameter, out fieldType);
                pDbUtil.ParseField(m_TableName, fields, m_SysConn, m_PipeConn, out fields, out fieldType);
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                for (int i = 0; i < linkIds.Length; i++)
                {
                    // OleDb binds '?' placeholders by position, so the values must be added in
                    // LinkIDs order; the "@p" names do not match anything.
                    pCmd.Parameters.AddWithValue("@p" + i, linkIds[i].Trim());
                }
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint)
                    {
                        // Unlike the first three checks, point rows here report the m_Field_ExpNO
                        // column.
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        // m_Value is not assigned in this method, so the message is built from
                        // whatever value it already holds.
                        m_ErrInfo = m_Value + "  非法";
                    }
                    else
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = m_Value + "  非法";
                    }
                    // The detail argument carries the offending column and its current value.
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, fields + "值：" + pReader[fields].ToString(), m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Flags rows where the listed Fields columns are missing while the LinkIDs value matches
        /// the column named by Parameter. Each hit gets HelpInfo as its message.
        /// </summary>
        private void Checkfieldvalueotherisnotempty()
        {
            int index = 0;
            string where = " where (";
            // Fields is '/'-separated here, unlike the '&' lists of the earlier checks.
            string[] fields = m_Rule.Fields.Split(new char[] { '/' });
            string linkField = m_Rule.Parameter;
            string linkValue = m_Rule.LinkIDs;
            // When the first field is one of these two names, a fixed condition is used and any
            // other listed fields are left out of the WHERE clause.
            if ((fields[0] == "偏心井点号") && (fields[0] == "偏心井点号"))
            {
                where = " where ( IsEmpty(偏心井点号)=true or IsNull(偏心井点号)=true or 偏心井点号='' or  IsEmpty(偏距)=true or IsNull(偏距)=true)";
            }
            else if (fields[0] == "井底埋深")
            {
                where = " where (IsEmpty(井底埋深)=true or IsNull(井底埋深)=true)";
            }
            else
            {
                // General case: each column is tested for IsEmpty, IsNull and '' and joined by
                // "or", then the last "or " is cut and the group closed.
                for (index = 0; index < fields.Length; index++)
                {
                    where = where + " IsEmpty(" + fields[index].Trim() + ")=true or IsNull(" + fields[index].Trim() + ")=true or " + fields[index].Trim() + "='' or ";
                }
                where = where.Substring(0, where.Length - 3) + ")";
            }
            where = where + " and " + linkField + "=?";
            // where already begins with " where", so it is appended directly after the table name.
            string cmdText = "select * from " + m_TableName + where;
            try
            {
                string parsedName;
                string parsedType;
                for (index = 0; index < fields.Length; index++)
                {
                    pDbUtil.ParseField(m_TableName, fields[index].Trim(), m_SysConn, m_PipeConn, out parsedName, out parsedType);
                }
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                // The single '?' compares against Parameter's column. A null LinkIDs is bound as
                // an empty string, so only rows whose column equals "" can match.
                pCmd.Parameters.AddWithValue("@link", linkValue ?? "");
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    // Cleared so later checks do not see a value left over from this rule.
                    m_Value = "";
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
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
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Flags rows whose first Fields column ends with a configured suffix while any Parameter
        /// column is null or empty. Only IsNull/IsEmpty are tested, not ''.
        /// </summary>
        private void Checkfieldvalueothernotnull()
        {
            string condition = "";
            string fields = m_Rule.Fields;
            char[] separator = new char[] { '&' };
            // Only the first '&' item of Fields is used; its part after '/' is the suffix, not a
            // value list.
            string[] pair = fields.Split(separator)[0].Split(new char[] { '/' });
            string fieldName = pair[0].Trim();
            string suffix = pair[1].Trim();
            // The LIKE pattern is bound as a parameter, so the suffix is never pasted into the SQL
            // text.
            condition = condition + fieldName + " like ? and (";
            string parameter = m_Rule.Parameter;
            char[] ampersand = new char[] { '&' };
            string[] paramFields = parameter.Split(ampersand);
            for (int i = 0; i < paramFields.Length; i++)
            {
                string current = condition;
                condition = current + " IsNull( " + paramFields[i].Trim() + ")=true or IsEmpty(" + paramFields[i].Trim() + ")=true or ";
            }
            // Cuts the trailing "or " (three characters) and closes the group.
            condition = condition.Substring(0, condition.Length - 3) + ")";
            string cmdText = "select * from " + m_TableName + " where " + condition;
            try
            {
                pCmd = new OleDbCommand(cmdText, m_PipeConn);
                // Prefixing '%' turns the suffix into an ends-with match: suffix "A" gives "%A",
                // which matches "BA" but not "AB".
                pCmd.Parameters.AddWithValue("@suffix", "%" + suffix);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_Value = m_Rule.HelpInfo;
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = "";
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
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reports rows whose parsed Fields column holds one of the forbidden '/'-separated
        /// Parameter values while a second column equals a fixed value. Each hit is reported with
        /// the fixed value-error message.
        /// </summary>
        private void CheckForbidenValueWhenMultiConditionDefined()
        {
            Util util = new Util();
            try
            {
                // ParseField writes the resolved column name and type into the shared fields
                // m_FieldName and m_FieldType, which later code may read.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string linkIDs = m_Rule.LinkIDs;
                string linkField = "";
                string linkValue = "";
                // LinkIDs must be "column/value". It is split at the first '/', so "Kind/3" gives
                // column Kind and value "3", and any later slashes stay in the value. Without a
                // '/', IndexOf returns -1 and Substring throws, which the catch reports.
                int index = linkIDs.IndexOf("/");
                linkField = linkIDs.Substring(0, index);
                linkValue = linkIDs.Substring(index + 1);
                // Forbidden values are bound without trimming, so spaces around them must match
                // the stored data exactly.
                string[] values = m_Rule.Parameter.Split(new char[] { '/' });
                string inList = "";
                for (int i = 0; i < values.Length; i++)
                {
                    inList = inList + "?,";
                }
                inList = inList.Substring(0, inList.Length - 1);
                inList = "(" + inList + ")";
                // Placeholders appear as the value list first and the link value last, which fixes
                // the order in which parameters must be added.
                this.strSql = "select * from " + m_TableName + " where " + m_FieldName + " in " + inList + " and " + linkField + "=?";
                pCmd = new OleDbCommand(this.strSql, m_PipeConn);
                for (int i = 0; i < values.Length; i++)
                {
                    // Positional binding: the value parameters go first in Parameter order,
                    // matching the "in" list.
                    pCmd.Parameters.AddWithValue("@v" + i, values[i]);
                }
                // Added last because its '?' is the last one in strSql.
                pCmd.Parameters.AddWithValue("@link", linkValue);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint)
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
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
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, " 配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Validates the text format of one column, for every row where it is non-null, non-empty
        /// and not blank. The rule's Parameter names the expected format, and each non-matching
        /// value is reported followed by the fixed suffix.
        /// </summary>
        private void CheckFormat()
        {
            Util util = new Util();
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                // trim(...)<>'' also skips values made only of spaces, so each format branch sees
                // only text with at least one visible character.
                this.strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'' ";
                pCmd = new OleDbCommand(this.strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                // Parameter selects the format. A value that matches none of the branches still
                // opens and closes the reader but reports nothing.
                if (m_Rule.Parameter == "Int")
                {
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // Whether a value passes depends entirely on util.TypeIsInt32.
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
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                }
                else
                {
                    string[] parts;
                    DateTime date;
                    char[] separator;
                    if (m_Rule.Parameter == "IntXInt")
                    {
                        while (pReader.Read())
                        {
                            m_Value = pReader[m_FieldName].ToString();
                            separator = new char[] { 'X' };
                            parts = m_Value.Split(separator);
                            string linkField = "";
                            string linkValue = "";
                            // LinkIDs is optional here. When present it must be "column/value"
                            // with a '/', and it is re-split on every row.
                            if (m_Rule.LinkIDs.Trim() != "")
                            {
                                char[] fieldSeparator = new char[] { '/' };
                                linkField = m_Rule.LinkIDs.Split(fieldSeparator)[0].Trim();
                                char[] valueSeparator = new char[] { '/' };
                                linkValue = m_Rule.LinkIDs.Split(valueSeparator)[1].Trim();
                            }
                            // A value fails unless it splits on uppercase 'X' into exactly two int
                            // parts: "20X30" passes, while "20x30" gives one part and fails. With
                            // LinkIDs set, only failing rows whose link column (trimmed) equals
                            // the link value are reported.
                            if (((parts.Length != 2) || !util.TypeIsInt32(parts.GetValue(0)) || !util.TypeIsInt32(parts.GetValue(1))) && ((linkField == "") || (pReader[linkField].ToString().Trim() == linkValue)))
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
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }
                    }
                    else if (m_Rule.Parameter == "DoublekV")
                    {
                        while (pReader.Read())
                        {
                            m_Value = pReader[m_FieldName].ToString();
                            // The unit must end in exactly "kV", since EndsWith is case-sensitive,
                            // so "10KV" is reported. The text before the two unit characters must
                            // then satisfy util.TypeIsDouble.
                            if (!m_Value.EndsWith("kV") || !util.TypeIsDouble(m_Value.Substring(0, m_Value.Length - 2)))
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
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }
                    }
                    else if (m_Rule.Parameter == "Int/IntXInt")
                    {
                        while (pReader.Read())
                        {
                            m_Value = pReader[m_FieldName].ToString();
                            // A value containing 'X' after its first character is checked as
                            // "IntXInt" (without the LinkIDs filter). A value starting with 'X'
                            // goes to the plain int test instead.
                            if (m_Value.IndexOf('X') > 0)
                            {
                                separator = new char[] { 'X' };
                                parts = m_Value.Split(separator);
                                if ((parts.Length != 2) || !util.TypeIsInt32(parts.GetValue(0)) || !util.TypeIsInt32(parts.GetValue(1)))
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
                                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                                }
                            }
                            else if (!util.TypeIsInt32(m_Value))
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
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }
                    }
                    else if (m_Rule.Parameter == "datetime")
                    {
                        while (pReader.Read())
                        {
                            m_Value = pReader[m_FieldName].ToString();
                            // DateTime.TryParse uses the current culture, so which date texts pass
                            // depends on the machine's regional settings.
                            if (!DateTime.TryParse(m_Value, out date))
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
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }
                    }
                    else if (m_Rule.Parameter == "mapno")
                    {
                        while (pReader.Read())
                        {
                            m_Value = pReader[m_FieldName].ToString();
                            // The checks short-circuit, so Convert.ToInt32 runs only on
                            // six-character text that util.TypeIsInt32 accepted. For example,
                            // "012345" passes as 12345 ≥ 0, while a six-character negative such as
                            // "-12345" is reported if TypeIsInt32 accepts it.
                            if (((m_Value.Length != 6) || !util.TypeIsInt32(m_Value)) || (Convert.ToInt32(m_Value) < 0))
                            {
                                if (m_Rule.IsPoint)
                                {
                                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                    m_EndExpNO = "";
                                    // Only this format appends the rule's HelpInfo to the message.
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
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// For each point whose feature column holds the fixed value or is empty, gathers the lines
        /// that start or end there and checks that the listed Fields columns agree across those
        /// lines. Depth is compared at the shared point. The query is ordered by point number, so
        /// each point's lines arrive as one contiguous group. Errors are collected per point and
        /// written to m_RecordSet only after the reader is closed.
        /// </summary>
        private void CheckHiddenDirectPiontProperties()
        {
            string fieldList = "";
            string featureField = "";
            bool hasDeep = false;
            int sDeepIndex = -1;
            int eDeepIndex = -1;
            string prevDeep = "";
            string curDeep = "";
            string currentExpNO = "";
            string rowValues = "";
            ArrayList rows = null;
            ArrayList startPoints = null;
            ArrayList differs = null;
            ArrayList errExpNOs = null;
            ArrayList errInfos = null;
            try
            {
                char[] fieldSeparator = new char[] { '/' };
                char[] valueSeparator = new char[] { '@' };
                // Fields is a '/'-separated list of line-table columns to compare, and the names
                // are used both in the SELECT and as reader column names.
                string[] fields = this.m_Rule.Fields.Split(fieldSeparator);
                if (fields.Length != 0)
                {
                    int i;
                    for (i = 0; i < fields.Length; i++)
                    {
                        // Records where the start-depth and end-depth columns sit in the list, so
                        // each line's depth at the shared point can be picked out later.
                        if (fields.GetValue(i).ToString() == "S_Deep")
                        {
                            sDeepIndex = i;
                        }
                        if (fields.GetValue(i).ToString() == "E_Deep")
                        {
                            eDeepIndex = i;
                        }
                        // Each field is prefixed with the line-table alias, giving text like
                        // ",l.A,l.B" that is appended after the fixed columns.
                        fieldList = fieldList + ",l." + fields.GetValue(i).ToString();
                    }
                    // Depth-at-point comparison is used only when both depth columns are listed;
                    // otherwise they are compared like any other column.
                    if ((sDeepIndex != -1) && (eDeepIndex != -1))
                    {
                        hasDeep = true;
                    }
                    featureField = "特征";
                    errInfos = new ArrayList();
                    errExpNOs = new ArrayList();
                    // Joins the two tables named from m_Pipe.Name plus fixed suffixes, aliased p
                    // and l. A line joins a point when either its start or end column equals the
                    // point's number, so each row is one line touching one point.
                    this.strSql = "Select p." + this.m_Field_ExpNO + ",l." + this.m_Field_SPoint + ",l." + this.m_Field_EPoint + fieldList + " from " + this.m_Pipe.Name + "管点 as p," + this.m_Pipe.Name + "管线 as l where  (p." + featureField + " = '直通点' or (IsNull(p." + featureField + ") = true or IsEmpty(p." + featureField + ") = true)) and  (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") order by p." + this.m_Field_ExpNO;
                    this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                    this.pReader = this.pCmd.ExecuteReader();
                    // The loop runs one extra pass after Read returns false, so the last group is
                    // evaluated before the break.
                    bool more = true;
                    while (more)
                    {
                        more = this.pReader.Read();
                        if (more)
                        {
                            // m_StartExpNO holds the point number of the row just read; on the
                            // final pass it keeps the last row's number.
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        }
                        // A change of point number, or the end of the rows, closes the previous
                        // group. That group is evaluated before a new one starts.
                        if (!more || currentExpNO != this.m_StartExpNO)
                        {
                            // rows is null only before the first group exists, so nothing is
                            // evaluated on the very first row or when the query returns no rows.
                            if (rows != null)
                            {
                                // A point touched by fewer than two lines has nothing to compare
                                // and is reported with its own fixed message.
                                if (rows.Count < 2)
                                {
                                    this.m_ErrInfo = "只找到1条管线";
                                    errInfos.Add(this.m_ErrInfo);
                                    errExpNOs.Add(currentExpNO);
                                }
                                else
                                {
                                    int row;
                                    // Adjacent pairs (0,1), (1,2), … are compared. Because differs
                                    // is sticky, a mismatch in any pair marks the column for the
                                    // whole point.
                                    for (row = 1; row < rows.Count; row++)
                                    {
                                        rowValues = rows[row].ToString();
                                        // Each row is stored as its field values joined by '@'.
                                        // The split lines up with fields only when no value itself
                                        // contains '@'.
                                        string[] previousValues = rows[row - 1].ToString().Split(valueSeparator);
                                        string[] currentValues = rows[row].ToString().Split(valueSeparator);
                                        for (i = 0; i < fields.Length; i++)
                                        {
                                            // A depth column is compared as the depth at this
                                            // point rather than column-to-column.
                                            if (hasDeep && ((fields.GetValue(i).ToString() == "S_Deep") || (fields.GetValue(i).ToString() == "E_Deep")))
                                            {
                                                if (startPoints[row - 1].ToString() == currentExpNO)
                                                {
                                                    prevDeep = previousValues.GetValue(sDeepIndex).ToString();
                                                }
                                                else
                                                {
                                                    prevDeep = previousValues.GetValue(eDeepIndex).ToString();
                                                }
                                                if (startPoints[row].ToString() == currentExpNO)
                                                {
                                                    curDeep = currentValues.GetValue(sDeepIndex).ToString();
                                                }
                                                else
                                                {
                                                    curDeep = currentValues.GetValue(eDeepIndex).ToString();
                                                }
                                                // Depths are compared as text, so "1.2" and "1.20"
                                                // count as different.
                                                differs[i] = bool.Parse(differs[i].ToString()) || (prevDeep != curDeep);
                                            }
                                            else
                                            {
                                                // Other columns are compared by their string text
                                                // position by position.
                                                differs[i] = bool.Parse(differs[i].ToString()) || !previousValues.GetValue(i).Equals(currentValues.GetValue(i));
                                            }
                                        }
                                        // The E_Deep flag is cleared after each pair, so a depth
                                        // mismatch is reported once, under the S_Deep index.
                                        // Without S_Deep in the list, E_Deep differences are never
                                        // reported.
                                        if (eDeepIndex != -1)
                                        {
                                            differs[eDeepIndex] = false;
                                        }
                                    }
                                    for (i = 0; i < fields.Length; i++)
                                    {
                                        if (bool.Parse(differs[i].ToString()))
                                        {
                                            // The S_Deep slot stands for the depth mismatch as a
                                            // whole, so it gets the depth message instead of the
                                            // column name.
                                            if (i == sDeepIndex)
                                            {
                                                this.m_ErrInfo = "埋深不一致";
                                            }
                                            else
                                            {
                                                // Any other mismatching column is reported by its
                                                // name followed by the fixed suffix.
                                                this.m_ErrInfo = fields.GetValue(i) + "不一致";
                                            }
                                            errInfos.Add(this.m_ErrInfo);
                                            errExpNOs.Add(currentExpNO);
                                        }
                                    }
                                }
                                // Clearing here is followed by new lists for the next group, or by
                                // the break when the rows are exhausted.
                                rows.Clear();
                                differs.Clear();
                            }
                            if (!more)
                            {
                                break;
                            }
                            // Starts a new group with the row just read, using one false flag per
                            // field.
                            currentExpNO = this.m_StartExpNO;
                            rowValues = "";
                            rows = new ArrayList();
                            startPoints = new ArrayList();
                            differs = new ArrayList();
                            for (i = 0; i < fields.Length; i++)
                            {
                                // Values are read by plain field name because the SELECT aliases
                                // do not appear in the reader's column names.
                                rowValues = rowValues + "@" + this.pReader[fields.GetValue(i).ToString()].ToString();
                                differs.Add(false);
                            }
                            rows.Add(rowValues.Substring(1));
                            // The line's start point is kept per row so the depth branch knows
                            // which end touches the group's point.
                            startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        }
                        else
                        {
                            // Same point as the previous row: the line is simply added to the
                            // current group.
                            rowValues = "";
                            for (i = 0; i < fields.Length; i++)
                            {
                                rowValues = rowValues + "@" + this.pReader[fields.GetValue(i).ToString()].ToString();
                            }
                            rows.Add(rowValues.Substring(1));
                            startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        }
                    }
                    this.pReader.Close();
                    this.pReader = null;
                    this.pCmd.Dispose();
                    // Every collected error is reported against its point number with an empty end
                    // number, because these errors belong to points, not lines.
                    for (i = 0; i < errInfos.Count; i++)
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", errExpNOs[i].ToString(), "", errInfos[i].ToString(), "", this.m_Rule.IsPoint, true);
                    }
                    if (rows != null)
                    {
                        rows.Clear();
                        differs.Clear();
                        startPoints.Clear();
                        errInfos.Clear();
                        errExpNOs.Clear();
                    }
                }
            }
            catch (Exception exception)
            {
                // A bad field name or a failed query lands here, and errors gathered for earlier
                // points are not written when this happens.
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
