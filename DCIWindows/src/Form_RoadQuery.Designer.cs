namespace DCIWindows
{
    partial class Form_RoadQuery
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_RoadQuery));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkEdit_JCK = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.listView_JCK = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.simpleButton_Exit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEdit_Query = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton_Query = new DevExpress.XtraEditors.SimpleButton();
            this.listView_QueryResult = new System.Windows.Forms.ListView();
            this.column = new System.Windows.Forms.ColumnHeader();
            this.checkEdit_Move = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.checkEdit_Buffer = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_Radius = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2.SuspendLayout();
            this.checkEdit_JCK.Properties.BeginInit();
            this.groupBox1.SuspendLayout();
            this.textEdit_Query.Properties.BeginInit();
            this.checkEdit_Move.Properties.BeginInit();
            this.checkEdit_Buffer.Properties.BeginInit();
            this.textEdit_Radius.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkEdit_JCK);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.listView_JCK);
            this.groupBox2.Location = new System.Drawing.Point(219, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(204, 286);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2、交叉道路";
            // 
            // checkEdit_JCK
            // 
            this.checkEdit_JCK.Location = new System.Drawing.Point(111, 15);
            this.checkEdit_JCK.Name = "checkEdit_JCK";
            this.checkEdit_JCK.Properties.Caption = "交叉口定位";
            this.checkEdit_JCK.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_JCK.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 23);
            this.label3.TabIndex = 6;
            this.label3.Text = "交叉道路名称：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listView_JCK
            // 
            this.listView_JCK.AutoArrange = false;
            this.listView_JCK.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_JCK.HideSelection = false;
            this.listView_JCK.Location = new System.Drawing.Point(6, 42);
            this.listView_JCK.MultiSelect = false;
            this.listView_JCK.Name = "listView_JCK";
            this.listView_JCK.Size = new System.Drawing.Size(192, 238);
            this.listView_JCK.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_JCK.TabIndex = 5;
            this.listView_JCK.UseCompatibleStateImageBehavior = false;
            this.listView_JCK.View = System.Windows.Forms.View.Details;
            this.listView_JCK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_JCK_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "道路名";
            this.columnHeader1.Width = 186;
            // 
            // simpleButton_Exit
            // 
            this.simpleButton_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Exit.Location = new System.Drawing.Point(343, 314);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Size = new System.Drawing.Size(74, 27);
            this.simpleButton_Exit.TabIndex = 9;
            this.simpleButton_Exit.Text = "取消(&Q)";
            this.simpleButton_Exit.Click += new System.EventHandler(this.simpleButton_Exit_Click);
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Location = new System.Drawing.Point(263, 314);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(74, 27);
            this.simpleButton_Apply.TabIndex = 8;
            this.simpleButton_Apply.Text = "确定(&S)";
            this.simpleButton_Apply.Click += new System.EventHandler(this.simpleButton_Apply_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textEdit_Query);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.simpleButton_Query);
            this.groupBox1.Controls.Add(this.listView_QueryResult);
            this.groupBox1.Controls.Add(this.checkEdit_Move);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(207, 286);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1、查询道路";
            // 
            // textEdit_Query
            // 
            this.textEdit_Query.Location = new System.Drawing.Point(6, 39);
            this.textEdit_Query.Name = "textEdit_Query";
            this.textEdit_Query.Size = new System.Drawing.Size(117, 21);
            this.textEdit_Query.TabIndex = 11;
            this.textEdit_Query.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            this.textEdit_Query.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "道路名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // simpleButton_Query
            // 
            this.simpleButton_Query.Location = new System.Drawing.Point(138, 38);
            this.simpleButton_Query.Name = "simpleButton_Query";
            this.simpleButton_Query.Size = new System.Drawing.Size(63, 22);
            this.simpleButton_Query.TabIndex = 2;
            this.simpleButton_Query.Text = "查询(&C)";
            this.simpleButton_Query.Click += new System.EventHandler(this.simpleButton_Query_Click);
            // 
            // listView_QueryResult
            // 
            this.listView_QueryResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column});
            this.listView_QueryResult.FullRowSelect = true;
            this.listView_QueryResult.HideSelection = false;
            this.listView_QueryResult.Location = new System.Drawing.Point(6, 64);
            this.listView_QueryResult.MultiSelect = false;
            this.listView_QueryResult.Name = "listView_QueryResult";
            this.listView_QueryResult.Size = new System.Drawing.Size(195, 216);
            this.listView_QueryResult.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_QueryResult.TabIndex = 3;
            this.listView_QueryResult.UseCompatibleStateImageBehavior = false;
            this.listView_QueryResult.View = System.Windows.Forms.View.Details;
            this.listView_QueryResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_QueryResult_MouseDown);
            // 
            // column
            // 
            this.column.Text = "道路名";
            this.column.Width = 188;
            // 
            // checkEdit_Move
            // 
            this.checkEdit_Move.EditValue = true;
            this.checkEdit_Move.Location = new System.Drawing.Point(120, 18);
            this.checkEdit_Move.Name = "checkEdit_Move";
            this.checkEdit_Move.Properties.Caption = "移动至目标";
            this.checkEdit_Move.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_Move.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 321);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "缓冲区半径(米)：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkEdit_Buffer
            // 
            this.checkEdit_Buffer.EditValue = true;
            this.checkEdit_Buffer.Location = new System.Drawing.Point(6, 296);
            this.checkEdit_Buffer.Name = "checkEdit_Buffer";
            this.checkEdit_Buffer.Properties.Caption = "缓冲区调图";
            this.checkEdit_Buffer.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_Buffer.TabIndex = 6;
            // 
            // textEdit_Radius
            // 
            this.textEdit_Radius.EditValue = "40";
            this.textEdit_Radius.Location = new System.Drawing.Point(94, 318);
            this.textEdit_Radius.Name = "textEdit_Radius";
            this.textEdit_Radius.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit_Radius.Size = new System.Drawing.Size(100, 21);
            this.textEdit_Radius.TabIndex = 10;
            // 
            // Form_RoadQuery
            // 
            this.AcceptButton = this.simpleButton_Query;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.simpleButton_Exit;
            this.ClientSize = new System.Drawing.Size(426, 354);
            this.Controls.Add(this.textEdit_Radius);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton_Exit);
            this.Controls.Add(this.simpleButton_Apply);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkEdit_Buffer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RoadQuery";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "道路索引调图";
            this.Load += new System.EventHandler(this.Form_RoadQuery_Load);
            this.groupBox2.ResumeLayout(false);
            this.checkEdit_JCK.Properties.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.textEdit_Query.Properties.EndInit();
            this.checkEdit_Move.Properties.EndInit();
            this.checkEdit_Buffer.Properties.EndInit();
            this.textEdit_Radius.Properties.EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Exit;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Apply;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Query;
        private System.Windows.Forms.ListView listView_QueryResult;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Move;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader column;
        private System.Windows.Forms.ListView listView_JCK;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Buffer;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_JCK;
        private DevExpress.XtraEditors.TextEdit textEdit_Radius;
        private DevExpress.XtraEditors.TextEdit textEdit_Query;
    }
}
