/*
 * Runs configurable data checks over one table of the pipe database and records each failure in
 * m_RecordSet. Each method reads its settings from m_Rule (Fields, Parameter, LinkIDs, TypeValue,
 * HelpInfo) and builds an SQL statement on m_PipeConn. It then walks the result through the shared
 * pCmd and pReader fields, writing one error record per offending row through the shared
 * m_StartExpNO, m_EndExpNO and m_ErrInfo fields. TypeValue "1" marks a point record and "2" a line
 * record with start and end point numbers. When TypeValue is neither, those fields keep whatever
 * an earlier row or check left in them. Exceptions raised inside a method's try block are shown in
 * a DevExpress message box, which ends only that check.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class NewRuleExecute
    {
        //检查表中某个字段属性的格式
        private void CheckFieldRelateFormat()
        {
            // Util supplies TypeIsInt32, which the format branches below apply to each piece of a
            // split value.
            Util pUtil = new Util();
            try
            {
                // ParseField resolves the rule's Fields text to the column name and type used
                // here; the query and every row read below depend on m_FieldName being set by this
                // call.
                pDbUtil.ParseField(m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out this.m_FieldType);
                string linkid = m_Rule.LinkIDs;
                string[] spLinkID;
                string landType;
                string landTypeValue;
                // LinkIDs is expected as "column/value". For example, "Kind/3" gives landType
                // "Kind" and landTypeValue "3", which restrict the check to rows whose Kind column
                // equals 3.
                spLinkID = linkid.Split('/');
                landType = "";
                landTypeValue = "";
                // Exactly two parts are required. Text with no slash, or with two or more slashes,
                // ends the check here without querying or recording anything.
                if (spLinkID.Length == 2)
                {
                    landType = spLinkID[0].ToString();
                    landTypeValue = spLinkID[1].ToString();
                }
                else
                {
                    return ;
                }

                // Only rows whose checked field is non-null, non-empty and not blank after trim
                // are selected, so a missing value is never reported by any format branch below.
                // The landType column name is spliced into the text, while its value is bound
                // below.
                this.strSql = "Select * from " + m_TableName + " where IsNull(" + this.m_FieldName + ") = false and IsEmpty(" + this.m_FieldName + ") = false and trim(" + this.m_FieldName + ")<>'' and " + landType + " = ?";
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                // OleDb binds ? placeholders by position, so the parameter name is only a label
                // and the order of AddWithValue calls is what matters.
                this.pCmd.Parameters.AddWithValue("@LandTypeValue", landTypeValue);
                this.pReader = this.pCmd.ExecuteReader();
                string[] valueArr;
                // Parameter picks one format pattern. The branches are separate if statements, but
                // the pattern strings differ, so at most one runs. A Parameter that matches none
                // of them reads no rows and records nothing.
                if (this.m_Rule.Parameter == "IntφInt/IntXInt")
                {
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        // IndexOf > 0 requires each separator to be present and not the first
                        // character. Tracing "4φ100/2X3": split on φ gives "4" and "100/2X3";
                        // split on / gives "100" and "2X3"; split on X gives "2" and "3". Every
                        // piece is an Int32, so the row passes.
                        if (m_Value.IndexOf('X') > 0 && m_Value.IndexOf('φ') > 0 && m_Value.IndexOf('/') > 0)
                        {
                            valueArr = m_Value.Split('φ');
                            if (pUtil.TypeIsInt32(valueArr.GetValue(0)))
                            {
                                valueArr = valueArr.GetValue(1).ToString().Split('/');
                                if (pUtil.TypeIsInt32(valueArr.GetValue(0)))
                                {
                                    valueArr = valueArr.GetValue(1).ToString().Split('X');
                                    if (pUtil.TypeIsInt32(valueArr.GetValue(0)) && pUtil.TypeIsInt32(valueArr.GetValue(1)))
                                    {
                                        // A row that passes every step is skipped. A row that
                                        // fails any separator test or Int32 test falls through to
                                        // the error record below.
                                        continue;
                                    }
                                }
                            }
                        }

                        // TypeValue "1" reports the row's own point number; "2" reports the line's
                        // start and end point numbers. The message is the raw value followed by
                        // the fixed suffix.
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        else if (this.m_Rule.TypeValue == "2")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                            this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        // Each Add records the rule ID and description, the pipe label built as
                        // "Description(Code)", the point numbers, the message and an empty extra
                        // column. It also passes the rule type and true.
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }

                if (this.m_Rule.Parameter == "IntφInt")
                {
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        // For example, "3φ150" passes. "φ150" fails because the separator sits at
                        // index 0, and "3x150" fails because no φ is present.
                        if (m_Value.IndexOf('φ') > 0)
                        {
                            valueArr = m_Value.Split('φ');
                            if (pUtil.TypeIsInt32(valueArr.GetValue(0)) && pUtil.TypeIsInt32(valueArr.GetValue(1)))
                            {
                                continue;
                            }
                        }
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        else if (this.m_Rule.TypeValue == "2")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                            this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }

                if (this.m_Rule.Parameter == "IntXInt")
                {
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        // Only an upper-case X counts as the separator, so "2x3" is reported while
                        // "2X3" passes.
                        if (m_Value.IndexOf('X') > 0)
                        {
                            valueArr = m_Value.Split('X');
                            if (pUtil.TypeIsInt32(valueArr.GetValue(0)) && pUtil.TypeIsInt32(valueArr.GetValue(1)))
                            {
                                continue;
                            }
                        }
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        else if (this.m_Rule.TypeValue == "2")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                            this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }

                if (this.m_Rule.Parameter == "Int")
                {
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        // The whole trimmed-by-query value must satisfy TypeIsInt32. For example,
                        // "12" passes, while "12.5" or "12a" are reported.
                        if (!pUtil.TypeIsInt32(this.m_Value))
                        {
                            if (this.m_Rule.TypeValue == "1")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                                this.m_EndExpNO = "";
                                this.m_ErrInfo = this.m_Value + "  非法";
                            }
                            else if (this.m_Rule.TypeValue == "2")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                                this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                                this.m_ErrInfo = this.m_Value + "  非法";
                            }
                            this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                        }
                    }
                }

                // With an empty Parameter, any row whose value is non-blank after a C# Trim is
                // reported. Since the query already dropped blank values, this reports the rows
                // the query returned.
                if (this.m_Rule.Parameter.Trim() == "")
                {
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        if (this.m_Value.Trim() != "")
                        {
                            if (this.m_Rule.TypeValue == "1")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                                this.m_EndExpNO = "";
                                this.m_ErrInfo = this.m_Value + "  非法";
                            }
                            else if (this.m_Rule.TypeValue == "2")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                                this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                                this.m_ErrInfo = this.m_Value + "  非法";
                            }
                            this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                        }
                    }
                }
                // These cleanup lines run only when no exception occurred. Setting pReader to null
                // leaves the shared field empty for the next check.
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                // The exception text is shown with the caption "配置表配置错误" and a stop icon. The
                // method then returns without adding further records.
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //检查字段取值的连带关系       
        private void Checkfieldvalueanothercondition()
        {
            string whereClause = " where ";
            string old_field = this.m_Rule.Fields;
            string new_condition = this.m_Rule.Parameter;
            // Parameter is appended verbatim as the whole WHERE condition, so it must be a valid
            // SQL boolean expression over this table's columns.
            whereClause = whereClause + new_condition;
            // The query names the columns 管点编号, 偏心井点号, X坐标 and Y坐标 directly. A table without them
            // fails at ExecuteReader and ends in the catch below.
            string sql = "select 管点编号,偏心井点号,X坐标,Y坐标 from " + this.m_TableName + whereClause;
            try
            {
                string fieldType;
                this.pDbUtil.ParseField(this.m_TableName, old_field, this.m_SysConn, this.m_PipeConn, out old_field, out fieldType);
                this.pCmd = new OleDbCommand(sql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // For every selected row, a second command looks up the row whose 管点编号 equals
                    // this row's 偏心井点号. It runs while the outer reader is still open on the same
                    // connection.
                    OleDbCommand wellCommand = new OleDbCommand("select X坐标,Y坐标 from " + this.m_TableName + " where 管点编号=?", this.m_PipeConn);
                    wellCommand.Parameters.AddWithValue("@PointNo", this.pReader["偏心井点号"].ToString());
                    OleDbDataReader wellReader = wellCommand.ExecuteReader();
                    // If no row matches the referenced number, nothing is reported for this row.
                    // If several rows match, only the first one read is used.
                    if (wellReader.Read())
                    {
                        // Coordinates are read as text and parsed with double.Parse. An empty or
                        // non-numeric coordinate throws, and the catch ends the whole check at
                        // that row.
                        double dxSquared = (double.Parse(this.pReader["X坐标"].ToString()) - double.Parse(wellReader["X坐标"].ToString())) * (double.Parse(this.pReader["X坐标"].ToString()) - double.Parse(wellReader["X坐标"].ToString()));
                        double dySquared = (double.Parse(this.pReader["Y坐标"].ToString()) - double.Parse(wellReader["Y坐标"].ToString())) * (double.Parse(this.pReader["Y坐标"].ToString()) - double.Parse(wellReader["Y坐标"].ToString()));
                        // This is the straight-line distance between the two points. For example,
                        // (0,0) against (30,40) gives 50, which is inside the range and not
                        // reported; (0,0) against (5,0) gives 5 and is reported.
                        double distance = Math.Sqrt(dxSquared + dySquared);
                        // Distances from 20 to 100 inclusive are accepted. The long literals are
                        // promoted to double for the comparison.
                        if (distance < 20L || distance > 100L)
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value;
                            this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                        }
                    }
                    // The inner reader and command are closed on every iteration, including when
                    // no match was found, before the outer reader advances.
                    wellReader.Close();
                    wellReader = null;
                    wellCommand.Dispose();
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值的比较
        private void CheckFieldValueCompare()
        {
            try
            {
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out this.m_FieldType);
                // A row is reported when the field is greater than Parameter. Parameter is spliced
                // in as literal SQL, so it must be a number or expression valid in this position.
                // For example, with Parameter "5", a value of 6 is reported and a value of 5 is
                // not.
                this.strSql = "Select * from " + m_TableName + " where " + this.m_FieldName + " > " + this.m_Rule.Parameter + " AND " + this.m_FieldName + " is not null";
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值的等式
        private void CheckFieldValueCompareOthersSum()
        {
            string m_oldfield = this.m_Rule.Fields;
            string m_youxiao;
            m_youxiao = this.m_Rule.Parameter;

            try
            {
                // Fields must hold two column names as "A/B". With fewer parts, split[1] throws
                // and the catch shows the message; any parts after the second are ignored.
                string[] split = m_oldfield.Split('/');
                string m_leftcom = split[0];
                string m_rightcom = split[1];

                // A row is reported when A + B is below Parameter. For example, with Parameter
                // "10", A=3 and B=4 (sum 7) is reported, while A=6 and B=4 (sum 10) is not. If
                // either column is null, the sum is null, the comparison is not true, and the row
                // is skipped.
                strSql = "select * from " + this.m_TableName + " where " + m_leftcom + "+" + m_rightcom + " < " + m_youxiao;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        // This check records a fixed message rather than the offending values.
                        this.m_ErrInfo = "值错误";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = "值错误";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }

                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //校验字段值差值
        private void Checkfieldvaluediff()
        {
            string m_oldField = this.m_Rule.Fields;
            // Parameter is expected as "op1/op2". These splits run before the try, so text without
            // a slash throws IndexOutOfRangeException to the caller instead of reaching the
            // message box.
            string m_relatedFields_oper1 = this.m_Rule.Parameter.Split('/')[0];
            string m_relatedFields_oper2 = this.m_Rule.Parameter.Split('/')[1];
            string m_linkid = this.m_Rule.LinkIDs;
            string m_otherTableName;             

            // The related table name comes from replacing "POINT" with "LINE", for example
            // "WS_POINT" to "WS_LINE". The replacement is case-sensitive, and a name without
            // "POINT" stays unchanged.
            m_otherTableName = this.m_TableName.Replace("POINT", "LINE");
            try
            {
                string temp_field;
                // The checked field is resolved against this table, and the two operands against
                // the related table. The returned types are discarded.
                pDbUtil.ParseField(this.m_TableName, m_oldField, this.m_SysConn, this.m_PipeConn, out m_oldField, out temp_field);
                pDbUtil.ParseField(m_otherTableName, m_relatedFields_oper1, this.m_SysConn, this.m_PipeConn, out m_relatedFields_oper1, out temp_field);
                pDbUtil.ParseField(m_otherTableName, m_relatedFields_oper2, this.m_SysConn, this.m_PipeConn, out m_relatedFields_oper2, out temp_field);

                // The join pairs each row of this table with related rows whose LinkIDs column
                // equals its 管点编号. A pair is reported when field − op1 − op2 exceeds 0.001. For
                // example, 5.0 − 2.0 − 2.9 = 0.1 is reported, and 5.0 − 2.0 − 3.0 = 0 is not. A
                // negative difference is never reported.
                string sql = "select 管点编号,起点点号,终点点号," + m_oldField + "," + m_relatedFields_oper1 + "," + m_relatedFields_oper2 + " from " + this.m_TableName + "," + m_otherTableName + " where " + this.m_TableName + ".管点编号=" + m_otherTableName + "." + m_linkid + " and " + m_oldField
                    + "-" + m_relatedFields_oper1 + "-" + m_relatedFields_oper2 + ">0.001";
                this.pCmd = new OleDbCommand(sql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();

                while (this.pReader.Read())
                {
                    // Each reported pair gives one record, so a row joined to several related rows
                    // can produce several records.
                    this.m_Value = "等式不成立";
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value;
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value;
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        //检查字段取值另一个字段条件
        private void Checkfieldvalueotherfieldcondition()
        {
            string sqlStr = "";
            string oldField = this.m_Rule.Fields;
            string newCondition = this.m_Rule.Parameter;
            // Fields is a list of "column/list" items separated by '&'. Each list is written after
            // "in" unchanged, so it must carry its own parentheses. For example,
            // "A/('1','2')&B/(3)" becomes "A in ('1','2') and B in (3) and ".
            string[] oldField_arr = oldField.Split('&');
            int i;
            for (i = 0; i < oldField_arr.Length; i++)
            {
                string[] onlyField_relate_arr = oldField_arr[i].Split('/');
                string OnlyField = onlyField_relate_arr[0].Trim();
                string OnlyField_Value = onlyField_relate_arr[1].Trim();
                sqlStr = sqlStr + OnlyField + " in " + OnlyField_Value + " and ";
            }
            // Parameter completes the trailing "and". An empty Parameter leaves the statement
            // ending in "and", so ExecuteReader throws and the catch shows the message.
            sqlStr += newCondition;
            string mySql = "select * from " + this.m_TableName + " where " + sqlStr;

            //执行检查操作
            try
            {
                this.pCmd = new OleDbCommand(mySql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // The record message is the condition text itself plus the fixed suffix, not a
                    // value from the row.
                    this.m_Value = newCondition;
                    if (this.m_Rule.TypeValue == "1")
                    {
                        // For TypeValue "1", this check records no point number at all.
                        this.m_StartExpNO = "";
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo,"", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值另一个字段非空
        private void Checkfieldvalueotherfieldnotnull()
        {
            int i;
            string sqlStr = "";
            string oldField = this.m_Rule.Fields;
            // The filter prefix is built the same way as in the check above: every "column/list"
            // item becomes "column in list and ".
            string[] oldFields = oldField.Split('&');
            for (i = 0; i < oldFields.Length; i++)
            {
                string[] onlyFieldArr = oldFields[i].Split('/');
                string onlyField = onlyFieldArr[0].Trim();
                string onlyFieldValue = onlyFieldArr[1].Trim();
                sqlStr = sqlStr + onlyField + " in " + onlyFieldValue + " and ";
            }
            sqlStr += " (";

            string checkFields = this.m_Rule.Parameter;
            string[] Fields_arr = checkFields.Split('&');
            for (i = 0; i < Fields_arr.Length; i++)
            {
                // The two named columns get only the IsNull and IsEmpty tests. Every other column
                // additionally matches when it equals the empty string.
                if (Fields_arr[i].Trim() == "已用孔数" || Fields_arr[i].Trim() == "总孔数")
                {
                    sqlStr = sqlStr + " IsNull( " + Fields_arr[i].Trim() + ")=true or IsEmpty(" + Fields_arr[i].Trim() + ")=true or ";
                }
                else
                {
                    sqlStr = sqlStr + " IsNull( " + Fields_arr[i].Trim() + ")=true or IsEmpty(" + Fields_arr[i].Trim() + ")=true or "
                        + Fields_arr[i].Trim() + "='' or ";
                }
            }
            // This drops the final "or " (three characters) and closes the parenthesis. A row is
            // therefore reported when the filter holds and any listed field is missing.
            sqlStr = sqlStr.Substring(0, sqlStr.Length - 3) + ")";

            string mySql = "select * from " + this.m_TableName + " where " + sqlStr;
            try
            {
                this.pCmd = new OleDbCommand(mySql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // The error text comes from the rule's HelpInfo, so every record of this check
                    // carries the same message.
                    this.m_Value = this.m_Rule.HelpInfo;
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = "";
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value;
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value;
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值另一个字段为空
        private void Checkfieldvalueotherfieldnull()
        {
            int i;
            string sqlStr = "";
            string errFields = "";
            string oldField = this.m_Rule.Fields;
            string[] oldFields = oldField.Split('&');
            for (i = 0; i < oldFields.Length; i++)
            {
                string[] onlyFieldArr = oldFields[i].Split('/');
                string onlyField = onlyFieldArr[0].Trim();
                string onlyFieldValue = onlyFieldArr[1].Trim();
                sqlStr = sqlStr + onlyField + " in " + onlyFieldValue + " and ";
            }
            sqlStr += " (";

            string checkFields = this.m_Rule.Parameter;
            string[] Fields_arr = checkFields.Split('&');
            for (i = 0; i < Fields_arr.Length; i++)
            {
                if (Fields_arr[i].Trim() == "已用孔数" || Fields_arr[i].Trim() == "总孔数")
                {
                    // This is the mirror of the not-null check. The tests are joined with "and",
                    // so a row is reported only when every listed field holds a value.
                    sqlStr = sqlStr + " IsNull( " + Fields_arr[i].Trim() + ")=false and IsEmpty(" + Fields_arr[i].Trim() + ")=false and ";
                }
                else
                {
                    sqlStr = sqlStr + " IsNull( " + Fields_arr[i].Trim() + ")=false and IsEmpty(" + Fields_arr[i].Trim() + ")=false and "
                        + Fields_arr[i].Trim() + "<>'' and ";
                }
                // The listed names are collected for the message. For example, Parameter "A&B"
                // gives "A、B、", and the Substring below trims it to "A、B".
                errFields = errFields + Fields_arr[i].Trim() + "、";
            }
            errFields = errFields.Substring(0, errFields.Length - 1);
            // This drops the final "and " (four characters) before closing the parenthesis.
            sqlStr = sqlStr.Substring(0, sqlStr.Length - 4) + ")";
            string mySql = "select * from " + this.m_TableName + " where " + sqlStr;
            try
            {
                this.pCmd = new OleDbCommand(mySql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = errFields;
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = "";
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值另一个字段值
        private void Checkfieldvalueotherfieldvalue()
        {
            int i;
            string[] arr;
            string LeftField;
            string RightField;
            string sqlStr = "";
            string errFields = "";
            string oldField = this.m_Rule.Fields;
            string[] oldFields = oldField.Split('&');
            for (i = 0; i < oldFields.Length; i++)
            {
                string[] onlyFieldArr = oldFields[i].Split('/');
                string onlyField = onlyFieldArr[0].Trim();
                string onlyFieldValue = onlyFieldArr[1].Trim();
                sqlStr = sqlStr + onlyField + " in " + onlyFieldValue + " and ";
            }
            sqlStr += " (";

            string checkFields = this.m_Rule.Parameter;
            string[] Fields_arr = checkFields.Split('&');

            for (i = 0; i < Fields_arr.Length; i++)
            {
                // Each Parameter item "column/list" becomes "column not in list or ", so a row is
                // reported when any listed column lies outside its allowed list. Under SQL rules,
                // a null column makes "not in" unknown, so a null value alone does not report the
                // row.
                arr = Fields_arr[i].Split('/');
                LeftField = arr[0].Trim();
                RightField = arr[1].Trim();
                sqlStr = sqlStr + LeftField + " not in " + RightField + " or ";
                errFields = errFields + LeftField + "、";
            }
            // This trims the final "、" from the name list, as in the check above.
            errFields = errFields.Substring(0, errFields.Length - 1);
            // This drops the final "or " before closing the parenthesis.
            sqlStr = sqlStr.Substring(0, sqlStr.Length - 3) + ")";

            string mySql = "select * from " + this.m_TableName + " where " + sqlStr;
            try
            {
                this.pCmd = new OleDbCommand(mySql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = errFields;
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = "";
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查字段取值另一个字段是否为空的取值
        //old_field代表检查的字段，new_field代表检查的条件字段，LinkID代表检查的条件
        private void Checkfieldvalueotherisempty()
        {
            string prefix_str = "";
            string oldField = this.m_Rule.Fields;
            string newField = this.m_Rule.Parameter;
            // LinkIDs holds the values separated by '/'. Each value gets one ? placeholder; for
            // example, "a/b/c" gives "?,?,?".
            string[] LinkID = this.m_Rule.LinkIDs.Split('/');
            int i;
            for (i = 0; i < LinkID.Length; i++)
            {
                prefix_str = prefix_str + "?,";
            }
            // This removes the trailing comma. An empty LinkIDs still yields one part, so the list
            // becomes "?" bound to an empty string.
            prefix_str = prefix_str.Substring(0, prefix_str.Length - 1);
            // A row is reported when its Parameter column holds one of the listed values while its
            // Fields column is non-null and non-empty. For those values, the checked field is
            // expected to be empty.
            string mySql = "select * from " + this.m_TableName + " where " + newField + " in (" + prefix_str + ") and (IsNull(" + oldField + ")=false and IsEmpty(" + oldField + ")=false)";
            try
            {
                string temp_field;
                pDbUtil.ParseField(this.m_TableName, newField, this.m_SysConn, this.m_PipeConn, out newField, out temp_field);
                pDbUtil.ParseField(this.m_TableName, oldField, this.m_SysConn, this.m_PipeConn, out oldField, out temp_field);

                this.pCmd = new OleDbCommand(mySql, this.m_PipeConn);
                for (i = 0; i < LinkID.Length; i++)
                {
                    // The values are trimmed and bound in placeholder order. As with other OleDb
                    // commands here, the "@LinkID" names are only labels.
                    this.pCmd.Parameters.AddWithValue("@LinkID" + i, LinkID[i].Trim());
                }
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {                   
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    // The extra column records the checked field's name and its current value as
                    // "<field>值：<value>". The value is read using the name returned by ParseField.
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo,oldField + "值：" + this.pReader[oldField].ToString(), this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception pEx)
            {
                XtraMessageBox.Show(pEx.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
