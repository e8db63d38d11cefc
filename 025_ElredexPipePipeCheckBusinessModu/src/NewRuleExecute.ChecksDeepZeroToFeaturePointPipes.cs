using System;
using System.Collections;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using System.Data;
using System.Data.OleDb;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class NewRuleExecute
    {
        /// <summary>
        /// Flags points or lines whose start or end depth is zero, except at points excluded by the
        /// Parameter filters. Any error ends the check silently, and later rows are not reported.
        /// </summary>
        public void CheckDeepZeroByOtherValues()
        {
            string str = this.m_Rule.Fields;
            string str2 = this.m_Rule.Parameter;
            ArrayList list = new ArrayList();
            string str3 = "";
            try
            {
                // Parameter is a list of "field/value" pairs joined by "&". Each pair becomes a
                // "field <> 'value'" filter, so a point is checked only when it matches none of
                // the listed values.
                foreach (string str4 in str2.Split(new char[] { '&' }))
                {
                    string[] strArray = str4.Split(new char[] { '/' });
                    if (strArray[0] == "附属物")
                    {
                        str3 = str3 + " " + strArray[0] + "<>'" + strArray[1].Replace("'", "''") + "' and";
                    }
                    else
                    {
                        str3 = str3 + " " + strArray[0] + "<>'" + strArray[1].Replace("'", "''") + "' and";
                    }
                }
                // Cuts off the final "and", leaving a trailing space. Each part of Parameter must
                // be "field/value": a part with no "/" makes strArray[1] throw, and the empty
                // catch below then drops the whole rule without a message.
                str3 = str3.Substring(0, str3.Length - 3);
                // Joins points to every line that starts or ends at them with zero depth at that
                // end. A point on two such lines comes back once per line, so type "1" removes
                // repeats itself.
                this.strSql = string.Concat(new object[] { 
                    "Select distinct p.", this.m_Field_ExpNO, " ,l.", this.m_Field_SPoint, ",l.", this.m_Field_EPoint, ",l.", "S_Deep", ",l.", "E_Deep", " from ", this.m_Pipe.Name, "管点 as p,", this.m_Pipe.Name, "管线 as l where  ( (l.", this.m_Field_SPoint, " = p.", this.m_Field_ExpNO, 
                    " and l.", "S_Deep", "=0)  or (l.", this.m_Field_EPoint, " = p.", this.m_Field_ExpNO, " and l.", "E_Deep", "=0)) and ", str3, " order by p.", this.m_Field_ExpNO
                 });
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = "埋深错误";
                        // Rows are ordered by point number, but a point can still appear once per
                        // offending line. The list keeps the first row for each point and skips
                        // later ones.
                        if (list.Contains(this.m_StartExpNO))
                        {
                            continue;
                        }
                        list.Add(this.m_StartExpNO);
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = "埋深错误";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
                list.Clear();
                list = null;
            }
            catch (Exception)
            {
            }
        }

        //要素逻辑一致性要求 检查两字段的差值是否超过设定值
        private void CheckDifference()
        {
            try
            {
                string str;
                string str2;
                string str6;
                string str7;
                // Fields must hold two names as "a/b". With only one name, GetValue(1) throws, and
                // the error is shown as a configuration error.
                string[] strArray = this.m_Rule.Fields.Split(new char[] { '/' });
                string str4 = strArray.GetValue(0).ToString();
                string str5 = strArray.GetValue(1).ToString();
                this.pDbUtil.ParseField(this.m_TableName, str4, this.m_SysConn, this.m_PipeConn, out str6, out str);
                this.pDbUtil.ParseField(this.m_TableName, str5, this.m_SysConn, this.m_PipeConn, out str7, out str2);
                // Reports rows where |a - b| is greater than Parameter; "diff" keeps its sign. For
                // example, 1.8 and 1.2 with Parameter 0.5 give diff 0.6, which is reported. A
                // difference equal to the limit is not reported. double.Parse uses the current
                // culture, so the decimal separator must match it.
                this.strSql = string.Concat(new object[] { "Select *, ", str6, " - ", str7, " as diff from ", this.m_TableName, " where abs(", str6, " - ", str7, ") > ", double.Parse(this.m_Rule.Parameter) });
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader["diff"].ToString();

                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  大于限定值";
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  大于限定值";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //流向是否合法
        private void CheckDraingeDirectionBetweenTwoPoints()
        {
            bool flag = false;
            try
            {
                this.m_FieldName = "流向";
                string str = "起点埋深";
                string str2 = "终点埋深";
                // Tolerance in the same units as elevation and depth. A parse failure ends the
                // whole check silently.
                double e = double.Parse(this.m_Rule.Parameter);

                PipePointColl pp = new PipePointColl();
                string tablename = this.m_Pipe.Code + "POINT";
                pp.Fill(tablename, this.m_PipeConn);
                // With no points loaded, no lines are checked and nothing is reported.
                if (pp.Count != 0)
                {
                    this.strSql = "Select * from " + this.m_TableName;
                    this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                    this.pReader = this.pCmd.ExecuteReader();
                    while (this.pReader.Read())
                    {
                        flag = false;
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        string str4 = this.pReader[this.m_FieldName].ToString();
                        // An empty or non-numeric depth marks only this line as possibly illegal.
                        double num2;
                        double num3;
                        bool flag2 = double.TryParse(this.pReader[str].ToString(), out num2) & double.TryParse(this.pReader[str2].ToString(), out num3);

                        PipePoint startpipepoint = pp.Find(this.m_StartExpNO);
                        PipePoint endpipepoint = pp.Find(this.m_EndExpNO);
                        // A line whose start or end point is not in the point table is reported as
                        // well.
                        if (startpipepoint == null || endpipepoint == null || !flag2)
                        {
                            flag = true;
                        }
                        else if (str4 == "0")
                        {
                            // Flow "0" runs from start to end. Bottom elevation is point z minus
                            // depth. If the start bottom is lower than the end bottom by more than
                            // e, the line is flagged. Example: start 10 - 2 = 8, end 10 - 1.5 =
                            // 8.5, 8 - 8.5 = -0.5 < -0.2, so it is flagged.
                            if (startpipepoint.z - num2 - (endpipepoint.z - num3) < -e)
                            {
                                flag = true;
                            }
                        }
                        else
                            if (endpipepoint.z - num3 - (startpipepoint.z - num2) < -e)
                            {
                                flag = true;
                            }
                        if (flag)
                        {
                            this.m_RecordSet.Add(this.m_Rule.ID,
                                                 this.m_Rule.Description,
                                                 this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")",
                                                 this.m_StartExpNO, 
                                                 this.m_EndExpNO, 
                                                 "流向可能非法", 
                                                 "", 
                                                 this.m_Rule.TypeValue, true);
                        }
                    }
                    this.pReader.Close();
                    this.pReader = null;
                    this.pCmd.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        //要素逻辑一致性要求  检查和设置的值是否一致
        private void CheckEqual()
        {
            try
            {
                // Fields is resolved to the real column name and its type before the query is
                // built.
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out this.m_FieldType);
                // Text and date fields are compared as quoted literals with quotes doubled. Every
                // other type needs a numeric Parameter, or double.Parse throws.
                if ((this.m_FieldType == "System.String") || (this.m_FieldType == "System.DateTime"))
                {
                    this.strSql = "Select * from " + this.m_TableName + " where " + this.m_FieldName + " <> '" + (this.m_Rule.Parameter ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    this.strSql = "Select * from " + this.m_TableName + " where " + this.m_FieldName + " <> " + double.Parse(this.m_Rule.Parameter);
                }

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
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  实体间无重复  检查某字段的值是否唯一
        private void CheckExclusive()
        {
            try
            {

                this.m_FieldName = this.m_Rule.Fields; //根据规则获取检查字段名
                this.pCmd = new OleDbCommand("Select * from " + this.m_TableName, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();

                ArrayList pFieldValues = new ArrayList(); //检查字段的集合

                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    // The first row with a value is kept and every later row with that value is
                    // reported. Empty and null values both become "" and so count as duplicates of
                    // each other. Contains is a linear search, so time grows with the square of
                    // the row count.
                    if (!pFieldValues.Contains(this.m_Value))
                    {
                        pFieldValues.Add(this.m_Value);
                    }
                    else
                    {
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value + "  已存在";
                        }
                        else if (this.m_Rule.TypeValue == "2")
                        {
                            this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                            this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                            this.m_ErrInfo = this.m_Value + "  已存在";
                        }
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  实体间无重复  检查某字段的某个值在另一个字段中是否唯一
        private void CheckExclusiveByAnotherField()
        {
            try
            {
                string str;
                string str2;
                string str3;
                // Fields names the grouping column and Parameter the column that must be unique
                // within each group.
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out str3, out str);
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Parameter, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out str2);

                ArrayList list = new ArrayList();
                this.pCmd = new OleDbCommand("Select * from " + this.m_TableName, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // First pass collects the distinct group values; the second pass runs one
                    // query per group.
                    this.m_Value = this.pReader[str3].ToString();
                    if (!list.Contains(this.m_Value))
                    {
                        list.Add(this.m_Value);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

                for (int i = 0; i < list.Count; i++)
                {
                    if ((str == "System.String") || (str == "System.DateTime"))
                    {
                        this.strSql = "Select * from " + this.m_TableName + " where " + str3 + " = '" + list[i].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        // Numeric groups go through ToString and then double.Parse. A null group
                        // value becomes "" and throws, which ends the check.
                        this.strSql = "Select * from " + this.m_TableName + " where " + str3 + " = " + double.Parse(list[i].ToString());
                    }

                    // A fresh list per group, so the same value in different groups is not
                    // reported.
                    ArrayList list2 = new ArrayList();
                    this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                    this.pReader = this.pCmd.ExecuteReader();
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        if (!list2.Contains(this.m_Value))
                        {
                            list2.Add(this.m_Value);
                        }
                        else
                        {
                            if (this.m_Rule.TypeValue == "1")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                                this.m_EndExpNO = "";
                                this.m_ErrInfo = this.m_Value + "  已存在";
                            }
                            else if (this.m_Rule.TypeValue == "2")
                            {
                                this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                                this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                                this.m_ErrInfo = this.m_Value + "  已存在";
                            }
                            this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                        }
                    }
                    this.pReader.Close();
                    this.pReader = null;
                    this.pCmd.Dispose();
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  检查修点间位置关系
        private void CheckExplorePointExclusive()
        {
            try
            {
                string str = "";
                PipePointColl coll = new PipePointColl();
                PipePointColl coll2 = new PipePointColl();
                coll2.Fill(this.m_TableName, this.m_PipeConn);
                // Points are compared against those already accepted. The first of a matching pair
                // is kept, and the later one is reported with the matched point in the extra
                // column that Contains fills in.
                foreach (PipePoint point in coll2)
                {
                    if (!coll.Contains(point, out str))
                    {
                        coll.Add(point);
                    }
                    else
                    {
                        this.m_ErrInfo = "可能存在重复点";
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", point.ExpNO, "", this.m_ErrInfo, str, this.m_Rule.TypeValue, true);
                    }
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  变径/变材检查
        private void CheckFeatureChange()
        {
            bool flag = false;
            string str = "";
            string str2 = "";
            string str3 = "";
            ArrayList list = null;
            ArrayList list2 = null;
            ArrayList list3 = null;
            try
            {
                // Only "管径" and "材质" set the feature prefix. With any other Fields, str2 stays
                // empty and the LIKE '%' matches every point feature.
                if (this.m_Rule.Fields == "管径")
                {
                    str2 = "变径";
                    str3 = "管径";
                }
                else if (this.m_Rule.Fields == "材质")
                {
                    str2 = "变材";
                    str3 = "材质";
                }

                string strFields = this.m_Rule.Fields;
                this.m_FieldName = "特征";
                // One row per point and connected line, ordered by point number, so all rows for a
                // point arrive together and can be grouped by comparing with the previous number.
                this.strSql = "Select p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",l." + this.m_Field_SPoint + ",l." + this.m_Field_EPoint + ",l." + strFields + " from " + this.m_Pipe.Code + "POINT as p," + this.m_Pipe.Code + "LINE as l where p." + this.m_FieldName + " like '" + str2 + "%' and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") order by p." + this.m_Field_ExpNO;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_ErrInfo = "";
                    this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                    // A new point number closes the previous group. Its finding is reported under
                    // str, the previous number, before str moves on.
                    if (str != this.m_StartExpNO)
                    {
                        if (list3 != null)
                        {
                            string str5 = list[0].ToString() + " " + list2[0].ToString();
                            // A change point joined to fewer than two lines is reported, with the
                            // start and end points of the single line.
                            if (list3.Count < 2)
                            {
                                this.m_ErrInfo = "只找到1条管线" + str5;
                            }
                            else
                            {
                                flag = false;
                                for (int i = 1; i < list3.Count; i++)
                                {
                                    // Values are compared with Equals on the boxed database
                                    // values, so a type mismatch counts as a difference. The group
                                    // is reported only when every neighbour is equal.
                                    flag |= !list3[i - 1].Equals(list3[i]);
                                    str5 = str5 + "," + list[i].ToString() + "-" + list2[i].ToString();
                                }
                                if (!flag)
                                {
                                    this.m_ErrInfo = str3 + "相同";
                                }
                            }
                            list3.Clear();
                            list.Clear();
                            list2.Clear();
                        }
                        // Starts the lists for the new point with the current row, so that row is
                        // included in its own group.
                        list = new ArrayList();
                        list.Add(this.pReader[this.m_Field_SPoint]);
                        list2 = new ArrayList();
                        list2.Add(this.pReader[this.m_Field_EPoint]);
                        list3 = new ArrayList();
                        list3.Add(this.pReader[strFields]);
                    }
                    else
                    {
                        list.Add(this.pReader[this.m_Field_SPoint]);
                        list2.Add(this.pReader[this.m_Field_EPoint]);
                        list3.Add(this.pReader[strFields]);
                    }
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", str, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                    str = this.m_StartExpNO;
                }
                // The last group has no following row to close it, so it is evaluated here after
                // the loop. list3 is null only when the query returned no rows.
                if (list3 != null)
                {
                    string str6 = list[0].ToString() + " " + list2[0].ToString();
                    if (list3.Count < 2)
                    {
                        this.m_ErrInfo = "只找到1条管线" + str6;
                    }
                    else
                    {
                        flag = false;
                        for (int j = 1; j < list3.Count; j++)
                        {
                            flag |= !list3[j - 1].Equals(list3[j]);
                            str6 = str6 + "," + list[j].ToString() + "-" + list2[j].ToString();
                        }
                        if (!flag)
                        {
                            this.m_ErrInfo = str3 + "相同";
                        }
                    }
                    list3.Clear();
                    list.Clear();
                    list2.Clear();
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", str, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, str2 + "检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        //要素逻辑一致性要求  检查 要素代码 和 规格参数默认值
        private void Checkfeaturecode()
        {
            // Fields names the coded column; Parameter lists the allowed codes joined by "/".
            string temp1 = this.m_Rule.Fields; //检查对象

            string str2 = ""; //要素代码
            string[] strArray = this.m_Rule.Parameter.Split(new char[] { '/' }); //获取要素代码
            for (int i = 0; i < strArray.Length; i++)
            {
                str2 = str2 + "'" + strArray[i].Trim().Replace("'", "''") + "',";
            }
            // Removes the trailing comma. An empty Parameter still yields one item, '', so the IN
            // list is never empty.
            str2 = str2.Substring(0, str2.Length - 1);//去掉最后一个","
            try
            {
                string pFieldType;
                this.pDbUtil.ParseField(this.m_TableName, temp1, this.m_SysConn, this.m_PipeConn, out temp1, out pFieldType);
                DataTable table = new DataTable();
                // Only non-empty rows whose value is in the configured list are checked.
                string sql = "Select Exp_No, " + temp1 + ",S_CODE from " + this.m_TableName + " where IsNull(" + temp1 + ")=false and IsEmpty(" + temp1 + ")=false and " + temp1 + "<>'' and " + temp1 + " in (" + str2 + ")";
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, this.m_PipeConn);
                adapter.Fill(table);
                DataTable table2 = new DataTable();

                //附属物
                if (temp1.Trim() == "附属物")
                {
                    sql = "Select " + temp1 + ",要素代码 from 管点要素代码一致性_附属物 where 图层名称='" + (this.m_Pipe.m_DataSet ?? "").Replace("'", "''") + "'";
                    adapter = new OleDbDataAdapter(sql, this.m_SysConn);
                }
                else if (temp1 == "特征")
                {
                    sql = "Select " + temp1 + ",要素代码 from 管点要素代码一致性_特征 where 图层名称='" + (this.m_Pipe.m_DataSet ?? "").Replace("'", "''") + "'";
                    adapter = new OleDbDataAdapter(sql, this.m_SysConn);
                }
                string str4 = "";
                adapter.Fill(table2);
                for (int j = 0; j < table2.Rows.Count; j++)
                {
                    // Builds one string of "value/code" pairs joined by "、", used below for
                    // substring matching.
                    str4 = str4 + table2.Rows[j][temp1].ToString() + "/" + table2.Rows[j]["要素代码"].ToString() + "、";
                }
                string str5 = str4.Substring(0, str4.Length);
                for (int k = 0; k < table.Rows.Count; k++)
                {
                    // Matching is by substring, so a pair contained inside a longer pair also
                    // counts as found.
                    if (!str5.Contains(table.Rows[k][temp1].ToString().Trim() + "/" + table.Rows[k]["S_CODE"].ToString().Trim()))
                    {
                        this.m_Value = this.m_Rule.HelpInfo;
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = table.Rows[k]["Exp_No"].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value;
                        }
                        else if (this.m_Rule.TypeValue == "2")
                        {
                            this.m_StartExpNO = "";
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value;
                        }
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  变深点检查
        public void CheckFeatureDeepChange()
        {
            bool flag = false;
            string str = "";
            string str2 = "";
            string str3 = "";
            ArrayList list = null;
            ArrayList list2 = null;
            ArrayList list3 = null;
            string linkIDs = this.m_Rule.LinkIDs;
            try
            {
                // LinkIDs must be "field/pattern". The field is matched with LIKE against the
                // pattern, with quotes doubled; a missing "/" throws and ends the check with a message.
                str3 = linkIDs.Split(new char[] { '/' })[0];
                str2 = linkIDs.Split(new char[] { '/' })[1];
                this.m_FieldName = this.m_Rule.Fields;
                string str6 = "S_Deep";
                string str7 = "E_Deep";
                // Rows are ordered by point number so that each point's lines arrive as one
                // consecutive group.
                this.strSql = "Select distinct p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",l." + this.m_Field_SPoint + ",l." + this.m_Field_EPoint + ",l." + str6 + " ,l." + str7 + " from " + this.m_Pipe.Name + "管点 as p," + this.m_Pipe.Name + "管线 as l where p." + str3 + " like '" + str2.Replace("'", "''") + "' and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") order by p." + this.m_Field_ExpNO;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_ErrInfo = "";
                    this.m_ExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                    this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                    this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                    if (str != this.m_ExpNO)
                    {
                        if (list3 != null)
                        {
                            string str8 = list[0].ToString() + " " + list2[0].ToString();
                            if (list3.Count < 2)
                            {
                                this.m_ErrInfo = "只找到1条管线" + str8;
                            }
                            else
                            {
                                flag = false;
                                for (int i = 1; i < list3.Count; i++)
                                {
                                    // A null or non-numeric depth makes double.Parse throw, which
                                    // ends the whole check with a message.
                                    double num2 = double.Parse(list3[i - 1].ToString()) - double.Parse(list3[i].ToString());
                                    // Depths within 0.001 are treated as equal. For example, 1.2
                                    // and 1.2005 count as the same, but 1.2 and 1.202 do not.
                                    flag |= Math.Abs(num2) >= 0.001;
                                    str8 = str8 + "," + list[i].ToString() + "-" + list2[i].ToString();
                                }
                                if (!flag)
                                {
                                    // A depth-change point whose neighbouring depths are all equal
                                    // is reported.
                                    this.m_ErrInfo = "变深点 深度相同";
                                }
                            }
                            list3.Clear();
                            list.Clear();
                            list2.Clear();
                        }
                        list = new ArrayList();
                        list.Add(this.pReader[this.m_Field_SPoint]);
                        list2 = new ArrayList();
                        list2.Add(this.pReader[this.m_Field_EPoint]);
                        list3 = new ArrayList();
                        // Takes the depth at the line end that touches this point: S_Deep when the
                        // point is the line start, otherwise E_Deep.
                        if (this.m_ExpNO == this.m_StartExpNO)
                        {
                            list3.Add(this.pReader[str6]);
                        }
                        else
                        {
                            list3.Add(this.pReader[str7]);
                        }
                    }
                    else
                    {
                        list.Add(this.pReader[this.m_Field_SPoint]);
                        list2.Add(this.pReader[this.m_Field_EPoint]);
                        if (this.m_ExpNO == this.m_StartExpNO)
                        {
                            list3.Add(this.pReader[str6]);
                        }
                        else
                        {
                            list3.Add(this.pReader[str7]);
                        }
                    }
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", str, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                    str = this.m_ExpNO;
                }
                // Evaluates the final group, which the loop never closes. list3 is null only when
                // no rows came back.
                if (list3 != null)
                {
                    string str9 = list[0].ToString() + " " + list2[0].ToString();
                    if (list3.Count < 2)
                    {
                        this.m_ErrInfo = "只找到1条管线" + str9;
                    }
                    else
                    {
                        flag = false;
                        for (int j = 1; j < list3.Count; j++)
                        {
                            double num4 = double.Parse(list3[j - 1].ToString()) - double.Parse(list3[j].ToString());
                            flag |= Math.Abs(num4) >= 0.001;
                            str9 = str9 + "," + list[j].ToString() + "-" + list2[j].ToString();
                        }
                        if (!flag)
                        {
                            this.m_ErrInfo = "变深点 深度相同";
                        }
                    }
                    list3.Clear();
                    list.Clear();
                    list2.Clear();
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", str, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //检查特征符与管线数量
        private void CheckFeaturePointPipes()
        {
            Util util = new Util();
            try
            {
                this.m_FieldName = "特征";
                // Only points whose feature starts with one of the four listed characters are
                // checked. The number of lines touching each point is counted per point and
                // feature.
                this.strSql = "Select p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",count(*) as PipeCount from " + this.m_Pipe.Code + "POINT as p," + this.m_Pipe.Code + "LINE as l where left(p." + this.m_FieldName + ",1) in ('三','四','五','六') and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") group by p." + this.m_Field_ExpNO + ",p." + this.m_FieldName;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    // PipeCount comes from count(*) and is always a whole number of at least 1 for
                    // a returned point.
                    int num = int.Parse(this.pReader["PipeCount"].ToString());
                    // The first character of the feature is converted to a number and must equal
                    // the number of connected lines; any difference is reported with the actual
                    // count.
                    if (util.ConvertToNumber(this.m_Value.Substring(0, 1)) != num)
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = "此端点为" + this.m_Value + ",但对应了" + num + "条管线";
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        } // end of class 
} // end of namespace
