namespace DataVersionManager
{
    partial class VersionManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionManager));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox_DataBase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_E = new System.Windows.Forms.TabPage();
            this.textBox_EMove = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_EName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_ETime = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_EEnd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage_P = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_PUnit = new System.Windows.Forms.TextBox();
            this.textBox_PMove = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_PName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_PTime = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPage_T = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_TTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_TMove = new System.Windows.Forms.TextBox();
            this.textBox_TUser = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_TIP = new System.Windows.Forms.TextBox();
            this.textBox_TComputer = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.button_Save = new DevExpress.XtraEditors.SimpleButton();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.button_ExpVersion = new DevExpress.XtraEditors.SimpleButton();
            this.button5 = new DevExpress.XtraEditors.SimpleButton();
            this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.button_Merge = new DevExpress.XtraEditors.SimpleButton();
            this.button_Back = new DevExpress.XtraEditors.SimpleButton();
            this.label_level = new DevExpress.XtraEditors.LabelControl();
            this.button6 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_DataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_E.SuspendLayout();
            this.tabPage_P.SuspendLayout();
            this.tabPage_T.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 491);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(756, 23);
            this.progressBar1.TabIndex = 9;
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6});
            this.listView2.Location = new System.Drawing.Point(10, 24);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(199, 200);
            this.listView2.TabIndex = 12;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "操作对象图层集";
            this.columnHeader6.Width = 158;
            // 
            // listView3
            // 
            this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.listView3.Location = new System.Drawing.Point(10, 272);
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(199, 180);
            this.listView3.TabIndex = 13;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "例外图层集";
            this.columnHeader7.Width = 163;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button8);
            this.groupBox2.Controls.Add(this.button7);
            this.groupBox2.Controls.Add(this.listView2);
            this.groupBox2.Controls.Add(this.listView3);
            this.groupBox2.Location = new System.Drawing.Point(791, 31);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 460);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "例外";
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(121, 232);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(41, 33);
            this.button8.TabIndex = 15;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(61, 232);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(41, 33);
            this.button7.TabIndex = 14;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 14);
            this.label1.TabIndex = 18;
            this.label1.Text = "空间数据子库:";
            // 
            // comboBox_DataBase
            // 
            this.comboBox_DataBase.Location = new System.Drawing.Point(99, 11);
            this.comboBox_DataBase.Name = "comboBox_DataBase";
            this.comboBox_DataBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox_DataBase.Size = new System.Drawing.Size(309, 21);
            this.comboBox_DataBase.TabIndex = 19;
            this.comboBox_DataBase.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(551, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 14);
            this.label3.TabIndex = 20;
            this.label3.Text = "无例外图层";
            // 
            // label2
            // 
            this.label2.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Location = new System.Drawing.Point(9, 474);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 22;
            this.label2.Text = "就绪";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tabControl);
            this.groupControl1.Controls.Add(this.treeView1);
            this.groupControl1.Location = new System.Drawing.Point(12, 38);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(753, 265);
            this.groupControl1.TabIndex = 23;
            this.groupControl1.Text = "版本信息";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_E);
            this.tabControl.Controls.Add(this.tabPage_P);
            this.tabControl.Controls.Add(this.tabPage_T);
            this.tabControl.Location = new System.Drawing.Point(314, 32);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(419, 221);
            this.tabControl.TabIndex = 8;
            // 
            // tabPage_E
            // 
            this.tabPage_E.Controls.Add(this.textBox_EMove);
            this.tabPage_E.Controls.Add(this.label13);
            this.tabPage_E.Controls.Add(this.textBox_EName);
            this.tabPage_E.Controls.Add(this.label11);
            this.tabPage_E.Controls.Add(this.textBox_ETime);
            this.tabPage_E.Controls.Add(this.label12);
            this.tabPage_E.Controls.Add(this.textBox_EEnd);
            this.tabPage_E.Controls.Add(this.label10);
            this.tabPage_E.Location = new System.Drawing.Point(4, 23);
            this.tabPage_E.Name = "tabPage_E";
            this.tabPage_E.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_E.Size = new System.Drawing.Size(411, 194);
            this.tabPage_E.TabIndex = 0;
            this.tabPage_E.Text = "版本";
            this.tabPage_E.UseVisualStyleBackColor = true;
            // 
            // textBox_EMove
            // 
            this.textBox_EMove.Location = new System.Drawing.Point(139, 96);
            this.textBox_EMove.Name = "textBox_EMove";
            this.textBox_EMove.ReadOnly = true;
            this.textBox_EMove.Size = new System.Drawing.Size(203, 22);
            this.textBox_EMove.TabIndex = 66;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(66, 96);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 14);
            this.label13.TabIndex = 65;
            this.label13.Text = "是否迁移：";
            // 
            // textBox_EName
            // 
            this.textBox_EName.Location = new System.Drawing.Point(139, 33);
            this.textBox_EName.Name = "textBox_EName";
            this.textBox_EName.ReadOnly = true;
            this.textBox_EName.Size = new System.Drawing.Size(205, 22);
            this.textBox_EName.TabIndex = 64;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(66, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 14);
            this.label11.TabIndex = 61;
            this.label11.Text = "创建时间：";
            // 
            // textBox_ETime
            // 
            this.textBox_ETime.Location = new System.Drawing.Point(139, 65);
            this.textBox_ETime.Name = "textBox_ETime";
            this.textBox_ETime.ReadOnly = true;
            this.textBox_ETime.Size = new System.Drawing.Size(205, 22);
            this.textBox_ETime.TabIndex = 62;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(67, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 14);
            this.label12.TabIndex = 63;
            this.label12.Text = "版本名称：";
            // 
            // textBox_EEnd
            // 
            this.textBox_EEnd.Location = new System.Drawing.Point(139, 128);
            this.textBox_EEnd.Name = "textBox_EEnd";
            this.textBox_EEnd.ReadOnly = true;
            this.textBox_EEnd.Size = new System.Drawing.Size(203, 22);
            this.textBox_EEnd.TabIndex = 60;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(66, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 14);
            this.label10.TabIndex = 59;
            this.label10.Text = "是否结束：";
            // 
            // tabPage_P
            // 
            this.tabPage_P.Controls.Add(this.label17);
            this.tabPage_P.Controls.Add(this.textBox_PUnit);
            this.tabPage_P.Controls.Add(this.textBox_PMove);
            this.tabPage_P.Controls.Add(this.label14);
            this.tabPage_P.Controls.Add(this.textBox_PName);
            this.tabPage_P.Controls.Add(this.label15);
            this.tabPage_P.Controls.Add(this.textBox_PTime);
            this.tabPage_P.Controls.Add(this.label16);
            this.tabPage_P.Location = new System.Drawing.Point(4, 23);
            this.tabPage_P.Name = "tabPage_P";
            this.tabPage_P.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_P.Size = new System.Drawing.Size(411, 194);
            this.tabPage_P.TabIndex = 1;
            this.tabPage_P.Text = "子工程";
            this.tabPage_P.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(57, 61);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 14);
            this.label17.TabIndex = 75;
            this.label17.Text = "工程单位：";
            // 
            // textBox_PUnit
            // 
            this.textBox_PUnit.Location = new System.Drawing.Point(131, 58);
            this.textBox_PUnit.Name = "textBox_PUnit";
            this.textBox_PUnit.ReadOnly = true;
            this.textBox_PUnit.Size = new System.Drawing.Size(205, 22);
            this.textBox_PUnit.TabIndex = 76;
            // 
            // textBox_PMove
            // 
            this.textBox_PMove.Location = new System.Drawing.Point(131, 120);
            this.textBox_PMove.Name = "textBox_PMove";
            this.textBox_PMove.ReadOnly = true;
            this.textBox_PMove.Size = new System.Drawing.Size(203, 22);
            this.textBox_PMove.TabIndex = 74;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(58, 123);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 14);
            this.label14.TabIndex = 73;
            this.label14.Text = "是否迁移：";
            // 
            // textBox_PName
            // 
            this.textBox_PName.Location = new System.Drawing.Point(131, 26);
            this.textBox_PName.Name = "textBox_PName";
            this.textBox_PName.ReadOnly = true;
            this.textBox_PName.Size = new System.Drawing.Size(205, 22);
            this.textBox_PName.TabIndex = 72;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(58, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 14);
            this.label15.TabIndex = 69;
            this.label15.Text = "创建时间：";
            // 
            // textBox_PTime
            // 
            this.textBox_PTime.Location = new System.Drawing.Point(131, 89);
            this.textBox_PTime.Name = "textBox_PTime";
            this.textBox_PTime.ReadOnly = true;
            this.textBox_PTime.Size = new System.Drawing.Size(205, 22);
            this.textBox_PTime.TabIndex = 70;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(59, 28);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 14);
            this.label16.TabIndex = 71;
            this.label16.Text = "工程名称：";
            // 
            // tabPage_T
            // 
            this.tabPage_T.Controls.Add(this.label4);
            this.tabPage_T.Controls.Add(this.textBox_TTime);
            this.tabPage_T.Controls.Add(this.label6);
            this.tabPage_T.Controls.Add(this.textBox_TMove);
            this.tabPage_T.Controls.Add(this.textBox_TUser);
            this.tabPage_T.Controls.Add(this.label9);
            this.tabPage_T.Controls.Add(this.label7);
            this.tabPage_T.Controls.Add(this.textBox_TIP);
            this.tabPage_T.Controls.Add(this.textBox_TComputer);
            this.tabPage_T.Controls.Add(this.label8);
            this.tabPage_T.Location = new System.Drawing.Point(4, 23);
            this.tabPage_T.Name = "tabPage_T";
            this.tabPage_T.Size = new System.Drawing.Size(411, 194);
            this.tabPage_T.TabIndex = 2;
            this.tabPage_T.Text = "时间点";
            this.tabPage_T.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(61, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 45;
            this.label4.Text = "时间标识：";
            // 
            // textBox_TTime
            // 
            this.textBox_TTime.Location = new System.Drawing.Point(143, 17);
            this.textBox_TTime.Name = "textBox_TTime";
            this.textBox_TTime.ReadOnly = true;
            this.textBox_TTime.Size = new System.Drawing.Size(205, 22);
            this.textBox_TTime.TabIndex = 46;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(75, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 49;
            this.label6.Text = "用户名：";
            // 
            // textBox_TMove
            // 
            this.textBox_TMove.Location = new System.Drawing.Point(143, 154);
            this.textBox_TMove.Name = "textBox_TMove";
            this.textBox_TMove.ReadOnly = true;
            this.textBox_TMove.Size = new System.Drawing.Size(205, 22);
            this.textBox_TMove.TabIndex = 56;
            // 
            // textBox_TUser
            // 
            this.textBox_TUser.Location = new System.Drawing.Point(143, 51);
            this.textBox_TUser.Name = "textBox_TUser";
            this.textBox_TUser.ReadOnly = true;
            this.textBox_TUser.Size = new System.Drawing.Size(205, 22);
            this.textBox_TUser.TabIndex = 50;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(61, 157);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 14);
            this.label9.TabIndex = 55;
            this.label9.Text = "是否迁移：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(75, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 51;
            this.label7.Text = "机器名：";
            // 
            // textBox_TIP
            // 
            this.textBox_TIP.Location = new System.Drawing.Point(143, 122);
            this.textBox_TIP.Name = "textBox_TIP";
            this.textBox_TIP.ReadOnly = true;
            this.textBox_TIP.Size = new System.Drawing.Size(205, 22);
            this.textBox_TIP.TabIndex = 54;
            // 
            // textBox_TComputer
            // 
            this.textBox_TComputer.Location = new System.Drawing.Point(143, 87);
            this.textBox_TComputer.Name = "textBox_TComputer";
            this.textBox_TComputer.ReadOnly = true;
            this.textBox_TComputer.Size = new System.Drawing.Size(205, 22);
            this.textBox_TComputer.TabIndex = 52;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(103, 126);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 14);
            this.label8.TabIndex = 53;
            this.label8.Text = "IP：";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(14, 32);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(279, 221);
            this.treeView1.TabIndex = 7;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.button_Save);
            this.groupControl2.Controls.Add(this.textBox1);
            this.groupControl2.Location = new System.Drawing.Point(12, 309);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(751, 74);
            this.groupControl2.TabIndex = 24;
            this.groupControl2.Text = "修改描述:";
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(630, 33);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(101, 31);
            this.button_Save.TabIndex = 24;
            this.button_Save.Text = "保存(&S)";
            this.button_Save.ToolTip = "只能单选";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(26, 36);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(593, 21);
            this.textBox1.TabIndex = 0;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.button_ExpVersion);
            this.groupControl3.Controls.Add(this.button5);
            this.groupControl3.Controls.Add(this.button_Clear);
            this.groupControl3.Controls.Add(this.button_Merge);
            this.groupControl3.Controls.Add(this.button_Back);
            this.groupControl3.Controls.Add(this.label_level);
            this.groupControl3.Location = new System.Drawing.Point(12, 393);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(752, 75);
            this.groupControl3.TabIndex = 24;
            this.groupControl3.Text = "操作:";
            // 
            // button_ExpVersion
            // 
            this.button_ExpVersion.Location = new System.Drawing.Point(585, 31);
            this.button_ExpVersion.Name = "button_ExpVersion";
            this.button_ExpVersion.Size = new System.Drawing.Size(124, 36);
            this.button_ExpVersion.TabIndex = 27;
            this.button_ExpVersion.Text = "版本导出(&P)";
            this.button_ExpVersion.ToolTip = "单选版本有效";
            this.button_ExpVersion.Visible = false;
            this.button_ExpVersion.Click += new System.EventHandler(this.button_ExpVersion_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(457, 31);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(101, 36);
            this.button5.TabIndex = 26;
            this.button5.Text = "退 出(&E)";
            this.button5.ToolTip = "只能单选";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button_Clear
            // 
            this.button_Clear.Location = new System.Drawing.Point(14, 31);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(124, 36);
            this.button_Clear.TabIndex = 25;
            this.button_Clear.Text = "版本清除(&C)";
            this.button_Clear.ToolTip = "多选版本有效（包括一个）";
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Merge
            // 
            this.button_Merge.Location = new System.Drawing.Point(157, 31);
            this.button_Merge.Name = "button_Merge";
            this.button_Merge.Size = new System.Drawing.Size(124, 36);
            this.button_Merge.TabIndex = 24;
            this.button_Merge.Text = "版本合并(&U)";
            this.button_Merge.ToolTip = "多选版本有效";
            this.button_Merge.Click += new System.EventHandler(this.button_Merge_Click);
            // 
            // button_Back
            // 
            this.button_Back.Location = new System.Drawing.Point(299, 31);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new System.Drawing.Size(124, 36);
            this.button_Back.TabIndex = 23;
            this.button_Back.Text = "版本回溯(&F)";
            this.button_Back.ToolTip = "单选版本有效";
            this.button_Back.Click += new System.EventHandler(this.button_Back_Click);
            // 
            // label_level
            // 
            this.label_level.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label_level.LineVisible = true;
            this.label_level.Location = new System.Drawing.Point(49, 5);
            this.label_level.Name = "label_level";
            this.label_level.Size = new System.Drawing.Size(72, 14);
            this.label_level.TabIndex = 0;
            this.label_level.Text = "级别（版本）";
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(637, 6);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(126, 26);
            this.button6.TabIndex = 21;
            this.button6.Text = "配置例外图层";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // VersionManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 526);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_DataBase);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VersionManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据版本管理";
            this.Load += new System.EventHandler(this.VersionManager_Load);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_DataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_E.ResumeLayout(false);
            this.tabPage_E.PerformLayout();
            this.tabPage_P.ResumeLayout(false);
            this.tabPage_P.PerformLayout();
            this.tabPage_T.ResumeLayout(false);
            this.tabPage_T.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_DataBase;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.SimpleButton button6;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_E;
        private System.Windows.Forms.TextBox textBox_EMove;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_EName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_ETime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_EEnd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage_P;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_PUnit;
        private System.Windows.Forms.TextBox textBox_PMove;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_PName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_PTime;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TabPage tabPage_T;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_TTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_TMove;
        private System.Windows.Forms.TextBox textBox_TUser;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_TIP;
        private System.Windows.Forms.TextBox textBox_TComputer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit textBox1;
        private DevExpress.XtraEditors.SimpleButton button_Save;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.SimpleButton button5;
        private DevExpress.XtraEditors.SimpleButton button_Clear;
        private DevExpress.XtraEditors.SimpleButton button_Merge;
        private DevExpress.XtraEditors.SimpleButton button_Back;
        private DevExpress.XtraEditors.LabelControl label_level;
        private DevExpress.XtraEditors.SimpleButton button_ExpVersion;
    }
}
