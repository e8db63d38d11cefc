/*
 * Runs configured data-quality rules against the tables of a pipe database through OleDb and turns
 * each rejected row into an error record. Each check reads the current rule in m_Rule and resolves
 * its field names through DbUtil.ParseField against the configuration connection. It then builds
 * an Access-style SQL query on the pipe connection and adds one record to m_RecordSet for every
 * row it rejects. Point rules identify a row by its point number, and line rules by its start and
 * end point numbers. The checks share the command, reader, SQL text and field-name fields, so they
 * must run one at a time. Every check except CheckConditionInValues catches exceptions and shows
 * them in a message box.
 */
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class RuleExecute
    {
        /// <summary>
        /// End point number of the row being reported; set to an empty string for point rules.
        /// </summary>
        string m_EndExpNO;
        /// <summary>
        /// Error text stored with each record. Depending on the check it is the field value, the
        /// value with a suffix, or a fixed message.
        /// </summary>
        string m_ErrInfo;
        string m_ExpNO;
        /// <summary>
        /// Column that holds a line's end point number, resolved once in the constructor.
        /// </summary>
        string m_Field_EPoint;
        /// <summary>
        /// Column that holds a point's number; point rules report its value as the start point.
        /// </summary>
        string m_Field_ExpNO;
        /// <summary>
        /// Column that holds a line's start point number, resolved once in the constructor.
        /// </summary>
        string m_Field_SPoint;
        /// <summary>
        /// Actual column name of the rule field, written by ParseField. Each check overwrites it,
        /// and CheckConditionInValues rewrites it again for every linked condition rule.
        /// </summary>
        string m_FieldName;
        /// <summary>
        /// Type name returned together with m_FieldName. "System.String" and "System.DateTime" make
        /// the checks quote parameter values as SQL string literals.
        /// </summary>
        string m_FieldType;
        string m_HelpInfo;
        /// <summary>
        /// Layer being checked. Its Description and Code form the "Description(Code)" label in
        /// every record, and its Name and Code also build table names in the depth and flow checks.
        /// </summary>
        PipeCatalog m_Pipe;
        /// <summary>
        /// Connection to the pipe data; every query on the checked tables runs on it.
        /// </summary>
        OleDbConnection m_PipeConn;
        string m_PipeType;
        /// <summary>
        /// Collector that receives one Add call per rejected row.
        /// </summary>
        ResultRecordSet m_RecordSet;
        /// <summary>
        /// Rule being executed; its Fields, Parameter, LinkIDs and IsPoint shape each query.
        /// </summary>
        Rule m_Rule;
        string m_StartExpNO;
        /// <summary>
        /// Connection to the configuration data: the Rules table, the lookup tables named in rule
        /// parameters, and the field lookups done by ParseField.
        /// </summary>
        OleDbConnection m_SysConn;
        /// <summary>
        /// Table that the current check queries on m_PipeConn.
        /// </summary>
        string m_TableName;
        string m_Value;
        /// <summary>
        /// Command shared by all checks; each check replaces it and disposes it after reading.
        /// </summary>
        OleDbCommand pCmd;
        DbUtil pDbUtil;
        /// <summary>
        /// Reader shared by all checks; each check closes it after its loop and sets it to null.
        /// </summary>
        OleDbDataReader pReader;
        /// <summary>
        /// SQL text of the most recent query.
        /// </summary>
        string strSql;

        /// <summary>
        /// 工作组成员存储对象
        /// </summary>
        public System.Collections.Hashtable WorkGrou = new System.Collections.Hashtable();

        #region 构造方法
        /// <summary>
        /// Keeps both connections and resolves the three identifier column names once through
        /// PipeParamConfig, so every check reads the same point-number columns.
        /// </summary>
        public RuleExecute(OleDbConnection SysConn, OleDbConnection PipeConn)
        {
            this.m_SysConn = SysConn;
            this.m_PipeConn = PipeConn;
            this.pDbUtil = new DbUtil();
            this.m_Field_ExpNO = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
            this.m_Field_SPoint = PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号");
            this.m_Field_EPoint = PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号");
        }

        #endregion

        #region 属性

        #endregion

        #region   条件检查同类：  “等于和非”， “空且错”， “单属性的值域错”
        /// <summary>
        /// 检查：当七个字段填写了“是”，但是其他监测干涉源记录中的配置属性字典“值”
        /// “层类型”还有需要填写的字典“值”未填。
        ///////////////////////////////////////////////////////////////////////
        /// Rule.Fields:属性项，配置属性字典“值”填写与否检查
        /// Rule.HelpInfo:报错提示信息： 非法
        /// Rule.Parameter：需要的到的，除“层类型”配置属性字典值外，其他配置属性字典值填写与否检查 "现况埋设的视频监控设施/监控点类型/现况埋设的拍照测流设施/拍照测流点类型/现况埋设的视频监控设施/监控点类型/现况埋设的海边自动监测设施/海边监测点类型/现况埋设的海边自动监测设施/是否有线/现况埋设的海边自动监测设施/有线类型/现况埋设的海边自动监测设施/是否无线/现况埋设的海边自动监测设施/监测类型"
        /// Rule.LinkIDs:"管线/A24/是"对应“层类型”检查方式，Pipe.fd为“附属物”默认
        ///////////////////////////////////////////////////////////////////////
        /// </summary>
        private void CheckAnotherNullWhenConditionDefined()
        {
            // Reports every row whose rule field is filled in, meaning not Null, not Empty and not
            // blank after trimming. LinkIDs can limit this to rows where a link field holds a
            // given value. The field's own value becomes the error text.
            try
            {
                // Writes the resolved column name and its type name into the shared m_FieldName
                // and m_FieldType.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                // LinkIDs has the form "field/value"; an empty string means there is no link
                // condition.
                string linkIDs = m_Rule.LinkIDs.Trim();
                //非空,不能为空串
                if (m_FieldType == "System.String")
                {
                }

                //非数值型，如datetime型，boolean型
                if (m_FieldType == "")
                {

                }
                string linkWhere = "";
                string[] linkS = linkIDs.Split('/');
                if (linkIDs != "")
                {
                    // Adds an equality filter: for example "A24/是" gives " and A24 = '是'". Single
                    // quotes in the value are doubled for the SQL literal, while the field part is
                    // used as written. A LinkIDs without '/' makes linkS[1] throw, and the catch
                    // shows the error.
                    linkWhere = " and " + linkS[0] + " = '" + linkS[1].Replace("'", "''") + "'";
                }
                // IsNull, IsEmpty and trim are Access SQL functions. Only rows passing all three
                // tests come back, and each one is reported.
                this.strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'') " + linkWhere;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    this.m_Value = pReader[m_FieldName].ToString();
                    // Point rules are identified by their point number alone; line rules by their
                    // start and end point numbers.
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value;
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value;
                    }
                    // The layer label is Description followed by Code in parentheses, for example
                    // description "给水" and code "JS" give "给水(JS)".
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                // Any exception, including a malformed rule, ends the check here after its message
                // is shown. Records added before the failure stay in m_RecordSet.
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 检测，附属物、设备资料层的=“是”时，配置属性字典的“值”不得为零
        /// </summary>
        private void CheckAnotherNumbricNullWhenConditionDefined()
        {
            // Follows the same pattern as the check above, but it reports filled rows whose value
            // is not "0", and its link condition can be negated.
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string linkIDs = m_Rule.LinkIDs.Trim();
                //非空,不能为空串
                if (m_FieldType == "System.String")
                {
                }

                //非数值型，如datetime型，boolean型
                if (m_FieldType == "")
                {

                }
                string linkWhere = "";
                string[] linkS = linkIDs.Split('/');
                if (linkIDs != "")
                {
                    //包含
                    if (linkS[0].IndexOf('!') >= 0)
                    {
                        // A '!' in the link field switches the test to inequality: "!A24/是" gives
                        // " and A24 <> '是'". Replace removes every '!' from the field name.
                        linkWhere = " and " + linkS[0].Replace("!", "") + " <> '" + linkS[1].Replace("'", "''") + "'";
                    }
                    else
                    {
                        linkWhere = " and " + linkS[0] + " = '" + linkS[1].Replace("'", "''") + "'";
                    }
                }
                // A row comes back when its trimmed value differs from "0". A value of 0 passes,
                // while 5 or "abc" is reported with that value as the error text.
                this.strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'0') " + linkWhere;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    this.m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value;
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value;
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 条件为"现况埋设的移动测量设施 "字段"是"
        /// 移动测量设施相关属性中，不满足规则之错误
        /// </summary>
        private void CheckAnotherValuesWhenConditionDefined()
        {
            // Reports rows that match the link condition and in which either of the first two
            // Fields columns is not numeric or not positive. The Fields parts are used as column
            // names as written, without ParseField.
            Util util = new Util();
            try
            {
                string[] stringList = m_Rule.Fields.Split('/');
                string linkIds = m_Rule.LinkIDs;
                // "管线", "A23/是"
                string linkIdField = "";
                string linkIdValue = "";
                string equalStr = "=";
                int i = linkIds.IndexOf("/");
                // LinkIDs is split only at its first '/', so "A23/是" gives field "A23" and value
                // "是", and any further '/' stays in the value. Without a '/', IndexOf returns -1,
                // Substring throws and the catch reports it.
                linkIdField = linkIds.Substring(0, i);
                linkIdValue = linkIds.Substring(i + 1);
                if (linkIdField.IndexOf("!") >= 0)
                {
                    equalStr = "<>";
                    linkIdField = linkIdField.Replace("!", "");
                }
                else
                {
                    equalStr = "=";
                }

                // Example: a matching row with values "3" and "-1" is reported because CInt(-1) <=
                // 0, while "3" and "2" passes. CInt rounds to an integer, so 0.4 becomes 0 and is
                // reported as well. A Fields string with fewer than two parts makes stringList[1]
                // throw.
                strSql = "Select * from " + m_TableName + " where " + linkIdField + equalStr + " '" + linkIdValue.Replace("'", "''") + "' and (( IsNumeric(" + stringList[0] + ") =false  or  CInt(" + stringList[0] + ")  <= 0  ) or ( IsNumeric(" + stringList[1] + ") =false  or  CInt(" + stringList[1] + ")  <= 0  ))";
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (!m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = "值错误";
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = "值错误";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 管线光缆根数七色"是"时，其他属性配置字典不为0
        /// </summary>
        private void CheckCableCountByUseage()
        {
            // Reports rows that match the link condition and whose resolved rule field is not
            // numeric or not positive. The error text is the value followed by "  非法".
            Util util = new Util();
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                string[] stringList = m_Rule.LinkIDs.Split('/');
                string linkIdField = "";
                string linkIdValue = "";
                string equalStr = "=";
                // LinkIDs must split into exactly two parts. Otherwise the method returns without
                // a query, a record or a message.
                if (stringList.Length == 2)
                {
                    linkIdField = stringList[0].ToString();
                    linkIdValue = stringList[1].ToString();
                    if (linkIdField.IndexOf("!") >= 0)
                    {
                        equalStr = "<>";
                        linkIdField = linkIdField.Replace("!", "");

                    }
                    else
                    {
                        equalStr = "=";
                    }
                    // Example: with LinkIDs "A23/是", a row whose A23 is "是" and whose rule field
                    // is 0 is reported as "0  非法".
                    strSql = "Select * from " + m_TableName + " where " + linkIdField + equalStr + " '" + linkIdValue.Replace("'", "''") + "' and  ( IsNumeric(" + m_FieldName + ") =false  or  CInt(" + m_FieldName + ")  <= 0  )";
                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pReader = pCmd.ExecuteReader();
                    while (pReader.Read())
                    {
                        this.m_Value = pReader[m_FieldName].ToString();
                        if (!m_Rule.IsPoint)
                        {
                            this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        else
                        {
                            this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = this.m_Value + "  非法";
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 输入值在属性配置字典的某几个值中才是合法值，规则在此检查
        /// 如"现况埋设的移动测量设施"测线的2个中，有一个值为“是”时，该物探测线的3个属性匹配项不为零
        /// </summary>
        private void CheckConditionInValues()
        {
            // Builds a WHERE clause from this rule and its linked condition rules, then hands it
            // to the result checks named by the linked result rules. It has no try block, so a
            // malformed rule or a failed query throws to the caller.
            int i;
            char[] spliter = { '/' };
            string linkIDs = "";
            string item = "";
            RuleColl pRuleColl = null;
            Rule pRule = null;
            string linkWhere = "";
            string strFields = "";
            pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
            // strFields joins each field name directly with its rule's HelpInfo, with commas
            // between rules. It is passed to the result checks together with the clause.
            strFields = m_FieldName + m_Rule.HelpInfo;
            string[] values = m_Rule.Parameter.Split(spliter);
            if (m_FieldType == "System.String" || m_FieldType =="System.DateTime")
            {
                for (i = 0; i < values.Length; i++)
                {
                    item = item + ",'" + values.GetValue(i).ToString().Replace("'", "''") + "'";
                }
            }
            else
            {
                for (i = 0; i < values.Length; i++)
                {
                    item = item + "," + values.GetValue(i).ToString();
                }
            }
            item = item.Substring(1);
            // String and date values are quoted, with single quotes doubled; other types go in
            // unquoted. Example: string field F with Parameter "是/有" ends as "F in ('是','有')"
            // after Substring drops the leading comma.
            linkWhere = m_FieldName + " in (" + item + ")";
            string[] links = m_Rule.LinkIDs.Split(spliter);
            if (spliter.Length >= 1)
            {
                for (i = 0; i < links.Length; i++)
                {
                    // LinkIDs lists rule IDs separated by '/', which are joined here with commas,
                    // so "12/15" becomes "ID in (12,15)".
                    linkIDs = linkIDs + "," + links.GetValue(i).ToString();
                }
                linkIDs = linkIDs.Substring(1);
                pRuleColl = new RuleColl();
                // Only enabled rules are loaded, in ascending Type order. A result rule sees only
                // the conditions collected from rules processed before it in that order.
                strSql = "Select * from Rules where Enabled = True and ID in (" + linkIDs + ") order by Type asc";
                pCmd = new OleDbCommand(strSql, m_SysConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    //判断提出的规则条件中管线类型是否包含在本次要检查的类型中。
                    string[] arrPipeType = pReader["PipeTypes"].ToString().Split(spliter);
                    // A linked rule is kept only if its '/'-separated PipeTypes include this
                    // rule's PipeType, and the copy takes that pipe type. A pipe type listed twice
                    // adds the rule twice.
                    for (i = 0; i < arrPipeType.Length; i++)
                    {
                        if (arrPipeType.GetValue(i).ToString() == m_Rule.PipeType)
                        {
                            pRule = new Rule();
                            // int.Parse and bool.Parse read the columns through their text, so an
                            // ID, Type, IsPoint or Executed value that does not parse throws.
                            pRule.SetValues(int.Parse(pReader["ID"].ToString()), arrPipeType.GetValue(i).ToString(), pReader["Fields"].ToString(), pReader["RuleCode"].ToString(), pReader["Parameter"].ToString(), pReader["ParameterDes"].ToString(), pReader["LinkIDs"].ToString(), (RuleExecuteType)int.Parse(pReader["Type"].ToString()), bool.Parse(pReader["IsPoint"].ToString()), bool.Parse(pReader["Executed"].ToString()), pReader["HelpInfo"].ToString(), pReader["Description"].ToString());
                            pRuleColl.Add(pRule);
                        }
                    }
                }
                // The reader is closed before the collected rules are walked.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                foreach (Rule rule in pRuleColl)
                {
                    if (rule.Type == RuleExecuteType.Condition)
                    {
                        // Overwrites the shared m_FieldName and m_FieldType with the condition
                        // rule's field.
                        pDbUtil.ParseField(m_TableName, rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                        strFields = strFields + "," + m_FieldName + rule.HelpInfo;
                        values = rule.Parameter.Split(spliter);
                        item = "";
                        if (m_FieldType == "System.String" || m_FieldType == "System.DateTime")
                        {
                            for (i = 0; i < values.Length; i++)
                            {
                                item = item + ",'" + values.GetValue(i).ToString().Replace("'", "''") + "'";
                            }
                        }
                        else
                        {
                            for (i = 0; i < values.Length; i++)
                            {
                                item = item + "," + values.GetValue(i).ToString();
                            }
                        }
                        item = item.Substring(1);
                        // Each condition narrows the clause further, for example "F in ('是') and G
                        // in (1,2)".
                        linkWhere = linkWhere + " and " + m_FieldName + " in (" + item + ")";
                    }
                    else if (rule.Type == RuleExecuteType.Result)
                    {
                        // Result rules are dispatched by RuleCode with the clause and field list
                        // built so far. Codes other than these six are skipped silently.
                        switch (rule.RuleCode)
                        {
                            case "A04":
                                CheckResultMore(linkWhere, strFields, rule);
                                break;
                            case "A09":
                                CheckResultNotNull(linkWhere, strFields, rule);
                                break;
                            case "A10":
                                CheckResultNull(linkWhere, strFields, rule);
                                break;
                            case "A12":
                                CheckResultFormat(linkWhere, strFields, rule);
                                break;
                            case "A14":
                                CheckResultNullOrInValues(linkWhere, strFields, rule);
                                break;
                            case "B08":
                                CheckResultNotMoreThanAnotherField(linkWhere, strFields, rule);
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 两个字段值对应（现在针对埋深）
        /// </summary>
        private void CheckCorrespondWithAnotherField()
        {
            // Compares two fields of each row against value pairs read from a lookup table, and
            // reports rows whose pair does not line up.
            try
            {
                string fields = m_Rule.Fields;
                string strField1 = "";
                string firstFieldType = "";
                string strField2 = "";
                string secondFieldType = "";
                string[] strFArr = fields.Split('/');
                string parameters = m_Rule.Parameter;
                // Parameter is "table/column1/column2" with an optional fourth part. When there
                // are four parts, the lookup is limited to rows whose PipeType equals this rule's
                // PipeType.
                string[] parameterArr = parameters.Split('/');
                pDbUtil.ParseField(m_TableName, strFArr.GetValue(0).ToString(), m_SysConn, m_PipeConn, out strField1, out firstFieldType);
                pDbUtil.ParseField(m_TableName, strFArr.GetValue(1).ToString(), m_SysConn, m_PipeConn, out strField2, out secondFieldType);
                //1 获取分类字典
                System.Collections.ArrayList colorFieldList = new System.Collections.ArrayList();
                System.Collections.ArrayList useFieldList = new System.Collections.ArrayList();
                // Distinct pairs are read into two parallel lists, so index k of both lists comes
                // from the same lookup row.
                strSql = "Select Distinct " + parameterArr.GetValue(1).ToString() + "," + parameterArr.GetValue(2).ToString() + " from " + parameterArr.GetValue(0).ToString();
                if (parameterArr.Length == 4)
                {
                    strSql = strSql + " where PipeType = '" + m_Rule.PipeType.Replace("'", "''") + "'";
                }
                pCmd = new OleDbCommand(strSql, m_SysConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    colorFieldList.Add(pReader[parameterArr.GetValue(1).ToString()].ToString());
                    useFieldList.Add(pReader[parameterArr.GetValue(2).ToString()].ToString());
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                //2 遍历管线,依次查找
                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    string colorField = pReader[strField1].ToString();
                    string useField = pReader[strField2].ToString();
                    // IndexOf finds the first occurrence. With pairs (红, 电力) and (蓝, 给水), a row
                    // 红/电力 gives 0 and 0 and passes, while 红/给水 gives 0 and 1 and is reported. Two
                    // values that are both absent give -1 and -1 and pass. A value occurring in
                    // several pairs is compared only with its first pair.
                    if (colorFieldList.IndexOf(colorField) != useFieldList.IndexOf(useField))
                    {
                        if (m_Rule.IsPoint)
                        {
                            this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            this.m_EndExpNO = "";
                            this.m_ErrInfo = "不匹配";
                        }
                        else
                        {
                            this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            this.m_ErrInfo = "：不匹配";
                        }
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 两个字段值对应（针对管顶/顶面   字段  字符型）
        /// </summary>
        private void CheckCorrespondWithAnotherFieldofchar()
        {
            // Checks that one character of the first field, together with the whole second field,
            // forms a pair listed in the lookup table named by Parameter. The Fields split happens
            // before the try block, and a Fields string that does not split into exactly two parts
            // does nothing.
            string[] Fields = m_Rule.Fields.Split('/');
            string linkIDs = m_Rule.LinkIDs;
            if (Fields.Length == 2)
            {
                string field01 = Fields[0].Trim();
                string field02 = Fields[1].Trim();
                string strField1 = "";
                string firstFieldType = "";
                string strField2 = "";
                string secondFieldType = "";
                try
                {
                    //1 获取字典
                    DataTable pDataTable = new DataTable();
                    // The lookup table named by Parameter must have the columns 字段1 and 字段二.
                    OleDbDataAdapter pDataAdapter = new OleDbDataAdapter("Select 字段1,字段二 from " + m_Rule.Parameter, m_SysConn);
                    pDataAdapter.Fill(pDataTable);
                    // A composite primary key over both columns lets Rows.Contains look up a pair
                    // directly. Setting the key throws if the table holds a duplicate pair or a
                    // null, and the catch reports that.
                    pDataTable.PrimaryKey = new DataColumn[]{
                              pDataTable.Columns[0],
                              pDataTable.Columns[1]
                            };

                    //2 判断管线
                    // 分拆出属性类型、字段名
                    //先获取属性名和字段别名
                    pDbUtil.ParseField(m_TableName, field01, m_SysConn, m_PipeConn, out field01, out strField1);
                    // In both ParseField calls the first out argument replaces the configured name
                    // with the actual column name, and the second receives the type name.
                    pDbUtil.ParseField(m_TableName, field02, m_SysConn, m_PipeConn, out field02, out strField2);

                    // 构造数据集
                    DataTable pDataTable2 = new DataTable();
                    // Access Mid takes one character of field01 at the 1-based position given by
                    // LinkIDs: with LinkIDs "3", a value "AB5C" yields "5". Only rows with a
                    // filled second field are read. Line rules also select the start and end point
                    // columns.
                    OleDbDataAdapter pDataAdapter2 = new OleDbDataAdapter("Select mid(" + field01 + "," + linkIDs + ",1)," + field02 + "," + field01 + (m_Rule.IsPoint ? "" : "," + m_Field_SPoint + "," + m_Field_EPoint) + " from " + m_TableName + " where IsNull(" + field02 + ") = false and IsEmpty(" + field02 + ") = false and trim(" + field02 + ") <>'' ", m_PipeConn);
                    pDataAdapter2.Fill(pDataTable2);
                    foreach (System.Data.DataRow row in pDataTable2.Rows)
                    {
                        DataRowCollection drc = pDataTable.Rows;
                        // The pair of that character and the second field's text is looked up; a
                        // pair not found is reported.
                        if (!drc.Contains(new object[]
                             {
                              row[0].ToString(),
                              row[1].ToString()
                             }))
                        {
                            if (m_Rule.IsPoint)
                            {
                                // Point rules here report the first field's value as the point
                                // number, not the m_Field_ExpNO column.
                                this.m_StartExpNO = row[field01].ToString();
                                this.m_EndExpNO = "";
                                this.m_ErrInfo = m_Rule.HelpInfo;
                            }
                            else
                            {
                                this.m_StartExpNO = row[m_Field_SPoint].ToString();
                                this.m_EndExpNO = row[m_Field_EPoint].ToString();
                                this.m_ErrInfo = m_Rule.HelpInfo;
                            }
                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// 管线起止点埋深为零的检查
        /// </summary>
        public void CheckDeepZeroByOtherValues()//B08
        {
            // Reports points where a connecting line records a depth of zero at that end, leaving
            // out rows excluded by Parameter. The depth columns are fixed as S_Deep and E_Deep.
            string strFields = m_Rule.Fields;//S_Deep/E_Deep
            string strParams = m_Rule.Parameter;
            System.Collections.ArrayList existPoints = new System.Collections.ArrayList();
            string linkSql = "";//某些不用判断
            try
            {
                //解析参数
                string SDeep = "S_Deep";
                string EDeep = "E_Deep";
                // Parameter is a '&'-separated list of "field/value" pairs, each excluding rows
                // where that field equals that value. Example: "附属物/阀门&材质/PE" gives " 附属物<>'阀门'
                // and 材质<>'PE' and" before the trailing "and" is cut.
                foreach (var param in strParams.Split('&'))
                {
                    string[] pairParts = param.Split('/');
                    if (pairParts[0] == "附属物")
                    {
                        linkSql = linkSql + " " + pairParts[0] + "<>'" + pairParts[1].Replace("'", "''") + "' and";
                    }
                    else
                    {
                        linkSql = linkSql + " " + pairParts[0] + "<>'" + pairParts[1].Replace("'", "''") + "' and";
                    }
                }
                // Removes the trailing "and". An empty Parameter has no second part, so the index
                // throws and the catch below shows the error.
                linkSql = linkSql.Substring(0, linkSql.Length - 3);
                // Joins the point table "<Name>管点" with the line table "<Name>管线". A point
                // qualifies when it is a line's start with S_Deep = 0 or its end with E_Deep = 0,
                // and results are ordered by point number.
                this.strSql = "Select distinct p."
                    + m_Field_ExpNO + " ,l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + SDeep + ",l." + EDeep + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l "
                    + "where  ( (l."
                    + m_Field_SPoint + " = p." + m_Field_ExpNO + " and l." + SDeep + "=0)  or (l." + m_Field_EPoint + " = p." + m_Field_ExpNO + " and l." + EDeep + "=0)) and " + linkSql + " order by p." + m_Field_ExpNO;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = "埋深错误";
                        // existPoints remembers points already reported, so point rules report
                        // each point once even when several lines meet it at zero depth.
                        if (existPoints.Contains(m_StartExpNO))
                        {
                            continue;
                        }
                        existPoints.Add(m_StartExpNO);
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = "埋深错误";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
                existPoints.Clear();
                existPoints = null;
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 求差值绝对值，大于某个值时报错，如（管线图上长度和埋深表之间的长度值比较）
        /// </summary>
        private void CheckDifference()
        {
            // Reports rows where the two Fields columns differ by more than the tolerance given in
            // Parameter.
            try
            {
                string strField1, firstFieldType;
                string strField2, secondFieldType;
                string[] strFArr = m_Rule.Fields.Split('/');
                pDbUtil.ParseField(m_TableName, strFArr.GetValue(0).ToString(), m_SysConn, m_PipeConn, out strField1, out firstFieldType);
                pDbUtil.ParseField(m_TableName, strFArr.GetValue(1).ToString(), m_SysConn, m_PipeConn, out strField2, out secondFieldType);
                // Example: with Parameter "5", values 105.3 and 100.0 give diff 5.3 and are
                // reported as "5.3  大于限定值", while a difference of exactly 5 passes. The shown diff
                // keeps its sign, so 100.0 and 105.3 report -5.3. A non-numeric Parameter makes
                // double.Parse throw before any query.
                strSql = "Select " + (m_Rule.IsPoint ? m_Field_ExpNO : m_Field_SPoint + "," + m_Field_EPoint) + "," + strField1 + " - " + strField2 + " as diff from " + m_TableName + " where abs(" + (strField1 + " - " + strField2) + ") > " + double.Parse(m_Rule.Parameter);
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    this.m_Value = pReader["diff"].ToString();
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  大于限定值";
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  大于限定值";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Z方向单向流管线起止点高程,埋深与流向字段检查
        /// </summary>
        private void CheckDraingeDirectionBetweenTwoPoints()
        {
            // Checks each line's flow direction against the pipe bottom elevations at its two
            // ends, each taken as the point's z minus the burial depth at that end.
            bool isSuspect = false;
            try
            {
                // The flow and depth column names are fixed here instead of being taken from
                // Fields, and the shared m_FieldName is overwritten with the flow column.
                m_FieldName = "流向";//起点点号/终点点号/流向
                string startDeep = "起点埋深";
                string endDeep = "终点埋深";
                // Tolerance for the bottom-elevation comparison. If it is not numeric, the check
                // ends through the catch, which shows the error.
                double diff = double.Parse(m_Rule.Parameter);
                //获取所有管线点
                PipePointColl pipePoins = new PipePointColl();
                // All points of the layer are loaded from the table named by the layer Code
                // followed by "POINT". With no points the check ends without records.
                pipePoins.Fill(m_Pipe.Code + "POINT", m_PipeConn);
                if (pipePoins.Count == 0)   //无法找到对应的点，拟不检查
                {
                    return;
                }

                strSql = "Select * from " + m_TableName;
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    isSuspect = false;
                    this.m_StartExpNO = pReader[m_Field_SPoint].ToString();//起点点号
                    this.m_EndExpNO = pReader[m_Field_EPoint].ToString();//终点点号
                    //流向
                    string folow = pReader[m_FieldName].ToString();
                    //起点埋深
                    double sZ;
                    //终点埋深
                    double EZ;
                    // Using & rather than && runs both TryParse calls, so both depths are
                    // definitely assigned. deepRead is true only if both parse.
                    bool deepRead = double.TryParse(pReader[startDeep].ToString(), out sZ) & double.TryParse(pReader[endDeep].ToString(), out EZ);
                    //连接管点
                    PipePoint pipePiontA = pipePoins.Find(m_StartExpNO);
                    PipePoint pipePiontB = pipePoins.Find(m_EndExpNO);
                    // A line whose start or end point is not found among the points, or whose
                    // depth is empty or not a number, is reported.
                    if (pipePiontA == null || pipePiontB == null || !deepRead)
                    {
                        isSuspect = true;
                    }
                    else
                    {
                        // Flow "0" means start to end; any other value, including an empty one, is
                        // treated as end to start. A line is reported when its bottom falls
                        // against the flow by more than the tolerance. Example: A.z 10 and sZ 2
                        // give 8, B.z 10 and EZ 1 give 9, and 8 - 9 = -1. That is below -0.5, so
                        // it is reported with tolerance 0.5 but not with tolerance 2.
                        if (folow == "0") //S>>E ，则 （A.Z-sZ） != (B.Z-EZ) 报错
                        {
                            if (pipePiontA.z - sZ - (pipePiontB.z - EZ) < -diff)
                            {
                                isSuspect = true;
                            }
                        }
                        else //E>>S ，则 （B.Z-EZ） != (A.Z-sZ) 报错
                        {
                            if (pipePiontB.z - EZ - (pipePiontA.z - sZ) < -diff)
                            {
                                isSuspect = true;
                            }
                        }
                    }
                    if (isSuspect)
                    {
                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, "流向可能非法", "", m_Rule.IsPoint, true);
                    }
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// //<2> ] 数值等于某个值,报错信息:,管线类型：附属物,图层：,规则代码：属性错误,规则描述：所填属性代码不符合检查的要求
        /// </summary>
        private void CheckEqual()
        {
            // Reports every row whose field differs from Parameter, so the rule requires all rows
            // to hold exactly that value.
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                if (m_FieldType == "System.String" || m_FieldType == "System.DateTime")
                {
                    // String and date fields are compared with a quoted literal. Other types use
                    // Parameter parsed as a number, which throws into the catch when it is not
                    // numeric.
                    strSql = "Select * from " + m_TableName + " where " + m_FieldName + " <> '" + m_Rule.Parameter.Replace("'", "''") + "'";
                }
                else
                {
                    strSql = "Select * from " + m_TableName + " where " + m_FieldName + " <> " + double.Parse(m_Rule.Parameter);
                }
                // Rows whose field is Null give an unknown result for <> in SQL, so they are not
                // returned or reported.
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    this.m_Value = pReader[m_FieldName].ToString();
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  非法";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// [唯一] 字段唯一,报错信息:管点编号 已存在,管线类型：管线,图层：分支管点,规则代码：属性错误,规则描述：所填属性代码不符合检查的要求
        /// </summary>
        private void CheckExclusive()
        {
            // Reports every repeated value of the Fields column, which is used as a column name as
            // written, without ParseField.
            try
            {
                this.m_FieldName = this.m_Rule.Fields;
                System.Collections.ArrayList arrExps = new System.Collections.ArrayList();
                pCmd = new OleDbCommand("Select * from " + m_TableName, m_PipeConn);
                pReader = pCmd.ExecuteReader();
                while (pReader.Read())
                {
                    this.m_Value = pReader[m_FieldName].ToString();
                    // The first row with a given value is remembered and not reported; each later
                    // row with the same value is. Example: values A, B, A, A report the third and
                    // fourth rows. A Null field reads as an empty string, so blank values count as
                    // duplicates of each other.
                    if (!arrExps.Contains(m_Value))
                    {
                        arrExps.Add(m_Value);
                        continue;
                    }
                    if (m_Rule.IsPoint)
                    {
                        this.m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        this.m_EndExpNO = "";
                        this.m_ErrInfo = this.m_Value + "  已存在";
                    }
                    else
                    {
                        this.m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        this.m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        this.m_ErrInfo = this.m_Value + "  已存在";
                    }
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.IsPoint, true);
                }
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
