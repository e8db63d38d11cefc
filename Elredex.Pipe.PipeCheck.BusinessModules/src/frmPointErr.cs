/*
 * Edits one pipe-point record in a form and writes it back to an OLE DB table. The caller supplies
 * the row, an error message, a point-type prefix and a connection, through the constructor or the
 * setter properties, before the form loads. On load the row's columns fill the text boxes and the
 * original point number is kept. On submit the boxes become one SQL UPDATE keyed on that original
 * number, and each changed field is then passed to AddPointChangeRecord.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class frmPointErr :  DevExpress.XtraEditors.XtraForm
    {
        #region --------------------------------- 成员变量 ---------------------------------
        /// <summary>
        /// Source of every value shown on load and the baseline CompareDataRow diffs against; it
        /// must be non-null before the form loads, since the load handler indexes it directly.
        /// </summary>
        public DataRow PointRow;
        public string ErrInfo;    
        /// <summary>
        /// Prefix of the table name: the update targets PipePointType + "POINT".
        /// </summary>
        public string PipePointType;
        /// <summary>
        /// Used as-is by btnModify_Click; OleDbCommand.ExecuteNonQuery throws if the connection is
        /// not open, which lands in the submit error message.
        /// </summary>
        public OleDbConnection mdbConn;
        /// <summary>
        /// Point number as loaded, used in the WHERE clause so a record whose 管点编号 box was edited
        /// is still found by its old number.
        /// </summary>
        private string exp_NO;
        #endregion


        #region --------------------------------- 构造方法 ---------------------------------

        /// <summary>
        /// Leaves every input empty or null, so the caller must fill them through the properties
        /// before showing the form.
        /// </summary>
        public frmPointErr()
        {
            InitializeComponent();

            PointRow = null;
            ErrInfo = "";
            PipePointType = "";
            mdbConn = null;
        }

        public frmPointErr(string errInfo,DataRow ptRow, string pipeType,OleDbConnection conn )
        {
            InitializeComponent();
            this.ErrInfo = errInfo;
            this.PointRow = ptRow;
            this.PipePointType = pipeType;
            this.mdbConn = conn;
        }

        #endregion

        #region --------------------------------- 方法 ---------------------------------

        /// <summary>
        /// 添加记录修改值
        /// </summary>
        /// <param name="field"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void AddPointChangeRecord(string field, string oldValue, string newValue)
        {
            try
            {
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "提示");
            }

        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            try
            {
                #region

                // With PipePointType "X" the statement targets table "XPOINT".
                string Update_Str = PipePointType + "POINT";

                //找到对应的选项卡，读取文本框中数据
                string updateStr = "update " + Update_Str
                    + " set 管点编号='" + convert(textBox_ExpNo.Text)
                    + "',测量点号='" + convert(textBox_MapNo.Text)
                    + "',";
                // Numeric fields join the SET list only when non-blank, so an emptied numeric box
                // leaves the stored value unchanged instead of clearing it.
                if (textBox_X.Text.Trim() != "")
                {
                    updateStr += "X坐标=" + toNumber(textBox_X.Text) + ",";
                }

                if (textBox_Y.Text.Trim() != "")
                {
                    updateStr += "Y坐标=" + toNumber(textBox_Y.Text) + ",";
                }

                if (textBox_H.Text.Trim() != "")
                {
                    updateStr += "地面高程=" + toNumber(textBox_H.Text) + ",";
                }

                // Text fields are always written, so an empty box stores an empty string.
                updateStr += "工程编号='" + convert(textBox_S_Code.Text)
                    + "',特征='" + convert(textBox_Feature.Text)
                    + "',附属物='" + convert(textBox_Subsid.Text)
                    + "',";
                // Unlike the numeric checks this one does not trim, so a date box holding only
                // spaces still adds a 建设日期 clause.
                if (textBox_OFFSET.Text != "")
                {
                    updateStr += "建设日期='" + convert(textBox_OFFSET.Text) + "',";
                }

                updateStr += "勘测单位='" + convert(textBox_KCDW.Text)
                    + "',权属单位='" + convert(textBox_QSDW.Text)
                    + "',要素代码='" + convert(textBox_PointCode.Text)
                    + "',";
                if (textBox_Rotang.Text.Trim() != "")
                {
                    updateStr += "旋转角度=" + toNumber(textBox_Rotang.Text)+",";
                }

                updateStr += "图幅号='" + convert(textBox_MapNumber.Text)
                    + "',井盖类型='" + convert(textBox_PsTyle.Text)
                    + "',井盖规格='" + convert(textBox_PDS.Text)
                    + "',井盖材质='" + convert(textBox_PMA.Text)
                    + "',";
                if (textBox_BDeep.Text.Trim() != "")
                {
                    updateStr += "井底埋深=" + toNumber(textBox_BDeep.Text)+",";
                }

                updateStr += "精度级别='" + convert(textBox_JDJB.Text)
                    + "',偏心井点号='" + convert(textBox_PXJDH.Text)
                    + "',";

                if (textBox_PJ.Text.Trim() != "")
                {
                    updateStr += "偏距=" + toNumber(textBox_PJ.Text) +",";
                }

                // Every earlier clause ends with a comma and 备注 carries none, so the SET list is
                // well-formed whichever optional clauses were skipped. The WHERE matches every row
                // sharing the original number.
                updateStr += "备注='" + convert(textBox_BZ.Text) 
                    + "' where 管点编号 ='" + convert(exp_NO)+"' ";

                // A FormatException from toNumber is thrown before this line, so a bad number
                // aborts the submit without running any update.
                OleDbCommand cmd_Point = new OleDbCommand(updateStr, mdbConn);
                cmd_Point.ExecuteNonQuery();
                cmd_Point.Dispose();
                #endregion

                //修改后更新，点的数据记录.
                CompareDataRow(this.PointRow);

                DevExpress.XtraEditors.XtraMessageBox.Show("记录修改成功！", "提示");
                // The form is closed and then disposed, so the instance cannot be shown again
                // after a successful submit.
                this.Close();
                this.Dispose();
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("数据更新失败！原因：" + ex.Message, "系统提示");
            }
        }

        /// <summary>
        /// 对比一下数据，看那些数据已经发生变化，将变化记录写入库中
        /// </summary>
        /// <param name="PointRow"></param>
        private void CompareDataRow(DataRow PointRow)
        {
            // Compares raw box text, not the trimmed text sent to the database, so a value
            // differing only by surrounding spaces counts as changed here. A DBNull column gives
            // "" and matches an empty box.
            if (textBox_ExpNo.Text != PointRow["管点编号"].ToString())
            {
                AddPointChangeRecord("管点编号", PointRow["管点编号"].ToString(), textBox_ExpNo.Text);
            }

            if (textBox_MapNo.Text != PointRow["测量点号"].ToString())
            {
                AddPointChangeRecord("测量点号", PointRow["测量点号"].ToString(), textBox_MapNo.Text);
            }

            // Numeric columns are compared through ToString, the same conversion used to fill the
            // box on load, so an untouched box compares equal; retyping 12.50 as 12.5 counts as a
            // change.
            if (textBox_X.Text != PointRow["X坐标"].ToString())
            {
                AddPointChangeRecord("X坐标", PointRow["X坐标"].ToString(), textBox_X.Text);
            }

            if (textBox_Y.Text != PointRow["Y坐标"].ToString())
            {
                AddPointChangeRecord("Y坐标", PointRow["Y坐标"].ToString(), textBox_Y.Text);
            }

            if (textBox_H.Text != PointRow["地面高程"].ToString())
            {
                AddPointChangeRecord("地面高程", PointRow["地面高程"].ToString(), textBox_H.Text);
            }

            if (textBox_S_Code.Text != PointRow["工程编号"].ToString())
            {
                AddPointChangeRecord("工程编号", PointRow["工程编号"].ToString(), textBox_S_Code.Text);
            }

            if (textBox_Feature.Text != PointRow["特征"].ToString())
            {
                AddPointChangeRecord("特征", PointRow["特征"].ToString(), textBox_Feature.Text);
            }

            if (textBox_Subsid.Text != PointRow["附属物"].ToString())
            {
                AddPointChangeRecord("附属物", PointRow["附属物"].ToString(), textBox_Subsid.Text);
            }

            // The date editor's Text may format the value differently from the column's ToString,
            // in which case this reports a change even if the date was not edited.
            if (textBox_OFFSET.Text != PointRow["建设日期"].ToString())
            {
                AddPointChangeRecord("建设日期", PointRow["建设日期"].ToString(), textBox_OFFSET.Text);
            }

            if (textBox_KCDW.Text != PointRow["勘测单位"].ToString())
            {
                AddPointChangeRecord("勘测单位", PointRow["勘测单位"].ToString(), textBox_KCDW.Text);
            }

            if (textBox_QSDW.Text != PointRow["权属单位"].ToString())
            {
                AddPointChangeRecord("权属单位", PointRow["权属单位"].ToString(), textBox_QSDW.Text);
            }

            if (textBox_PointCode.Text != PointRow["要素代码"].ToString())
            {
                AddPointChangeRecord("要素代码", PointRow["要素代码"].ToString(), textBox_PointCode.Text);
            }

            if (textBox_Rotang.Text != PointRow["旋转角度"].ToString())
            {
                AddPointChangeRecord("旋转角度", PointRow["旋转角度"].ToString(), textBox_Rotang.Text);
            }

            if (textBox_MapNumber.Text != PointRow["图幅号"].ToString())
            {
                AddPointChangeRecord("图幅号", PointRow["图幅号"].ToString(), textBox_MapNumber.Text);
            }

            if (textBox_PsTyle.Text != PointRow["井盖类型"].ToString())
            {
                AddPointChangeRecord("井盖类型", PointRow["井盖类型"].ToString(), textBox_PsTyle.Text);
            }

            if (textBox_PDS.Text != PointRow["井盖规格"].ToString())
            {
                AddPointChangeRecord("井盖规格", PointRow["井盖规格"].ToString(), textBox_PDS.Text);
            }
            if (textBox_PMA.Text != PointRow["井盖材质"].ToString())
            {
                AddPointChangeRecord("井盖材质", PointRow["井盖材质"].ToString(), textBox_PMA.Text);
            }

            if (textBox_BDeep.Text != PointRow["井底埋深"].ToString())
            {
                AddPointChangeRecord("井底埋深", PointRow["井底埋深"].ToString(), textBox_BDeep.Text);
            }

            if (textBox_JDJB.Text != PointRow["精度级别"].ToString())
            {
                AddPointChangeRecord("精度级别", PointRow["精度级别"].ToString(), textBox_JDJB.Text);
            }

            if (textBox_PXJDH.Text != PointRow["偏心井点号"].ToString())
            {
                AddPointChangeRecord("偏心井点号", PointRow["偏心井点号"].ToString(), textBox_PXJDH.Text);
            }

            if (textBox_PJ.Text != PointRow["偏距"].ToString())
            {
                AddPointChangeRecord("偏距", PointRow["偏距"].ToString(), textBox_PJ.Text);
            }

            if (textBox_BZ.Text != PointRow["备注"].ToString())
            {
                AddPointChangeRecord("备注", PointRow["备注"].ToString(), textBox_BZ.Text);
            }
        }

        /// <summary>
        /// Trims and doubles each single quote so the value stays one SQL string literal: " O'Neil
        /// " becomes "O''Neil".
        /// </summary>
        private string convert(string str)
        {
            str = str.Trim();
            if (str.Contains("'"))
            {
                str = str.Replace("'", "''");
            }
            return str;
        }

        /// <summary>
        /// 数值字段转换为SQL数值文本
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string toNumber(string str)
        {
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator, and the invariant culture requires "." as the decimal point: "1.5e2"
            // parses to 150, while "1,5" throws FormatException.
            double value = double.Parse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            // "R" round-trip formatting writes a text that parses back to the same double, always
            // with "." so the SQL literal does not depend on the user's culture: "12.50" becomes
            // "12.5".
            return value.ToString("R", CultureInfo.InvariantCulture);
        }


        #endregion

        #region --------------------------------- 属性 ---------------------------------

        /// <summary>
        /// 设置连接
        /// </summary>
        public OleDbConnection MdbConn
        {
            // Write-only; it replaces the connection given to the constructor.
            set { mdbConn = value; }
        }

        /// <summary>
        /// 绑定数据行
        /// </summary>
        public DataRow Set_PointDataRow
        {
            // Must be set before Load, since the load handler reads every column from this row.
            set { PointRow = value; }
            get { return PointRow; }
        }

        /// <summary>
        /// 设置错误信息
        /// </summary>
        public string Set_PointErrInfo
        {
            set { ErrInfo = value; }
            get { return ErrInfo; }
        }

        /// <summary>
        /// 管类型
        /// </summary>
        public string Set_type
        {
            // Write-only; changing it after load still affects the table named on the next submit.
            set { PipePointType = value; }
        } 
        #endregion

        #region --------------------------------- 事件 ---------------------------------

        private void frmPointErr_Load(object sender, EventArgs e)
        {
            // Appends to the designer caption, so a form loaded twice would repeat the message.
            lbl_Err.Text = lbl_Err.Text + ErrInfo;

            textBox_ExpNo.Text = PointRow["管点编号"].ToString();
            // Captured from the box right after filling it, so it holds the column's ToString text
            // as loaded, before any user edit.
            exp_NO = textBox_ExpNo.Text;

            textBox_MapNo.Text = PointRow["测量点号"].ToString();
            textBox_X.Text = PointRow["X坐标"].ToString();

            textBox_Y.Text = PointRow["Y坐标"].ToString();
            textBox_H.Text = PointRow["地面高程"].ToString();
            textBox_S_Code.Text = PointRow["工程编号"].ToString();
            textBox_Feature.Text = PointRow["特征"].ToString();

            textBox_Subsid.Text = PointRow["附属物"].ToString();
            // Assigning Text lets the date editor parse the column text; an empty column leaves
            // the box empty, which the submit then skips.
            textBox_OFFSET.Text = PointRow["建设日期"].ToString();
            textBox_KCDW.Text = PointRow["勘测单位"].ToString();
            textBox_QSDW.Text = PointRow["权属单位"].ToString();

            textBox_PointCode.Text = PointRow["要素代码"].ToString();
            textBox_Rotang.Text = PointRow["旋转角度"].ToString();
            textBox_MapNumber.Text = PointRow["图幅号"].ToString();
            textBox_PsTyle.Text = PointRow["井盖类型"].ToString();

            textBox_PDS.Text = PointRow["井盖规格"].ToString();
            textBox_PMA.Text = PointRow["井盖材质"].ToString();
            textBox_BDeep.Text = PointRow["井底埋深"].ToString();
            textBox_JDJB.Text = PointRow["精度级别"].ToString();

            textBox_PXJDH.Text = PointRow["偏心井点号"].ToString();
            textBox_PJ.Text = PointRow["偏距"].ToString();
            textBox_BZ.Text = PointRow["备注"].ToString();            
        } 
        #endregion
    }
}
