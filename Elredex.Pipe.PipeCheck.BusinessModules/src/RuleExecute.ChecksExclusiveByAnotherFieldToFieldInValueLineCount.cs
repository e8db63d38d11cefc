/*
 * Runs data-quality checks over a pipe network stored in an OLE DB database and reports each
 * violation by calling m_RecordSet.Add. Each call passes the rule's ID and description, a pipe
 * label built as Description(Code), start and end point numbers, a message and the rule's IsPoint
 * flag. Each check reads its settings from m_Rule (Fields, Parameter, LinkIDs, HelpInfo, IsPoint)
 * and queries m_TableName or point and line tables named from m_Pipe through m_PipeConn, while
 * m_SysConn is handed to pDbUtil.ParseField and holds the code lookup tables. The checks overwrite
 * shared instance state such as pCmd, pReader, strSql, m_FieldName, m_Value, m_StartExpNO,
 * m_EndExpNO and m_ErrInfo, so two checks must not run at once on the same instance. Every method
 * does its database work inside a try block whose catch shows the exception message in a
 * DevExpress message box; records added before a failure stay in m_RecordSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        /// <summary>
        /// 唯一性检查（被关联字段的唯一性检查）
        /// </summary>
        private void CheckExclusiveByAnotherField()
        {
            // Works in two passes: it first collects the distinct link-field values, then queries
            // the rows for each value separately and looks for repeated target values within that
            // group. A failure anywhere jumps to the catch and skips the remaining groups.
            try
            {
                string pDataType;
                string strPipeSysLinkField;
                string pDataType1;
                // ParseField resolves m_Rule.Fields, through its out parameters, into the column
                // used for grouping and its type name; the type name later decides how each
                // grouped value is converted back for the query parameter.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out strPipeSysLinkField, out pDataType);
                // The second call resolves m_Rule.Parameter into m_FieldName, the column whose
                // values must not repeat inside one group.
                pDbUtil.ParseField(m_TableName, m_Rule.Parameter, m_SysConn, m_PipeConn, out m_FieldName, out pDataType1);
                var linkValues = new System.Collections.ArrayList();

                pCmd = new OleDbCommand("Select * from " + m_TableName, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                // Every row is read and each link value is kept as its ToString text, so a DBNull
                // becomes an empty string; ArrayList.Contains is a linear scan that keeps only the
                // first occurrence of each text.
                while (pReader.Read())
                {
                    m_Value = pReader[strPipeSysLinkField].ToString();
                    if (!linkValues.Contains(m_Value))
                    {
                        linkValues.Add(m_Value);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                // Each distinct text is converted back to the link column's type so the parameter
                // compares with a matching type: String stays text, DateTime goes through
                // DateTime.Parse and any other type through Double.Parse. An empty text from a
                // null link value makes either parse throw, which ends the method in the catch.
                for (int index = 0; index < linkValues.Count; index++)
                {
                    object linkValue;
                    if (pDataType == "System.String")
                        linkValue = linkValues[index].ToString();
                    else if (pDataType == "System.DateTime")
                        linkValue = DateTime.Parse(linkValues[index].ToString());
                    else
                        linkValue = Double.Parse(linkValues[index].ToString());
                    // The query uses a positional ? placeholder; OLE DB binds parameters by order,
                    // so the name given to AddWithValue below has no effect on matching.
                    strSql = "Select * from " + m_TableName + " where " + strPipeSysLinkField + " = ?";

                    // valuesInGroup is rebuilt for every link value, so repeats are only detected
                    // within one group; the same target value may appear once in each of several
                    // groups without being reported.
                    var valuesInGroup = new System.Collections.ArrayList();

                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pCmd.Parameters.AddWithValue("?", linkValue);
                    pReader = pCmd.ExecuteReader();
                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        // The first occurrence of a value is remembered and each later occurrence
                        // adds one record. Example: target values A, B, A, A in one group give two
                        // records for A, one per repeating row.
                        if (!valuesInGroup.Contains(m_Value))
                        {
                            valuesInGroup.Add(m_Value);
                        }
                        else
                        {
                            // Point rules locate the error by the m_Field_ExpNO column; line rules
                            // use the start and end point columns of the repeating row.
                            if (m_Rule.IsPoint)
                            {
                                m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value + "  已存在";
                            }
                            else
                            {
                                m_StartExpNO = pReader[m_Field_SPoint].ToString();
                                m_EndExpNO = pReader[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value + "  已存在";
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                            m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();
                }
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// 管点唯一性检查
        /// </summary>
        private void CheckExplorePointExclusive()
        {
            // Fills a collection with every point of m_TableName and compares each point only with
            // the points already accepted.
            try
            {
                var info = "";
                var checkedPoints = new PipePointColl();
                var allPoints = new PipePointColl();
                allPoints.Fill(m_TableName, m_PipeConn);
                foreach (PipePoint pipePoint in allPoints)
                {
                    // PipePointColl.Contains decides whether the point matches an accepted one and
                    // hands back a description through info; a point that does not match is
                    // accepted, and the loop moves on.
                    if (!checkedPoints.Contains(pipePoint, out info))
                    {
                        checkedPoints.Add(pipePoint);
                        continue;
                    }
                    // A point reported as a duplicate is not added to checkedPoints, so later
                    // points are compared only with the points kept first. With three matching
                    // points A, B, C in fill order, A is kept and B and C are each reported once.
                    // The info text from Contains goes into the record's extra column.
                    m_ErrInfo = "可能存在重复点";
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")",
                                    pipePoint.ExpNO, "", m_ErrInfo, info, m_Rule.IsPoint, true);
                }
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reports feature points whose connected lines do not change the property named by
        /// m_Rule.Fields, and feature points that have fewer than two connected lines.
        /// </summary>
        private void CheckFeatureChange()
        {
            bool result = false;
            string expNo = "";
            string name = "";
            string changedProperty = "";
            System.Collections.ArrayList startArray = null;
            System.Collections.ArrayList endArray = null;
            System.Collections.ArrayList featureArray = null;

            try
            {
                // Only the two field values shown get a feature prefix; for any other
                // m_Rule.Fields, name stays empty, the LIKE pattern becomes just '%', and the
                // message prefix changedProperty is empty.
                if (m_Rule.Fields == "管径")
                {
                    name = "变径";
                    changedProperty = "管径";
                }
                else if (m_Rule.Fields == "材质")
                {
                    name = "变材";
                    changedProperty = "材质";
                }
                string strText;
                int i;
                string previousText;
                string featureField = m_Rule.Fields;
                m_FieldName = "特征";
                // Joins each point whose feature starts with name to every line that starts or
                // ends at it, giving one row per point-line pair, from tables named Code + POINT
                // and Code + LINE. The ORDER BY on the point number keeps each point's rows
                // adjacent, which the grouping loop below depends on.
                strSql = "Select p." + m_Field_ExpNO + ",p." + m_FieldName + ",l." + m_Field_SPoint + ",l." +
                         m_Field_EPoint + ",l." + featureField + " from " + m_Pipe.Code + "POINT as p," + m_Pipe.Code +
                         "LINE as l where p." + m_FieldName + " like '" + name + "%' and (l." + m_Field_SPoint + " = p." +
                         m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p." +
                         m_Field_ExpNO;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                // Rows are grouped by point number. A new number closes the previous point's
                // group, evaluates it and starts a new group; a repeated number appends the line's
                // start, end and feature value to the current group.
                while (pReader.Read())
                {
                    // m_ErrInfo is cleared on every row so that only the row closing a faulty
                    // group triggers a record.
                    m_ErrInfo = "";
                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();

                    if (expNo != m_StartExpNO)
                    {
                        #region
                        // featureArray is null only before the first group, so nothing is
                        // evaluated on the first row.
                        if (featureArray != null)
                        {
                            // strText lists the group's lines as the first start and end, then
                            // start-end pairs for the rest; only the single-line message uses it.
                            strText = startArray[0] + " " + endArray[0];
                            // A point with a single line cannot show a change, so it gets its own
                            // message instead.
                            if (featureArray.Count < 2)
                            {
                                m_ErrInfo = "只找到1条管线" + strText;
                            }
                            else
                            {
                                result = false;
                                // result becomes true as soon as any two neighbouring values
                                // differ under object Equals on the values as read. Example:
                                // values 100, 100, 150 give true and no record, while 100, 100
                                // give false and the same-property message.
                                for (i = 1; i < featureArray.Count; i++)
                                {
                                    result |= !featureArray[i - 1].Equals(featureArray[i]);
                                    previousText = strText;
                                    strText = previousText + "," + startArray[i] + "-" + endArray[i];
                                }
                                if (!result)
                                {
                                    m_ErrInfo = changedProperty + "相同";
                                }
                            }
                            featureArray.Clear();
                            startArray.Clear();
                            endArray.Clear();
                        }
                        #endregion

                        startArray = new System.Collections.ArrayList();
                        startArray.Add(pReader[m_Field_SPoint]);
                        endArray = new System.Collections.ArrayList();
                        endArray.Add(pReader[m_Field_EPoint]);
                        featureArray = new System.Collections.ArrayList();
                        featureArray.Add(pReader[featureField]);
                    }
                    else
                    {
                        startArray.Add(pReader[m_Field_SPoint]);
                        endArray.Add(pReader[m_Field_EPoint]);
                        featureArray.Add(pReader[featureField]);
                    }

                    // expNo still holds the previous point's number here, so the record is filed
                    // under the group just evaluated, not under the row that closed it; expNo is
                    // advanced only after this.
                    if (m_ErrInfo != "")
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", expNo, "", m_ErrInfo, "", m_Rule.IsPoint, true);
                    expNo = m_StartExpNO;
                }

                // The last group has no later row to close it, so it is evaluated once more after
                // the loop; this is skipped only when the query returned no rows. Example: rows
                // P1, P1, P2 close P1 on the third row, and P2 is then reported here with the
                // single-line message.
                if (featureArray != null)
                {
                    strText = startArray[0] + " " + endArray[0];
                    if (featureArray.Count < 2)
                    {
                        m_ErrInfo = "只找到1条管线" + strText;
                    }
                    else
                    {
                        result = false;
                        i = 1;
                        while (i < featureArray.Count)
                        {
                            result |= !featureArray[i - 1].Equals(featureArray[i]);
                            previousText = strText;
                            strText = previousText + "," + startArray[i] + "-" + endArray[i];
                            i++;
                        }
                        if (!result)
                        {
                            m_ErrInfo = changedProperty + "相同";
                        }

                    }
                    featureArray.Clear();
                    startArray.Clear();
                    endArray.Clear();

                    if (m_ErrInfo != "")
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", expNo, "", m_ErrInfo, "", m_Rule.IsPoint, true);
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exp)
            {
                // The caption is built from name, so it differs between the two property variants.
                XtraMessageBox.Show(exp.Message, name + "检查", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Checks that each point's field value and feature code form a pair listed in a lookup
        /// table in the system database; points with an unlisted pair are reported with
        /// m_Rule.HelpInfo as the message.
        /// </summary>
        private void Checkfeaturecode()
        {
            string dataType;
            int index;

            string fieldName = m_Rule.Fields;
            string inList = "";
            // m_Rule.Parameter is a slash-separated list of field values to check, and one ?
            // placeholder is built per value. Example: 'a/b/c' gives '?,?,?' once the last comma
            // is cut off. An empty Parameter still yields one empty value and a single
            // placeholder.
            string[] values = m_Rule.Parameter.Split(new char[] { '/' });
            for (index = 0; index < values.Length; index++)
            {
                inList = string.Concat(inList, "?,");
            }
            inList = inList.Substring(0, inList.Length - 1);
            try
            {
                // ParseField overwrites fieldName with the resolved column name, which is then
                // used both in the point query and as a column name in the lookup table.
                pDbUtil.ParseField(m_TableName, fieldName, this.m_SysConn, this.m_PipeConn, out fieldName, out dataType);
                System.Data.DataTable pointTable = new System.Data.DataTable();
                // Loads only points whose field is not null, not empty and in the parameter list,
                // together with the 管点编号 and 要素代码 columns. The values are bound below in the same
                // order as the placeholders, each trimmed of spaces.
                OleDbDataAdapter adapter = new OleDbDataAdapter(string.Concat(new string[] { "Select 管点编号, ", fieldName, ",要素代码 from ", this.m_TableName, " where IsNull(", fieldName, ")=false and IsEmpty(", fieldName, ")=false and ", fieldName, "<>'' and ", fieldName, " in (", inList, ")" }), this.m_PipeConn);
                for (index = 0; index < values.Length; index++)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("?", values[index].Trim());
                }
                adapter.Fill(pointTable);
                System.Data.DataTable codeTable = new System.Data.DataTable();
                // The lookup table is chosen by the resolved field name and filtered by the layer
                // name in m_Pipe.m_DataSet, with null sent as an empty string. For any other field
                // name, adapter still holds the point query, so codeTable is filled from the point
                // rows themselves.
                if (fieldName.Trim() == "附属物")
                {
                    adapter = new OleDbDataAdapter(string.Concat(new string[] { "Select ", fieldName, ",要素代码 from 管点要素代码一致性_附属物 where 图层名称=?" }), this.m_SysConn);
                    adapter.SelectCommand.Parameters.AddWithValue("?", this.m_Pipe.m_DataSet ?? "");
                }
                else if (fieldName == "特征")
                {
                    adapter = new OleDbDataAdapter(string.Concat(new string[] { "Select ", fieldName, ",要素代码 from 管点要素代码一致性_特征 where 图层名称=?" }), this.m_SysConn);
                    adapter.SelectCommand.Parameters.AddWithValue("?", this.m_Pipe.m_DataSet ?? "");
                }
                // Every allowed pair is written as value/code followed by 、 into one string, and
                // each point is then tested by a substring search for its trimmed value/code pair
                // in that string.
                string codePairs = "";
                adapter.Fill(codeTable);
                for (index = 0; index < codeTable.Rows.Count; index++)
                {
                    codePairs = string.Concat(codePairs, codeTable.Rows[index][fieldName].ToString(), "/", codeTable.Rows[index]["要素代码"].ToString(), "、");
                }
                codePairs = codePairs.Substring(0, codePairs.Length);
                for (index = 0; index < pointTable.Rows.Count; index++)
                {
                    if (!codePairs.Contains(string.Concat(pointTable.Rows[index][fieldName].ToString().Trim(), "/", pointTable.Rows[index]["要素代码"].ToString().Trim())))
                    {
                        this.m_Value = this.m_Rule.HelpInfo;
                        // Line rules record the error without point numbers; point rules record
                        // the point's 管点编号.
                        if (!this.m_Rule.IsPoint)
                        {
                            this.m_StartExpNO = "";
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value;
                        }
                        else
                        {
                            this.m_StartExpNO = pointTable.Rows[index]["管点编号"].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value;
                        }
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, string.Concat(this.m_Pipe.Description, "(", this.m_Pipe.Code, ")"), this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.IsPoint, true);
                    }
                }
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 变径变深点管径深度相同检查
        /// </summary>
        public void CheckFeatureDeepChange()
        {
            bool depthChanged = false;
            string expNo = "";
            string name = "";
            ArrayList startArray = null;
            ArrayList endArray = null;
            ArrayList depthArray = null;
            string linkIDs = m_Rule.LinkIDs;
            try
            {
                // m_Rule.LinkIDs must hold two slash-separated parts: the point column to filter
                // on and the LIKE pattern bound as the parameter. Without a slash, index 1 throws
                // and the catch reports it.
                name = linkIDs.Split(new[] { '/' })[0];
                string value = linkIDs.Split(new[] { '/' })[1];
                m_FieldName = m_Rule.Fields;
                // The depth columns are fixed: S_Deep is read when the point is the line's start
                // and E_Deep when it is the line's end.
                string topElev = "S_Deep";
                string bootElev = "E_Deep";
                // Uses the same point-line join as the feature change check, but names the tables
                // from m_Pipe.Name and lets DISTINCT drop identical rows. Rows are again ordered
                // by point number so each point's lines are adjacent.
                strSql = "Select distinct p." + m_Field_ExpNO + ",p." + m_FieldName + ",l." + m_Field_SPoint +
                         ",l." + m_Field_EPoint + ",l." + topElev + " ,l." + bootElev + " from " + m_Pipe.Name +
                         "管点 as p," + m_Pipe.Name + "管线 as l where p." + name + " like ?" +
                         " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." +
                         m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p." + m_Field_ExpNO;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pCmd.Parameters.AddWithValue("?", value);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    m_ErrInfo = "";
                    m_ExpNO = pReader[m_Field_ExpNO].ToString();
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();

                    #region
                    // Grouping works as in the feature change check: a new point number closes and
                    // evaluates the previous group, and the record uses expNo, which still holds
                    // the previous number.
                    if (expNo != m_ExpNO)
                    {
                        if (depthArray != null)
                        {
                            string strText = startArray[0] + " " + endArray[0];
                            if (depthArray.Count < 2)
                            {
                                m_ErrInfo = "只找到1条管线" + strText;
                            }
                            else
                            {
                                depthChanged = false;
                                int i = 1;
                                while (i < depthArray.Count)
                                {
                                    // Depths are compared as numbers parsed from their text, and a
                                    // difference of 0.001 or more counts as a change. Example:
                                    // 1.2000 and 1.2005 differ by 0.0005, which is no change; 1.20
                                    // and 1.50 differ by 0.30, which is a change. A null depth
                                    // gives empty text, and double.Parse then throws, ending the
                                    // check in the catch.
                                    double diff = double.Parse(depthArray[i - 1].ToString()) - double.Parse(depthArray[i].ToString());
                                    depthChanged |= Math.Abs(diff) >= 0.001;
                                    strText = strText + "," + startArray[i] + "-" + endArray[i];
                                    i++;
                                }
                                if (!depthChanged)
                                {
                                    m_ErrInfo = "变深点 深度相同";
                                }
                            }
                            depthArray.Clear();
                            startArray.Clear();
                            endArray.Clear();
                        }
                        startArray = new ArrayList();
                        startArray.Add(pReader[m_Field_SPoint]);
                        endArray = new ArrayList();
                        endArray.Add(pReader[m_Field_EPoint]);
                        depthArray = new ArrayList();
                        // When m_ExpNO equals the line's start number, the line leaves this point,
                        // so its start depth is the depth here; otherwise the end depth is taken.
                        if (m_ExpNO == m_StartExpNO)
                        {
                            depthArray.Add(pReader[topElev]);
                        }
                        else
                        {
                            depthArray.Add(pReader[bootElev]);
                        }
                    }
                    else
                    {
                        startArray.Add(pReader[m_Field_SPoint]);
                        endArray.Add(pReader[m_Field_EPoint]);
                        if (m_ExpNO == m_StartExpNO)
                        {
                            depthArray.Add(pReader[topElev]);
                        }
                        else
                        {
                            depthArray.Add(pReader[bootElev]);
                        }
                    }

                    if (m_ErrInfo != "")
                    {
                        m_RecordSet.Add(m_Rule.ID,
                                        m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")",
                                        expNo, "", m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                    expNo = m_ExpNO;
                    #endregion
                }
                // Evaluates the last point's group, which no later row closes; skipped when the
                // query returned nothing.
                if (depthArray != null)
                {
                    string strText = startArray[0] + " " + endArray[0];
                    if (depthArray.Count < 2)
                    {
                        m_ErrInfo = "只找到1条管线" + strText;
                    }
                    else
                    {
                        depthChanged = false;
                        int i = 1;
                        while (i < depthArray.Count)
                        {
                            double diff = double.Parse(depthArray[i - 1].ToString()) - double.Parse(depthArray[i].ToString());
                            depthChanged |= Math.Abs(diff) >= 0.001;
                            strText = strText + "," + startArray[i] + "-" + endArray[i];
                            i++;
                        }
                        if (!depthChanged)
                        {
                            m_ErrInfo = "变深点 深度相同";
                        }
                    }
                    depthArray.Clear();
                    startArray.Clear();
                    endArray.Clear();
                    if (m_ErrInfo != "")
                    {
                        m_RecordSet.Add(m_Rule.ID,
                                        m_Rule.Description,
                                        m_Pipe.Description + "(" + m_Pipe.Code + ")", expNo,
                                        "", m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// 特征点管线数量检查
        /// </summary>
        private void CheckFeaturePointPipes()
        {
            Util util = new Util();

            try
            {
                this.m_FieldName = "特征";
                // For each point whose feature text starts with 三, 四, 五 or 六, counts the lines
                // that start or end at it, grouped by point number and feature. The fixed field
                // name 特征 is stored in m_FieldName and used to read the result.
                this.strSql = string.Concat(new string[] { "Select p.", this.m_Field_ExpNO, ",p.", this.m_FieldName, ",count(*) as PipeCount from ", this.m_Pipe.Code, "POINT as p,", this.m_Pipe.Code, "LINE as l where left(p.", this.m_FieldName, ",1) in ('三','四','五','六') and (l.", this.m_Field_SPoint, " = p.", this.m_Field_ExpNO, " or l.", this.m_Field_EPoint, " = P.", this.m_Field_ExpNO, ") group by p.", this.m_Field_ExpNO, ",p.", this.m_FieldName });
                this.pCmd = new OleDbCommand(this.strSql, this.m_PipeConn);
                this.pReader = this.pCmd.ExecuteReader();
                while (this.pReader.Read())
                {
                    this.m_Value = this.pReader[this.m_FieldName].ToString();
                    int pipeCount = int.Parse(this.pReader["PipeCount"].ToString());
                    // The feature's first character is converted by Util.ConvertToNumber and
                    // compared with the line count, and each mismatch adds one record at the
                    // point. Example: if the character converts to 4 and three lines touch the
                    // point, the message names the feature and 3 lines. Substring cannot fail
                    // here, because the query only returns features whose first character is in
                    // the list.
                    if (!(util.ConvertToNumber(this.m_Value.Substring(0, 1)) == pipeCount))
                    {
                        this.m_StartExpNO = this.pReader[this.m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        object[] messageParts = new object[] { "此端点为", this.m_Value, ",但对应了", pipeCount, "条管线" };
                        this.m_ErrInfo = string.Concat(messageParts);
                        this.m_RecordSet.Add(this.m_Rule.ID, this.m_Rule.Description, string.Concat(this.m_Pipe.Description, "(", this.m_Pipe.Code, ")"), this.m_StartExpNO, this.m_EndExpNO, this.m_ErrInfo, "", this.m_Rule.IsPoint, true);
                    }
                }
                this.pReader.Close();
                this.pReader = null;
                this.pCmd.Dispose();
            }
            catch (System.Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// 检查某字段是否存在于其他字段
        /// </summary>
        private void Checkfieldinanotherfield()
        {
            string lookupTable;
            // m_Rule.Fields lists the columns to check, slash-separated; m_Rule.Parameter names
            // the lookup column whose values they must match.
            string[] fields = m_Rule.Fields.Split(new char[] { '/' });
            string parameter = m_Rule.Parameter;
            // When LinkIDs is 管点编号, the lookup runs against the point table, derived by replacing
            // LINE with POINT in the table name; otherwise it runs against the same table.
            if (m_Rule.LinkIDs != "管点编号")
            {
                lookupTable = m_TableName;
            }
            else
            {
                lookupTable = m_TableName.Replace("LINE", "POINT");
            }
            try
            {
                string fieldList = "";
                string condition = "";
                // Builds the column list and a filter requiring each listed column to be non-null,
                // non-empty and not ''. The trailing ' and' (four characters) and the trailing
                // comma are cut afterwards. Example: fields 'A/B' give 'A,B' and a condition
                // ending in B<>''.
                for (int i = 0; i < fields.Length; i++)
                {
                    fieldList = string.Concat(fieldList, fields[i].Trim(), ",");
                    string previous = condition;

                    condition = string.Concat(previous, " IsNull(", fields[i].Trim(), ")=false and IsEmpty(",
                                               fields[i].Trim(), ")=false and ", fields[i].Trim(), "<>'' and");
                }
                condition = condition.Substring(0, condition.Length - 4);
                fieldList = fieldList.Substring(0, fieldList.Length - 1);
                var fieldTable = new DataTable();
                new OleDbDataAdapter("Select " + fieldList + " from " + m_TableName + " where " + condition,
                                     m_PipeConn).Fill(fieldTable);
                var valueTable = new DataTable();
                new OleDbDataAdapter("Select distinct " + parameter + " from " + lookupTable + " where " + parameter + " is not null", m_PipeConn).Fill(valueTable);
                // Making the single lookup column the primary key lets Rows.Contains find a value
                // by key; DISTINCT and IS NOT NULL in the query keep that key unique and non-null.
                valueTable.PrimaryKey = new[] { valueTable.Columns[0] };
                foreach (DataRow row in fieldTable.Rows)
                {
                    int i;
                    // With LinkIDs 管点编号, every listed column is checked; otherwise the first
                    // listed column is skipped and checking starts at the second.
                    if (m_Rule.LinkIDs == "管点编号")
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                    while (i < fieldTable.Columns.Count)
                    {
                        // Each value missing from the lookup adds its own record, so a row with
                        // two unmatched columns is reported twice.
                        if (!valueTable.Rows.Contains(row[i].ToString()))
                        {
                            m_Value = m_Rule.HelpInfo;
                            if (m_Rule.IsPoint)
                            {
                                // The row holds only the columns from m_Rule.Fields, so
                                // m_Field_ExpNO for point rules, or m_Field_SPoint and
                                // m_Field_EPoint for line rules, must be among them; otherwise the
                                // indexer throws and the catch ends the check.
                                m_StartExpNO = row[m_Field_ExpNO].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Value;
                            }
                            else
                            {
                                m_StartExpNO = row[m_Field_SPoint].ToString();
                                m_EndExpNO = row[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Value;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description,
                                            m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO,
                                            m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                        i++;
                    }
                }
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// 检查与其他字段关联确定唯一的字段
        /// </summary>
        private void Checkfieldinvalueanotherfieldvalue()
        {
            string groupFields = "";
            // The line table name is derived from the point table name by replacing POINT with
            // LINE.
            string lineTable = m_TableName.Replace("POINT", "LINE");
            string text = m_Rule.LinkIDs;
            char[] separators = new char[1]
                {
                    '/'
                };
            // LinkIDs lists, slash-separated, the line columns whose combination must be the same
            // on every line at a point; they become one comma list used for both SELECT and GROUP
            // BY.
            string[] linkFields = text.Split(separators);
            for (int i = 0; i < linkFields.Length; i++)
            {
                groupFields = string.Concat(groupFields, linkFields[i].Trim(), ",");
            }
            groupFields = groupFields.Substring(0, groupFields.Length - 1);
            string fieldName = m_Rule.Fields;

            text = m_Rule.Parameter;
            separators = new char[1]
                {
                    '/'
                };
            // Parameter lists values of the m_Rule.Fields column that exempt a point from the
            // check.
            string[] allowedValues = text.Split(separators);
            try
            {
                var pointTable = new DataTable();
                // DISTINCT on point number and field gives one row per pair, so a point stored
                // with two different field values is checked twice.
                new OleDbDataAdapter("select distinct 管点编号," + fieldName + " from " + m_TableName, m_PipeConn).Fill(pointTable);
                foreach (DataRow row in pointTable.Rows)
                {
                    var groupTable = new DataTable();
                    // Grouping the lines that start or end at the point by the LinkIDs columns
                    // yields one row per distinct combination; the point number is bound twice,
                    // once per placeholder, in order.
                    var lineAdapter = new OleDbDataAdapter(string.Concat("select ", groupFields, " from ", lineTable, " where  起点点号=? or 终点点号=?", " group by ", groupFields), m_PipeConn);
                    lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                    lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                    lineAdapter.Fill(groupTable);
                    bool allowed = false;

                    // The point's field value is compared, trimmed, with each trimmed exempt
                    // value.
                    for (int i = 0; i < allowedValues.Length; i++)
                    {
                        if (allowedValues[i].Trim() == row[fieldName].ToString().Trim())
                        {
                            allowed = true;
                            break;
                        }
                    }
                    // A point is reported when its lines carry more than one combination and its
                    // value is not exempt. Example: with two LinkIDs columns and lines (100, PE)
                    // and (150, PE) at the point, there are two groups, so the point is reported
                    // unless its field value is listed in Parameter.
                    if (groupTable.Rows.Count > 1 && !allowed)
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.IsPoint)
                        {
                            // pointTable holds only 管点编号 and the rule's field, so for point rules
                            // m_Field_ExpNO must name one of them.
                            m_StartExpNO = row[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        else
                        {
                            m_StartExpNO = "";
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, string.Concat(m_Pipe.Description, "(", m_Pipe.Code, ")"), m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
            }
            catch (System.Exception exception)
            {
                XtraMessageBox.Show(exception.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// 检查某些字段的条件下与某一字段关联确定唯一性
        /// </summary>
        private void Checkfieldinvaluelinecount()
        {
            int i;
            string condField;
            string condValues;
            string buffer;
            string groupFields = "";
            string lineTable = m_TableName.Replace("POINT", "LINE");
            string text = m_Rule.LinkIDs;
            char[] separators = new char[1] { '/' };
            string[] linkFields = text.Split(separators);
            // The LinkIDs columns become the SELECT and GROUP BY list, as in the previous check.
            for (i = 0; i < linkFields.Length; i++)
            {
                groupFields = string.Concat(groupFields, linkFields[i].Trim(), ",");
            }
            groupFields = groupFields.Substring(0, groupFields.Length - 1);
            string pointCondition = "";
            string lineCondition = "";
            // Fields holds point filters and Parameter holds line filters, each as '&'-separated
            // items of the form column/list. The list part is inserted after IN as SQL text, so it
            // must carry its own parentheses and quotes. Example: A/(1,2)&B/('x') gives A in (1,2)
            // and B in ('x') once the last 'and' is cut, with a trailing space left.
            if (m_Rule.Fields.Trim() != "")
            {
                text = m_Rule.Fields;
                separators = new char[] { '&' };
                string[] pointConditions = text.Split(separators);
                i = 0;
                while (i < pointConditions.Length)
                {
                    string item = pointConditions[i];
                    separators = new char[] { '/' };
                    // An item without a slash makes index 1 throw; this parsing runs before the
                    // try block, so that exception is not caught here and reaches the caller.
                    condField = item.Split(separators)[0];
                    string itemValues = pointConditions[i];
                    separators = new char[] { '/' };
                    condValues = itemValues.Split(separators)[1];
                    buffer = pointCondition;
                    pointCondition = string.Concat(buffer, condField, " in ", condValues, " and ");
                    i++;
                }
                pointCondition = pointCondition.Substring(0, pointCondition.Length - 4);
            }
            if (m_Rule.Parameter.Trim() != "")
            {
                text = m_Rule.Parameter;
                separators = new[] { '&' };
                string[] lineConditions = text.Split(separators);
                i = 0;
                while (i < lineConditions.Length)
                {
                    string item = lineConditions[i];
                    separators = new[] { '/' };
                    condField = item.Split(separators)[0];
                    string itemValues = lineConditions[i];
                    separators = new[] { '/' };
                    condValues = itemValues.Split(separators)[1];
                    buffer = lineCondition;
                    lineCondition = string.Concat(buffer, condField, " in ", condValues, " and ");
                    i++;
                }
                lineCondition = lineCondition.Substring(0, lineCondition.Length - 4);
            }

            try
            {
                DataTable pointTable = new DataTable();
                buffer = "";
                string lineSql = "";
                // Point rules read point numbers from m_TableName itself; line rules read them
                // from the point table derived by replacing LINE with POINT. Either way the point
                // filter is applied when one is given.
                if (m_Rule.IsPoint)
                {
                    if (pointCondition != "")
                    {
                        buffer = "Select distinct 管点编号 from " + m_TableName + " where " + pointCondition;
                    }
                    else
                    {
                        buffer = "select distinct 管点编号 from " + m_TableName;
                    }
                }
                else if (pointCondition != "")
                {
                    buffer = "Select distinct 管点编号 from " + m_TableName.Replace("LINE", "POINT") + " where " + pointCondition;
                }
                else
                {
                    buffer = "select distinct 管点编号 from " + m_TableName.Replace("LINE", "POINT");
                }
                (new OleDbDataAdapter(buffer, m_PipeConn)).Fill(pointTable);
                DataTable groupTable;
                OleDbDataAdapter lineAdapter;
                foreach (DataRow row in pointTable.Rows)
                {
                    groupTable = new DataTable();
                    // The optional line filter is joined with AND to the endpoint test, which is
                    // in parentheses so that the filter applies to both the start match and the
                    // end match.
                    if (lineCondition != "")
                    {
                        lineSql = "select " + groupFields + " from " + lineTable + " where " + lineCondition + " and (起点点号=? or 终点点号=?)";
                    }
                    else
                    {
                        lineSql = "select " + groupFields + " from " + lineTable + " where  起点点号=? or 终点点号=?";
                    }
                    lineAdapter = new OleDbDataAdapter(lineSql + " group by " + groupFields, m_PipeConn);
                    lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                    lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                    lineAdapter.Fill(groupTable);
                    // More than one distinct LinkIDs combination among the lines at the point
                    // breaks the rule; unlike the previous check, no value exempts a point.
                    if (groupTable.Rows.Count > 1)
                    {
                        m_Value = m_Rule.HelpInfo;
                        if (m_Rule.IsPoint)
                        {
                            // pointTable holds only 管点编号, so for point rules m_Field_ExpNO must be
                            // that column.
                            m_StartExpNO = row[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = m_Value;
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                        else
                        {
                            // Line rules report every line touching the point. The lines are
                            // queried again without the line filter, and each one gets a record
                            // with its start and end numbers. A line whose two ends are both
                            // reported points is recorded once for each of them.
                            lineSql = "select 起点点号, 终点点号 from " + lineTable + " where  起点点号=? or 终点点号=?";
                            lineAdapter = new OleDbDataAdapter(lineSql, m_PipeConn);
                            lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                            lineAdapter.SelectCommand.Parameters.AddWithValue("?", row["管点编号"].ToString());
                            // Clear removes the rows but keeps the grouping columns; Fill then
                            // adds the two endpoint columns, and the loop reads only those, by
                            // name.
                            groupTable.Clear();
                            lineAdapter.Fill(groupTable);
                            foreach (DataRow lineRow in groupTable.Rows)
                            {
                                m_StartExpNO = lineRow["起点点号"].ToString();
                                m_EndExpNO = lineRow["终点点号"].ToString();
                                m_ErrInfo = m_Value;
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message, "配置表配置错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }


    }
}
