/*
 * Collects legend style choices for the legend wizard: title text, font and colour, border and
 * grid-line colour and width, and the number of item columns. Its read-only properties turn
 * control values into what the caller needs. Colours become IColor through Converter.ToRGBColor,
 * and the bold and italic boxes become one FontStyle. The item count is written in from outside,
 * and the row count is derived from it only in CalcRowCount, which the column spinner also
 * triggers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Display;

namespace ComDll.Legend.UI
{
    /// <summary>
    /// 自定义图例样式用户界面：标题、外框、网格线和图例项的行列数
    /// </summary>
    public class LegendStyleUI : System.Windows.Forms.UserControl
    {
        #region 定义字段
        private System.Windows.Forms.GroupBox groupBoxTitle;
        private System.Windows.Forms.Label lblTitleContent;
        private System.Windows.Forms.TextBox txtTitleContent;
        private System.Windows.Forms.Label lblTitleFont;
        private System.Windows.Forms.ComboBox cboTitleFontFamily;
        private System.Windows.Forms.NumericUpDown numTitleFontSize;
        private System.Windows.Forms.CheckBox chkTitleBold;
        private System.Windows.Forms.CheckBox chkTitleItalic;
        private System.Windows.Forms.Button btnTitleColor;
        private System.Windows.Forms.GroupBox groupBoxBorder;
        private System.Windows.Forms.Button btnBorderColor;
        private System.Windows.Forms.Label lblBorderWidth;
        private System.Windows.Forms.NumericUpDown numBorderWidth;
        private System.Windows.Forms.CheckBox chkGridLine;
        private System.Windows.Forms.Button btnGridLineColor;
        private System.Windows.Forms.NumericUpDown numGridLineWidth;
        private System.Windows.Forms.GroupBox groupBoxItem;
        private System.Windows.Forms.Label lblColumnCount;
        private System.Windows.Forms.NumericUpDown numColumnCount;
        private System.Windows.Forms.Label lblRowCount;
        /// <summary>
        /// Set from outside through m_LegendItemCount; CalcRowCount divides it into rows.
        /// </summary>
        private int m_legendItemCount;
        /// <summary>
        /// Starts at 1, so m_LegendItemRowCount is usable before CalcRowCount has run.
        /// </summary>
        private int m_legendItemRowCount = 1;
        #endregion

        public LegendStyleUI()
        {
            InitializeComponent();
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.groupBoxTitle = new System.Windows.Forms.GroupBox();
            this.lblTitleContent = new System.Windows.Forms.Label();
            this.txtTitleContent = new System.Windows.Forms.TextBox();
            this.lblTitleFont = new System.Windows.Forms.Label();
            this.cboTitleFontFamily = new System.Windows.Forms.ComboBox();
            this.numTitleFontSize = new System.Windows.Forms.NumericUpDown();
            this.chkTitleBold = new System.Windows.Forms.CheckBox();
            this.chkTitleItalic = new System.Windows.Forms.CheckBox();
            this.btnTitleColor = new System.Windows.Forms.Button();
            this.groupBoxBorder = new System.Windows.Forms.GroupBox();
            this.btnBorderColor = new System.Windows.Forms.Button();
            this.lblBorderWidth = new System.Windows.Forms.Label();
            this.numBorderWidth = new System.Windows.Forms.NumericUpDown();
            this.chkGridLine = new System.Windows.Forms.CheckBox();
            this.btnGridLineColor = new System.Windows.Forms.Button();
            this.numGridLineWidth = new System.Windows.Forms.NumericUpDown();
            this.groupBoxItem = new System.Windows.Forms.GroupBox();
            this.lblColumnCount = new System.Windows.Forms.Label();
            this.numColumnCount = new System.Windows.Forms.NumericUpDown();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // groupBoxTitle
            // 
            this.groupBoxTitle.Controls.Add(this.lblTitleContent);
            this.groupBoxTitle.Controls.Add(this.txtTitleContent);
            this.groupBoxTitle.Controls.Add(this.lblTitleFont);
            this.groupBoxTitle.Controls.Add(this.cboTitleFontFamily);
            this.groupBoxTitle.Controls.Add(this.numTitleFontSize);
            this.groupBoxTitle.Controls.Add(this.chkTitleBold);
            this.groupBoxTitle.Controls.Add(this.chkTitleItalic);
            this.groupBoxTitle.Controls.Add(this.btnTitleColor);
            this.groupBoxTitle.Location = new System.Drawing.Point(33, 8);
            this.groupBoxTitle.Size = new System.Drawing.Size(444, 80);
            this.groupBoxTitle.Text = "标题";
            this.lblTitleContent.Location = new System.Drawing.Point(15, 22);
            this.lblTitleContent.Size = new System.Drawing.Size(65, 12);
            this.lblTitleContent.Text = "标题内容：";
            this.txtTitleContent.Location = new System.Drawing.Point(85, 18);
            this.txtTitleContent.Size = new System.Drawing.Size(240, 21);
            this.txtTitleContent.Text = "图  例";
            this.btnTitleColor.Location = new System.Drawing.Point(340, 17);
            this.btnTitleColor.Size = new System.Drawing.Size(90, 23);
            this.btnTitleColor.Text = "标题颜色";
            this.btnTitleColor.BackColor = System.Drawing.Color.Black;
            this.btnTitleColor.Click += new System.EventHandler(this.btnColor_Click);
            this.lblTitleFont.Location = new System.Drawing.Point(15, 52);
            this.lblTitleFont.Size = new System.Drawing.Size(65, 12);
            this.lblTitleFont.Text = "标题字体：";
            this.cboTitleFontFamily.Location = new System.Drawing.Point(85, 48);
            this.cboTitleFontFamily.Size = new System.Drawing.Size(130, 20);
            this.cboTitleFontFamily.Items.AddRange(new object[] { "宋体", "黑体", "楷体", "仿宋", "微软雅黑" });
            this.cboTitleFontFamily.Text = "宋体";
            this.numTitleFontSize.Location = new System.Drawing.Point(225, 48);
            this.numTitleFontSize.Size = new System.Drawing.Size(50, 21);
            this.numTitleFontSize.Minimum = 1;
            this.numTitleFontSize.Maximum = 72;
            this.numTitleFontSize.Value = 16;
            this.chkTitleBold.Location = new System.Drawing.Point(290, 48);
            this.chkTitleBold.Size = new System.Drawing.Size(50, 20);
            this.chkTitleBold.Text = "粗体";
            this.chkTitleItalic.Location = new System.Drawing.Point(345, 48);
            this.chkTitleItalic.Size = new System.Drawing.Size(50, 20);
            this.chkTitleItalic.Text = "斜体";
            // 
            // groupBoxBorder
            // 
            this.groupBoxBorder.Controls.Add(this.btnBorderColor);
            this.groupBoxBorder.Controls.Add(this.lblBorderWidth);
            this.groupBoxBorder.Controls.Add(this.numBorderWidth);
            this.groupBoxBorder.Controls.Add(this.chkGridLine);
            this.groupBoxBorder.Controls.Add(this.btnGridLineColor);
            this.groupBoxBorder.Controls.Add(this.numGridLineWidth);
            this.groupBoxBorder.Location = new System.Drawing.Point(33, 94);
            this.groupBoxBorder.Size = new System.Drawing.Size(444, 80);
            this.groupBoxBorder.Text = "外框和网格线";
            this.btnBorderColor.Location = new System.Drawing.Point(15, 18);
            this.btnBorderColor.Size = new System.Drawing.Size(90, 23);
            this.btnBorderColor.Text = "外框颜色";
            this.btnBorderColor.BackColor = System.Drawing.Color.Black;
            this.btnBorderColor.Click += new System.EventHandler(this.btnColor_Click);
            this.lblBorderWidth.Location = new System.Drawing.Point(120, 23);
            this.lblBorderWidth.Size = new System.Drawing.Size(65, 12);
            this.lblBorderWidth.Text = "外框宽度：";
            this.numBorderWidth.Location = new System.Drawing.Point(190, 19);
            this.numBorderWidth.Size = new System.Drawing.Size(60, 21);
            this.numBorderWidth.DecimalPlaces = 1;
            this.numBorderWidth.Increment = 0.1M;
            this.numBorderWidth.Value = 1;
            this.chkGridLine.Location = new System.Drawing.Point(15, 50);
            this.chkGridLine.Size = new System.Drawing.Size(90, 20);
            this.chkGridLine.Text = "显示网格线";
            this.btnGridLineColor.Location = new System.Drawing.Point(120, 48);
            this.btnGridLineColor.Size = new System.Drawing.Size(90, 23);
            this.btnGridLineColor.Text = "网格线颜色";
            this.btnGridLineColor.BackColor = System.Drawing.Color.Black;
            this.btnGridLineColor.Click += new System.EventHandler(this.btnColor_Click);
            this.numGridLineWidth.Location = new System.Drawing.Point(220, 49);
            this.numGridLineWidth.Size = new System.Drawing.Size(60, 21);
            this.numGridLineWidth.DecimalPlaces = 1;
            this.numGridLineWidth.Increment = 0.1M;
            this.numGridLineWidth.Value = 1;
            // 
            // groupBoxItem
            // 
            this.groupBoxItem.Controls.Add(this.lblColumnCount);
            this.groupBoxItem.Controls.Add(this.numColumnCount);
            this.groupBoxItem.Controls.Add(this.lblRowCount);
            this.groupBoxItem.Location = new System.Drawing.Point(33, 180);
            this.groupBoxItem.Size = new System.Drawing.Size(444, 50);
            this.groupBoxItem.Text = "图例项";
            this.lblColumnCount.Location = new System.Drawing.Point(15, 23);
            this.lblColumnCount.Size = new System.Drawing.Size(45, 12);
            this.lblColumnCount.Text = "列数：";
            this.numColumnCount.Location = new System.Drawing.Point(65, 19);
            this.numColumnCount.Size = new System.Drawing.Size(50, 21);
            this.numColumnCount.Minimum = 1;
            this.numColumnCount.Value = 1;
            this.numColumnCount.ValueChanged += new System.EventHandler(this.numColumnCount_ValueChanged);
            this.lblRowCount.Location = new System.Drawing.Point(140, 23);
            this.lblRowCount.Size = new System.Drawing.Size(280, 12);
            // 
            // LegendStyleUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.Controls.Add(this.groupBoxTitle);
            this.Controls.Add(this.groupBoxBorder);
            this.Controls.Add(this.groupBoxItem);
            this.Name = "LegendStyleUI";
            this.Size = new System.Drawing.Size(519, 291);
            this.ResumeLayout(false);
        }
        #endregion

        #region 成员属性
        public IColor m_TitleColor
        {
            // The button's BackColor serves as the colour store: btnColor_Click writes to it and
            // this getter reads it back.
            get { return Converter.ToRGBColor(btnTitleColor.BackColor); }
        }

        public string m_TitleContent
        {
            get { return txtTitleContent.Text; }
        }

        public string m_TitleFontFamily
        {
            get { return cboTitleFontFamily.Text; }
        }

        public float m_TitleFontSize
        {
            get { return (float)numTitleFontSize.Value; }
        }

        public FontStyle m_TitleFontStyle
        {
            get
            {
                // The flags are OR-ed together, so with both boxes ticked the result is Bold |
                // Italic.
                FontStyle style = FontStyle.Regular;
                if (chkTitleBold.Checked) style |= FontStyle.Bold;
                if (chkTitleItalic.Checked) style |= FontStyle.Italic;
                return style;
            }
        }

        public IColor m_BorderColor
        {
            get { return Converter.ToRGBColor(btnBorderColor.BackColor); }
        }

        public double m_BorderWidth
        {
            get { return (double)numBorderWidth.Value; }
        }

        public IColor m_GridLineColor
        {
            get { return Converter.ToRGBColor(btnGridLineColor.BackColor); }
        }

        public double m_GridLineWidth
        {
            get { return (double)numGridLineWidth.Value; }
        }

        public bool m_VisibleGridLine
        {
            get { return chkGridLine.Checked; }
        }

        public int m_LegendItemColumnCount
        {
            get { return (int)numColumnCount.Value; }
        }

        public int m_LegendItemRowCount
        {
            // Holds the value from the last CalcRowCount call; setting m_LegendItemCount alone
            // does not update it.
            get { return m_legendItemRowCount; }
        }

        /// <summary>
        /// 图例项数量（由向导在进入样式页时写入）
        /// </summary>
        public int m_LegendItemCount
        {
            get { return m_legendItemCount; }
            set { m_legendItemCount = value; }
        }
        #endregion

        #region 成员方法
        /// <summary>
        /// 按图例项数量和列数计算行数（向上取整，至少一行）
        /// </summary>
        public void CalcRowCount()
        {
            int cols = m_LegendItemColumnCount;
            // Ceiling division: 7 items over 3 columns give (7 + 3 - 1) / 3 = 3 rows, and 0 items
            // give 0, which Math.Max raises to 1. numColumnCount has a minimum of 1, so cols is
            // never zero.
            m_legendItemRowCount = Math.Max(1, (m_legendItemCount + cols - 1) / cols);
            lblRowCount.Text = "共" + m_legendItemCount + "个图例项，" + m_legendItemRowCount + "行";
        }

        private void numColumnCount_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the row count and its label in step whenever the column count changes.
            CalcRowCount();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // Shared by all three colour buttons; sender tells which button's BackColor to change.
            Button btn = sender as Button;
            using (ColorDialog dlg = new ColorDialog())
            {
                // The dialog opens on the button's current colour, and a cancel leaves that colour
                // as it was.
                dlg.Color = btn.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                    btn.BackColor = dlg.Color;
            }
        }
        #endregion
    }
}
