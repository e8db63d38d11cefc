namespace MarkerLib.UC
{
    partial class UCTextProperty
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFonts = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnWordColor = new ColorPicker.ColorButton();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkUnderLine = new System.Windows.Forms.CheckBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.numWordAngle = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numWordSize = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numWordAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWordSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "内容：";
            // 
            // cmbFonts
            // 
            this.cmbFonts.FormattingEnabled = true;
            this.cmbFonts.Location = new System.Drawing.Point(57, 143);
            this.cmbFonts.Name = "cmbFonts";
            this.cmbFonts.Size = new System.Drawing.Size(115, 20);
            this.cmbFonts.TabIndex = 47;
            this.cmbFonts.SelectedIndexChanged += new System.EventHandler(this.cmbFonts_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 146);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 46;
            this.label15.Text = "字体：";
            // 
            // btnWordColor
            // 
            this.btnWordColor.CenterColor = System.Drawing.Color.Empty;
            this.btnWordColor.Location = new System.Drawing.Point(57, 171);
            this.btnWordColor.Name = "btnWordColor";
            this.btnWordColor.Size = new System.Drawing.Size(48, 32);
            this.btnWordColor.TabIndex = 43;
            this.btnWordColor.UseVisualStyleBackColor = true;
            this.btnWordColor.CenterColorChanged += new ColorPicker.ColorButton.CenterColorChangedEventHandler(this.btnWordColor_CenterColorChanged);
            // 
            // chkItalic
            // 
            this.chkItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkItalic.Location = new System.Drawing.Point(87, 211);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(27, 24);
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
            this.chkUnderLine.Location = new System.Drawing.Point(117, 211);
            this.chkUnderLine.Name = "chkUnderLine";
            this.chkUnderLine.Size = new System.Drawing.Size(27, 24);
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
            this.chkBold.Location = new System.Drawing.Point(57, 211);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(27, 24);
            this.chkBold.TabIndex = 40;
            this.chkBold.Text = "B";
            this.chkBold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkBold.UseVisualStyleBackColor = true;
            this.chkBold.CheckedChanged += new System.EventHandler(this.chkBold_CheckedChanged);
            // 
            // numWordAngle
            // 
            this.numWordAngle.Location = new System.Drawing.Point(225, 172);
            this.numWordAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numWordAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.numWordAngle.Name = "numWordAngle";
            this.numWordAngle.Size = new System.Drawing.Size(59, 21);
            this.numWordAngle.TabIndex = 39;
            this.numWordAngle.ValueChanged += new System.EventHandler(this.numWordAngle_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(182, 177);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 38;
            this.label13.Text = "角度：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 30;
            this.label9.Text = "风格：";
            // 
            // numWordSize
            // 
            this.numWordSize.Location = new System.Drawing.Point(225, 142);
            this.numWordSize.Name = "numWordSize";
            this.numWordSize.Size = new System.Drawing.Size(59, 21);
            this.numWordSize.TabIndex = 29;
            this.numWordSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
            this.numWordSize.ValueChanged += new System.EventHandler(this.numWordSize_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(182, 144);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 28;
            this.label10.Text = "大小：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "颜色：";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(12, 20);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(272, 115);
            this.richTextBox1.TabIndex = 49;
            this.richTextBox1.Text = "";
            // 
            // UCTextProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnWordColor);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkUnderLine);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.cmbFonts);
            this.Controls.Add(this.numWordAngle);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numWordSize);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label10);
            this.Name = "UCTextProperty";
            this.Size = new System.Drawing.Size(297, 245);
            ((System.ComponentModel.ISupportInitialize)(this.numWordAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWordSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbFonts;
        private System.Windows.Forms.Label label15;
        private ColorPicker.ColorButton btnWordColor;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkUnderLine;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.NumericUpDown numWordAngle;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numWordSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
