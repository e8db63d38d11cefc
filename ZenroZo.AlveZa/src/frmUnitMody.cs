/*
 * Dialog for editing the KIND values stored in ATTCODECONVERSION for one ATTNAME (m_Unit) and
 * DATABASEID pair. The list is filled from the cached AttCodeConversionTab held by
 * Chi2EngConversion, not from the database. Add, modify and delete each run SQL against the
 * database, reload the whole table into that cache and then rebuild the list. Selecting an item
 * copies it into the text box, which add and modify read, and theSameName guards both against a
 * KIND that already exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

namespace ZenroZo.AlveZa
{
	/// <summary>
	/// frmUnitMody 的摘要说明。
	/// </summary>
	public class frmUnitMody : System.Windows.Forms.Form
	{
		#region 成员变量
		/// <summary>
		/// ATTNAME value that every query and insert is filtered by; it is also shown in label3 on
		/// load.
		/// </summary>
		private string m_Unit; //单位名称
		private string m_DatabaseID; //工程ID
		#endregion
		private DevExpress.XtraEditors.SimpleButton Button_Clear;
		private DevExpress.XtraEditors.SimpleButton Button_OK;
		private DevExpress.XtraEditors.SimpleButton Button_Mod;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton Button_Add;
		private System.Windows.Forms.TextBox textBox_ProName;
		private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		//构造函数
		public frmUnitMody(string Unit,string DatabaseID)
		{
			InitializeComponent();

			//初始化数据
			m_Unit = Unit;
			m_DatabaseID = DatabaseID;
		}			
	
		//清空
		private void Button_Clear_Click(object sender, System.EventArgs e)
		{
			//清空文本框的内容
			this.textBox_ProName.Text="";
		}

		private void frmChildVertion_Load(object sender, System.EventArgs e)
		{
			label3.Text = m_Unit;

			//装入属性列表和单位显示信息
			LoadData();
		}

		//转义字符串中的单引号
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL or DataTable filter
			// literal, e.g. a'b becomes a''b; null stays null and adds nothing when concatenated.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 装入属性列表和单位显示信息
		/// </summary>
		private void LoadData()
		{						          
			// DataTable.Select filters the cached table; items are appended, so callers clear the
			// list before calling this again.
			DataRow[] rows = ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("attname='" + SqlText(m_Unit) 
				+ "' and databaseid='" + SqlText(m_DatabaseID) + "'");

			foreach(DataRow row in rows)
			{
				this.listBoxControl1.Items.Add(row["Kind"].ToString());
			}
		}

		//新增	
		private void Button_Add_Click(object sender, System.EventArgs e)
		{
			// Blank or whitespace-only input adds nothing; the stored name is trimmed, and the
			// duplicate check uses the trimmed text.
			if (this.textBox_ProName.Text.Trim() == "")
				return;

			if(theSameName())
				return;

			// CODE and SIMPLEKIND are written as empty strings; only ATTNAME, KIND and DATABASEID
			// carry values.
			string mySql = "insert into ATTCODECONVERSION (ATTNAME,CODE,KIND,DATABASEID,SIMPLEKIND) values('" 
                           + SqlText(m_Unit) + "','" + "" + "','" + SqlText(this.textBox_ProName.Text.Trim()) + "','" + SqlText(m_DatabaseID) + "','" + "" + "')";
			
			ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(mySql);

			// The cache is reloaded so that LoadData, which reads only the cache, shows the new
			// row.
			ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select * from AttCodeConversion");
			
			this.listBoxControl1.Items.Clear();

			//装入属性列表和单位显示信息
			LoadData();
		}

		//修改
		private void Button_Mod_Click(object sender, System.EventArgs e)
		{
			if (this.listBoxControl1.SelectedItem == null)
				return;

			// The duplicate check is skipped when the text still equals the selected item, so
			// saving an unchanged name is not reported as a duplicate of itself.
			if (this.textBox_ProName.Text != this.listBoxControl1.SelectedItem.ToString())
			{				
				if(theSameName())
					return;
			}

			// Unlike add, the untrimmed text is stored, and every row with the selected KIND for
			// this pair is renamed.
			string mySql = "update ATTCODECONVERSION set KIND = '" + SqlText(this.textBox_ProName.Text)
				+ "' where DATABASEID = '" + SqlText(m_DatabaseID)
				+ "' and ATTNAME='" + SqlText(m_Unit)
				+ "' and KIND='" + SqlText(this.listBoxControl1.SelectedItem.ToString()) + "'";

			ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(mySql);

			ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select * from AttCodeConversion");
		
			this.listBoxControl1.Items.Clear();

			//装入属性列表和单位显示信息
			LoadData();
		}

		//移动鼠标到属性值列表
		private void listBoxControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.listBoxControl1.SelectedItem == null)
				return;
			
			this.textBox_ProName.Text = this.listBoxControl1.SelectedItem.ToString();
			
		}

		//退出
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			if (this.listBoxControl1.SelectedItem == null)
				return;

			// Removes every row with the selected KIND for this pair; the text box is then cleared
			// so the deleted name does not remain.
			string mySql = "delete from ATTCODECONVERSION  where DATABASEID = '" + SqlText(m_DatabaseID)
				+ "' and ATTNAME='" + SqlText(m_Unit)
				+ "' and KIND='" + SqlText(this.listBoxControl1.SelectedItem.ToString()) + "'";

			ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql(mySql);

			ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select * from AttCodeConversion");
			
			this.listBoxControl1.Items.Clear();
			this.textBox_ProName.Text = "";
			//装入属性列表和单位显示信息
			LoadData();
		}

		private bool theSameName()
		{
			// count(*) yields a single row; a non-zero count means the trimmed text already exists
			// as a KIND for this pair, and any other row count is treated as no duplicate.
			DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("SELECT count(*) FROM ATTCODECONVERSION where DataBaseId='"
				+ SqlText(m_DatabaseID) + "'and ATTNAME='" + SqlText(m_Unit) + "' and kind='" + SqlText(this.textBox_ProName.Text.Trim()) + "'");

			if ( dt.Rows.Count == 1)
			{
				if (dt.Rows[0][0].ToString() != "0")
				{
					XtraMessageBox.Show("单位名重复，请重新输入！","注意");
					return true;		
				}
			}
			return false;
		}


		private void frmUnitMody_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Runs on every close, so the caller sees OK even though the exit button, also the Esc
			// target through CancelButton, is set to Cancel.
			this.DialogResult = DialogResult.OK;
		}

		#region 组件设计器生成的代码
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUnitMody));
			this.Button_Clear = new DevExpress.XtraEditors.SimpleButton();
			this.Button_OK = new DevExpress.XtraEditors.SimpleButton();
			this.Button_Mod = new DevExpress.XtraEditors.SimpleButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.Button_Add = new DevExpress.XtraEditors.SimpleButton();
			this.textBox_ProName = new System.Windows.Forms.TextBox();
			this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// Button_Clear
			// 
			this.Button_Clear.Location = new System.Drawing.Point(181, 112);
			this.Button_Clear.Name = "Button_Clear";
			this.Button_Clear.Size = new System.Drawing.Size(75, 23);
			this.Button_Clear.TabIndex = 31;
			this.Button_Clear.Text = "清空(&C)";
			this.Button_Clear.Click += new System.EventHandler(this.Button_Clear_Click);
			// 
			// Button_OK
			// 
			this.Button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button_OK.Location = new System.Drawing.Point(181, 270);
			this.Button_OK.Name = "Button_OK";
			this.Button_OK.Size = new System.Drawing.Size(75, 23);
			this.Button_OK.TabIndex = 30;
			this.Button_OK.Text = "退出(&Q)";
			this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// Button_Mod
			// 
			this.Button_Mod.Location = new System.Drawing.Point(181, 190);
			this.Button_Mod.Name = "Button_Mod";
			this.Button_Mod.Size = new System.Drawing.Size(75, 23);
			this.Button_Mod.TabIndex = 29;
			this.Button_Mod.Text = "修改(&M)";
			this.Button_Mod.Click += new System.EventHandler(this.Button_Mod_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 28;
			this.label3.Text = "单位";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(152, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 26;
			this.label1.Text = "名称";
			// 
			// Button_Add
			// 
			this.Button_Add.Location = new System.Drawing.Point(181, 150);
			this.Button_Add.Name = "Button_Add";
			this.Button_Add.Size = new System.Drawing.Size(75, 23);
			this.Button_Add.TabIndex = 24;
			this.Button_Add.Text = "新增(&A)";
			this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
			// 
			// textBox_ProName
			// 
			this.textBox_ProName.BackColor = System.Drawing.Color.White;
			this.textBox_ProName.Location = new System.Drawing.Point(154, 24);
			this.textBox_ProName.Multiline = true;
			this.textBox_ProName.Name = "textBox_ProName";
			this.textBox_ProName.Size = new System.Drawing.Size(132, 64);
			this.textBox_ProName.TabIndex = 22;
			// 
			// listBoxControl1
			// 
			this.listBoxControl1.Location = new System.Drawing.Point(3, 24);
			this.listBoxControl1.Name = "listBoxControl1";
			this.listBoxControl1.Size = new System.Drawing.Size(145, 322);
			this.listBoxControl1.TabIndex = 21;
			this.listBoxControl1.SelectedIndexChanged += new System.EventHandler(this.listBoxControl1_SelectedIndexChanged);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(181, 230);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.TabIndex = 32;
			this.simpleButton1.Text = "删除(&D)";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// frmUnitMody
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(247,245,241);
			this.CancelButton = this.Button_OK;
			this.ClientSize = new System.Drawing.Size(294, 349);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.Button_Clear);
			this.Controls.Add(this.Button_OK);
			this.Controls.Add(this.Button_Mod);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Button_Add);
			this.Controls.Add(this.textBox_ProName);
			this.Controls.Add(this.listBoxControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUnitMody";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "单位编辑";
			this.Load += new System.EventHandler(this.frmChildVertion_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUnitMody_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
	
	}
}
