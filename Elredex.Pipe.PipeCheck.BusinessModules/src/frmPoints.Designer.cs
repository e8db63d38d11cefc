using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class frmPoints : DevExpress.XtraEditors.XtraForm
    {

        private System.ComponentModel.Container components = null; 
        public OleDbConnection m_Conn = null;
        private DevExpress.XtraGrid.GridControl gridDetail;
        private DevExpress.XtraGrid.GridControl gridMain;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.TextBox textBox1;



        public frmPoints()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>                           
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows 窗体设计器生成的代码

        public event ExecLocateEventHandler ExecLocationEvent;

        public void FillDataByPipe(string strStart, string strEnd, string PipeName)
        {
            OleDbDataAdapter objDataAdapter1 = null;
            OleDbDataAdapter objDataAdapter2 = null;
            textBox1.Text = PipeName;
            this.Text = PipeName + "L(" + strStart + "-" + strEnd + ")";
            DataSet objDataSet = new DataSet("temp");
            try
            {
                
                string strSQL;
                string strTableName;
                
                strTableName = PipeName + PipeParamConfig.GetInstance.GetBaseIDName("Point","管点标识");
                strSQL = "Select * from " + strTableName + " WHERE "+PipeParamConfig.GetInstance.GetBaseIDName("管点编号","管点编号")+"=? OR "+PipeParamConfig.GetInstance.GetBaseIDName("管点编号","管点编号")+"=?";

                objDataAdapter1 = new OleDbDataAdapter(strSQL, m_Conn);
                objDataAdapter1.SelectCommand.Parameters.AddWithValue("@p1", strStart ?? "");
                objDataAdapter1.SelectCommand.Parameters.AddWithValue("@p2", strEnd ?? "");
                objDataAdapter1.Fill(objDataSet, strTableName);
                gridMain.DataSource = objDataSet;
                gridMain.DataMember = strTableName;


                strTableName = PipeName + PipeParamConfig.GetInstance.GetBaseIDName("Line","管线标识");
                strSQL = "Select * from " + strTableName + " WHERE "+PipeParamConfig.GetInstance.GetBaseIDName("起点点号","起点点号")+"=? and "+PipeParamConfig.GetInstance.GetBaseIDName("终点点号","终点点号")+"=?";

                objDataAdapter2 = new OleDbDataAdapter(strSQL, m_Conn);
                objDataAdapter2.SelectCommand.Parameters.AddWithValue("@p1", strStart ?? "");
                objDataAdapter2.SelectCommand.Parameters.AddWithValue("@p2", strEnd ?? "");
                objDataAdapter2.Fill(objDataSet, strTableName);
                gridDetail.DataSource = objDataSet;
                gridDetail.DataMember = strTableName;
            }
            catch (OleDbException e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "浏览管线数据", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (objDataAdapter1 != null) objDataAdapter1.Dispose();
                if (objDataAdapter2 != null) objDataAdapter2.Dispose();
                objDataSet.Dispose();
            }
        }

        public void FillDataByPoint(string m_ExpNO, string PipeName)
        {

            OleDbDataAdapter objDataAdapter1 = null;
            OleDbDataAdapter objDataAdapter2 = null;
            this.Text = PipeName.Substring(0,2) + "(" + m_ExpNO + ")";
            textBox1.Text = PipeName.Substring(0,2);
            DataSet objDataSet = new DataSet("temp");
            try
            {
                string strSQL;
                string strTableName;
               
                strTableName = PipeName.Substring(PipeName.LastIndexOf("(") + 1, 2) + PipeParamConfig.GetInstance.GetBaseIDName("Line","管线标识");
                strSQL = "Select * from " + strTableName + " WHERE "+PipeParamConfig.GetInstance.GetBaseIDName("起点点号","起点点号")+"=? OR "+PipeParamConfig.GetInstance.GetBaseIDName("终点点号","终点点号")+"=?";

                objDataAdapter1 = new OleDbDataAdapter(strSQL, m_Conn);
                objDataAdapter1.SelectCommand.Parameters.AddWithValue("@p1", m_ExpNO ?? "");
                objDataAdapter1.SelectCommand.Parameters.AddWithValue("@p2", m_ExpNO ?? "");
                objDataAdapter1.Fill(objDataSet, strTableName);
                gridDetail.DataSource = objDataSet;
                gridDetail.DataMember = strTableName;

                strTableName = PipeName.Substring(PipeName.LastIndexOf("(") + 1, 2) + PipeParamConfig.GetInstance.GetBaseIDName("Point","管点标识");
                strSQL = "Select * from " + strTableName + " WHERE "+PipeParamConfig.GetInstance.GetBaseIDName("管点编号","管点编号")+"=?";

                objDataAdapter2 = new OleDbDataAdapter(strSQL, m_Conn);
                objDataAdapter2.SelectCommand.Parameters.AddWithValue("@p1", m_ExpNO ?? "");
                objDataAdapter2.Fill(objDataSet, strTableName);
                gridMain.DataSource = objDataSet;
                gridMain.DataMember = strTableName;
            }
            catch (OleDbException e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "浏览管点数据", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (objDataAdapter1 != null) objDataAdapter1.Dispose();
                if (objDataAdapter2 != null) objDataAdapter2.Dispose();
                objDataSet.Dispose();
            }
        }

        private void gridDetail_DoubleClick(object sender, EventArgs e)
        {
            int RowHandle = gridView2.FocusedRowHandle;
            if (RowHandle > -1)
            {
                string startno = gridView2.GetRowCellValue(RowHandle, PipeParamConfig.GetInstance.GetBaseIDName("起点点号","起点点号") ?? "").ToString();
                string endno = gridView2.GetRowCellValue(RowHandle, PipeParamConfig.GetInstance.GetBaseIDName("终点点号","终点点号") ?? "").ToString();
                if (ExecLocationEvent!=null)
                    ExecLocationEvent(this, this.textBox1.Text.Trim() + PipeParamConfig.GetInstance.GetBaseIDName("Line","管线标识"), PipeParamConfig.GetInstance.GetBaseIDName("起点点号","起点点号") + "='" + startno.Replace("'", "''") + "' and " + PipeParamConfig.GetInstance.GetBaseIDName("终点点号","终点点号") + "='" + endno.Replace("'", "''") + "'");
            }
        }

        private void gridMain_DoubleClick(object sender, EventArgs e)
        {
            int RowHandle = gridView1.FocusedRowHandle;
            if (RowHandle > -1)
            {
                string no = gridView1.GetRowCellValue(RowHandle,PipeParamConfig.GetInstance.GetBaseIDName("管点编号","管点编号") ?? "").ToString();
                if (ExecLocationEvent != null)
                    ExecLocationEvent(this, this.textBox1.Text.Trim() + PipeParamConfig.GetInstance.GetBaseIDName("Point","管点标识"), PipeParamConfig.GetInstance.GetBaseIDName("管点编号","管点编号")+"='" + no.Replace("'", "''") + "'");
                
            }
        }




        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>                    
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPoints));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridMain = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gridDetail = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.gridMain);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.textBox1);
            this.splitContainerControl1.Panel2.Controls.Add(this.gridDetail);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(712, 286);
            this.splitContainerControl1.SplitterPosition = 96;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // gridMain
            // 
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMain.Location = new System.Drawing.Point(0, 0);
            this.gridMain.MainView = this.gridView1;
            this.gridMain.Name = "gridMain";
            this.gridMain.Size = new System.Drawing.Size(704, 92);
            this.gridMain.TabIndex = 1;
            this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridMain.DoubleClick += new System.EventHandler(this.gridMain_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridMain;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(112, 86);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(72, 22);
            this.textBox1.TabIndex = 1;
            this.textBox1.Visible = false;
            // 
            // gridDetail
            // 
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.Location = new System.Drawing.Point(0, 0);
            this.gridDetail.MainView = this.gridView2;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.Size = new System.Drawing.Size(704, 178);
            this.gridDetail.TabIndex = 0;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gridDetail.DoubleClick += new System.EventHandler(this.gridDetail_DoubleClick);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridDetail;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // frmPoints
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(712, 286);
            this.Controls.Add(this.splitContainerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPoints";
            this.Text = "frmPoints";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

      



    }
}
