namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    partial class MateDataGCcheckFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MateDataGCcheckFrm));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_GXRY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_GXRQ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_JLDW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_GCJZ = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_CLSJ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_HTY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_JCY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_CLY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_PipeType = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Location = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ProName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ProNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_MS = new System.Windows.Forms.TextBox();
            this.textEdit_BZ = new System.Windows.Forms.TextBox();
            this.comboBoxEdit_ZBX = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEdit_QSDW = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEdit_JSDW = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEdit_KCDW = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateDYRQ = new DevExpress.XtraEditors.DateEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtDYRY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.requiredFieldValidator1 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator2 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator3 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator4 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator5 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator6 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator7 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator8 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator9 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator10 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator11 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator12 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator13 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator14 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator15 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.requiredFieldValidator16 = new Elredex.Framework.Win.RequiredFieldValidator();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GXRY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JLDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GCJZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_HTY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JCY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_CLY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Location.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_ZBX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_QSDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JSDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_KCDW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDYRY.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(645, 581);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(74, 23);
            this.simpleButton1.TabIndex = 20;
            this.simpleButton1.Text = "确定(&S)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(50, 496);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(28, 14);
            this.labelControl18.TabIndex = 76;
            this.labelControl18.Text = "备注:";
            // 
            // textEdit_GXRY
            // 
            this.textEdit_GXRY.Location = new System.Drawing.Point(478, 459);
            this.textEdit_GXRY.Name = "textEdit_GXRY";
            this.textEdit_GXRY.Properties.MaxLength = 30;
            this.textEdit_GXRY.Size = new System.Drawing.Size(194, 21);
            this.textEdit_GXRY.TabIndex = 18;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(411, 463);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(52, 14);
            this.labelControl17.TabIndex = 74;
            this.labelControl17.Text = "更新人员:";
            // 
            // dateEdit_GXRQ
            // 
            this.dateEdit_GXRQ.EditValue = new System.DateTime(2010, 9, 14, 10, 38, 52, 203);
            this.dateEdit_GXRQ.Location = new System.Drawing.Point(93, 459);
            this.dateEdit_GXRQ.Name = "dateEdit_GXRQ";
            this.dateEdit_GXRQ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_GXRQ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_GXRQ.Size = new System.Drawing.Size(177, 21);
            this.dateEdit_GXRQ.TabIndex = 17;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(26, 463);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(52, 14);
            this.labelControl16.TabIndex = 72;
            this.labelControl16.Text = "更新日期:";
            // 
            // textEdit_JLDW
            // 
            this.textEdit_JLDW.Location = new System.Drawing.Point(93, 428);
            this.textEdit_JLDW.Name = "textEdit_JLDW";
            this.textEdit_JLDW.Properties.MaxLength = 60;
            this.textEdit_JLDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_JLDW.TabIndex = 16;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(26, 431);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(52, 14);
            this.labelControl15.TabIndex = 70;
            this.labelControl15.Text = "监理单位:";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(26, 400);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(52, 14);
            this.labelControl14.TabIndex = 68;
            this.labelControl14.Text = "权属单位:";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(26, 368);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(52, 14);
            this.labelControl13.TabIndex = 66;
            this.labelControl13.Text = "建设单位:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(36, 337);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(40, 14);
            this.labelControl12.TabIndex = 64;
            this.labelControl12.Text = "坐标系:";
            // 
            // textEdit_GCJZ
            // 
            this.textEdit_GCJZ.EditValue = "1985国家高程基准";
            this.textEdit_GCJZ.Location = new System.Drawing.Point(434, 302);
            this.textEdit_GCJZ.Name = "textEdit_GCJZ";
            this.textEdit_GCJZ.Properties.MaxLength = 30;
            this.textEdit_GCJZ.Properties.ReadOnly = true;
            this.textEdit_GCJZ.Size = new System.Drawing.Size(308, 21);
            this.textEdit_GCJZ.TabIndex = 11;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(366, 305);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 62;
            this.labelControl11.Text = "高程基准:";
            // 
            // dateEdit_CLSJ
            // 
            this.dateEdit_CLSJ.EditValue = new System.DateTime(2010, 9, 14, 10, 38, 45, 390);
            this.dateEdit_CLSJ.Location = new System.Drawing.Point(93, 302);
            this.dateEdit_CLSJ.Name = "dateEdit_CLSJ";
            this.dateEdit_CLSJ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_CLSJ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_CLSJ.Size = new System.Drawing.Size(177, 21);
            this.dateEdit_CLSJ.TabIndex = 12;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(26, 305);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(52, 14);
            this.labelControl10.TabIndex = 60;
            this.labelControl10.Text = "测量时间:";
            // 
            // textEdit_HTY
            // 
            this.textEdit_HTY.Location = new System.Drawing.Point(602, 262);
            this.textEdit_HTY.Name = "textEdit_HTY";
            this.textEdit_HTY.Properties.MaxLength = 30;
            this.textEdit_HTY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_HTY.TabIndex = 11;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(548, 265);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(40, 14);
            this.labelControl9.TabIndex = 58;
            this.labelControl9.Text = "绘图员:";
            // 
            // textEdit_JCY
            // 
            this.textEdit_JCY.Location = new System.Drawing.Point(348, 262);
            this.textEdit_JCY.Name = "textEdit_JCY";
            this.textEdit_JCY.Properties.MaxLength = 30;
            this.textEdit_JCY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_JCY.TabIndex = 10;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(294, 265);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(40, 14);
            this.labelControl8.TabIndex = 56;
            this.labelControl8.Text = "检查员:";
            // 
            // textEdit_CLY
            // 
            this.textEdit_CLY.Location = new System.Drawing.Point(93, 262);
            this.textEdit_CLY.Name = "textEdit_CLY";
            this.textEdit_CLY.Properties.MaxLength = 30;
            this.textEdit_CLY.Size = new System.Drawing.Size(140, 21);
            this.textEdit_CLY.TabIndex = 9;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(40, 265);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(40, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "测量员:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(26, 234);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 52;
            this.labelControl6.Text = "勘测单位:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(26, 113);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 50;
            this.labelControl5.Text = "任务描述:";
            // 
            // textEdit_PipeType
            // 
            this.textEdit_PipeType.Location = new System.Drawing.Point(93, 82);
            this.textEdit_PipeType.Name = "textEdit_PipeType";
            this.textEdit_PipeType.Properties.MaxLength = 60;
            this.textEdit_PipeType.Size = new System.Drawing.Size(649, 21);
            this.textEdit_PipeType.TabIndex = 4;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 85);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 48;
            this.labelControl4.Text = "管线种类:";
            // 
            // textEdit_Location
            // 
            this.textEdit_Location.Location = new System.Drawing.Point(93, 50);
            this.textEdit_Location.Name = "textEdit_Location";
            this.textEdit_Location.Properties.MaxLength = 60;
            this.textEdit_Location.Size = new System.Drawing.Size(649, 21);
            this.textEdit_Location.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(26, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(52, 14);
            this.labelControl3.TabIndex = 46;
            this.labelControl3.Text = "工程地点:";
            this.labelControl3.Click += new System.EventHandler(this.labelControl3_Click);
            // 
            // textEdit_ProName
            // 
            this.textEdit_ProName.Location = new System.Drawing.Point(399, 19);
            this.textEdit_ProName.Name = "textEdit_ProName";
            this.textEdit_ProName.Properties.MaxLength = 80;
            this.textEdit_ProName.Size = new System.Drawing.Size(343, 21);
            this.textEdit_ProName.TabIndex = 2;
            // 
            // textEdit_ProNo
            // 
            this.textEdit_ProNo.Location = new System.Drawing.Point(93, 19);
            this.textEdit_ProNo.Name = "textEdit_ProNo";
            this.textEdit_ProNo.Properties.MaxLength = 20;
            this.textEdit_ProNo.Size = new System.Drawing.Size(202, 21);
            this.textEdit_ProNo.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(331, 22);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 43;
            this.labelControl2.Text = "工程名称:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 42;
            this.labelControl1.Text = "工程编号:";
            // 
            // textEdit_MS
            // 
            this.textEdit_MS.Location = new System.Drawing.Point(93, 112);
            this.textEdit_MS.MaxLength = 255;
            this.textEdit_MS.Multiline = true;
            this.textEdit_MS.Name = "textEdit_MS";
            this.textEdit_MS.Size = new System.Drawing.Size(648, 73);
            this.textEdit_MS.TabIndex = 5;
            // 
            // textEdit_BZ
            // 
            this.textEdit_BZ.Location = new System.Drawing.Point(93, 491);
            this.textEdit_BZ.MaxLength = 255;
            this.textEdit_BZ.Multiline = true;
            this.textEdit_BZ.Name = "textEdit_BZ";
            this.textEdit_BZ.Size = new System.Drawing.Size(648, 73);
            this.textEdit_BZ.TabIndex = 19;
            // 
            // comboBoxEdit_ZBX
            // 
            this.comboBoxEdit_ZBX.EditValue = "";
            this.comboBoxEdit_ZBX.Location = new System.Drawing.Point(93, 332);
            this.comboBoxEdit_ZBX.Name = "comboBoxEdit_ZBX";
            this.comboBoxEdit_ZBX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_ZBX.Properties.CycleOnDblClick = false;
            this.comboBoxEdit_ZBX.Properties.ImmediatePopup = true;
            this.comboBoxEdit_ZBX.Properties.Items.AddRange(new object[] {
            "权属单位",
            "勘测单位"});
            this.comboBoxEdit_ZBX.Size = new System.Drawing.Size(649, 21);
            this.comboBoxEdit_ZBX.TabIndex = 13;
            // 
            // comboBoxEdit_QSDW
            // 
            this.comboBoxEdit_QSDW.EditValue = "";
            this.comboBoxEdit_QSDW.Location = new System.Drawing.Point(93, 395);
            this.comboBoxEdit_QSDW.Name = "comboBoxEdit_QSDW";
            this.comboBoxEdit_QSDW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_QSDW.Properties.CycleOnDblClick = false;
            this.comboBoxEdit_QSDW.Properties.ImmediatePopup = true;
            this.comboBoxEdit_QSDW.Properties.Items.AddRange(new object[] {
            "权属单位",
            "勘测单位"});
            this.comboBoxEdit_QSDW.Size = new System.Drawing.Size(649, 21);
            this.comboBoxEdit_QSDW.TabIndex = 15;
            // 
            // textEdit_JSDW
            // 
            this.textEdit_JSDW.Location = new System.Drawing.Point(93, 363);
            this.textEdit_JSDW.Name = "textEdit_JSDW";
            this.textEdit_JSDW.Properties.MaxLength = 60;
            this.textEdit_JSDW.Size = new System.Drawing.Size(649, 21);
            this.textEdit_JSDW.TabIndex = 14;
            // 
            // comboBoxEdit_KCDW
            // 
            this.comboBoxEdit_KCDW.EditValue = "";
            this.comboBoxEdit_KCDW.Location = new System.Drawing.Point(93, 229);
            this.comboBoxEdit_KCDW.Name = "comboBoxEdit_KCDW";
            this.comboBoxEdit_KCDW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_KCDW.Properties.CycleOnDblClick = false;
            this.comboBoxEdit_KCDW.Properties.ImmediatePopup = true;
            this.comboBoxEdit_KCDW.Properties.Items.AddRange(new object[] {
            "权属单位",
            "勘测单位"});
            this.comboBoxEdit_KCDW.Size = new System.Drawing.Size(649, 21);
            this.comboBoxEdit_KCDW.TabIndex = 8;
            // 
            // dateDYRQ
            // 
            this.dateDYRQ.EditValue = new System.DateTime(2010, 9, 14, 10, 38, 45, 390);
            this.dateDYRQ.Location = new System.Drawing.Point(93, 195);
            this.dateDYRQ.Name = "dateDYRQ";
            this.dateDYRQ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateDYRQ.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateDYRQ.Size = new System.Drawing.Size(177, 21);
            this.dateDYRQ.TabIndex = 6;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(22, 198);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(52, 14);
            this.labelControl19.TabIndex = 87;
            this.labelControl19.Text = "调用时间:";
            // 
            // txtDYRY
            // 
            this.txtDYRY.Location = new System.Drawing.Point(399, 195);
            this.txtDYRY.Name = "txtDYRY";
            this.txtDYRY.Properties.MaxLength = 30;
            this.txtDYRY.Size = new System.Drawing.Size(140, 21);
            this.txtDYRY.TabIndex = 7;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(307, 198);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(52, 14);
            this.labelControl20.TabIndex = 89;
            this.labelControl20.Text = "调用人员:";
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ControlToValidate = this.textEdit_ProNo;
            this.requiredFieldValidator1.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator1.ErrorMessage = "工程编号不能为空";
            this.requiredFieldValidator1.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator1.Icon")));
            // 
            // requiredFieldValidator2
            // 
            this.requiredFieldValidator2.ControlToValidate = this.textEdit_ProName;
            this.requiredFieldValidator2.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator2.ErrorMessage = "工程名称不能为空";
            this.requiredFieldValidator2.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator2.Icon")));
            // 
            // requiredFieldValidator3
            // 
            this.requiredFieldValidator3.ControlToValidate = this.textEdit_Location;
            this.requiredFieldValidator3.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator3.ErrorMessage = "工程地点不能为空";
            this.requiredFieldValidator3.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator3.Icon")));
            // 
            // requiredFieldValidator4
            // 
            this.requiredFieldValidator4.ControlToValidate = this.textEdit_PipeType;
            this.requiredFieldValidator4.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator4.ErrorMessage = "管线种类不能为空";
            this.requiredFieldValidator4.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator4.Icon")));
            // 
            // requiredFieldValidator5
            // 
            this.requiredFieldValidator5.ControlToValidate = this.textEdit_MS;
            this.requiredFieldValidator5.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator5.ErrorMessage = "任务描述不能为空";
            this.requiredFieldValidator5.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator5.Icon")));
            // 
            // requiredFieldValidator6
            // 
            this.requiredFieldValidator6.ControlToValidate = this.dateDYRQ;
            this.requiredFieldValidator6.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator6.ErrorMessage = "调用时间不能为空";
            this.requiredFieldValidator6.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator6.Icon")));
            // 
            // requiredFieldValidator7
            // 
            this.requiredFieldValidator7.ControlToValidate = this.txtDYRY;
            this.requiredFieldValidator7.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator7.ErrorMessage = "调用人员不能为空";
            this.requiredFieldValidator7.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator7.Icon")));
            // 
            // requiredFieldValidator8
            // 
            this.requiredFieldValidator8.ControlToValidate = this.comboBoxEdit_KCDW;
            this.requiredFieldValidator8.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator8.ErrorMessage = "勘测单位不能为空";
            this.requiredFieldValidator8.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator8.Icon")));
            // 
            // requiredFieldValidator9
            // 
            this.requiredFieldValidator9.ControlToValidate = this.textEdit_CLY;
            this.requiredFieldValidator9.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator9.ErrorMessage = "测量员不能为空";
            this.requiredFieldValidator9.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator9.Icon")));
            // 
            // requiredFieldValidator10
            // 
            this.requiredFieldValidator10.ControlToValidate = this.textEdit_JCY;
            this.requiredFieldValidator10.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator10.ErrorMessage = "检查员不能为空";
            this.requiredFieldValidator10.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator10.Icon")));
            // 
            // requiredFieldValidator11
            // 
            this.requiredFieldValidator11.ControlToValidate = this.dateEdit_CLSJ;
            this.requiredFieldValidator11.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator11.ErrorMessage = "测量时间不能为空";
            this.requiredFieldValidator11.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator11.Icon")));
            // 
            // requiredFieldValidator12
            // 
            this.requiredFieldValidator12.ControlToValidate = this.comboBoxEdit_ZBX;
            this.requiredFieldValidator12.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator12.ErrorMessage = "坐标系不能为空";
            this.requiredFieldValidator12.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator12.Icon")));
            // 
            // requiredFieldValidator13
            // 
            this.requiredFieldValidator13.ControlToValidate = this.comboBoxEdit_QSDW;
            this.requiredFieldValidator13.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator13.ErrorMessage = "权属单位不能为空";
            this.requiredFieldValidator13.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator13.Icon")));
            // 
            // requiredFieldValidator14
            // 
            this.requiredFieldValidator14.ControlToValidate = this.dateEdit_GXRQ;
            this.requiredFieldValidator14.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator14.ErrorMessage = "更新日期不能为空";
            this.requiredFieldValidator14.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator14.Icon")));
            // 
            // requiredFieldValidator15
            // 
            this.requiredFieldValidator15.ControlToValidate = this.textEdit_GXRY;
            this.requiredFieldValidator15.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator15.ErrorMessage = "更新人员不能为空";
            this.requiredFieldValidator15.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator15.Icon")));
            // 
            // requiredFieldValidator16
            // 
            this.requiredFieldValidator16.ControlToValidate = this.textEdit_HTY;
            this.requiredFieldValidator16.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator16.ErrorMessage = "绘图员不能为空";
            this.requiredFieldValidator16.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator16.Icon")));
            // 
            // MateDataGCcheckFrm
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 616);
            this.Controls.Add(this.txtDYRY);
            this.Controls.Add(this.labelControl20);
            this.Controls.Add(this.dateDYRQ);
            this.Controls.Add(this.labelControl19);
            this.Controls.Add(this.comboBoxEdit_KCDW);
            this.Controls.Add(this.textEdit_JSDW);
            this.Controls.Add(this.comboBoxEdit_QSDW);
            this.Controls.Add(this.comboBoxEdit_ZBX);
            this.Controls.Add(this.textEdit_BZ);
            this.Controls.Add(this.textEdit_MS);
            this.Controls.Add(this.labelControl18);
            this.Controls.Add(this.textEdit_GXRY);
            this.Controls.Add(this.labelControl17);
            this.Controls.Add(this.dateEdit_GXRQ);
            this.Controls.Add(this.labelControl16);
            this.Controls.Add(this.textEdit_JLDW);
            this.Controls.Add(this.labelControl15);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.labelControl13);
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
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MateDataGCcheckFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProjectAtt_FormClosing);
            this.Load += new System.EventHandler(this.frmProjectAtt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GXRY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_GXRQ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JLDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_GCJZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_CLSJ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_HTY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JCY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_CLY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Location.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ProNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_ZBX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_QSDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_JSDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_KCDW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDYRQ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDYRY.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit textEdit_GXRY;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.DateEdit dateEdit_GXRQ;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textEdit_JLDW;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textEdit_GCJZ;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.DateEdit dateEdit_CLSJ;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit textEdit_HTY;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit textEdit_JCY;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit textEdit_CLY;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit_PipeType;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit_Location;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEdit_ProName;
        private DevExpress.XtraEditors.TextEdit textEdit_ProNo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TextBox textEdit_MS;
        private System.Windows.Forms.TextBox textEdit_BZ;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_ZBX;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_QSDW;
        private DevExpress.XtraEditors.TextEdit textEdit_JSDW;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_KCDW;
        private DevExpress.XtraEditors.DateEdit dateDYRQ;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtDYRY;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator1;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator2;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator3;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator4;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator5;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator6;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator7;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator8;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator9;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator10;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator11;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator12;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator13;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator14;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator15;
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator16;
    }
}
