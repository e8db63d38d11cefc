/*
 * Shows project update statistics in a grouped grid and exports them to an Excel file. On load,
 * initTable builds an eight-column table and statis fills it from a join of update records with a
 * project table, limited to the project IDs passed to the constructor. The filled table is then
 * bound to the grid and grouped by project ID. Count and length sums are added per group as those
 * columns raise ColumnChanged. The export button writes the grid's current view to a file the user
 * picks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using ZenroZo.Utility;

using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
	/// <summary>
	/// frmGCStatic 的摘要说明。
	/// </summary>
	public class frmGCStatic : DevExpress.XtraEditors.XtraForm
	{
		public GridControl  gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.SimpleButton simpleButton_Exp;
		private DevExpress.XtraEditors.SimpleButton simpleButton_Close;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Built by initTable on each load and then used as the grid's data source; statis relies
		/// on its column order when it sets the grouping and widths by index.
		/// </summary>
		private DataTable m_DataTable;
		private string m_Sql;
		/// <summary>
		/// Settable only through FeatureClassName; if it is never set, concatenating null adds
		/// nothing, so the joined table name is the server prefix alone.
		/// </summary>
		private string m_FeatureName;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGCStatic));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.simpleButton_Exp = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton_Close = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(611, 532);
			this.gridControl1.TabIndex = 1;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										 this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowGroupedColumns = true;
			this.gridView1.ColumnChanged += new System.EventHandler(this.gridView1_ColumnChanged);
			// 
			// simpleButton_Exp
			// 
			this.simpleButton_Exp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton_Exp.Location = new System.Drawing.Point(407, 541);
			this.simpleButton_Exp.Name = "simpleButton_Exp";
			this.simpleButton_Exp.Size = new System.Drawing.Size(75, 30);
			this.simpleButton_Exp.TabIndex = 3;
			this.simpleButton_Exp.Text = "输出(S)";
			this.simpleButton_Exp.Click += new System.EventHandler(this.simpleButton_Exp_Click);
			// 
			// simpleButton_Close
			// 
			this.simpleButton_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton_Close.Location = new System.Drawing.Point(506, 541);
			this.simpleButton_Close.Name = "simpleButton_Close";
			this.simpleButton_Close.Size = new System.Drawing.Size(75, 30);
			this.simpleButton_Close.TabIndex = 4;
			this.simpleButton_Close.Text = "退出(Q)";
			this.simpleButton_Close.Click += new System.EventHandler(this.simpleButton_Close_Click);
			// 
			// frmGCStatic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButton_Close;
			this.ClientSize = new System.Drawing.Size(611, 581);
			this.Controls.Add(this.simpleButton_Close);
			this.Controls.Add(this.simpleButton_Exp);
			this.Controls.Add(this.gridControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmGCStatic";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "统计信息";
			this.Load += new System.EventHandler(this.frmYSStatic_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 工程点属性编辑记录表名称
		/// </summary>
		public string FeatureClassName
		{
			set
			{
				m_FeatureName=value;
			}
		}

		public frmGCStatic(string sql)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The text is inserted as-is into an IN (...) clause, so it must already be a valid
			// comma-separated list of project IDs.
			m_Sql=sql;
		}

		/// <summary>
		/// initTable must run before statis, because statis adds rows to the table initTable
		/// creates.
		/// </summary>
		private void frmYSStatic_Load(object sender, System.EventArgs e)
		{
			// The wait form is shown and DoEvents is pumped so it paints before the blocking query
			// runs on the UI thread.
			FormWait wait = new FormWait();
			// Owning the wait form to the main frame keeps it above that window while the query
			// runs.
			wait.Owner = Global.SysMainFrm;
			wait.Show();
			System.Windows.Forms.Application.DoEvents();

			initTable();
			statis();
			System.Windows.Forms.Application.DoEvents();
			// statis catches its own exceptions, so the wait form still closes when the query
			// fails.
			wait.Close();
		}

		/// <summary>
		/// Each column name doubles as its caption, and gridView1_ColumnChanged matches summaries
		/// on these captions; count and length are double so they can be summed.
		/// </summary>
		private void initTable()
		{
			m_DataTable=new DataTable("工程信息");

			DataColumn _DataColumn=new DataColumn();
			_DataColumn.ColumnName="工程编号";
			_DataColumn.Caption="工程编号";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="工程名称";
			_DataColumn.Caption="工程名称";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="勘测单位";
			_DataColumn.Caption="勘测单位";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="管线种类";
			_DataColumn.Caption="管线种类";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="几何类别";
			_DataColumn.Caption="几何类别";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="更新操作";
			_DataColumn.Caption="更新操作";
			_DataColumn.DataType=typeof(string);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="数量(个)";
			_DataColumn.Caption="数量(个)";
			_DataColumn.DataType=typeof(double);
			m_DataTable.Columns.Add(_DataColumn);

			_DataColumn=new DataColumn();
			_DataColumn.ColumnName="长度(米)";
			_DataColumn.Caption="长度(米)";
			_DataColumn.DataType=typeof(double);
			m_DataTable.Columns.Add(_DataColumn);
			
		}

		private void statis()
		{
			try{				
				// distinct merges records that match on every selected column, so two identical
				// update records show as a single row. The b table name is built from a server
				// prefix plus FeatureClassName, which must be set before the form loads.
				string _SelectSQL="select  distinct a.工程编号, b.工程名称,b.勘测单位,a.管线种类,a.几何类别,a.更新操作,a.数量,a.长度 from 管线更新情况记录表 a, "+ComStructEnumLib.ComClass .SdeSeverPre+m_FeatureName+" b where a.工程编号 in("+ m_Sql +") and a.工程编号=b.工程编号";
				// Result columns are read by position below, so the order of the select list must
				// match indexes 0 to 7.
				DataTable dt= DbUtil.GetInstance .GetDBTable (_SelectSQL);			
				DataRow  _tempRow;
				foreach(DataRow _Row in dt.Rows )
				{
					_tempRow=m_DataTable.NewRow ();
				 
					// ToString turns a null text field into an empty string rather than DBNull.
					_tempRow["工程编号"]=_Row [0].ToString ();
					_tempRow["工程名称"]=_Row [1].ToString ();
					_tempRow["勘测单位"]=_Row [2].ToString ();
					_tempRow["管线种类"]=_Row [3].ToString ();
					_tempRow["几何类别"]=_Row [4].ToString ();
					_tempRow["更新操作"]=_Row [5].ToString ();
					// Count and length are stored as numbers, so the group sums can total them; a
					// point record's empty length stays empty.
					_tempRow["数量(个)"]=_Row [6];
					_tempRow["长度(米)"]=_Row [7].ToString ()=="" ? (object)DBNull.Value : _Row [7];
				
					m_DataTable .Rows.Add(_tempRow); 
				}
				// Only the query's table is emptied; its rows have already been copied into
				// m_DataTable, so the grid is unaffected.
				dt.Clear ();

				// Binding creates grid columns in table order, so Columns[0] is the project ID and
				// Columns[1] and [2] are name and survey unit.
				gridControl1.DataSource = m_DataTable;
				// Grouping by the first column (project ID) gives one group per project;
				// AutoExpandAllGroups keeps them open.
				gridView1.Columns[0].GroupIndex=0;
				gridView1.Columns[0].Width=100;				
				gridView1.Columns[1].Width=100;
				gridView1.Columns[2].Width=120;
				this.gridView1.OptionsView.ShowGroupPanel = true;


			}
			catch(Exception)
			{}
			

		}
		private void gridView1_ColumnChanged(object sender, System.EventArgs e)
		{
			// The sender is the changed grid column; its caption equals the column name set in
			// initTable.
			DevExpress.XtraGrid.Columns.GridColumn _column=sender as DevExpress.XtraGrid.Columns.GridColumn; 
			// Group sums are attached when these columns raise ColumnChanged, once per column.
			foreach (DevExpress.XtraGrid.GridGroupSummaryItem item in gridView1.GroupSummary)
				if (item.FieldName == _column.Caption) return;
			// For example, a project group with rows whose counts are 2 and 3 shows a summed count
			// of 5.
			if(_column.Caption =="数量(个)")
			{
				//获取数量统计
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType .Sum,
					"数量(个)",gridView1.Columns["数量(个)"]);
			}
			if(_column.Caption =="长度(米)")
			{
				//获取长度统计
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType .Sum,
					"长度(米)",gridView1.Columns["长度(米)"]);
			}

		}

		private void simpleButton_Close_Click(object sender, System.EventArgs e)
		{
			this.Close ();
		}

		private void simpleButton_Exp_Click(object sender, System.EventArgs e)
		{
			// DataSource stays null if statis failed before binding, in which case export does
			// nothing.
			if(gridControl1.DataSource !=null)
			{
				System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog(); 
				saveFileDialog.Filter ="EXCEL报表文件(*.xls)|*.xls";
				if( saveFileDialog.ShowDialog() == DialogResult.OK)
				{			
					// Exports the grid's current view, including its grouping, not just the raw
					// table.
					gridControl1.ExportToXls(saveFileDialog.FileName );
				}
			}
		}


	}
}
