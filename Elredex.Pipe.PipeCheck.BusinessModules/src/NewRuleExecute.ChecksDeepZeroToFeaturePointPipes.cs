/*
 * Runs configured data-quality rules over pipe point and line tables through m_PipeConn and
 * appends each finding to m_RecordSet. Most checks read the current rule's Fields, Parameter,
 * LinkIDs and TypeValue, build SQL into strSql, run it through the shared pCmd and pReader fields,
 * and turn rows into records. TypeValue "1" usually reports a point by its number, and "2" reports
 * a line by its start and end numbers. Shared fields such as m_StartExpNO, m_ErrInfo, m_Value and
 * m_FieldName are overwritten row by row, so checks run one at a time. Most checks catch any
 * exception and show its message, and records already added stay.
 */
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
        /// Parameter filters. Any error ends the check with its message, and later rows are not reported.
        /// </summary>
        public void CheckDeepZeroByOtherValues()
        {
            string fields = this.m_Rule.Fields;
            string parameter = this.m_Rule.Parameter;
            // Holds point numbers already reported under TypeValue "1". A point joined to several
            // zero-depth lines then yields one record rather than one per line.
            ArrayList reportedPoints = new ArrayList();
            string exclusionFilter = "";
            try
            {
                // Parameter is a list of "field/value" parts joined by '&'. Each part adds
                // "field<>'value' and", with single quotes in the value doubled. The field name
                // goes into the SQL as written. Example: "A/x&B/y" builds " A<>'x' and B<>'y'
                // and", which the Substring below cuts to " A<>'x' and B<>'y' ".
                foreach (string pair in parameter.Split(new char[] { '&' }))
                {
                    string[] pairParts = pair.Split(new char[] { '/' });
                    if (pairParts[0] == "附属物")
                    {
                        exclusionFilter = exclusionFilter + " " + pairParts[0] + "<>'" + pairParts[1].Replace("'", "''") + "' and";
                    }
                    else
                    {
                        exclusionFilter = exclusionFilter + " " + pairParts[0] + "<>'" + pairParts[1].Replace("'", "''") + "' and";
                    }
                }
                // Cuts off the final "and", leaving a trailing space. Each part of Parameter must
                // be "field/value": a part with no "/" makes pairParts[1] throw, and the catch
                // below then shows the error as a configuration error.
                exclusionFilter = exclusionFilter.Substring(0, exclusionFilter.Length - 3);
                // Joins the point and line tables named from m_Pipe.Name. A point matches when a
                // line starts there with S_Deep 0 or ends there with E_Deep 0. The exclusion
                // columns carry no p. or l. prefix. Rows are distinct and sorted by point number,
                // but one point can still come back once for each matching line.
                this.strSql = string.Concat(new object[] { 
                    "Select distinct p.", this.m_Field_ExpNO, " ,l.", this.m_Field_SPoint, ",l.", this.m_Field_EPoint, ",l.", "S_Deep", ",l.", "E_Deep", " from ", this.m_Pipe.Name, "管点 as p,", this.m_Pipe.Name, "管线 as l where  ( (l.", this.m_Field_SPoint, " = p.", this.m_Field_ExpNO, 
                    " and l.", "S_Deep", "=0)  or (l.", this.m_Field_EPoint, " = p.", this.m_Field_ExpNO, " and l.", "E_Deep", "=0)) and ", exclusionFilter, " order by p.", this.m_Field_ExpNO
                 });
                // pCmd and pReader are class fields that the other checks here also assign. They
                // hold this query until the close after the loop.
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    if (this.m_Rule.TypeValue == "1")
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = "埋深错误";
                        // This skip also skips m_RecordSet.Add, and that is what limits a point to
                        // one record.
                        if (reportedPoints.Contains(this.m_StartExpNO))
                        {
                            continue;
                        }
                        reportedPoints.Add(this.m_StartExpNO);
                    }
                    else if (this.m_Rule.TypeValue == "2")
                    {
                        // Lines are not deduplicated here. A line with both depths zero matches
                        // once through its start point and once through its end point, so it is
                        // reported twice.
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        this.m_ErrInfo = "埋深错误";
                    }
                    this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
                reportedPoints.Clear();
                reportedPoints = null;
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求 检查两字段的差值是否超过设定值
        private void CheckDifference()
        {
            try
            {
                string firstFieldType;
                string secondFieldType;
                string firstColumn;
                string secondColumn;
                // Fields must hold two names separated by '/'. With no '/', GetValue(1) throws and
                // the check ends with the message. Any parts after the second are ignored.
                string[] fieldNames = this.m_Rule.Fields.Split(new char[] { '/' });
                string firstField = fieldNames.GetValue(0).ToString();
                string secondField = fieldNames.GetValue(1).ToString();
                // ParseField resolves each configured name into a column of m_TableName, using the
                // system connection as well as the pipe one. The query needs only the resolved
                // column names.
                this.pDbUtil.ParseField(this.m_TableName, firstField, this.m_SysConn, this.m_PipeConn, out firstColumn, out firstFieldType);
                this.pDbUtil.ParseField(this.m_TableName, secondField, this.m_SysConn, this.m_PipeConn, out secondColumn, out secondFieldType);
                // diff is first minus second and keeps its sign, while the filter uses its
                // absolute value. A row is reported only when the gap is strictly greater than
                // Parameter. Example: 2.5 and 1.5 with Parameter 0.5 give diff 1, which is
                // reported. With Parameter 1, 1.5 and 2.5 give diff -1, which is not reported
                // because 1 is not greater than 1. A Parameter that double.Parse rejects ends the
                // check.
                this.strSql = string.Concat(new object[] { "Select *, ", firstColumn, " - ", secondColumn, " as diff from ", this.m_TableName, " where abs(", firstColumn, " - ", secondColumn, ") > ", double.Parse(this.m_Rule.Parameter) });
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // The message text is the signed diff, so a negative number can appear in the
                    // report.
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
            // Reset for each line at the top of the loop. It is set when a line cannot be
            // evaluated or when its inverts run against the stored flow.
            bool isSuspect = false;
            try
            {
                // Column names in this check are fixed here rather than taken from the rule's
                // Fields.
                this.m_FieldName = "流向";
                string startDepthField = "起点埋深";
                string endDepthField = "终点埋深";
                // Tolerance in the same units as elevation and depth. A parse failure ends the
                // whole check with its message.
                double e = double.Parse(this.m_Rule.Parameter);

                // Loads the points of the table named by m_Pipe.Code plus "POINT", not
                // m_TableName, so that each line's end points can be looked up by number. The null
                // test below treats a missing lookup result as an unknown point.
                PipePointColl pp = new PipePointColl();
                string tablename = this.m_Pipe.Code + "POINT";
                pp.Fill(tablename, this.m_PipeConn);
                // When no points are loaded, the lines are not read at all and the check adds no
                // records.
                if (pp.Count != 0)
                {
                    // Reads every row of m_TableName. The table needs the start and end number
                    // columns, the flow column and both depth columns; a missing column throws and
                    // ends the check.
                    this.strSql = "Select * from " + this.m_TableName;
                    this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                    this.pReader = this.pCmd.ExecuteReader();
                    while (this.pReader.Read())
                    {
                        isSuspect = false;
                        this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                        this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                        string flowDirection = this.pReader[this.m_FieldName].ToString();
                        // An empty or non-numeric depth marks only this line as possibly illegal.
                        double startDepth;
                        double endDepth;
                        // The non-short-circuit & runs both TryParse calls, so the compiler sees
                        // both out values as assigned. With &&, endDepth would not count as
                        // assigned where it is used below.
                        bool depthsParsed = double.TryParse(this.pReader[startDepthField].ToString(), out startDepth) & double.TryParse(this.pReader[endDepthField].ToString(), out endDepth);

                        PipePoint startpipepoint = pp.Find(this.m_StartExpNO);
                        PipePoint endpipepoint = pp.Find(this.m_EndExpNO);
                        // A line is flagged when either end point is missing from the loaded
                        // points or a depth did not parse. The invert comparisons are then
                        // skipped.
                        if (startpipepoint == null || endpipepoint == null || !depthsParsed)
                        {
                            isSuspect = true;
                        }
                        else if (flowDirection == "0")
                        {
                            // The invert level is point elevation z minus depth. With flow "0",
                            // the line is flagged when its start invert lies lower than its end
                            // invert by more than e. Example with e 0.1: start z 10 and depth 2
                            // give 8, end z 9.5 and depth 1 give 8.5, and 8 - 8.5 = -0.5 < -0.1,
                            // so the line is flagged.
                            if (startpipepoint.z - startDepth - (endpipepoint.z - endDepth) < -e)
                            {
                                isSuspect = true;
                            }
                        }
                        else
                            if (endpipepoint.z - endDepth - (startpipepoint.z - startDepth) < -e)
                            {
                                // Any flow value other than "0", empty text included, flags the
                                // line when its end invert lies lower than its start invert by
                                // more than e.
                                isSuspect = true;
                            }
                        if (isSuspect)
                        {
                            // Records each flagged line by its two end numbers with a fixed
                            // message, whatever TypeValue is.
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
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //要素逻辑一致性要求  检查和设置的值是否一致
        private void CheckEqual()
        {
            try
            {
                // ParseField writes the resolved column name and its .NET type name into the
                // shared fields m_FieldName and m_FieldType. The type test and the reads below
                // depend on them.
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out this.m_FieldType);
                // String and DateTime columns are compared with Parameter as a quoted literal with
                // quotes doubled, and a null Parameter becomes ''. Other types use
                // double.Parse(Parameter), which throws on null or non-numeric text and ends the
                // check. Under SQL's three-valued logic, a null field value makes "<>" unknown, so
                // rows with nulls are not returned.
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
                    // Reads the resolved column rather than the raw Fields text, so the value
                    // shown is from the column tested.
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

                // Fields is used as the column name directly, without ParseField, so it must
                // exactly name a column of m_TableName.
                this.m_FieldName = this.m_Rule.Fields; //根据规则获取检查字段名
                this.pCmd = new OleDbCommand("Select * from " + this.m_TableName, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();

                // Holds each distinct value seen so far. Contains is a linear scan, so the cost of
                // the check grows with the square of the row count.
                ArrayList pFieldValues = new ArrayList(); //检查字段的集合

                while (this.pReader.Read())
                {
                    // DBNull turns into an empty string, so null and empty values all count as one
                    // value, and each one after the first is reported.
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    // Only repeats are reported, and the first row with a value passes silently.
                    // Example: values A, B, A, A report the third and fourth rows.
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
                string groupFieldType;
                string checkedFieldType;
                string groupColumn;
                // Fields names the grouping column and Parameter names the column that must be
                // unique within each group. ParseField resolves both, writing the second into the
                // shared m_FieldName.
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Fields, this.m_SysConn, this.m_PipeConn, out groupColumn, out groupFieldType);
                this.pDbUtil.ParseField(this.m_TableName, this.m_Rule.Parameter, this.m_SysConn, this.m_PipeConn, out this.m_FieldName, out checkedFieldType);

                // The first pass collects the distinct grouping values. Its reader is closed
                // before the per-group queries reuse pCmd and pReader.
                ArrayList groupValues = new ArrayList();
                this.pCmd = new OleDbCommand("Select * from " + this.m_TableName, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[groupColumn].ToString();
                    if (!groupValues.Contains(this.m_Value))
                    {
                        groupValues.Add(this.m_Value);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();

                // The second pass runs one query per group and reports repeats of the checked
                // column within it. Example: a group whose rows hold 5, 5, 7 reports the second 5,
                // and the same 5 in another group does not count as a repeat.
                for (int i = 0; i < groupValues.Count; i++)
                {
                    // Text and date groups are matched as quoted literals. A null group value was
                    // stored as "", which matches only empty text and not null rows. In a numeric
                    // group, that "" makes double.Parse throw and ends the check.
                    if ((groupFieldType == "System.String") || (groupFieldType == "System.DateTime"))
                    {
                        this.strSql = "Select * from " + this.m_TableName + " where " + groupColumn + " = '" + groupValues[i].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        this.strSql = "Select * from " + this.m_TableName + " where " + groupColumn + " = " + double.Parse(groupValues[i].ToString());
                    }

                    // Each group gets a new list, so uniqueness is judged only within the group.
                    ArrayList valuesInGroup = new ArrayList();
                    this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                    this.pReader = this.pCmd.ExecuteReader();
                    while (this.pReader.Read())
                    {
                        this.m_Value = this.pReader[this.m_FieldName].ToString();
                        if (!valuesInGroup.Contains(this.m_Value))
                        {
                            valuesInGroup.Add(this.m_Value);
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
                string matchedExpNo = "";
                // acceptedPoints grows with each point that matches no point before it.
                // tablePoints holds every point loaded from m_TableName.
                PipePointColl acceptedPoints = new PipePointColl();
                PipePointColl tablePoints = new PipePointColl();
                tablePoints.Fill(this.m_TableName, this.m_PipeConn);
                foreach (PipePoint point in tablePoints)
                {
                    // The match rule belongs to PipePointColl.Contains, which also gives the
                    // number of the accepted point that matched. The first point of a matching
                    // pair is kept and the later one is reported, so load order decides which
                    // number appears.
                    if (!acceptedPoints.Contains(point, out matchedExpNo))
                    {
                        acceptedPoints.Add(point);
                    }
                    else
                    {
                        this.m_ErrInfo = "可能存在重复点";
                        // Reports the later point's number, with the matched number in the slot
                        // that other checks fill with an empty string. TypeValue is passed on but
                        // does not choose the fields here.
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", point.ExpNO, "", this.m_ErrInfo, matchedExpNo, this.m_Rule.TypeValue, true);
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
            // Holds group state for one point at a time. previousExpNo is the point being
            // collected, and the three lists keep each attached line's start number, end number
            // and compared value at the same index.
            bool anyDifferent = false;
            string previousExpNo = "";
            string featurePrefix = "";
            string changedProperty = "";
            ArrayList startPoints = null;
            ArrayList endPoints = null;
            ArrayList fieldValues = null;
            try
            {
                // Only "管径" and "材质" set the feature prefix. With any other Fields, featurePrefix stays
                // empty and the LIKE '%' matches every point feature.
                if (this.m_Rule.Fields == "管径")
                {
                    // The prefix selects point features through LIKE, and the property name goes
                    // into the "same" message.
                    featurePrefix = "变径";
                    changedProperty = "管径";
                }
                else if (this.m_Rule.Fields == "材质")
                {
                    featurePrefix = "变材";
                    changedProperty = "材质";
                }

                // Fields is also the line column whose values are compared, read through the l.
                // alias.
                string strFields = this.m_Rule.Fields;
                this.m_FieldName = "特征";
                // Joins the point and line tables named from m_Pipe.Code and keeps one row for
                // each line attached at either end to a matching point. Sorting by point number
                // puts each point's lines in adjacent rows, which the grouping below relies on. No
                // distinct is used.
                this.strSql = "Select p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",l." + this.m_Field_SPoint + ",l." + this.m_Field_EPoint + ",l." + strFields + " from " + this.m_Pipe.Code + "POINT as p," + this.m_Pipe.Code + "LINE as l where p." + this.m_FieldName + " like '" + featurePrefix + "%' and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") order by p." + this.m_Field_ExpNO;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    // Cleared for each row, so that only a row which closes a group with a finding
                    // adds a record.
                    this.m_ErrInfo = "";
                    this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                    // A new point number closes the previous group. Its finding is reported under
                    // previousExpNo, the previous number, before previousExpNo moves on.
                    if (previousExpNo != this.m_StartExpNO)
                    {
                        // fieldValues is null only before the first row, when there is no group to
                        // close.
                        if (fieldValues != null)
                        {
                            string lineInfo = startPoints[0].ToString() + " " + endPoints[0].ToString();
                            // A point with one line gets a single-line message with that line's
                            // end numbers. With two or more lines, anyDifferent becomes true if
                            // any neighbouring pair differs by Equals. Example: values 200, 200,
                            // 300 differ, so nothing is reported, while 200, 200 report the
                            // property as the same.
                            if (fieldValues.Count < 2)
                            {
                                this.m_ErrInfo = "只找到1条管线" + lineInfo;
                            }
                            else
                            {
                                anyDifferent = false;
                                for (int i = 1; i < fieldValues.Count; i++)
                                {
                                    anyDifferent |= !fieldValues[i - 1].Equals(fieldValues[i]);
                                    lineInfo = lineInfo + "," + startPoints[i].ToString() + "-" + endPoints[i].ToString();
                                }
                                if (!anyDifferent)
                                {
                                    this.m_ErrInfo = changedProperty + "相同";
                                }
                            }
                            fieldValues.Clear();
                            startPoints.Clear();
                            endPoints.Clear();
                        }
                        // The current row opens the next group.
                        startPoints = new ArrayList();
                        startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        endPoints = new ArrayList();
                        endPoints.Add(this.pReader[this.m_Field_EPoint]);
                        fieldValues = new ArrayList();
                        fieldValues.Add(this.pReader[strFields]);
                    }
                    else
                    {
                        startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        endPoints.Add(this.pReader[this.m_Field_EPoint]);
                        fieldValues.Add(this.pReader[strFields]);
                    }
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", previousExpNo, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                    previousExpNo = this.m_StartExpNO;
                }
                // The last group has no following row to close it, so it is evaluated here after
                // the loop. fieldValues is null only when the query returned no rows.
                if (fieldValues != null)
                {
                    string lineInfo = startPoints[0].ToString() + " " + endPoints[0].ToString();
                    if (fieldValues.Count < 2)
                    {
                        this.m_ErrInfo = "只找到1条管线" + lineInfo;
                    }
                    else
                    {
                        anyDifferent = false;
                        for (int j = 1; j < fieldValues.Count; j++)
                        {
                            anyDifferent |= !fieldValues[j - 1].Equals(fieldValues[j]);
                            lineInfo = lineInfo + "," + startPoints[j].ToString() + "-" + endPoints[j].ToString();
                        }
                        if (!anyDifferent)
                        {
                            this.m_ErrInfo = changedProperty + "相同";
                        }
                    }
                    fieldValues.Clear();
                    startPoints.Clear();
                    endPoints.Clear();
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", previousExpNo, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (Exception exception)
            {
                // The message box title uses the prefix, which is empty when Fields is neither of
                // the two known names.
                XtraMessageBox.Show(exception.Message, featurePrefix + "检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        //要素逻辑一致性要求  检查 要素代码 和 规格参数默认值
        private void Checkfeaturecode()
        {
            // Starts as the configured name and is replaced by the column name that ParseField
            // resolves. The later reads and the choice of table use the resolved name.
            string checkedField = this.m_Rule.Fields; //检查对象

            string codeList = ""; //要素代码
            // Parameter lists values separated by '/'. Each is trimmed, has its quotes doubled and
            // is joined into an IN list. Example: "A/ B" gives "'A','B'". This runs before the
            // try, so a null Parameter throws out of the method uncaught. An empty Parameter gives
            // "''", which the <>'' test makes match nothing.
            string[] codes = this.m_Rule.Parameter.Split(new char[] { '/' }); //获取要素代码
            for (int i = 0; i < codes.Length; i++)
            {
                codeList = codeList + "'" + codes[i].Trim().Replace("'", "''") + "',";
            }
            codeList = codeList.Substring(0, codeList.Length - 1);//去掉最后一个","
            try
            {
                string pFieldType;
                this.pDbUtil.ParseField(this.m_TableName, checkedField, this.m_SysConn, this.m_PipeConn, out checkedField, out pFieldType);
                DataTable pointRows = new DataTable();
                // Loads the point rows whose checked value is non-null, non-empty and among the
                // listed values. Exp_No and S_CODE are fixed column names that m_TableName must
                // have.
                string sql = "Select Exp_No, " + checkedField + ",S_CODE from " + this.m_TableName + " where IsNull(" + checkedField + ")=false and IsEmpty(" + checkedField + ")=false and " + checkedField + "<>'' and " + checkedField + " in (" + codeList + ")";
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, this.m_PipeConn);
                adapter.Fill(pointRows);
                DataTable codePairRows = new DataTable();

                //附属物
                if (checkedField.Trim() == "附属物")
                {
                    sql = "Select " + checkedField + ",要素代码 from 管点要素代码一致性_附属物 where 图层名称='" + (this.m_Pipe.m_DataSet ?? "").Replace("'", "''") + "'";
                    adapter = new OleDbDataAdapter(sql, this.m_SysConn);
                }
                else if (checkedField == "特征")
                {
                    sql = "Select " + checkedField + ",要素代码 from 管点要素代码一致性_特征 where 图层名称='" + (this.m_Pipe.m_DataSet ?? "").Replace("'", "''") + "'";
                    adapter = new OleDbDataAdapter(sql, this.m_SysConn);
                }
                // The pairs are built into one string, each written as "value/code" followed by
                // the separator 、, and the string is searched as text below.
                string validPairs = "";
                adapter.Fill(codePairRows);
                for (int j = 0; j < codePairRows.Rows.Count; j++)
                {
                    validPairs = validPairs + codePairRows.Rows[j][checkedField].ToString() + "/" + codePairRows.Rows[j]["要素代码"].ToString() + "、";
                }
                for (int k = 0; k < pointRows.Rows.Count; k++)
                {
                    // A point row is reported when its trimmed value and trimmed S_CODE, joined by
                    // '/', are not found within that string. Example: with pairs "X/1、Y/2、", a row
                    // with value X and code 2 is reported.
                    if (!validPairs.Contains(pointRows.Rows[k][checkedField].ToString().Trim() + "/" + pointRows.Rows[k]["S_CODE"].ToString().Trim()))
                    {
                        // The message is the rule's HelpInfo. Under TypeValue "2", the record
                        // carries no point numbers.
                        this.m_Value = this.m_Rule.HelpInfo;
                        if (this.m_Rule.TypeValue == "1")
                        {
                            this.m_StartExpNO = pointRows.Rows[k]["Exp_No"].ToString();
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
            bool anyDifferent = false;
            string previousExpNo = "";
            string pattern = "";
            string filterField = "";
            ArrayList startPoints = null;
            ArrayList endPoints = null;
            ArrayList depths = null;
            string linkIDs = this.m_Rule.LinkIDs;
            try
            {
                // LinkIDs must be "field/pattern". The field is matched with LIKE against the
                // pattern, with quotes doubled; a missing "/" throws and ends the check with a message.
                filterField = linkIDs.Split(new char[] { '/' })[0];
                pattern = linkIDs.Split(new char[] { '/' })[1];
                // Fields names a point column that is only selected, never filtered or compared.
                this.m_FieldName = this.m_Rule.Fields;
                string startDepthField = "S_Deep";
                string endDepthField = "E_Deep";
                // Unlike the feature change check, this one names its tables from m_Pipe.Name,
                // uses fixed depth columns and returns distinct rows. Sorting by point number
                // keeps each point's lines adjacent for the grouping below.
                this.strSql = "Select distinct p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",l." + this.m_Field_SPoint + ",l." + this.m_Field_EPoint + ",l." + startDepthField + " ,l." + endDepthField + " from " + this.m_Pipe.Name + "管点 as p," + this.m_Pipe.Name + "管线 as l where p." + filterField + " like '" + pattern.Replace("'", "''") + "' and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") order by p." + this.m_Field_ExpNO;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_ErrInfo = "";
                    // m_ExpNO is the matched point. Comparing it with the line's start number
                    // decides which end depth belongs to this point.
                    this.m_ExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                    this.m_StartExpNO = this.pReader[this.m_Field_SPoint].ToString();
                    this.m_EndExpNO = this.pReader[this.m_Field_EPoint].ToString();
                    if (previousExpNo != this.m_ExpNO)
                    {
                        if (depths != null)
                        {
                            string lineInfo = startPoints[0].ToString() + " " + endPoints[0].ToString();
                            if (depths.Count < 2)
                            {
                                this.m_ErrInfo = "只找到1条管线" + lineInfo;
                            }
                            else
                            {
                                anyDifferent = false;
                                for (int i = 1; i < depths.Count; i++)
                                {
                                    // A null or non-numeric depth makes double.Parse throw, which
                                    // ends the whole check with a message.
                                    double depthDifference = double.Parse(depths[i - 1].ToString()) - double.Parse(depths[i].ToString());
                                    // Depths closer than 0.001 count as equal. Example: 1.200 and
                                    // 1.2005 are equal, while 1.20 and 1.21 differ. The point is
                                    // reported only when no neighbouring pair differs.
                                    anyDifferent |= Math.Abs(depthDifference) >= 0.001;
                                    lineInfo = lineInfo + "," + startPoints[i].ToString() + "-" + endPoints[i].ToString();
                                }
                                if (!anyDifferent)
                                {
                                    this.m_ErrInfo = "变深点 深度相同";
                                }
                            }
                            depths.Clear();
                            startPoints.Clear();
                            endPoints.Clear();
                        }
                        startPoints = new ArrayList();
                        startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        endPoints = new ArrayList();
                        endPoints.Add(this.pReader[this.m_Field_EPoint]);
                        depths = new ArrayList();
                        // The depth recorded is the one at the line end that touches the point.
                        // Example: for point P, line P to Q gives its S_Deep and line R to P gives
                        // its E_Deep.
                        if (this.m_ExpNO == this.m_StartExpNO)
                        {
                            depths.Add(this.pReader[startDepthField]);
                        }
                        else
                        {
                            depths.Add(this.pReader[endDepthField]);
                        }
                    }
                    else
                    {
                        startPoints.Add(this.pReader[this.m_Field_SPoint]);
                        endPoints.Add(this.pReader[this.m_Field_EPoint]);
                        if (this.m_ExpNO == this.m_StartExpNO)
                        {
                            depths.Add(this.pReader[startDepthField]);
                        }
                        else
                        {
                            depths.Add(this.pReader[endDepthField]);
                        }
                    }
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", previousExpNo, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
                    }
                    previousExpNo = this.m_ExpNO;
                }
                // Evaluates the final group, which the loop never closes. depths is null only when
                // no rows came back.
                if (depths != null)
                {
                    string lineInfo = startPoints[0].ToString() + " " + endPoints[0].ToString();
                    if (depths.Count < 2)
                    {
                        this.m_ErrInfo = "只找到1条管线" + lineInfo;
                    }
                    else
                    {
                        anyDifferent = false;
                        for (int j = 1; j < depths.Count; j++)
                        {
                            // Same comparison as inside the loop, applied to the final group.
                            double depthDifference = double.Parse(depths[j - 1].ToString()) - double.Parse(depths[j].ToString());
                            anyDifferent |= Math.Abs(depthDifference) >= 0.001;
                            lineInfo = lineInfo + "," + startPoints[j].ToString() + "-" + endPoints[j].ToString();
                        }
                        if (!anyDifferent)
                        {
                            this.m_ErrInfo = "变深点 深度相同";
                        }
                    }
                    depths.Clear();
                    startPoints.Clear();
                    endPoints.Clear();
                    if (this.m_ErrInfo != "")
                    {
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, this.m_Pipe.Description + "(" + this.m_Pipe.Code + ")", previousExpNo, "", this.m_ErrInfo, "", this.m_Rule.TypeValue, true);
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
            // Util supplies ConvertToNumber for the first character of the feature text.
            Util util = new Util();
            try
            {
                this.m_FieldName = "特征";
                // Takes points whose feature text starts with one of four listed characters, joins
                // the lines attached at either end, and counts them per point and feature. Tables
                // are named from m_Pipe.Code.
                this.strSql = "Select p." + this.m_Field_ExpNO + ",p." + this.m_FieldName + ",count(*) as PipeCount from " + this.m_Pipe.Code + "POINT as p," + this.m_Pipe.Code + "LINE as l where left(p." + this.m_FieldName + ",1) in ('三','四','五','六') and (l." + this.m_Field_SPoint + " = p." + this.m_Field_ExpNO + " or l." + this.m_Field_EPoint + " = P." + this.m_Field_ExpNO + ") group by p." + this.m_Field_ExpNO + ",p." + this.m_FieldName;
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    int pipeCount = int.Parse(this.pReader["PipeCount"].ToString());
                    // The first character, converted by ConvertToNumber, must equal the count of
                    // attached lines. Example: if it converts to 4 and three lines attach, the
                    // point is reported with its feature and the count 3. Empty feature text
                    // cannot reach here, because the filter needs a first character.
                    if (util.ConvertToNumber(this.m_Value.Substring(0, 1)) != pipeCount)
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        // The record names only the point, whatever TypeValue is.
                        this.m_ErrInfo = "此端点为" + this.m_Value + ",但对应了" + pipeCount + "条管线";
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
