/*
 * Runs the data-quality checks of one configured rule against the pipe database and adds every
 * violation it finds to the shared result record set. The constructor resolves the pipe column
 * names once from PipeParamConfig. Each private check then reads the current rule (m_Rule) and
 * target table (m_TableName), builds a Jet SQL query from the rule's Fields, LinkIDs and Parameter
 * texts, and walks the matching rows. For point rules (TypeValue "1") a record carries the point
 * number, and for line rules ("2") it carries the start and end point numbers. The checks share
 * one command, reader, SQL string and message fields, so their calls must not overlap, and most of
 * them report failures in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;


using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class NewRuleExecute
    {
        #region 字段属性

        //系统数据库连接
        private OleDbConnection m_SysConn;
        //管线数据库连接
        private OleDbConnection m_PipeConn;
        //结果记录集
        private NewResultRecordSet m_RecordSet;

        //规则
        private NewRule m_Rule;
        //管线
        private PipeCatalog m_Pipe;

        //当前规则具体管线类型
        private string m_PipeType;
        //当前规则引用的表名称
        private string m_TableName;
        //当前规则引用的表字段列表
        private string m_FieldName;
        //当前规则引用的表字段类型
        private string m_FieldType;

        //规则编号
        private string m_Code = null;
        //管点编号
        private string m_ExpNO = null;
        //起点点号字段名称
        private string m_Field_SPoint = null;
        //终点点号字段名称
        private string m_Field_EPoint = null;
        //管点字段名称
        private string m_Field_ExpNO = null;
        //辅助点管点编号字段名称
        private string m_Field_AssExpNo = null;
        //辅助线起点编号字段名称
        private string m_Field_AssSpoint = null;
        //辅助线终点编号字段名称
        private string m_Field_AssEpoint = null;
        //点注记内容字段
        private string m_Field_PText = null;
        //线注记内容字段
        private string m_Field_LText = null;
        //管点X字段
        private string m_Field_PointX = null;
        //管点Y字段
        private string m_Field_PointY = null;
        //辅助点X字段
        private string m_Field_AssPointX = null;
        //辅助点Y字段
        private string m_Field_AssPointY = null;

        //字段值
        private string m_Value = null;
        //起点点
        private string m_StartExpNO = null;
        //终点点
        private string m_EndExpNO = null;
        //提示信息
        private string m_HelpInfo = null;
        //错误信息
        private string m_ErrInfo = null;

        //数据库工具
        private DbUtil pDbUtil;
        //查询命令
        private OleDbCommand pCmd;
        //查询结果读取器
        private OleDbDataReader pReader;
        //查询语句
        private string strSql;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SysConn">系统数据库连接</param>
        /// <param name="PipeConn">管线数据库连接</param>
        public NewRuleExecute(OleDbConnection SysConn, OleDbConnection PipeConn)
        {
            // Connections are stored as given and never opened or closed here; m_SysConn and
            // m_PipeConn must already be open for the checks that call ExecuteReader, while
            // OleDbDataAdapter.Fill opens and closes a closed connection by itself. m_Rule,
            // m_Pipe, m_TableName and m_RecordSet stay null after construction and must hold
            // values before any check runs.
            m_SysConn = SysConn;
            m_PipeConn = PipeConn;
            pDbUtil = new DbUtil();

            // Column names are looked up once per instance, and every check reads these fields, so
            // a configuration change made after construction does not reach an existing instance.
            m_Field_ExpNO = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
            m_Field_SPoint = PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号");
            m_Field_EPoint = PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号");
            m_Field_AssExpNo = PipeParamConfig.GetInstance.GetBaseIDName("辅助点管点编号", "辅助点管点编号");
            m_Field_AssSpoint = PipeParamConfig.GetInstance.GetBaseIDName("辅助线起点编号", "辅助线起点编号");
            m_Field_AssEpoint = PipeParamConfig.GetInstance.GetBaseIDName("辅助线终点编号", "辅助线终点编号");
            m_Field_PText = PipeParamConfig.GetInstance.GetBaseIDName("点注记内容字段", "点注记内容字段");
            m_Field_LText = PipeParamConfig.GetInstance.GetBaseIDName("线注记内容字段", "线注记内容字段");

            m_Field_PointX = PipeParamConfig.GetInstance.GetBaseIDName("管点X字段名", "管点X字段名");
            m_Field_PointY = PipeParamConfig.GetInstance.GetBaseIDName("管点Y字段名", "管点Y字段名");
            m_Field_AssPointX = PipeParamConfig.GetInstance.GetBaseIDName("辅助点X字段名", "辅助点X字段名");
            m_Field_AssPointY = PipeParamConfig.GetInstance.GetBaseIDName("辅助点Y字段名", "辅助点Y字段名");

        }

        //呼出全局变量
        public System.Collections.Hashtable WorkGrou = new Hashtable();

        /// <summary>
        /// B41范围检查
        /// </summary>
        private void Check_B41()
        {

            // The rectangle bounds come from the SomeCheckParas table through MDBAccessC, not from
            // the pipe connection.
            double MinX = 0;
            double MaxX = 0;
            double MinY = 0;
            double MaxY = 0;

            string sql = "select mValue from SomeCheckParas  where mKey='B41MinX'";
            MinX = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString());
            sql = "select mValue from SomeCheckParas  where mKey='B41MaxX'";
            MaxX = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString());
            sql = "select mValue from SomeCheckParas  where mKey='B41MinY'";
            MinY = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString());
            sql = "select mValue from SomeCheckParas  where mKey='B41MaxY'";
            MaxY = Convert.ToDouble(MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString());

            // The table kind is found by whether the upper-cased table name contains one of these
            // identifiers, tested in the order point, auxiliary point, point annotation, line
            // annotation, so the first match wins.
            string strC = PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识");
            string strAX = PipeParamConfig.GetInstance.GetBaseIDName("PAnnexe", "管点辅助点");
            string strPText = PipeParamConfig.GetInstance.GetBaseIDName("PointText", "管点注记");
            string strLtext = PipeParamConfig.GetInstance.GetBaseIDName("LineText", "管线注记");

            string strPt = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
            string strAXpt = PipeParamConfig.GetInstance.GetBaseIDName("辅助点管点编号", "辅助点管点编号");
            string strptext = PipeParamConfig.GetInstance.GetBaseIDName("点注记内容字段", "点注记内容字段");
            string strLLtext = PipeParamConfig.GetInstance.GetBaseIDName("线注记内容字段", "线注记内容字段");

            DataTable tempTable = new DataTable();
            try
            {
                if (m_TableName.ToUpper().Contains(strC.Trim().ToUpper()))
                {
                    // Road tables are read through raw X and Y columns and no number column, so
                    // their out-of-range message cannot name a point.
                    if (m_TableName.ToUpper().Contains("ROAD"))
                    {
                        sql = "select X,Y  from " + m_TableName;
                    }
                    else
                    {
                        // The coordinate column names of ordinary point tables come from the
                        // 成图字段映射表 mapping and are aliased to X and Y, so the loop below reads the
                        // same two column names for every table kind.
                        sql = "select 值 from 成图字段映射表  where 源='X坐标'";
                        string xvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                        sql = "select 值 from 成图字段映射表  where 源='Y坐标'";
                        string yvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                        sql = "select " + xvalue + " as X," + yvalue + " as Y, " + strPt + "  from " + m_TableName;
                    }
                }
                else if (m_TableName.ToUpper().Contains(strAX.Trim().ToUpper()))
                {
                    sql = "select X,Y, " + strAXpt + "  from " + m_TableName;
                }
                else if (m_TableName.ToUpper().Contains(strPText.Trim().ToUpper()))
                {
                    // Annotation tables use separate mapped coordinate columns, and they select
                    // the annotation text column instead of a point number.
                    sql = "select 值 from 成图字段映射表  where 源='注记X坐标'";
                    string xvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                    sql = "select 值 from 成图字段映射表  where 源='注记Y坐标'";
                    string yvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                    sql = "select " + xvalue + " as X," + yvalue + " as Y, " + strptext + "  from " + m_TableName;
                }
                else if (m_TableName.ToUpper().Contains(strLtext.Trim().ToUpper()))
                {
                    sql = "select 值 from 成图字段映射表  where 源='注记X坐标'";
                    string xvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                    sql = "select 值 from 成图字段映射表  where 源='注记Y坐标'";
                    string yvalue = MDBAccessC.GetInstance.Get_Data(sql).Rows[0][0].ToString();
                    sql = "select " + xvalue + " as X," + yvalue + " as Y, " + strLLtext + "  from " + m_TableName;
                }


                // Any failure while building or filling shows the full exception text and leaves
                // tempTable empty, so the row loop then does nothing.
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(sql, m_PipeConn);
                myDataAdapter.Fill(tempTable);
            }
            catch (Exception ee)
            {
                XtraMessageBox.Show(ee.ToString());
            }

            // Each row has its own try block, so one unparsable row shows a message and the scan
            // continues with the next row; many bad rows produce many message boxes.
            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                try
                {
                    double tempX = 0;
                    double tempY = 0;

                    // Rows with a blank X or Y are skipped entirely, neither checked nor reported.
                    if ((tempTable.Rows[i]["X"].ToString().Trim() != "") && (tempTable.Rows[i]["Y"].ToString().Trim() != ""))
                    {

                        tempX = Convert.ToDouble(tempTable.Rows[i]["X"].ToString().Trim());
                        tempY = Convert.ToDouble(tempTable.Rows[i]["Y"].ToString().Trim());
                        // Coordinates are rounded to three decimals through text before
                        // comparison, for example 500.12349 becomes "500.123" and then 500.123.
                        tempX = Convert.ToDouble(Convert.ToDouble(tempX).ToString("0.000"));
                        tempY = Convert.ToDouble(Convert.ToDouble(tempY).ToString("0.000"));

                        // The bounds are inclusive: with MinX 100 and MaxX 200, X = 200.000 passes
                        // and X = 200.001 is reported.
                        if ((tempX < MinX) || (tempX > MaxX) || (tempY < MinY) || (tempY > MaxY))
                        {


                            // The reporting branch repeats the table-kind test above so that each
                            // message names the column that was selected for that kind.
                            if (m_TableName.ToUpper().Contains(strC.Trim().ToUpper()))
                            {
                                if (m_TableName.ToUpper().Contains("ROAD"))
                                {
                                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", "X坐标值：" + tempY, "Y坐标值：" + tempX, "道路范围超出", "", m_Rule.TypeValue, true);

                                }
                                else
                                {
                                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", "X坐标值：" + tempY, "Y坐标值：" + tempX, "点号为" + tempTable.Rows[i][strPt].ToString().Trim() + "的坐标范围超出", "", m_Rule.TypeValue, true);                               
                                
                                }
                            }
                            else if (m_TableName.ToUpper().Contains(strAX.Trim().ToUpper()))
                            {
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", "X坐标值：" + tempY, "Y坐标值：" + tempX, "点号为" + tempTable.Rows[i][strAXpt].ToString().Trim() + "的坐标范围超出", "", m_Rule.TypeValue, true);                               
                            }
                            else if (m_TableName.ToUpper().Contains(strPText.Trim().ToUpper()))
                            {
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", "X坐标值：" + tempY, "Y坐标值：" + tempX, "注记为" + tempTable.Rows[i][strptext].ToString().Trim() + "的管点坐标范围超出", "", m_Rule.TypeValue, true);                          
                            }
                            else if (m_TableName.ToUpper().Contains(strLtext.Trim().ToUpper()))
                            {
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", "X坐标值：" + tempY, "Y坐标值：" + tempX, "注记为" + tempTable.Rows[i][strLLtext].ToString().Trim() + "的管点坐标范围超出", "", m_Rule.TypeValue, true);                                
                            
                            }

                        }
                    }
                }
                catch (Exception ee)
                {
                    XtraMessageBox.Show(ee.Message);
                }
            }
        }





        /// <summary>
        /// A26辅助专用，当为某值时排除
        /// </summary>
        private void CheckAnotherNullWhenConditionDefined()
        {
            // Reports every row whose checked field holds a value, that is not null, not empty and
            // not blank after trimming, optionally limited to rows whose link field equals a given
            // value. ParseField turns the rule's Fields text into the real column name and type
            // and writes them into the shared m_FieldName and m_FieldType.
            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

                // LinkIDs is expected as "field/value"; an empty text means no extra filter.
                string strLinkID = m_Rule.LinkIDs.Trim(); //排除条件

                #region 检查数据是否满足条件

                string strTemp = "";

                //strLinkID=附近签章/管线名称,施工单位/ljxx  排除管线名称为附近签章的
                //1B/隔热管, 排除含热属性为"隔热管"的

                string[] strArrayTemp = strLinkID.Split('/');

                // Splitting an empty text still yields one element, so index 0 is always readable,
                // but a non-empty LinkIDs without '/' makes index 1 throw below, which ends up in
                // the configuration-error message before any query runs.
                if (strLinkID != "")
                {
                    strTemp = " and " + strArrayTemp[0] + " = ?";
                }
                // With field F and LinkIDs "G/V" the query becomes: Select * from T where
                // (IsNull(F) = false and IsEmpty(F) = false and trim(F)<>'') and G = ?, with ?
                // bound to "V".
                strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'') " + strTemp;

                // OLE DB binds ? markers by position, so the parameter name is ignored and only
                // the order of AddWithValue calls matters; the value is passed as text.
                pCmd = new OleDbCommand(strSql, m_PipeConn);
                if (strLinkID != "")
                {
                    pCmd.Parameters.AddWithValue("@LinkValue", strArrayTemp[1]);
                }
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_Value = pReader[m_FieldName].ToString();
                    // Any TypeValue other than "1" or "2" sets none of the three message fields,
                    // and the record reuses whatever they last held.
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

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }

                // The reader and command live in shared fields and are closed here so the next
                // check can reuse them; an exception inside the loop skips this cleanup.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                #endregion
            }
            catch (System.Exception ex)
            {
                // Every exception in this check, including a bad LinkIDs format or an unknown
                // column, is shown as a configuration error and the check returns without further
                // records.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查字段值为数字型，且尺寸规格值不为0时附加
        /// </summary>
        private void CheckAnotherNumbricNullWhenConditionDefined()
        {

            try
            {
                // Same flow as the blank-value check above, but the excluded value is the text
                // '0', and the link condition may be negated.
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

                string strLinkID = m_Rule.LinkIDs.Trim(); //排除条件

                #region 检查数据是否满足条件

                string strTemp = "";

                //strLinkID=附近签章/管线名称,施工单位/ljxx  排除管线名称为附近签章的
                //1B/隔热管, 排除含热属性为"隔热管"的

                string[] strArrayTemp = strLinkID.Split('/');

                if (strLinkID != "")
                {
                    //处理取反条件
                    if (strArrayTemp[0].IndexOf('!') >= 0)
                    {
                        strTemp = " and " + strArrayTemp[0].Replace("!", "") + " <> ?";
                    }
                    else
                    {
                        strTemp = " and " + strArrayTemp[0] + " = ?";
                    }


                }

                // The zero test compares trimmed text, so "0" and " 0 " are excluded, while a text
                // value such as "00" differs from '0' and is reported.
                strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'0') " + strTemp;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                if (strLinkID != "")
                {
                    pCmd.Parameters.AddWithValue("@LinkValue", strArrayTemp[1]);
                }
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

                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                #endregion
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// 检查值是否正确 且  每个规格必须大于0
        /// </summary>
        private void CheckAnotherValuesWhenConditionDefined()
        {
            // Reports rows that meet a required link condition but whose first two rule fields are
            // not both positive numbers; the field names go into the SQL as written in the rule,
            // without ParseField.
            Util pFun = new Util();

            try
            {
                // Fields must hold at least two '/'-separated names; only the first two are
                // checked, and fewer makes pFields[1] throw into the catch below.
                string[] pFields = m_Rule.Fields.Split('/');
                string pLinkid = m_Rule.LinkIDs;

                string pLinkField = "";
                string pLinkValue = "";
                string pOperation = "=";


                #region  检查数据是否满足条件

                // Only the first '/' splits LinkIDs, so the value part may itself contain '/';
                // without any '/' IndexOf returns -1 and Substring throws, which is shown as a
                // configuration error.
                int indxe = pLinkid.IndexOf("/");
                pLinkField = pLinkid.Substring(0, indxe);
                pLinkValue = pLinkid.Substring(indxe + 1);



                //处理取反条件
                if (pLinkField.IndexOf("!") >= 0)
                {
                    pOperation = "<>";
                    pLinkField = pLinkField.Replace("!", "");
                }
                else
                {
                    pOperation = "=";
                }
                // A row is reported when either field is non-numeric or rounds through CInt to
                // zero or less, for example "abc", "-3" or "0.4" (CInt gives 0).
                strSql = "Select * from " + m_TableName + " where " + pLinkField + pOperation + " ?" + " and (( IsNumeric(" + pFields[0] + ") =false  or  CInt(" + pFields[0] + ")  <= 0  ) or ( IsNumeric(" + pFields[1] + ") =false  or  CInt(" + pFields[1] + ")  <= 0  ))";

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pCmd.Parameters.AddWithValue("@LinkValue", pLinkValue);
                pReader = pCmd.ExecuteReader();


                while (pReader.Read())
                {
                    // The message carries no field value, only the fixed text, because either of
                    // the two fields may be the one that failed.
                    if (m_Rule.TypeValue == "1")
                    {
                        m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                        m_EndExpNO = "";
                        m_ErrInfo = "值错误";
                    }
                    else if (m_Rule.TypeValue == "2")
                    {
                        m_StartExpNO = pReader[m_Field_SPoint].ToString();
                        m_EndExpNO = pReader[m_Field_EPoint].ToString();
                        m_ErrInfo = "值错误";
                    }


                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);

                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                #endregion
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 检查 电力属性字段，用途字段=电力 时排除
        /// </summary>  
        private void CheckCableCountByUseage()
        {
            // Reports rows matching the link condition whose checked field is non-numeric or not
            // positive after CInt.
            Util pFun = new Util();

            try
            {
                pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);

                string[] Temp = m_Rule.LinkIDs.Split('/');
                string pLinkField = "";
                string pLinkValue = "";
                string TempOperation = "=";

                // When LinkIDs does not split into exactly two parts, nothing is queried, reported
                // or shown.
                if (Temp.Length == 2)
                {
                    pLinkField = Temp[0].ToString();
                    pLinkValue = Temp[1].ToString();

                    //处理取反条件
                    if (pLinkField.IndexOf("!") >= 0)
                    {
                        TempOperation = "<>";
                        pLinkField = pLinkField.Replace("!", "");
                    }
                    else
                    {
                        TempOperation = "=";
                    }


                    #region  检查数据是否满足条件

                    // Unlike the two-field check, the column here is resolved by ParseField first,
                    // so the rule may name it through the configured field list.
                    strSql = "Select * from " + m_TableName + " where " + pLinkField + TempOperation + " ?" + " and  ( IsNumeric(" + m_FieldName + ") =false  or  CInt(" + m_FieldName + ")  <= 0  )";

                    pCmd = new OleDbCommand(strSql, m_PipeConn);
                    pCmd.Parameters.AddWithValue("@LinkValue", pLinkValue);
                    pReader = pCmd.ExecuteReader();

                    while (pReader.Read())
                    {
                        m_Value = pReader[m_FieldName].ToString();
                        if (m_Rule.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            // The message repeats the offending value followed by the word for
                            // illegal.
                            m_ErrInfo = m_Value + "  非法";
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = m_Value + "  非法";
                        }

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                    }

                    pReader.Close();
                    pReader = null;
                    pCmd.Dispose();

                    #endregion

                }




            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Builds a WHERE condition from this rule's allowed values, adds the conditions of linked
        /// condition rules, and runs each linked result rule under the condition gathered so far.
        /// It has no try block, so query and parse failures reach the caller.
        /// </summary>
        private void CheckConditionInValues()
        {
            int i;

            char[] splitChar = { '/' };
            string strRuleIDs = "";
            string strValues = "";
            NewRuleColl pRules = null;
            NewRule pRule = null;


            //条件
            string strCondition = "";
            //备注
            string strHelpInfo = "";

            pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
            // Help text starts with this rule's field name and grows by one segment per linked
            // condition rule, and each result check receives the text as it stands at that moment.
            strHelpInfo = m_FieldName + m_Rule.HelpInfo;

            string[] arrTemp = m_Rule.Parameter.Split(splitChar);
            // Text and date values are quoted and other types are inserted raw: Parameter "A/B" on
            // a text field gives F in ('A','B'), and "1/2" on a numeric field gives F in (1,2).
            if (m_FieldType == "System.String" || m_FieldType == "System.DateTime")
            {
                for (i = 0; i < arrTemp.Length; i++)
                {
                    strValues = strValues + ",'" + arrTemp.GetValue(i).ToString() + "'";
                }
            }
            else
            {
                for (i = 0; i < arrTemp.Length; i++)
                {
                    strValues = strValues + "," + arrTemp.GetValue(i).ToString();
                }
            }
            // Substring(1) drops the leading comma; Split always returns at least one element, so
            // strValues is never empty here.
            strValues = strValues.Substring(1);

            strCondition = m_FieldName + " in (" + strValues + ")";

            // LinkIDs lists rule IDs separated by '/', joined without quotes into an IN list, so
            // each entry must be a numeric rule ID.
            string[] arrLinkIDs = m_Rule.LinkIDs.Split(splitChar);
            if (splitChar.Length >= 1)
            {
                for (i = 0; i < arrLinkIDs.Length; i++)
                {
                    strRuleIDs = strRuleIDs + "," + arrLinkIDs.GetValue(i).ToString();
                }
                strRuleIDs = strRuleIDs.Substring(1);

                pRules = new NewRuleColl();

                // Only enabled linked rules are loaded, ordered by their Type, from the system
                // database.
                strSql = "Select * from Rules where Enabled = True and ID in (" + strRuleIDs + ") order by Type asc";

                pCmd = new OleDbCommand(strSql, m_SysConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // A linked rule is kept only when its PipeTypes list contains the current
                    // rule's PipeType exactly; a type listed twice adds the same rule twice.
                    string[] arrTemp1 = pReader["PipeTypes"].ToString().Split(splitChar);


                    for (i = 0; i < arrTemp1.Length; i++)
                    {
                        if (arrTemp1.GetValue(i).ToString() == m_Rule.PipeType)
                        {
                            pRule = new NewRule();
                            // int.Parse and bool.Parse throw on unexpected column text, and that
                            // exception leaves the method.
                            pRule.SetValues(int.Parse(pReader["编号"].ToString()), pReader["管线类型"].ToString(), pReader["字段"].ToString(), pReader["规则代号"].ToString(), pReader["规则参数"].ToString(), pReader["成果类型"].ToString(), bool.Parse(pReader["有效性"].ToString()), pReader["规则描述"].ToString());
                            pRules.Add(pRule);
                        }
                    }
                }
                // The reader must be closed before the loop below, because the result checks it
                // calls reuse the shared pCmd and pReader.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                // Rules run in the order of the query, so a result rule only sees the condition
                // rules read before it; a condition rule read after the last result rule changes
                // nothing.
                foreach (NewRule pItem in pRules)
                {
                    if (pItem.Type == RuleExecuteType.Condition)
                    {
                        // ParseField overwrites the shared m_FieldName and m_FieldType, so after
                        // this loop they describe the last condition rule's field, not this
                        // rule's.
                        pDbUtil.ParseField(m_TableName, pItem.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
                        strHelpInfo = strHelpInfo + "," + m_FieldName + pItem.HelpInfo;

                        arrTemp = pItem.Parameter.Split(splitChar);
                        strValues = "";
                        if (m_FieldType == "System.String" || m_FieldType == "System.DateTime")
                        {
                            for (i = 0; i < arrTemp.Length; i++)
                            {
                                strValues = strValues + ",'" + arrTemp.GetValue(i).ToString() + "'";
                            }
                        }
                        else
                        {
                            for (i = 0; i < arrTemp.Length; i++)
                            {
                                strValues = strValues + "," + arrTemp.GetValue(i).ToString();
                            }
                        }
                        strValues = strValues.Substring(1);

                        // Conditions are joined with AND, for example "F in ('A') and G in (1,2)",
                        // so a result rule applies only to rows meeting all of them.
                        strCondition = strCondition + " and " + m_FieldName + " in (" + strValues + ")";
                    }
                    else if (pItem.Type == RuleExecuteType.Result)
                    {
                        // Result rules whose code is not one of these six are read but skipped
                        // without any message.
                        switch (pItem.RuleCode)
                        {
                            //不允许为多个值
                            case "A04":
                                CheckResultMore(strCondition, strHelpInfo, pItem);
                                break;
                            //不允许为非空
                            case "A09":
                                CheckResultNotNull(strCondition, strHelpInfo, pItem);
                                break;
                            //不允许为空
                            case "A10":
                                CheckResultNull(strCondition, strHelpInfo, pItem);
                                break;
                            //不允许不符合格式
                            case "A12":
                                CheckResultFormat(strCondition, strHelpInfo, pItem);
                                break;
                            //不允许为空和不在
                            case "A14":
                                CheckResultNullOrInValues(strCondition, strHelpInfo, pItem);
                                break;
                            case "B08":
                                CheckResultNotMoreThanAnotherField(strCondition, strHelpInfo, pItem);
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 检查对应一个字段
        /// </summary>
        private void CheckCorrespondWithAnotherField()
        {
            // Checks that two fields of each row form a pair found in a lookup table of the system
            // database, and reports rows that do not.
            try
            {
                string[] pFields = m_Rule.Fields.Split('/');
                string pFieldType;
                // Parameter is expected as "table/column1/column2", with an optional fourth part;
                // when there are four parts the lookup is limited to rows whose PipeType equals
                // the current rule's PipeType, and the fourth part's own text is not read.
                string[] pParams = m_Rule.Parameter.Split('/');

                string pFieldName1;
                string pFieldName2;
                string pFieldType2;

                System.Collections.ArrayList pValue1;
                System.Collections.ArrayList pValue2;

                string v1;
                string v2;

                // Fields must name two columns separated by '/'; they are resolved through
                // ParseField into real column names.
                pDbUtil.ParseField(m_TableName, pFields.GetValue(0).ToString(), m_SysConn, m_PipeConn, out pFieldName1, out pFieldType);
                pDbUtil.ParseField(m_TableName, pFields.GetValue(1).ToString(), m_SysConn, m_PipeConn, out pFieldName2, out pFieldType2);


                pValue1 = new System.Collections.ArrayList();
                pValue2 = new System.Collections.ArrayList();

                // Distinct keeps repeated pairs out of the lookup lists, though a value may still
                // appear in several rows paired with different partners.
                strSql = "Select Distinct " + pParams.GetValue(1).ToString() + "," + pParams.GetValue(2).ToString() + " from " + pParams.GetValue(0).ToString();
                if (pParams.Length == 4)
                {
                    strSql = strSql + " where PipeType = ?";
                }

                pCmd = new OleDbCommand(strSql, m_SysConn);
                if (pParams.Length == 4)
                {
                    pCmd.Parameters.AddWithValue("@PipeType", m_Rule.PipeType);
                }
                pReader = pCmd.ExecuteReader();

                // The two lists are filled together, so index k in both always refers to the same
                // lookup row.
                while (pReader.Read())
                {
                    pValue1.Add(pReader[pParams.GetValue(1).ToString()].ToString());
                    pValue2.Add(pReader[pParams.GetValue(2).ToString()].ToString());
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();

                // Every row of the pipe table is compared, including rows with empty values. An
                // empty pair is accepted only when neither value is in the lookup, or when both
                // occur in the same lookup row.
                strSql = "Select * from " + m_TableName;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // Values are compared as text; a null column reads as an empty string.
                    v1 = pReader[pFieldName1].ToString();
                    v2 = pReader[pFieldName2].ToString();

                    // A pair matches only when both values sit at the same position in the lookup
                    // lists. IndexOf gives the first occurrence, and later rows are searched when the
                    // first occurrences differ, so with lookup rows (A,x),(B,y)
                    // the pair A/x gives 0 and 0 and passes, while A/y gives 0 and 1 and is
                    // recorded. A pair where neither value is in the lookup gives -1 and -1 and is
                    // not recorded.
                    if (pValue1.IndexOf(v1) != pValue2.IndexOf(v2) && !ContainsPair(pValue1, pValue2, v1, v2))
                    {
                        // Point rules report a fixed mismatch text, while line rules add a leading
                        // full-width colon to it.
                        if (m_Rule.TypeValue == "1")
                        {
                            m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                            m_EndExpNO = "";
                            m_ErrInfo = "不匹配";
                        }
                        else if (m_Rule.TypeValue == "2")
                        {
                            m_StartExpNO = pReader[m_Field_SPoint].ToString();
                            m_EndExpNO = pReader[m_Field_EPoint].ToString();
                            m_ErrInfo = "：不匹配";
                        }

                        m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                    }
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when some index holds v1 in the first list and v2 in the second, scanning
        /// linearly; both lists must be at least as long as the first, which holds here because
        /// they are filled in step.
        /// </summary>
        private static bool ContainsPair(System.Collections.ArrayList pList1, System.Collections.ArrayList pList2, string v1, string v2)
        {
            for (int k = 0; k < pList1.Count; k++)
            {
                if (pList1[k].ToString() == v1 && pList2[k].ToString() == v2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查字段的拼音首字母对应单位名称
        /// </summary>
        private void CheckCorrespondWithAnotherFieldofchar()
        {
            // Checks that one character taken from the first field, together with the second
            // field, forms a pair listed in a lookup table; rows not found are reported with the
            // rule's help text.
            string[] pFields = m_Rule.Fields.Split('/');
            // LinkIDs holds the 1-based character position used with Mid, for example "3" takes
            // the third character.
            string pLen = m_Rule.LinkIDs;
            // Anything other than exactly two field names makes the method return without querying
            // or reporting.
            if (pFields.Length == 2)
            {
                string pFieldName1 = pFields[0].Trim();
                string pFieldType1;
                string pFieldName2 = pFields[1].Trim();
                string pFieldType2;

                try
                {
                    // The trimmed names are replaced by the real column names that ParseField
                    // resolves.
                    pDbUtil.ParseField(m_TableName, pFieldName1, m_SysConn, m_PipeConn, out pFieldName1, out pFieldType1);
                    pDbUtil.ParseField(m_TableName, pFieldName2, m_SysConn, m_PipeConn, out pFieldName2, out pFieldType2);

                    System.Data.DataTable pDataTable = new System.Data.DataTable();
                    // Parameter names the lookup table in the system database, which must have
                    // columns 字段1 and 字段二.
                    OleDbDataAdapter pDataAdpter = new OleDbDataAdapter("Select 字段1,字段二 from " + m_Rule.Parameter, m_SysConn);
                    pDataAdpter.Fill(pDataTable);
                    // A composite primary key lets Rows.Contains below look up a pair directly;
                    // duplicate pairs in the lookup table make setting the key throw, which is
                    // shown as a configuration error.
                    pDataTable.PrimaryKey = new System.Data.DataColumn[] { pDataTable.Columns[0], pDataTable.Columns[1] };
                    System.Data.DataTable pTempTable = new System.Data.DataTable();


                    // Column 0 is the extracted character and column 1 the second field, so with
                    // LinkIDs "3" a first field "AB7X" yields "7"; line rules also select the
                    // start and end point columns, and rows with a blank second field are
                    // excluded.
                    pDataAdpter = new OleDbDataAdapter("Select mid(" + pFieldName1 + "," + pLen + ",1)," + pFieldName2 + "," + pFieldName1 + (m_Rule.TypeValue == "2" ? "," + m_Field_SPoint + "," + m_Field_EPoint : "") + " from " + m_TableName
                        + " where IsNull(" + pFieldName2 + ") = false and IsEmpty(" + pFieldName2 + ") = false and trim(" + pFieldName2 + ") <>'' ", m_PipeConn);
                    pDataAdpter.Fill(pTempTable);


                    System.Data.DataRowCollection pDataRows = pDataTable.Rows;

                    foreach (System.Data.DataRow pDataRow in pTempTable.Rows)
                    {
                        // The key lookup uses DataTable comparison rules, and since CaseSensitive
                        // defaults to false, letter case is ignored unless that setting is
                        // changed.
                        if (pDataRows.Contains(new string[] { pDataRow[0].ToString(), pDataRow[1].ToString() }) == false)
                        {
                            if (m_Rule.TypeValue == "1")
                            {
                                // For point rules the reported number is the first field's own
                                // value, not the point number column.
                                m_StartExpNO = pDataRow[pFieldName1].ToString();
                                m_EndExpNO = "";
                                m_ErrInfo = m_Rule.HelpInfo;
                            }
                            else if (m_Rule.TypeValue == "2")
                            {
                                m_StartExpNO = pDataRow[m_Field_SPoint].ToString();
                                m_EndExpNO = pDataRow[m_Field_EPoint].ToString();
                                m_ErrInfo = m_Rule.HelpInfo;
                            }

                            m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
