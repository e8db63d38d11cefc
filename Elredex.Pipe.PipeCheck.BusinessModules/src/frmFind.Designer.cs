using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
	public class frmFind : XtraForm
	{
        private DevExpress.XtraGrid.GridControl grdFind;
		private System.Windows.Forms.ComboBox cboContent; 
		private System.Windows.Forms.ComboBox cboDirect;
		private System.Windows.Forms.ComboBox cboDomain;
		private System.Windows.Forms.CheckBox chkComplete;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdFind;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private System.Windows.Forms.Label label1; 
		private System.Windows.Forms.Label label2; 
		private System.Windows.Forms.Label label3;
        private int m_LastRow;
        private System.Data.DataSet pDataSet;
        private System.Data.DataTable pTable;

		public frmFind()
		{ 
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private void cboContent_TextChanged(object sender, System.EventArgs e)
        {
            if (this.cboContent.Text.Trim().Length < 1)
            {
                this.cmdFind.Enabled = false;
            }
            else
            {
                this.cmdFind.Enabled = true;
            }
            if (this.cboDirect.SelectedIndex == 2)
            {
                this.m_LastRow = -1;
            }
        }
        private void cboDirect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cboDirect.SelectedIndex == 0)
            {
                this.m_LastRow = this.pTable.Rows.Count;
            }
            else
            {
                this.m_LastRow =-1;
            }
        }
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void cmdFind_Click(object sender, System.EventArgs e)
        {
            int i;
            int nRow;
            bool HadFind = false;
            string strContent = "";
          
            if (!(this.cboContent.Items.Contains(this.cboContent.Text)))
            {
                this.cboContent.Items.Add(this.cboContent.Text);
            }
            this.Cursor = Cursors.WaitCursor;
            if (this.cboDirect.SelectedIndex == 0)
            {
                //---向上---
                for (i = Math.Min(this.m_LastRow, this.gridView.RowCount) - 1; i >= 0; i--)
                {
                    nRow = this.gridView.GetRowHandle(i);
                    strContent =this.gridView.GetRowCellValue(nRow, this.cboDomain.SelectedItem.ToString()).ToString();
                    if (this.chkComplete.Checked)
                    {
                        if (strContent == this.cboContent.Text)
                        {
                            this.m_LastRow = i;
                            HadFind = true;
                            break;
                        }
                    }
                    else
                    {
                        if (strContent.IndexOf(this.cboContent.Text) > -1)
                        {
                            this.m_LastRow = i; 
                            HadFind = true;
                            break;
                        }
                    }
                }
            }
                //---向下---
            else if (this.cboDirect.SelectedIndex == 1)
            {
                for (i = this.m_LastRow+1 ;i<this.gridView.RowCount ;i++)
                {
                    nRow = this.gridView.GetRowHandle(i);
                    strContent =this.gridView.GetRowCellValue(nRow, this.cboDomain.SelectedItem.ToString()).ToString();
                    if (this.chkComplete.Checked)
                    {
                        if (strContent == this.cboContent.Text)
                        {
                            this.m_LastRow = i;
                            HadFind = true;
                            break;
                        }
                    }
                    else
                    {
                        if (strContent.IndexOf(this.cboContent.Text) > -1)
                        {
                            this.m_LastRow = i;
                            HadFind = true;
                            break;
                        }
                    }
                }
            }
                //---整个表---
            else
            {
                for (int k = 1; k <= this.gridView.RowCount; k++)
                {
                    i = (Math.Max(this.m_LastRow, -1) + k) % this.gridView.RowCount;
                    nRow = this.gridView.GetRowHandle(i);
                    strContent =this.gridView.GetRowCellValue(nRow, this.cboDomain.SelectedItem.ToString()).ToString();
                    if (this.chkComplete.Checked)
                    {
                        if (strContent == this.cboContent.Text)
                        {
                            this.m_LastRow = i;
                            HadFind = true;
                            break;
                        }
                    }
                    else
                    {
                        if (strContent.IndexOf(this.cboContent.Text) > -1)
                        {
                            this.m_LastRow = i;
                            HadFind = true;
                            break;
                        }
                    }
                }
            }
            if (!(HadFind))
            {
                this.gridView.ClearSelection();
                DevExpress.XtraEditors.XtraMessageBox.Show("没有查找到指定内容！",this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
            else
            {
                nRow = gridView.GetRowHandle(m_LastRow);
                gridView.FocusedRowHandle = nRow;
            }
           
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
      
        private void frmFind_Load(object sender, System.EventArgs e)
        {
        }


        public void Init(DevExpress.XtraGrid.GridControl grid)
        {
            this.grdFind = grid;
            this.gridView = grdFind.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            this.pDataSet = grdFind.DataSource as DataSet;
            if (pDataSet != null)
            {
                this.pTable = this.pDataSet.Tables[grdFind.DataMember];
                if (pTable == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("数据列表中没有数据！");
                    return;
                }
                this.m_LastRow = pTable.Rows.Count - 1;
                if (pTable.Rows.Count < 1)
                {
                    cboContent.Enabled = false;
                }
                else
                {
                    LoadOption();
                }

                this.Show();
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFind));
            this.chkComplete = new System.Windows.Forms.CheckBox();
            this.cboDirect = new System.Windows.Forms.ComboBox();
            this.cboDomain = new System.Windows.Forms.ComboBox();
            this.cboContent = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdFind = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkComplete
            // 
            this.chkComplete.Location = new System.Drawing.Point(88, 111);
            this.chkComplete.Name = "chkComplete";
            this.chkComplete.Size = new System.Drawing.Size(149, 26);
            this.chkComplete.TabIndex = 3;
            this.chkComplete.Text = "匹配整个字段";
            // 
            // cboDirect
            // 
            this.cboDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirect.Location = new System.Drawing.Point(88, 77);
            this.cboDirect.Name = "cboDirect";
            this.cboDirect.Size = new System.Drawing.Size(120, 22);
            this.cboDirect.TabIndex = 2;
            this.cboDirect.SelectedIndexChanged += new System.EventHandler(this.cboDirect_SelectedIndexChanged);
            // 
            // cboDomain
            // 
            this.cboDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDomain.Location = new System.Drawing.Point(88, 43);
            this.cboDomain.Name = "cboDomain";
            this.cboDomain.Size = new System.Drawing.Size(120, 22);
            this.cboDomain.TabIndex = 1;
            // 
            // cboContent
            // 
            this.cboContent.Location = new System.Drawing.Point(88, 9);
            this.cboContent.Name = "cboContent";
            this.cboContent.Size = new System.Drawing.Size(200, 22);
            this.cboContent.TabIndex = 0;
            this.cboContent.TextChanged += new System.EventHandler(this.cboContent_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(16, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "搜索方向：";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(16, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "目标字段：";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "查找内容：";
            // 
            // cmdFind
            // 
            this.cmdFind.Location = new System.Drawing.Point(312, 17);
            this.cmdFind.Name = "cmdFind";
            this.cmdFind.Size = new System.Drawing.Size(96, 26);
            this.cmdFind.TabIndex = 4;
            this.cmdFind.Text = "查找下一个(&F)";
            this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(312, 51);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(96, 26);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "取消(&C)";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmFind
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(426, 141);
            this.Controls.Add(this.chkComplete);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdFind);
            this.Controls.Add(this.cboDirect);
            this.Controls.Add(this.cboDomain);
            this.Controls.Add(this.cboContent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFind";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查找";
            this.Load += new System.EventHandler(this.frmFind_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void LoadOption()
        {
            //----加载内容
            int i;
            this.cboDomain.Items.Clear();
            for (i = 0; i < pTable.Columns.Count; i++)
            {
                this.cboDomain.Items.Add(pTable.Columns[i].ColumnName);
            }
            if (this.gridView.Columns.Count > 0)
            {
                this.cboDomain.SelectedIndex = 0;
            }
            //----搜索方向 
            this.cboDirect.Items.Clear();
            this.cboDirect.Items.Add("向上");
            this.cboDirect.Items.Add("向下");
            this.cboDirect.Items.Add("全部");
            this.cboDirect.SelectedIndex = 1;
        }
	}
}
