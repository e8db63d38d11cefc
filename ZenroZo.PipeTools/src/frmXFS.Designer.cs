namespace ZenroZo.PipeTools
{
    partial class frmXFS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXFS));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPointQuery = new System.Windows.Forms.Button();
            this.ImageList = new System.Windows.Forms.ImageList();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPolygonQuery = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_Clear = new System.Windows.Forms.Button();
            this.button_Quit = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lstviewPassPoint = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_Path = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.button_QueryXFZ = new System.Windows.Forms.Button();
            this.numericUpDown_XFZ = new System.Windows.Forms.NumericUpDown();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.button_SelectXHZ = new System.Windows.Forms.Button();
            this.button_SelectFire = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox_Y = new DevExpress.XtraEditors.TextEdit();
            this.textBox_X = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_XFZ)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_X.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPointQuery);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Location = new System.Drawing.Point(14, 306);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(338, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "最近的消防栓";
            // 
            // btnPointQuery
            // 
            this.btnPointQuery.ImageList = this.ImageList;
            this.btnPointQuery.Location = new System.Drawing.Point(204, 24);
            this.btnPointQuery.Name = "btnPointQuery";
            this.btnPointQuery.Size = new System.Drawing.Size(78, 28);
            this.btnPointQuery.TabIndex = 4;
            this.btnPointQuery.Text = "查询";
            this.btnPointQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPointQuery.Click += new System.EventHandler(this.btnPointQuery_Click);
            // 
            // ImageList
            // 
            this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList.Images.SetKeyName(0, "");
            this.ImageList.Images.SetKeyName(1, "");
            this.ImageList.Images.SetKeyName(2, "");
            this.ImageList.Images.SetKeyName(3, "");
            this.ImageList.Images.SetKeyName(4, "");
            this.ImageList.Images.SetKeyName(5, "");
            this.ImageList.Images.SetKeyName(6, "");
            this.ImageList.Images.SetKeyName(7, "");
            this.ImageList.Images.SetKeyName(8, "");
            this.ImageList.Images.SetKeyName(9, "");
            this.ImageList.Images.SetKeyName(10, "");
            this.ImageList.Images.SetKeyName(11, "");
            this.ImageList.Images.SetKeyName(12, "");
            this.ImageList.Images.SetKeyName(13, "");
            this.ImageList.Images.SetKeyName(14, "");
            this.ImageList.Images.SetKeyName(15, "");
            this.ImageList.Images.SetKeyName(16, "");
            this.ImageList.Images.SetKeyName(17, "");
            this.ImageList.Images.SetKeyName(18, "");
            this.ImageList.Images.SetKeyName(19, "");
            this.ImageList.Images.SetKeyName(20, "");
            this.ImageList.Images.SetKeyName(21, "");
            this.ImageList.Images.SetKeyName(22, "");
            this.ImageList.Images.SetKeyName(23, "");
            this.ImageList.Images.SetKeyName(24, "");
            this.ImageList.Images.SetKeyName(25, "");
            this.ImageList.Images.SetKeyName(26, "");
            this.ImageList.Images.SetKeyName(27, "");
            this.ImageList.Images.SetKeyName(28, "");
            this.ImageList.Images.SetKeyName(29, "");
            this.ImageList.Images.SetKeyName(30, "");
            this.ImageList.Images.SetKeyName(31, "");
            this.ImageList.Images.SetKeyName(32, "");
            this.ImageList.Images.SetKeyName(33, "");
            this.ImageList.Images.SetKeyName(34, "");
            this.ImageList.Images.SetKeyName(35, "");
            this.ImageList.Images.SetKeyName(36, "");
            this.ImageList.Images.SetKeyName(37, "");
            this.ImageList.Images.SetKeyName(38, "");
            this.ImageList.Images.SetKeyName(39, "");
            this.ImageList.Images.SetKeyName(40, "");
            this.ImageList.Images.SetKeyName(41, "");
            this.ImageList.Images.SetKeyName(42, "");
            this.ImageList.Images.SetKeyName(43, "");
            this.ImageList.Images.SetKeyName(44, "");
            this.ImageList.Images.SetKeyName(45, "");
            this.ImageList.Images.SetKeyName(46, "");
            this.ImageList.Images.SetKeyName(47, "");
            this.ImageList.Images.SetKeyName(48, "");
            this.ImageList.Images.SetKeyName(49, "");
            this.ImageList.Images.SetKeyName(50, "");
            this.ImageList.Images.SetKeyName(51, "");
            this.ImageList.Images.SetKeyName(52, "");
            this.ImageList.Images.SetKeyName(53, "");
            this.ImageList.Images.SetKeyName(54, "");
            this.ImageList.Images.SetKeyName(55, "");
            this.ImageList.Images.SetKeyName(56, "");
            this.ImageList.Images.SetKeyName(57, "");
            this.ImageList.Images.SetKeyName(58, "");
            this.ImageList.Images.SetKeyName(59, "");
            this.ImageList.Images.SetKeyName(60, "");
            this.ImageList.Images.SetKeyName(61, "");
            this.ImageList.Images.SetKeyName(62, "");
            this.ImageList.Images.SetKeyName(63, "");
            this.ImageList.Images.SetKeyName(64, "");
            this.ImageList.Images.SetKeyName(65, "");
            this.ImageList.Images.SetKeyName(66, "");
            this.ImageList.Images.SetKeyName(67, "");
            this.ImageList.Images.SetKeyName(68, "");
            this.ImageList.Images.SetKeyName(69, "");
            this.ImageList.Images.SetKeyName(70, "");
            this.ImageList.Images.SetKeyName(71, "");
            this.ImageList.Images.SetKeyName(72, "");
            this.ImageList.Images.SetKeyName(73, "");
            this.ImageList.Images.SetKeyName(74, "");
            this.ImageList.Images.SetKeyName(75, "");
            this.ImageList.Images.SetKeyName(76, "");
            this.ImageList.Images.SetKeyName(77, "");
            this.ImageList.Images.SetKeyName(78, "");
            this.ImageList.Images.SetKeyName(79, "");
            this.ImageList.Images.SetKeyName(80, "");
            this.ImageList.Images.SetKeyName(81, "");
            this.ImageList.Images.SetKeyName(82, "");
            this.ImageList.Images.SetKeyName(83, "");
            this.ImageList.Images.SetKeyName(84, "");
            this.ImageList.Images.SetKeyName(85, "");
            this.ImageList.Images.SetKeyName(86, "");
            this.ImageList.Images.SetKeyName(87, "");
            this.ImageList.Images.SetKeyName(88, "");
            this.ImageList.Images.SetKeyName(89, "");
            this.ImageList.Images.SetKeyName(90, "");
            this.ImageList.Images.SetKeyName(91, "");
            this.ImageList.Images.SetKeyName(92, "");
            this.ImageList.Images.SetKeyName(93, "");
            this.ImageList.Images.SetKeyName(94, "");
            this.ImageList.Images.SetKeyName(95, "");
            this.ImageList.Images.SetKeyName(96, "");
            this.ImageList.Images.SetKeyName(97, "");
            this.ImageList.Images.SetKeyName(98, "");
            this.ImageList.Images.SetKeyName(99, "");
            this.ImageList.Images.SetKeyName(100, "");
            this.ImageList.Images.SetKeyName(101, "");
            this.ImageList.Images.SetKeyName(102, "");
            this.ImageList.Images.SetKeyName(103, "");
            this.ImageList.Images.SetKeyName(104, "");
            this.ImageList.Images.SetKeyName(105, "");
            this.ImageList.Images.SetKeyName(106, "");
            this.ImageList.Images.SetKeyName(107, "");
            this.ImageList.Images.SetKeyName(108, "");
            this.ImageList.Images.SetKeyName(109, "");
            this.ImageList.Images.SetKeyName(110, "");
            this.ImageList.Images.SetKeyName(111, "");
            this.ImageList.Images.SetKeyName(112, "");
            this.ImageList.Images.SetKeyName(113, "");
            this.ImageList.Images.SetKeyName(114, "");
            this.ImageList.Images.SetKeyName(115, "");
            this.ImageList.Images.SetKeyName(116, "");
            this.ImageList.Images.SetKeyName(117, "");
            this.ImageList.Images.SetKeyName(118, "");
            this.ImageList.Images.SetKeyName(119, "");
            this.ImageList.Images.SetKeyName(120, "");
            this.ImageList.Images.SetKeyName(121, "");
            this.ImageList.Images.SetKeyName(122, "");
            this.ImageList.Images.SetKeyName(123, "");
            this.ImageList.Images.SetKeyName(124, "");
            this.ImageList.Images.SetKeyName(125, "");
            this.ImageList.Images.SetKeyName(126, "");
            this.ImageList.Images.SetKeyName(127, "");
            this.ImageList.Images.SetKeyName(128, "");
            this.ImageList.Images.SetKeyName(129, "");
            this.ImageList.Images.SetKeyName(130, "");
            this.ImageList.Images.SetKeyName(131, "");
            this.ImageList.Images.SetKeyName(132, "");
            this.ImageList.Images.SetKeyName(133, "");
            this.ImageList.Images.SetKeyName(134, "");
            this.ImageList.Images.SetKeyName(135, "");
            this.ImageList.Images.SetKeyName(136, "");
            this.ImageList.Images.SetKeyName(137, "");
            this.ImageList.Images.SetKeyName(138, "");
            this.ImageList.Images.SetKeyName(139, "");
            this.ImageList.Images.SetKeyName(140, "");
            this.ImageList.Images.SetKeyName(141, "");
            this.ImageList.Images.SetKeyName(142, "");
            this.ImageList.Images.SetKeyName(143, "");
            this.ImageList.Images.SetKeyName(144, "");
            this.ImageList.Images.SetKeyName(145, "");
            this.ImageList.Images.SetKeyName(146, "");
            this.ImageList.Images.SetKeyName(147, "");
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(49, 26);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(122, 22);
            this.numericUpDown1.TabIndex = 3;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 28);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "显示";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(178, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "个";
            // 
            // btnPolygonQuery
            // 
            this.btnPolygonQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPolygonQuery.ImageIndex = 6;
            this.btnPolygonQuery.ImageList = this.ImageList;
            this.btnPolygonQuery.Location = new System.Drawing.Point(111, 21);
            this.btnPolygonQuery.Name = "btnPolygonQuery";
            this.btnPolygonQuery.Size = new System.Drawing.Size(104, 28);
            this.btnPolygonQuery.TabIndex = 5;
            this.btnPolygonQuery.Text = "多边形查询";
            this.btnPolygonQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPolygonQuery.Click += new System.EventHandler(this.btnPolygonQuery_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnPolygonQuery);
            this.groupBox2.Location = new System.Drawing.Point(14, 374);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(338, 56);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "显示区域内所有消防栓";
            // 
            // button_Clear
            // 
            this.button_Clear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Clear.ImageIndex = 118;
            this.button_Clear.ImageList = this.ImageList;
            this.button_Clear.Location = new System.Drawing.Point(155, 612);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(91, 27);
            this.button_Clear.TabIndex = 7;
            this.button_Clear.Text = "清除痕迹";
            this.button_Clear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Clear.UseVisualStyleBackColor = true;
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Quit
            // 
            this.button_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Quit.Location = new System.Drawing.Point(253, 612);
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.Size = new System.Drawing.Size(87, 27);
            this.button_Quit.TabIndex = 8;
            this.button_Quit.Text = "退出(&Q)";
            this.button_Quit.UseVisualStyleBackColor = true;
            this.button_Quit.Click += new System.EventHandler(this.button_Quit_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lstviewPassPoint);
            this.groupBox3.Location = new System.Drawing.Point(14, 434);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(338, 171);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "消防栓：";
            // 
            // lstviewPassPoint
            // 
            this.lstviewPassPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader8,
            this.columnHeader2,
            this.columnHeader3});
            this.lstviewPassPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstviewPassPoint.FullRowSelect = true;
            this.lstviewPassPoint.HideSelection = false;
            this.lstviewPassPoint.Location = new System.Drawing.Point(3, 20);
            this.lstviewPassPoint.MultiSelect = false;
            this.lstviewPassPoint.Name = "lstviewPassPoint";
            this.lstviewPassPoint.Size = new System.Drawing.Size(331, 147);
            this.lstviewPassPoint.TabIndex = 0;
            this.lstviewPassPoint.UseCompatibleStateImageBehavior = false;
            this.lstviewPassPoint.View = System.Windows.Forms.View.Details;
            this.lstviewPassPoint.DoubleClick += new System.EventHandler(this.lstviewPassPoint_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "管点编号";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "距离(米)";
            this.columnHeader8.Width = 65;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "X坐标";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Y坐标";
            this.columnHeader3.Width = 70;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button_Path);
            this.groupBox4.Controls.Add(this.listView1);
            this.groupBox4.Controls.Add(this.button_QueryXFZ);
            this.groupBox4.Controls.Add(this.numericUpDown_XFZ);
            this.groupBox4.Controls.Add(this.labelControl3);
            this.groupBox4.Controls.Add(this.button_SelectXHZ);
            this.groupBox4.Location = new System.Drawing.Point(14, 92);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(338, 211);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "最近消防站";
            // 
            // button_Path
            // 
            this.button_Path.ImageList = this.ImageList;
            this.button_Path.Location = new System.Drawing.Point(254, 21);
            this.button_Path.Name = "button_Path";
            this.button_Path.Size = new System.Drawing.Size(72, 28);
            this.button_Path.TabIndex = 5;
            this.button_Path.Text = "查看路径";
            this.button_Path.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_Path.Click += new System.EventHandler(this.button_Path_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(7, 55);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(319, 157);
            this.listView1.TabIndex = 20;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "消防站";
            this.columnHeader4.Width = 90;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "距离(米)";
            this.columnHeader7.Width = 65;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "X坐标";
            this.columnHeader5.Width = 70;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Y坐标";
            this.columnHeader6.Width = 70;
            // 
            // button_QueryXFZ
            // 
            this.button_QueryXFZ.ImageList = this.ImageList;
            this.button_QueryXFZ.Location = new System.Drawing.Point(111, 21);
            this.button_QueryXFZ.Name = "button_QueryXFZ";
            this.button_QueryXFZ.Size = new System.Drawing.Size(61, 28);
            this.button_QueryXFZ.TabIndex = 19;
            this.button_QueryXFZ.Text = "查询";
            this.button_QueryXFZ.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_QueryXFZ.Click += new System.EventHandler(this.button_QueryXFZ_Click);
            // 
            // numericUpDown_XFZ
            // 
            this.numericUpDown_XFZ.Location = new System.Drawing.Point(49, 23);
            this.numericUpDown_XFZ.Name = "numericUpDown_XFZ";
            this.numericUpDown_XFZ.Size = new System.Drawing.Size(55, 22);
            this.numericUpDown_XFZ.TabIndex = 17;
            this.numericUpDown_XFZ.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "显示";
            // 
            // button_SelectXHZ
            // 
            this.button_SelectXHZ.ImageIndex = 60;
            this.button_SelectXHZ.ImageList = this.ImageList;
            this.button_SelectXHZ.Location = new System.Drawing.Point(178, 21);
            this.button_SelectXHZ.Name = "button_SelectXHZ";
            this.button_SelectXHZ.Size = new System.Drawing.Size(69, 28);
            this.button_SelectXHZ.TabIndex = 15;
            this.button_SelectXHZ.Text = "选择";
            this.button_SelectXHZ.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_SelectXHZ.Click += new System.EventHandler(this.button_SelectXHZ_Click);
            // 
            // button_SelectFire
            // 
            this.button_SelectFire.ImageIndex = 60;
            this.button_SelectFire.ImageList = this.ImageList;
            this.button_SelectFire.Location = new System.Drawing.Point(226, 28);
            this.button_SelectFire.Name = "button_SelectFire";
            this.button_SelectFire.Size = new System.Drawing.Size(78, 28);
            this.button_SelectFire.TabIndex = 15;
            this.button_SelectFire.Text = "选择";
            this.button_SelectFire.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_SelectFire.Click += new System.EventHandler(this.button_SelectFire_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox_Y);
            this.groupBox5.Controls.Add(this.textBox_X);
            this.groupBox5.Controls.Add(this.button_SelectFire);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Location = new System.Drawing.Point(14, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(338, 80);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "着火点";
            // 
            // textBox_Y
            // 
            this.textBox_Y.Location = new System.Drawing.Point(65, 45);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textBox_Y.Size = new System.Drawing.Size(138, 21);
            this.textBox_Y.TabIndex = 16;
            this.textBox_Y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Y_KeyUp);
            // 
            // textBox_X
            // 
            this.textBox_X.Location = new System.Drawing.Point(65, 16);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textBox_X.Size = new System.Drawing.Size(138, 21);
            this.textBox_X.TabIndex = 16;
            this.textBox_X.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_X_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Y坐标:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "X坐标:";
            // 
            // frmXFS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Quit;
            this.ClientSize = new System.Drawing.Size(363, 643);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button_Quit);
            this.Controls.Add(this.button_Clear);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmXFS";
            this.Text = "消防栓分析";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmXFS_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_XFZ)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_X.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Button btnPointQuery;
        internal System.Windows.Forms.ImageList ImageList;
        private System.Windows.Forms.Button btnPolygonQuery;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.Button button_Quit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lstviewPassPoint;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button_SelectXHZ;
        private System.Windows.Forms.Button button_SelectFire;
        private System.Windows.Forms.Button button_Path;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_QueryXFZ;
        private System.Windows.Forms.NumericUpDown numericUpDown_XFZ;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private DevExpress.XtraEditors.TextEdit textBox_Y;
        private DevExpress.XtraEditors.TextEdit textBox_X;
    }
}
