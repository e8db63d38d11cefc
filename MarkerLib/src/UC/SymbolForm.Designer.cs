namespace MarkerLib.UC
{
    partial class SymbolForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axSymbologyControl1 = new ESRI.ArcGIS.Controls.AxSymbologyControl();
            this.LineGroupBox = new System.Windows.Forms.GroupBox();
            this.btnLineColor = new ColorPicker.ColorButton();
            this.NumLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.PointGroupBox = new System.Windows.Forms.GroupBox();
            this.btnMarkerColor = new ColorPicker.ColorButton();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numMarkerSize = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.FillGroupBox = new System.Windows.Forms.GroupBox();
            this.btnBorderColor = new ColorPicker.ColorButton();
            this.btnFillColor = new ColorPicker.ColorButton();
            this.NumOutLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.WordGroupBox = new System.Windows.Forms.GroupBox();
            this.btnWordColor = new ColorPicker.ColorButton();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkUnderLine = new System.Windows.Forms.CheckBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.numWordAngle = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.txtWord = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numWordSize = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axSymbologyControl1)).BeginInit();
            this.LineGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumLineWidth)).BeginInit();
            this.PointGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerSize)).BeginInit();
            this.FillGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumOutLineWidth)).BeginInit();
            this.WordGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWordAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWordSize)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(317, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(138, 106);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // butOK
            // 
            this.butOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.butOK.FlatAppearance.BorderSize = 2;
            this.butOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.butOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.butOK.Location = new System.Drawing.Point(347, 347);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(84, 25);
            this.butOK.TabIndex = 21;
            this.butOK.Text = "确定";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(347, 387);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(84, 25);
            this.butCancel.TabIndex = 22;
            this.butCancel.Text = "取消";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.axSymbologyControl1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 415);
            this.panel1.TabIndex = 23;
            // 
            // axSymbologyControl1
            // 
            this.axSymbologyControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axSymbologyControl1.Location = new System.Drawing.Point(0, 0);
            this.axSymbologyControl1.Name = "axSymbologyControl1";
            this.axSymbologyControl1.Size = new System.Drawing.Size(295, 411);
            this.axSymbologyControl1.TabIndex = 24;
            this.axSymbologyControl1.OnItemSelected += new ESRI.ArcGIS.Controls.ISymbologyControlEvents_Ax_OnItemSelectedEventHandler(this.axSymbologyControl1_OnItemSelected);
            // 
            // LineGroupBox
            // 
            this.LineGroupBox.Controls.Add(this.btnLineColor);
            this.LineGroupBox.Controls.Add(this.NumLineWidth);
            this.LineGroupBox.Controls.Add(this.label4);
            this.LineGroupBox.Controls.Add(this.label6);
            this.LineGroupBox.Location = new System.Drawing.Point(8, 244);
            this.LineGroupBox.Name = "LineGroupBox";
            this.LineGroupBox.Size = new System.Drawing.Size(137, 112);
            this.LineGroupBox.TabIndex = 34;
            this.LineGroupBox.TabStop = false;
            this.LineGroupBox.Text = "选项";
            // 
            // btnLineColor
            // 
            this.btnLineColor.CenterColor = System.Drawing.Color.Empty;
            this.btnLineColor.Location = new System.Drawing.Point(56, 20);
            this.btnLineColor.Name = "btnLineColor";
            this.btnLineColor.Size = new System.Drawing.Size(72, 23);
            this.btnLineColor.TabIndex = 45;
            this.btnLineColor.UseVisualStyleBackColor = true;
            this.btnLineColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.cboLineColor_SelectedIndexChanged);
            // 
            // NumLineWidth
            // 
            this.NumLineWidth.Location = new System.Drawing.Point(56, 67);
            this.NumLineWidth.Name = "NumLineWidth";
            this.NumLineWidth.Size = new System.Drawing.Size(73, 21);
            this.NumLineWidth.TabIndex = 29;
            this.NumLineWidth.ValueChanged += new System.EventHandler(this.NumLineWidth_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 28;
            this.label4.Text = "线宽：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "颜色：";
            // 
            // PointGroupBox
            // 
            this.PointGroupBox.Controls.Add(this.btnMarkerColor);
            this.PointGroupBox.Controls.Add(this.numAngle);
            this.PointGroupBox.Controls.Add(this.label8);
            this.PointGroupBox.Controls.Add(this.numMarkerSize);
            this.PointGroupBox.Controls.Add(this.label5);
            this.PointGroupBox.Controls.Add(this.label7);
            this.PointGroupBox.Location = new System.Drawing.Point(8, 80);
            this.PointGroupBox.Name = "PointGroupBox";
            this.PointGroupBox.Size = new System.Drawing.Size(137, 158);
            this.PointGroupBox.TabIndex = 35;
            this.PointGroupBox.TabStop = false;
            this.PointGroupBox.Text = "选项";
            // 
            // btnMarkerColor
            // 
            this.btnMarkerColor.CenterColor = System.Drawing.Color.Empty;
            this.btnMarkerColor.Location = new System.Drawing.Point(57, 21);
            this.btnMarkerColor.Name = "btnMarkerColor";
            this.btnMarkerColor.Size = new System.Drawing.Size(72, 23);
            this.btnMarkerColor.TabIndex = 44;
            this.btnMarkerColor.UseVisualStyleBackColor = true;
            this.btnMarkerColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.cboMarkerColor_SelectedIndexChanged);
            // 
            // numAngle
            // 
            this.numAngle.Location = new System.Drawing.Point(56, 114);
            this.numAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numAngle.Name = "numAngle";
            this.numAngle.Size = new System.Drawing.Size(73, 21);
            this.numAngle.TabIndex = 31;
            this.numAngle.ValueChanged += new System.EventHandler(this.numAngle_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 116);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 30;
            this.label8.Text = "角度：";
            // 
            // numMarkerSize
            // 
            this.numMarkerSize.Location = new System.Drawing.Point(57, 67);
            this.numMarkerSize.Name = "numMarkerSize";
            this.numMarkerSize.Size = new System.Drawing.Size(73, 21);
            this.numMarkerSize.TabIndex = 29;
            this.numMarkerSize.ValueChanged += new System.EventHandler(this.numMarkerSize_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "大小：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "颜色：";
            // 
            // FillGroupBox
            // 
            this.FillGroupBox.Controls.Add(this.btnBorderColor);
            this.FillGroupBox.Controls.Add(this.btnFillColor);
            this.FillGroupBox.Controls.Add(this.NumOutLineWidth);
            this.FillGroupBox.Controls.Add(this.label3);
            this.FillGroupBox.Controls.Add(this.label2);
            this.FillGroupBox.Controls.Add(this.label1);
            this.FillGroupBox.Location = new System.Drawing.Point(318, 147);
            this.FillGroupBox.Name = "FillGroupBox";
            this.FillGroupBox.Size = new System.Drawing.Size(137, 162);
            this.FillGroupBox.TabIndex = 33;
            this.FillGroupBox.TabStop = false;
            this.FillGroupBox.Text = "选项";
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.CenterColor = System.Drawing.Color.Empty;
            this.btnBorderColor.Location = new System.Drawing.Point(66, 65);
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.Size = new System.Drawing.Size(60, 23);
            this.btnBorderColor.TabIndex = 38;
            this.btnBorderColor.UseVisualStyleBackColor = true;
            this.btnBorderColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.cboOutColor_SelectedIndexChanged);
            // 
            // btnFillColor
            // 
            this.btnFillColor.CenterColor = System.Drawing.Color.Empty;
            this.btnFillColor.Location = new System.Drawing.Point(66, 25);
            this.btnFillColor.Name = "btnFillColor";
            this.btnFillColor.Size = new System.Drawing.Size(60, 23);
            this.btnFillColor.TabIndex = 37;
            this.btnFillColor.UseVisualStyleBackColor = true;
            this.btnFillColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.cboFillColor_SelectedIndexChanged);
            // 
            // NumOutLineWidth
            // 
            this.NumOutLineWidth.Location = new System.Drawing.Point(67, 111);
            this.NumOutLineWidth.Name = "NumOutLineWidth";
            this.NumOutLineWidth.Size = new System.Drawing.Size(59, 21);
            this.NumOutLineWidth.TabIndex = 29;
            this.NumOutLineWidth.ValueChanged += new System.EventHandler(this.NumOutLineWidth_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "边线宽：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "边框色：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "填充色：";
            // 
            // WordGroupBox
            // 
            this.WordGroupBox.Controls.Add(this.btnWordColor);
            this.WordGroupBox.Controls.Add(this.chkItalic);
            this.WordGroupBox.Controls.Add(this.chkUnderLine);
            this.WordGroupBox.Controls.Add(this.chkBold);
            this.WordGroupBox.Controls.Add(this.numWordAngle);
            this.WordGroupBox.Controls.Add(this.label13);
            this.WordGroupBox.Controls.Add(this.txtWord);
            this.WordGroupBox.Controls.Add(this.label12);
            this.WordGroupBox.Controls.Add(this.label9);
            this.WordGroupBox.Controls.Add(this.numWordSize);
            this.WordGroupBox.Controls.Add(this.label10);
            this.WordGroupBox.Controls.Add(this.label11);
            this.WordGroupBox.Location = new System.Drawing.Point(160, 80);
            this.WordGroupBox.Name = "WordGroupBox";
            this.WordGroupBox.Size = new System.Drawing.Size(137, 201);
            this.WordGroupBox.TabIndex = 36;
            this.WordGroupBox.TabStop = false;
            this.WordGroupBox.Text = "选项";
            // 
            // btnWordColor
            // 
            this.btnWordColor.CenterColor = System.Drawing.Color.Empty;
            this.btnWordColor.Location = new System.Drawing.Point(57, 73);
            this.btnWordColor.Name = "btnWordColor";
            this.btnWordColor.Size = new System.Drawing.Size(60, 23);
            this.btnWordColor.TabIndex = 43;
            this.btnWordColor.UseVisualStyleBackColor = true;
            this.btnWordColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.cboWordColor_SelectedIndexChanged);
            // 
            // chkItalic
            // 
            this.chkItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkItalic.Location = new System.Drawing.Point(81, 165);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(24, 24);
            this.chkItalic.TabIndex = 42;
            this.chkItalic.Text = "I";
            this.chkItalic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkItalic.UseVisualStyleBackColor = true;
            this.chkItalic.CheckedChanged += new System.EventHandler(this.chkItalic_CheckedChanged);
            // 
            // chkUnderLine
            // 
            this.chkUnderLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkUnderLine.Location = new System.Drawing.Point(106, 165);
            this.chkUnderLine.Name = "chkUnderLine";
            this.chkUnderLine.Size = new System.Drawing.Size(24, 24);
            this.chkUnderLine.TabIndex = 41;
            this.chkUnderLine.Text = "U";
            this.chkUnderLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkUnderLine.UseVisualStyleBackColor = true;
            this.chkUnderLine.CheckedChanged += new System.EventHandler(this.chkUnderLine_CheckedChanged);
            // 
            // chkBold
            // 
            this.chkBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkBold.Location = new System.Drawing.Point(56, 165);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(24, 24);
            this.chkBold.TabIndex = 40;
            this.chkBold.Text = "B";
            this.chkBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBold.UseVisualStyleBackColor = true;
            this.chkBold.CheckedChanged += new System.EventHandler(this.chkBold_CheckedChanged);
            // 
            // numWordAngle
            // 
            this.numWordAngle.Location = new System.Drawing.Point(57, 137);
            this.numWordAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numWordAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numWordAngle.Name = "numWordAngle";
            this.numWordAngle.Size = new System.Drawing.Size(59, 21);
            this.numWordAngle.TabIndex = 39;
            this.numWordAngle.ValueChanged += new System.EventHandler(this.numWordAngle_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 142);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 38;
            this.label13.Text = "角度：";
            // 
            // txtWord
            // 
            this.txtWord.Location = new System.Drawing.Point(16, 30);
            this.txtWord.Multiline = true;
            this.txtWord.Name = "txtWord";
            this.txtWord.Size = new System.Drawing.Size(114, 33);
            this.txtWord.TabIndex = 36;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 35;
            this.label12.Text = "内容：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 171);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 30;
            this.label9.Text = "风格：";
            // 
            // numWordSize
            // 
            this.numWordSize.Location = new System.Drawing.Point(57, 106);
            this.numWordSize.Name = "numWordSize";
            this.numWordSize.Size = new System.Drawing.Size(59, 21);
            this.numWordSize.TabIndex = 29;
            this.numWordSize.ValueChanged += new System.EventHandler(this.numWordSize_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 28;
            this.label10.Text = "大小：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "颜色：";
            // 
            // SymbolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 451);
            this.Controls.Add(this.LineGroupBox);
            this.Controls.Add(this.PointGroupBox);
            this.Controls.Add(this.FillGroupBox);
            this.Controls.Add(this.WordGroupBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SymbolForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "符号选择器";
            this.Load += new System.EventHandler(this.SymbolForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SymbolForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axSymbologyControl1)).EndInit();
            this.LineGroupBox.ResumeLayout(false);
            this.LineGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumLineWidth)).EndInit();
            this.PointGroupBox.ResumeLayout(false);
            this.PointGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerSize)).EndInit();
            this.FillGroupBox.ResumeLayout(false);
            this.FillGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumOutLineWidth)).EndInit();
            this.WordGroupBox.ResumeLayout(false);
            this.WordGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWordAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWordSize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Panel panel1;
        private ESRI.ArcGIS.Controls.AxSymbologyControl axSymbologyControl1;
        private System.Windows.Forms.GroupBox LineGroupBox;
        private System.Windows.Forms.NumericUpDown NumLineWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox PointGroupBox;
        private System.Windows.Forms.NumericUpDown numAngle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numMarkerSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox FillGroupBox;
        private System.Windows.Forms.NumericUpDown NumOutLineWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox WordGroupBox;
        private System.Windows.Forms.NumericUpDown numWordAngle;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtWord;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numWordSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkUnderLine;
        private System.Windows.Forms.CheckBox chkBold;
        private ColorPicker.ColorButton btnBorderColor;
        private ColorPicker.ColorButton btnFillColor;
        private ColorPicker.ColorButton btnWordColor;
        private ColorPicker.ColorButton btnLineColor;
        private ColorPicker.ColorButton btnMarkerColor;
    }
}
