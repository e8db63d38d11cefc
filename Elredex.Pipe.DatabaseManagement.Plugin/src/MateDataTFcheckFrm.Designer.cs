using System.Windows.Forms;
using Elredex.Framework.Win;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    partial class MateDataTFcheckFrm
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
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MateDataTFcheckFrm));
            this.requiredFieldValidator1 = new Elredex.Framework.Win.RequiredFieldValidator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.textAnno = new System.Windows.Forms.TextBox();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.textUpdator = new DevExpress.XtraEditors.TextEdit();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.textSuryor = new DevExpress.XtraEditors.TextEdit();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.textMapper = new DevExpress.XtraEditors.TextEdit();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.textMeasor = new DevExpress.XtraEditors.TextEdit();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.textExplorer = new DevExpress.XtraEditors.TextEdit();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.textScale = new DevExpress.XtraEditors.TextEdit();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.textQualityEva = new System.Windows.Forms.TextBox();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.textMetaVersion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.textQualityValuator = new DevExpress.XtraEditors.TextEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.textHeightPrec = new DevExpress.XtraEditors.TextEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.textPosPrec = new DevExpress.XtraEditors.TextEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.textElev = new DevExpress.XtraEditors.TextEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.textCoord = new DevExpress.XtraEditors.TextEdit();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.textMethod = new System.Windows.Forms.TextBox();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.dateSurDate = new DevExpress.XtraEditors.DateEdit();
            this.dateMeasuredate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.dateMeasureEndTime = new DevExpress.XtraEditors.DateEdit();
            this.dateMeasureStartTime = new DevExpress.XtraEditors.DateEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.textMeasureArea = new DevExpress.XtraEditors.TextEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.textPipeName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.textPipetypeNum = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.comboMeasureType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.textECode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.textTunit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.textYSize = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.textXSize = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.textSemap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.textSmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.textSwmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.textEmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.textWmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.textNemap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.textNmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.textNwmap = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.textESCoory = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.textESCoorx = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.textENCoory = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.textWNCoory = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textENCoorx = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textWNCoorx = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textWSCoory = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textWSCoorx = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textSecret = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textMeasurezone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textMpname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textTkname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textUpdator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSuryor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMapper.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExplorer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMetaVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textQualityValuator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textHeightPrec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPosPrec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textElev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateSurDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateSurDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasuredate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasuredate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureEndTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureStartTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasureArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPipeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPipetypeNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMeasureType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textECode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTunit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textYSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textXSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSemap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSwmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNemap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNwmap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textESCoory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textESCoorx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textENCoory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWNCoory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textENCoorx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWNCoorx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWSCoory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWSCoorx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasurezone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMpname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTkname.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ErrorAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.requiredFieldValidator1.ErrorMessage = "图幅号不能为空！";
            this.requiredFieldValidator1.Icon = ((System.Drawing.Icon)(resources.GetObject("requiredFieldValidator1.Icon")));
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Controls.Add(this.textAnno);
            this.panel1.Controls.Add(this.labelControl47);
            this.panel1.Controls.Add(this.textUpdator);
            this.panel1.Controls.Add(this.labelControl44);
            this.panel1.Controls.Add(this.textSuryor);
            this.panel1.Controls.Add(this.labelControl45);
            this.panel1.Controls.Add(this.textMapper);
            this.panel1.Controls.Add(this.labelControl46);
            this.panel1.Controls.Add(this.textMeasor);
            this.panel1.Controls.Add(this.labelControl41);
            this.panel1.Controls.Add(this.textExplorer);
            this.panel1.Controls.Add(this.labelControl42);
            this.panel1.Controls.Add(this.textScale);
            this.panel1.Controls.Add(this.labelControl43);
            this.panel1.Controls.Add(this.textQualityEva);
            this.panel1.Controls.Add(this.labelControl40);
            this.panel1.Controls.Add(this.textMetaVersion);
            this.panel1.Controls.Add(this.labelControl39);
            this.panel1.Controls.Add(this.textQualityValuator);
            this.panel1.Controls.Add(this.labelControl38);
            this.panel1.Controls.Add(this.textHeightPrec);
            this.panel1.Controls.Add(this.labelControl37);
            this.panel1.Controls.Add(this.textPosPrec);
            this.panel1.Controls.Add(this.labelControl36);
            this.panel1.Controls.Add(this.textElev);
            this.panel1.Controls.Add(this.labelControl35);
            this.panel1.Controls.Add(this.textCoord);
            this.panel1.Controls.Add(this.labelControl34);
            this.panel1.Controls.Add(this.textMethod);
            this.panel1.Controls.Add(this.labelControl33);
            this.panel1.Controls.Add(this.dateSurDate);
            this.panel1.Controls.Add(this.dateMeasuredate);
            this.panel1.Controls.Add(this.labelControl31);
            this.panel1.Controls.Add(this.labelControl32);
            this.panel1.Controls.Add(this.dateMeasureEndTime);
            this.panel1.Controls.Add(this.dateMeasureStartTime);
            this.panel1.Controls.Add(this.labelControl30);
            this.panel1.Controls.Add(this.labelControl29);
            this.panel1.Controls.Add(this.textMeasureArea);
            this.panel1.Controls.Add(this.labelControl28);
            this.panel1.Controls.Add(this.textPipeName);
            this.panel1.Controls.Add(this.labelControl27);
            this.panel1.Controls.Add(this.textPipetypeNum);
            this.panel1.Controls.Add(this.labelControl26);
            this.panel1.Controls.Add(this.comboMeasureType);
            this.panel1.Controls.Add(this.labelControl25);
            this.panel1.Controls.Add(this.textECode);
            this.panel1.Controls.Add(this.labelControl24);
            this.panel1.Controls.Add(this.textTunit);
            this.panel1.Controls.Add(this.labelControl23);
            this.panel1.Controls.Add(this.textYSize);
            this.panel1.Controls.Add(this.labelControl21);
            this.panel1.Controls.Add(this.textXSize);
            this.panel1.Controls.Add(this.labelControl22);
            this.panel1.Controls.Add(this.textSemap);
            this.panel1.Controls.Add(this.labelControl17);
            this.panel1.Controls.Add(this.textSmap);
            this.panel1.Controls.Add(this.labelControl18);
            this.panel1.Controls.Add(this.textSwmap);
            this.panel1.Controls.Add(this.labelControl19);
            this.panel1.Controls.Add(this.textEmap);
            this.panel1.Controls.Add(this.labelControl20);
            this.panel1.Controls.Add(this.textWmap);
            this.panel1.Controls.Add(this.labelControl15);
            this.panel1.Controls.Add(this.textNemap);
            this.panel1.Controls.Add(this.labelControl16);
            this.panel1.Controls.Add(this.textNmap);
            this.panel1.Controls.Add(this.labelControl14);
            this.panel1.Controls.Add(this.textNwmap);
            this.panel1.Controls.Add(this.labelControl13);
            this.panel1.Controls.Add(this.textESCoory);
            this.panel1.Controls.Add(this.labelControl11);
            this.panel1.Controls.Add(this.textESCoorx);
            this.panel1.Controls.Add(this.labelControl12);
            this.panel1.Controls.Add(this.textENCoory);
            this.panel1.Controls.Add(this.labelControl9);
            this.panel1.Controls.Add(this.textWNCoory);
            this.panel1.Controls.Add(this.labelControl10);
            this.panel1.Controls.Add(this.textENCoorx);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.textWNCoorx);
            this.panel1.Controls.Add(this.labelControl8);
            this.panel1.Controls.Add(this.textWSCoory);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.textWSCoorx);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.textSecret);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.textMeasurezone);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.textMpname);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.textTkname);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(994, 750);
            this.panel1.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(846, 714);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 284;
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // textAnno
            // 
            this.textAnno.Location = new System.Drawing.Point(115, 674);
            this.textAnno.MaxLength = 255;
            this.textAnno.Multiline = true;
            this.textAnno.Name = "textAnno";
            this.textAnno.Size = new System.Drawing.Size(849, 34);
            this.textAnno.TabIndex = 283;
            // 
            // labelControl47
            // 
            this.labelControl47.Location = new System.Drawing.Point(25, 674);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(36, 14);
            this.labelControl47.TabIndex = 282;
            this.labelControl47.Text = "备注：";
            // 
            // textUpdator
            // 
            this.textUpdator.Location = new System.Drawing.Point(713, 635);
            this.textUpdator.Name = "textUpdator";
            this.textUpdator.Size = new System.Drawing.Size(249, 21);
            this.textUpdator.TabIndex = 281;
            // 
            // labelControl44
            // 
            this.labelControl44.Location = new System.Drawing.Point(638, 638);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(60, 14);
            this.labelControl44.TabIndex = 280;
            this.labelControl44.Text = "更新人员：";
            // 
            // textSuryor
            // 
            this.textSuryor.Location = new System.Drawing.Point(376, 635);
            this.textSuryor.Name = "textSuryor";
            this.textSuryor.Size = new System.Drawing.Size(237, 21);
            this.textSuryor.TabIndex = 279;
            // 
            // labelControl45
            // 
            this.labelControl45.Location = new System.Drawing.Point(312, 638);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(48, 14);
            this.labelControl45.TabIndex = 278;
            this.labelControl45.Text = "检查员：";
            // 
            // textMapper
            // 
            this.textMapper.Location = new System.Drawing.Point(115, 635);
            this.textMapper.Name = "textMapper";
            this.textMapper.Size = new System.Drawing.Size(180, 21);
            this.textMapper.TabIndex = 277;
            // 
            // labelControl46
            // 
            this.labelControl46.Location = new System.Drawing.Point(25, 638);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(48, 14);
            this.labelControl46.TabIndex = 276;
            this.labelControl46.Text = "绘图员：";
            // 
            // textMeasor
            // 
            this.textMeasor.Location = new System.Drawing.Point(713, 599);
            this.textMeasor.Name = "textMeasor";
            this.textMeasor.Size = new System.Drawing.Size(249, 21);
            this.textMeasor.TabIndex = 275;
            // 
            // labelControl41
            // 
            this.labelControl41.Location = new System.Drawing.Point(638, 602);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(48, 14);
            this.labelControl41.TabIndex = 274;
            this.labelControl41.Text = "测量员：";
            // 
            // textExplorer
            // 
            this.textExplorer.Location = new System.Drawing.Point(376, 599);
            this.textExplorer.Name = "textExplorer";
            this.textExplorer.Size = new System.Drawing.Size(237, 21);
            this.textExplorer.TabIndex = 273;
            // 
            // labelControl42
            // 
            this.labelControl42.Location = new System.Drawing.Point(312, 602);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(48, 14);
            this.labelControl42.TabIndex = 272;
            this.labelControl42.Text = "调查员：";
            // 
            // textScale
            // 
            this.textScale.Location = new System.Drawing.Point(115, 599);
            this.textScale.Name = "textScale";
            this.textScale.Size = new System.Drawing.Size(180, 21);
            this.textScale.TabIndex = 271;
            // 
            // labelControl43
            // 
            this.labelControl43.Location = new System.Drawing.Point(25, 602);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(48, 14);
            this.labelControl43.TabIndex = 270;
            this.labelControl43.Text = "比例尺：";
            // 
            // textQualityEva
            // 
            this.textQualityEva.Location = new System.Drawing.Point(114, 544);
            this.textQualityEva.MaxLength = 255;
            this.textQualityEva.Multiline = true;
            this.textQualityEva.Name = "textQualityEva";
            this.textQualityEva.Size = new System.Drawing.Size(849, 36);
            this.textQualityEva.TabIndex = 269;
            // 
            // labelControl40
            // 
            this.labelControl40.Location = new System.Drawing.Point(25, 544);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(84, 14);
            this.labelControl40.TabIndex = 268;
            this.labelControl40.Text = "数据总体评价：";
            // 
            // textMetaVersion
            // 
            this.textMetaVersion.Location = new System.Drawing.Point(831, 508);
            this.textMetaVersion.Name = "textMetaVersion";
            this.textMetaVersion.Size = new System.Drawing.Size(131, 21);
            this.textMetaVersion.TabIndex = 267;
            // 
            // labelControl39
            // 
            this.labelControl39.Location = new System.Drawing.Point(753, 511);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(72, 14);
            this.labelControl39.TabIndex = 266;
            this.labelControl39.Text = "元数据版本：";
            // 
            // textQualityValuator
            // 
            this.textQualityValuator.Location = new System.Drawing.Point(612, 508);
            this.textQualityValuator.Name = "textQualityValuator";
            this.textQualityValuator.Size = new System.Drawing.Size(124, 21);
            this.textQualityValuator.TabIndex = 265;
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(493, 511);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(120, 14);
            this.labelControl38.TabIndex = 264;
            this.labelControl38.Text = "对数据质量的评定者：";
            // 
            // textHeightPrec
            // 
            this.textHeightPrec.Location = new System.Drawing.Point(348, 508);
            this.textHeightPrec.Name = "textHeightPrec";
            this.textHeightPrec.Properties.Mask.EditMask = "n3";
            this.textHeightPrec.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textHeightPrec.Size = new System.Drawing.Size(124, 21);
            this.textHeightPrec.TabIndex = 263;
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(282, 511);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(60, 14);
            this.labelControl37.TabIndex = 262;
            this.labelControl37.Text = "高程精度：";
            // 
            // textPosPrec
            // 
            this.textPosPrec.Location = new System.Drawing.Point(115, 508);
            this.textPosPrec.Name = "textPosPrec";
            this.textPosPrec.Properties.Mask.EditMask = "n3";
            this.textPosPrec.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textPosPrec.Size = new System.Drawing.Size(150, 21);
            this.textPosPrec.TabIndex = 261;
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(25, 511);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(84, 14);
            this.labelControl36.TabIndex = 260;
            this.labelControl36.Text = "平面位置精度：";
            // 
            // textElev
            // 
            this.textElev.Location = new System.Drawing.Point(551, 472);
            this.textElev.Name = "textElev";
            this.textElev.Size = new System.Drawing.Size(411, 21);
            this.textElev.TabIndex = 259;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(487, 475);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(60, 14);
            this.labelControl35.TabIndex = 258;
            this.labelControl35.Text = "高程基准：";
            // 
            // textCoord
            // 
            this.textCoord.Location = new System.Drawing.Point(115, 472);
            this.textCoord.Name = "textCoord";
            this.textCoord.Size = new System.Drawing.Size(357, 21);
            this.textCoord.TabIndex = 257;
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(25, 475);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(72, 14);
            this.labelControl34.TabIndex = 256;
            this.labelControl34.Text = "平面坐标系：";
            // 
            // textMethod
            // 
            this.textMethod.Location = new System.Drawing.Point(113, 419);
            this.textMethod.MaxLength = 255;
            this.textMethod.Multiline = true;
            this.textMethod.Name = "textMethod";
            this.textMethod.Size = new System.Drawing.Size(849, 36);
            this.textMethod.TabIndex = 255;
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(24, 419);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(60, 14);
            this.labelControl33.TabIndex = 254;
            this.labelControl33.Text = "成图方法：";
            // 
            // dateSurDate
            // 
            this.dateSurDate.EditValue = null;
            this.dateSurDate.Location = new System.Drawing.Point(432, 380);
            this.dateSurDate.Name = "dateSurDate";
            this.dateSurDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateSurDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateSurDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateSurDate.Size = new System.Drawing.Size(210, 21);
            this.dateSurDate.TabIndex = 253;
            // 
            // dateMeasuredate
            // 
            this.dateMeasuredate.EditValue = null;
            this.dateMeasuredate.Location = new System.Drawing.Point(115, 380);
            this.dateMeasuredate.Name = "dateMeasuredate";
            this.dateMeasuredate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateMeasuredate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateMeasuredate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateMeasuredate.Size = new System.Drawing.Size(209, 21);
            this.dateMeasuredate.TabIndex = 252;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(342, 383);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(60, 14);
            this.labelControl31.TabIndex = 251;
            this.labelControl31.Text = "入库时间：";
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(25, 383);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(60, 14);
            this.labelControl32.TabIndex = 250;
            this.labelControl32.Text = "测量时间：";
            // 
            // dateMeasureEndTime
            // 
            this.dateMeasureEndTime.EditValue = null;
            this.dateMeasureEndTime.Location = new System.Drawing.Point(750, 344);
            this.dateMeasureEndTime.Name = "dateMeasureEndTime";
            this.dateMeasureEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateMeasureEndTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateMeasureEndTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateMeasureEndTime.Size = new System.Drawing.Size(212, 21);
            this.dateMeasureEndTime.TabIndex = 249;
            // 
            // dateMeasureStartTime
            // 
            this.dateMeasureStartTime.EditValue = null;
            this.dateMeasureStartTime.Location = new System.Drawing.Point(432, 344);
            this.dateMeasureStartTime.Name = "dateMeasureStartTime";
            this.dateMeasureStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateMeasureStartTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateMeasureStartTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateMeasureStartTime.Size = new System.Drawing.Size(210, 21);
            this.dateMeasureStartTime.TabIndex = 248;
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(660, 347);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(84, 14);
            this.labelControl30.TabIndex = 247;
            this.labelControl30.Text = "普查结束时间：";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(342, 347);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(84, 14);
            this.labelControl29.TabIndex = 246;
            this.labelControl29.Text = "普查开始时间：";
            // 
            // textMeasureArea
            // 
            this.textMeasureArea.Location = new System.Drawing.Point(689, 308);
            this.textMeasureArea.Name = "textMeasureArea";
            this.textMeasureArea.Properties.Mask.EditMask = "n3";
            this.textMeasureArea.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textMeasureArea.Size = new System.Drawing.Size(273, 21);
            this.textMeasureArea.TabIndex = 245;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(623, 311);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(60, 14);
            this.labelControl28.TabIndex = 244;
            this.labelControl28.Text = "测区面积：";
            // 
            // textPipeName
            // 
            this.textPipeName.Location = new System.Drawing.Point(114, 344);
            this.textPipeName.Name = "textPipeName";
            this.textPipeName.Size = new System.Drawing.Size(210, 21);
            this.textPipeName.TabIndex = 243;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(24, 347);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(84, 14);
            this.labelControl27.TabIndex = 242;
            this.labelControl27.Text = "管线中文名称：";
            // 
            // textPipetypeNum
            // 
            this.textPipetypeNum.Location = new System.Drawing.Point(498, 308);
            this.textPipetypeNum.Name = "textPipetypeNum";
            this.textPipetypeNum.Properties.Mask.EditMask = "d";
            this.textPipetypeNum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textPipetypeNum.Size = new System.Drawing.Size(102, 21);
            this.textPipetypeNum.TabIndex = 241;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(420, 311);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(72, 14);
            this.labelControl26.TabIndex = 240;
            this.labelControl26.Text = "管线种类数：";
            // 
            // comboMeasureType
            // 
            this.comboMeasureType.Location = new System.Drawing.Point(301, 308);
            this.comboMeasureType.Name = "comboMeasureType";
            this.comboMeasureType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboMeasureType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboMeasureType.Size = new System.Drawing.Size(99, 21);
            this.comboMeasureType.TabIndex = 239;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(223, 311);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(60, 14);
            this.labelControl25.TabIndex = 238;
            this.labelControl25.Text = "普查类别：";
            // 
            // textECode
            // 
            this.textECode.Location = new System.Drawing.Point(872, 269);
            this.textECode.Name = "textECode";
            this.textECode.Size = new System.Drawing.Size(90, 21);
            this.textECode.TabIndex = 237;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(782, 272);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(84, 14);
            this.labelControl24.TabIndex = 236;
            this.labelControl24.Text = "探测单位代码：";
            // 
            // textTunit
            // 
            this.textTunit.Location = new System.Drawing.Point(510, 269);
            this.textTunit.Name = "textTunit";
            this.textTunit.Size = new System.Drawing.Size(256, 21);
            this.textTunit.TabIndex = 235;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(420, 272);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(84, 14);
            this.labelControl23.TabIndex = 234;
            this.labelControl23.Text = "探测单位名称：";
            // 
            // textYSize
            // 
            this.textYSize.Location = new System.Drawing.Point(301, 269);
            this.textYSize.Name = "textYSize";
            this.textYSize.Properties.Mask.EditMask = "d";
            this.textYSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textYSize.Size = new System.Drawing.Size(99, 21);
            this.textYSize.TabIndex = 233;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(223, 272);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(72, 14);
            this.labelControl21.TabIndex = 232;
            this.labelControl21.Text = "图幅横边长：";
            // 
            // textXSize
            // 
            this.textXSize.Location = new System.Drawing.Point(103, 269);
            this.textXSize.Name = "textXSize";
            this.textXSize.Properties.Mask.EditMask = "d";
            this.textXSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textXSize.Size = new System.Drawing.Size(99, 21);
            this.textXSize.TabIndex = 231;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(24, 272);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(72, 14);
            this.labelControl22.TabIndex = 230;
            this.labelControl22.Text = "图幅纵边长：";
            // 
            // textSemap
            // 
            this.textSemap.Location = new System.Drawing.Point(420, 235);
            this.textSemap.Name = "textSemap";
            this.textSemap.Size = new System.Drawing.Size(222, 21);
            this.textSemap.TabIndex = 229;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(342, 238);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(72, 14);
            this.labelControl17.TabIndex = 228;
            this.labelControl17.Text = "东南接图号：";
            // 
            // textSmap
            // 
            this.textSmap.Location = new System.Drawing.Point(102, 235);
            this.textSmap.Name = "textSmap";
            this.textSmap.Size = new System.Drawing.Size(222, 21);
            this.textSmap.TabIndex = 227;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(24, 238);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(72, 14);
            this.labelControl18.TabIndex = 226;
            this.labelControl18.Text = "正南接图号：";
            // 
            // textSwmap
            // 
            this.textSwmap.Location = new System.Drawing.Point(420, 200);
            this.textSwmap.Name = "textSwmap";
            this.textSwmap.Size = new System.Drawing.Size(222, 21);
            this.textSwmap.TabIndex = 225;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(342, 203);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(72, 14);
            this.labelControl19.TabIndex = 224;
            this.labelControl19.Text = "西南接图号：";
            // 
            // textEmap
            // 
            this.textEmap.Location = new System.Drawing.Point(740, 200);
            this.textEmap.Name = "textEmap";
            this.textEmap.Size = new System.Drawing.Size(222, 21);
            this.textEmap.TabIndex = 223;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(662, 203);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(72, 14);
            this.labelControl20.TabIndex = 222;
            this.labelControl20.Text = "正东接图号：";
            // 
            // textWmap
            // 
            this.textWmap.Location = new System.Drawing.Point(740, 167);
            this.textWmap.Name = "textWmap";
            this.textWmap.Size = new System.Drawing.Size(222, 21);
            this.textWmap.TabIndex = 221;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(662, 170);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(72, 14);
            this.labelControl15.TabIndex = 220;
            this.labelControl15.Text = "正西接图号：";
            // 
            // textNemap
            // 
            this.textNemap.Location = new System.Drawing.Point(102, 200);
            this.textNemap.Name = "textNemap";
            this.textNemap.Size = new System.Drawing.Size(222, 21);
            this.textNemap.TabIndex = 219;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(24, 203);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(72, 14);
            this.labelControl16.TabIndex = 218;
            this.labelControl16.Text = "东北接图号：";
            // 
            // textNmap
            // 
            this.textNmap.Location = new System.Drawing.Point(420, 167);
            this.textNmap.Name = "textNmap";
            this.textNmap.Size = new System.Drawing.Size(222, 21);
            this.textNmap.TabIndex = 217;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(342, 170);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(72, 14);
            this.labelControl14.TabIndex = 216;
            this.labelControl14.Text = "正北接图号：";
            // 
            // textNwmap
            // 
            this.textNwmap.Location = new System.Drawing.Point(102, 167);
            this.textNwmap.Name = "textNwmap";
            this.textNwmap.Size = new System.Drawing.Size(222, 21);
            this.textNwmap.TabIndex = 215;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(24, 170);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(72, 14);
            this.labelControl13.TabIndex = 214;
            this.labelControl13.Text = "西北接图号：";
            // 
            // textESCoory
            // 
            this.textESCoory.Location = new System.Drawing.Point(462, 130);
            this.textESCoory.Name = "textESCoory";
            this.textESCoory.Properties.Mask.EditMask = "n3";
            this.textESCoory.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textESCoory.Size = new System.Drawing.Size(180, 21);
            this.textESCoory.TabIndex = 213;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(342, 133);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(114, 14);
            this.labelControl11.TabIndex = 212;
            this.labelControl11.Text = "东南图廓角点y坐标：";
            // 
            // textESCoorx
            // 
            this.textESCoorx.Location = new System.Drawing.Point(145, 130);
            this.textESCoorx.Name = "textESCoorx";
            this.textESCoorx.Properties.Mask.EditMask = "n3";
            this.textESCoorx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textESCoorx.Size = new System.Drawing.Size(179, 21);
            this.textESCoorx.TabIndex = 211;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(25, 133);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(114, 14);
            this.labelControl12.TabIndex = 210;
            this.labelControl12.Text = "东南图廓角点x坐标：";
            // 
            // textENCoory
            // 
            this.textENCoory.Location = new System.Drawing.Point(782, 94);
            this.textENCoory.Name = "textENCoory";
            this.textENCoory.Properties.Mask.EditMask = "n3";
            this.textENCoory.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textENCoory.Size = new System.Drawing.Size(180, 21);
            this.textENCoory.TabIndex = 209;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(662, 97);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(114, 14);
            this.labelControl9.TabIndex = 208;
            this.labelControl9.Text = "东北图廓角点y坐标：";
            // 
            // textWNCoory
            // 
            this.textWNCoory.Location = new System.Drawing.Point(144, 94);
            this.textWNCoory.Name = "textWNCoory";
            this.textWNCoory.Properties.Mask.EditMask = "n3";
            this.textWNCoory.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textWNCoory.Size = new System.Drawing.Size(180, 21);
            this.textWNCoory.TabIndex = 207;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(24, 97);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(114, 14);
            this.labelControl10.TabIndex = 206;
            this.labelControl10.Text = "西北图廓角点y坐标：";
            // 
            // textENCoorx
            // 
            this.textENCoorx.Location = new System.Drawing.Point(462, 94);
            this.textENCoorx.Name = "textENCoorx";
            this.textENCoorx.Properties.Mask.EditMask = "n3";
            this.textENCoorx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textENCoorx.Size = new System.Drawing.Size(180, 21);
            this.textENCoorx.TabIndex = 205;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(342, 97);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(114, 14);
            this.labelControl7.TabIndex = 204;
            this.labelControl7.Text = "东北图廓角点x坐标：";
            // 
            // textWNCoorx
            // 
            this.textWNCoorx.Location = new System.Drawing.Point(782, 58);
            this.textWNCoorx.Name = "textWNCoorx";
            this.textWNCoorx.Properties.Mask.EditMask = "n3";
            this.textWNCoorx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textWNCoorx.Size = new System.Drawing.Size(180, 21);
            this.textWNCoorx.TabIndex = 203;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(662, 61);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(114, 14);
            this.labelControl8.TabIndex = 202;
            this.labelControl8.Text = "西北图廓角点x坐标：";
            // 
            // textWSCoory
            // 
            this.textWSCoory.Location = new System.Drawing.Point(462, 58);
            this.textWSCoory.Name = "textWSCoory";
            this.textWSCoory.Properties.Mask.EditMask = "n3";
            this.textWSCoory.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textWSCoory.Size = new System.Drawing.Size(180, 21);
            this.textWSCoory.TabIndex = 201;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(342, 61);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(114, 14);
            this.labelControl6.TabIndex = 200;
            this.labelControl6.Text = "西南图廓角点y坐标：";
            // 
            // textWSCoorx
            // 
            this.textWSCoorx.Location = new System.Drawing.Point(144, 58);
            this.textWSCoorx.Name = "textWSCoorx";
            this.textWSCoorx.Properties.Mask.EditMask = "n3";
            this.textWSCoorx.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textWSCoorx.Size = new System.Drawing.Size(180, 21);
            this.textWSCoorx.TabIndex = 199;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(24, 61);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(114, 14);
            this.labelControl5.TabIndex = 198;
            this.labelControl5.Text = "西南图廓角点x坐标：";
            // 
            // textSecret
            // 
            this.textSecret.Location = new System.Drawing.Point(713, 20);
            this.textSecret.Name = "textSecret";
            this.textSecret.Size = new System.Drawing.Size(249, 21);
            this.textSecret.TabIndex = 197;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(662, 23);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(36, 14);
            this.labelControl4.TabIndex = 196;
            this.labelControl4.Text = "密级：";
            // 
            // textMeasurezone
            // 
            this.textMeasurezone.Location = new System.Drawing.Point(103, 308);
            this.textMeasurezone.Name = "textMeasurezone";
            this.textMeasurezone.Size = new System.Drawing.Size(99, 21);
            this.textMeasurezone.TabIndex = 195;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(25, 311);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 194;
            this.labelControl3.Text = "测区号：";
            // 
            // textMpname
            // 
            this.textMpname.Location = new System.Drawing.Point(324, 20);
            this.textMpname.Name = "textMpname";
            this.textMpname.Size = new System.Drawing.Size(318, 21);
            this.textMpname.TabIndex = 193;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(258, 23);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 192;
            this.labelControl2.Text = "图幅名称：";
            // 
            // textTkname
            // 
            this.textTkname.Location = new System.Drawing.Point(78, 20);
            this.textTkname.Name = "textTkname";
            this.textTkname.Size = new System.Drawing.Size(156, 21);
            this.textTkname.TabIndex = 191;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 190;
            this.labelControl1.Text = "图幅号：";
            // 
            // MateDataTFcheckFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 750);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "MateDataTFcheckFrm";
            this.Text = "信息";
            this.Load += new System.EventHandler(this.MateDataTFcheckFrm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textUpdator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSuryor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMapper.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExplorer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMetaVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textQualityValuator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textHeightPrec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPosPrec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textElev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateSurDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateSurDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasuredate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasuredate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureEndTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureStartTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateMeasureStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasureArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPipeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPipetypeNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMeasureType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textECode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTunit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textYSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textXSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSemap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSwmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNemap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNwmap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textESCoory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textESCoorx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textENCoory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWNCoory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textENCoorx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWNCoorx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWSCoory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWSCoorx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeasurezone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMpname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTkname.Properties)).EndInit();
            this.ResumeLayout(false);

        }




        #endregion
        private Elredex.Framework.Win.RequiredFieldValidator requiredFieldValidator1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.TextBox textAnno;
        private DevExpress.XtraEditors.LabelControl labelControl47;
        private DevExpress.XtraEditors.TextEdit textUpdator;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private DevExpress.XtraEditors.TextEdit textSuryor;
        private DevExpress.XtraEditors.LabelControl labelControl45;
        private DevExpress.XtraEditors.TextEdit textMapper;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraEditors.TextEdit textMeasor;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.TextEdit textExplorer;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.TextEdit textScale;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private System.Windows.Forms.TextBox textQualityEva;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.TextEdit textMetaVersion;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.TextEdit textQualityValuator;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.TextEdit textHeightPrec;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.TextEdit textPosPrec;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.TextEdit textElev;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.TextEdit textCoord;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private System.Windows.Forms.TextBox textMethod;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.DateEdit dateSurDate;
        private DevExpress.XtraEditors.DateEdit dateMeasuredate;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.DateEdit dateMeasureEndTime;
        private DevExpress.XtraEditors.DateEdit dateMeasureStartTime;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.TextEdit textMeasureArea;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.TextEdit textPipeName;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.TextEdit textPipetypeNum;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.ComboBoxEdit comboMeasureType;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.TextEdit textECode;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.TextEdit textTunit;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit textYSize;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.TextEdit textXSize;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit textSemap;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit textSmap;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit textSwmap;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit textEmap;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit textWmap;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit textNemap;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textNmap;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit textNwmap;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit textESCoory;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit textESCoorx;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit textENCoory;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit textWNCoory;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit textENCoorx;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit textWNCoorx;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit textWSCoory;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textWSCoorx;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textSecret;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textMeasurezone;
            private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textMpname;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textTkname;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
