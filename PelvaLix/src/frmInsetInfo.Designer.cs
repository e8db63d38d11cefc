namespace PelvaLix
{
    partial class frmInsetInfo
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInsetInfo));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ProNo = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ProName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Location = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_PipeType = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_SCDW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_CLY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_JCY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_HTY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_CLSJ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_GCJZ = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ZBX = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_JSDW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_WTDW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_JLDW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_GXRQ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_GXRY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_MS = new System.Windows.Forms.TextBox();
            this.textEdit_BZ = new System.Windows.Forms.TextBox();
            this.txtDYRY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.dateDYRQ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Location.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SCDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_CLY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JCY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_HTY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GCJZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ZBX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JSDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_WTDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JLDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GXRY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDYRY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(41, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "工程编号:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(350, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "工程名称:";
            // 
            // textEdit_ProNo
            // 
            this.textEdit_ProNo.Location = new System.Drawing.Point(112, 31);
            this.textEdit_ProNo.Name = "textEdit_ProNo";
            this.textEdit_ProNo.Properties.MaxLength = 20;
            this.textEdit_ProNo.Size = new System.Drawing.Size(202, 21);
            this.textEdit_ProNo.TabIndex = 8;
            // 
            // textEdit_ProName
            // 
            this.textEdit_ProName.Location = new System.Drawing.Point(418, 31);
            this.textEdit_ProName.Name = "textEdit_ProName";
            this.textEdit_ProName.Properties.MaxLength = 80;
            this.textEdit_ProName.Size = new System.Drawing.Size(343, 21);
            this.textEdit_ProName.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(44, 66);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(52, 14);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "工程地点:";
            // 
            // textEdit_Location
            // 
            this.textEdit_Location.Location = new System.Drawing.Point(112, 63);
            this.textEdit_Location.Name = "textEdit_Location";
            this.textEdit_Location.Properties.MaxLength = 60;
            this.textEdit_Location.Size = new System.Drawing.Size(649, 21);
            this.textEdit_Location.TabIndex = 11;
            // 
            // textEdit_PipeType
            // 
            this.textEdit_PipeType.Location = new System.Drawing.Point(112, 94);
            this.textEdit_PipeType.Name = "textEdit_PipeType";
            this.textEdit_PipeType.Properties.MaxLength = 60;
            this.textEdit_PipeType.Properties.ReadOnly = true;
            this.textEdit_PipeType.Size = new System.Drawing.Size(649, 21);
            this.textEdit_PipeType.TabIndex = 13;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(44, 98);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "管线种类:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(44, 126);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "任务描述:";
            // 
            // textEdit_SCDW
            // 
            this.textEdit_SCDW.Location = new System.Drawing.Point(112, 236);
            this.textEdit_SCDW.Name = "textEdit_SCDW";
            this.textEdit_SCDW.Properties.MaxLength = 60;
            this.textEdit_SCDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_SCDW.TabIndex = 17;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(44, 240);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "勘测单位:";
            // 
            // textEdit_CLY
            // 
            this.textEdit_CLY.Location = new System.Drawing.Point(112, 268);
            this.textEdit_CLY.Name = "textEdit_CLY";
            this.textEdit_CLY.Properties.MaxLength = 30;
            this.textEdit_CLY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_CLY.TabIndex = 19;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(58, 271);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(40, 14);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "测量员:";
            // 
            // textEdit_JCY
            // 
            this.textEdit_JCY.Location = new System.Drawing.Point(366, 268);
            this.textEdit_JCY.Name = "textEdit_JCY";
            this.textEdit_JCY.Properties.MaxLength = 30;
            this.textEdit_JCY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_JCY.TabIndex = 21;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(313, 271);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(40, 14);
            this.labelControl8.TabIndex = 20;
            this.labelControl8.Text = "检查员:";
            // 
            // textEdit_HTY
            // 
            this.textEdit_HTY.Location = new System.Drawing.Point(621, 268);
            this.textEdit_HTY.Name = "textEdit_HTY";
            this.textEdit_HTY.Properties.MaxLength = 30;
            this.textEdit_HTY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_HTY.TabIndex = 23;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(567, 271);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(40, 14);
            this.labelControl9.TabIndex = 22;
            this.labelControl9.Text = "绘图员:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(44, 311);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(52, 14);
            this.labelControl10.TabIndex = 24;
            this.labelControl10.Text = "测量时间:";
            // 
            // dateEdit_CLSJ
            // 
            this.dateEdit_CLSJ.EditValue = new System.DateTime(2014, 5, 13, 10, 33, 52, 0);
            this.dateEdit_CLSJ.Location = new System.Drawing.Point(112, 307);
            this.dateEdit_CLSJ.Name = "dateEdit_CLSJ";
            this.dateEdit_CLSJ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_CLSJ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_CLSJ.Size = new System.Drawing.Size(177, 21);
            this.dateEdit_CLSJ.TabIndex = 25;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(385, 311);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 26;
            this.labelControl11.Text = "高程基准:";
            // 
            // textEdit_GCJZ
            // 
            this.textEdit_GCJZ.Location = new System.Drawing.Point(453, 307);
            this.textEdit_GCJZ.Name = "textEdit_GCJZ";
            this.textEdit_GCJZ.Properties.MaxLength = 30;
            this.textEdit_GCJZ.Size = new System.Drawing.Size(308, 21);
            this.textEdit_GCJZ.TabIndex = 27;
            // 
            // textEdit_ZBX
            // 
            this.textEdit_ZBX.Location = new System.Drawing.Point(112, 339);
            this.textEdit_ZBX.Name = "textEdit_ZBX";
            this.textEdit_ZBX.Properties.MaxLength = 50;
            this.textEdit_ZBX.Size = new System.Drawing.Size(649, 21);
            this.textEdit_ZBX.TabIndex = 29;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(55, 342);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(40, 14);
            this.labelControl12.TabIndex = 28;
            this.labelControl12.Text = "坐标系:";
            // 
            // textEdit_JSDW
            // 
            this.textEdit_JSDW.Location = new System.Drawing.Point(112, 370);
            this.textEdit_JSDW.Name = "textEdit_JSDW";
            this.textEdit_JSDW.Properties.MaxLength = 60;
            this.textEdit_JSDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_JSDW.TabIndex = 31;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(44, 374);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(52, 14);
            this.labelControl13.TabIndex = 30;
            this.labelControl13.Text = "建设单位:";
            // 
            // textEdit_WTDW
            // 
            this.textEdit_WTDW.Location = new System.Drawing.Point(112, 402);
            this.textEdit_WTDW.Name = "textEdit_WTDW";
            this.textEdit_WTDW.Properties.MaxLength = 60;
            this.textEdit_WTDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_WTDW.TabIndex = 33;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(44, 405);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(52, 14);
            this.labelControl14.TabIndex = 32;
            this.labelControl14.Text = "委托单位:";
            // 
            // textEdit_JLDW
            // 
            this.textEdit_JLDW.Location = new System.Drawing.Point(112, 433);
            this.textEdit_JLDW.Name = "textEdit_JLDW";
            this.textEdit_JLDW.Properties.MaxLength = 60;
            this.textEdit_JLDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_JLDW.TabIndex = 35;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(44, 437);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(52, 14);
            this.labelControl15.TabIndex = 34;
            this.labelControl15.Text = "监理单位:";
            // 
            // dateEdit_GXRQ
            // 
            this.dateEdit_GXRQ.EditValue = new System.DateTime(2014, 5, 13, 0, 0, 0, 0);
            this.dateEdit_GXRQ.Location = new System.Drawing.Point(112, 465);
            this.dateEdit_GXRQ.Name = "dateEdit_GXRQ";
            this.dateEdit_GXRQ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_GXRQ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_GXRQ.Size = new System.Drawing.Size(177, 21);
            this.dateEdit_GXRQ.TabIndex = 37;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(44, 468);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(52, 14);
            this.labelControl16.TabIndex = 36;
            this.labelControl16.Text = "更新日期:";
            // 
            // textEdit_GXRY
            // 
            this.textEdit_GXRY.Location = new System.Drawing.Point(497, 465);
            this.textEdit_GXRY.Name = "textEdit_GXRY";
            this.textEdit_GXRY.Properties.MaxLength = 30;
            this.textEdit_GXRY.Size = new System.Drawing.Size(194, 21);
            this.textEdit_GXRY.TabIndex = 39;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(429, 468);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(52, 14);
            this.labelControl17.TabIndex = 38;
            this.labelControl17.Text = "更新人员:";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(69, 502);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(28, 14);
            this.labelControl18.TabIndex = 40;
            this.labelControl18.Text = "备注:";
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Location = new System.Drawing.Point(659, 592);
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Size = new System.Drawing.Size(87, 31);
            this.simpleButton_OK.TabIndex = 42;
            this.simpleButton_OK.Text = "确定(&S)";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // textEdit_MS
            // 
            this.textEdit_MS.Location = new System.Drawing.Point(112, 125);
            this.textEdit_MS.MaxLength = 250;
            this.textEdit_MS.Multiline = true;
            this.textEdit_MS.Name = "textEdit_MS";
            this.textEdit_MS.Size = new System.Drawing.Size(648, 73);
            this.textEdit_MS.TabIndex = 14;
            // 
            // textEdit_BZ
            // 
            this.textEdit_BZ.Location = new System.Drawing.Point(108, 496);
            this.textEdit_BZ.MaxLength = 250;
            this.textEdit_BZ.Multiline = true;
            this.textEdit_BZ.Name = "textEdit_BZ";
            this.textEdit_BZ.Size = new System.Drawing.Size(651, 87);
            this.textEdit_BZ.TabIndex = 43;
            // 
            // txtDYRY
            // 
            this.txtDYRY.Location = new System.Drawing.Point(418, 207);
            this.txtDYRY.Name = "txtDYRY";
            this.txtDYRY.Properties.MaxLength = 30;
            this.txtDYRY.Size = new System.Drawing.Size(140, 21);
            this.txtDYRY.TabIndex = 91;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(326, 210);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(76, 14);
            this.labelControl20.TabIndex = 93;
            this.labelControl20.Text = "调用人员:";
            // 
            // dateDYRQ
            // 
            this.dateDYRQ.EditValue = new System.DateTime(2014, 5, 13, 0, 0, 0, 0);
            this.dateDYRQ.Location = new System.Drawing.Point(112, 207);
            this.dateDYRQ.Name = "dateDYRQ";
            this.dateDYRQ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateDYRQ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateDYRQ.Size = new System.Drawing.Size(177, 21);
            this.dateDYRQ.TabIndex = 90;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(23, 211);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(76, 14);
            this.labelControl19.TabIndex = 92;
            this.labelControl19.Text = "调用时间:";
            // 
            // frmInsetInfo
            // 
            this.AcceptButton = this.simpleButton_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 629);
            this.Controls.Add(this.txtDYRY);
            this.Controls.Add(this.labelControl20);
            this.Controls.Add(this.dateDYRQ);
            this.Controls.Add(this.labelControl19);
            this.Controls.Add(this.textEdit_BZ);
            this.Controls.Add(this.textEdit_MS);
            this.Controls.Add(this.simpleButton_OK);
            this.Controls.Add(this.labelControl18);
            this.Controls.Add(this.textEdit_GXRY);
            this.Controls.Add(this.labelControl17);
            this.Controls.Add(this.dateEdit_GXRQ);
            this.Controls.Add(this.labelControl16);
            this.Controls.Add(this.textEdit_JLDW);
            this.Controls.Add(this.labelControl15);
            this.Controls.Add(this.textEdit_WTDW);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.textEdit_JSDW);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.textEdit_ZBX);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.textEdit_GCJZ);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.dateEdit_CLSJ);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.textEdit_HTY);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.textEdit_JCY);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.textEdit_CLY);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.textEdit_SCDW);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.textEdit_PipeType);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.textEdit_Location);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.textEdit_ProName);
            this.Controls.Add(this.textEdit_ProNo);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmInsetInfo";
            this.Text = "工程信息录入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInsetInfo_FormClosing);
            this.Load += new System.EventHandler(this.frmInsetInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Location.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SCDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_CLY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JCY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_HTY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GCJZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ZBX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JSDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_WTDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JLDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GXRY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDYRY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEdit_ProNo;
        private DevExpress.XtraEditors.TextEdit textEdit_ProName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEdit_Location;
        private DevExpress.XtraEditors.TextEdit textEdit_PipeType;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit_SCDW;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEdit_CLY;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit textEdit_JCY;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit textEdit_HTY;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.DateEdit dateEdit_CLSJ;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit textEdit_GCJZ;
        private DevExpress.XtraEditors.TextEdit textEdit_ZBX;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEdit_JSDW;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit textEdit_WTDW;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit textEdit_JLDW;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.DateEdit dateEdit_GXRQ;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textEdit_GXRY;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private System.Windows.Forms.TextBox textEdit_MS;
        private System.Windows.Forms.TextBox textEdit_BZ;
        private DevExpress.XtraEditors.TextEdit txtDYRY;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.DateEdit dateDYRQ;
        private DevExpress.XtraEditors.LabelControl labelControl19;
    }
}
