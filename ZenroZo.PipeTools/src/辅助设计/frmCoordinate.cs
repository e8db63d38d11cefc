/*
 * Shows a small tool window that displays a point's coordinates and lets the user type new ones.
 * The caller writes the public X and Y fields and calls changeValue to fill the boxes. On OK the
 * form parses both boxes back into X and Y, raises SelectMessage so a handler can read them, and
 * hides itself. Both buttons only hide the form, so one instance can be shown again and again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.PipeTools.辅助设计
{
    /// <summary>
    /// 规划管点坐标：显示画线时点取的坐标（X、Y，changeValue 写入编辑框），确定时取回编辑框中的坐标并发出
    /// SelectMessage，由辅助设计把该点移到输入的坐标。
    /// </summary>
    public class frmCoordinate : XtraForm
    {
        /// <summary>
        /// The event carries no arguments: handlers read the new point from the X and Y fields,
        /// which are set before it is raised.
        /// </summary>
        public delegate void OKEventHandler();
        public event OKEventHandler SelectMessage;

        public double X;
        public double Y;

        private TextEdit textEdit_X;
        private TextEdit textEdit_Y;
        private SimpleButton simpleButton_OK;
        private SimpleButton simpleButton_Cancel;

        public frmCoordinate()
        {
            LabelControl labelX = new LabelControl();
            labelX.Text = "X坐标";
            labelX.Location = new System.Drawing.Point(12, 15);
            LabelControl labelY = new LabelControl();
            labelY.Text = "Y坐标";
            labelY.Location = new System.Drawing.Point(12, 45);
            textEdit_X = new TextEdit();
            textEdit_X.Name = "textEdit_X";
            textEdit_X.Location = new System.Drawing.Point(60, 12);
            textEdit_X.Size = new System.Drawing.Size(130, 21);
            textEdit_Y = new TextEdit();
            textEdit_Y.Name = "textEdit_Y";
            textEdit_Y.Location = new System.Drawing.Point(60, 42);
            textEdit_Y.Size = new System.Drawing.Size(130, 21);
            simpleButton_OK = new SimpleButton();
            simpleButton_OK.Name = "simpleButton_OK";
            simpleButton_OK.Text = "确定(&O)";
            simpleButton_OK.Location = new System.Drawing.Point(20, 76);
            simpleButton_OK.Size = new System.Drawing.Size(75, 25);
            simpleButton_OK.Click += new EventHandler(simpleButton_OK_Click);
            simpleButton_Cancel = new SimpleButton();
            simpleButton_Cancel.Text = "关闭(&C)";
            simpleButton_Cancel.Location = new System.Drawing.Point(110, 76);
            simpleButton_Cancel.Size = new System.Drawing.Size(75, 25);
            simpleButton_Cancel.Click += new EventHandler(simpleButton_Cancel_Click);
            this.Controls.AddRange(new Control[] { labelX, labelY, textEdit_X, textEdit_Y, simpleButton_OK, simpleButton_Cancel });
            this.ClientSize = new System.Drawing.Size(205, 112);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = "管点坐标";
        }

        /// <summary>画线时显示而不取走焦点：地图仍接收 Enter（结束）和 Esc（取消）</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>把 X、Y 写入编辑框</summary>
        public void changeValue()
        {
            // Values are shown with two decimals, so X = 123.456 appears as 123.46, and an OK
            // without editing hands back 123.46 rather than the value that was set.
            textEdit_X.Text = X.ToString("0.00");
            textEdit_Y.Text = Y.ToString("0.00");
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            double x, y;
            // double.TryParse uses the current culture, so the decimal separator must match the
            // system settings; if either box fails, X and Y keep their old values and the form
            // stays open.
            if (!double.TryParse(textEdit_X.Text.Trim(), out x) || !double.TryParse(textEdit_Y.Text.Trim(), out y))
            {
                XtraMessageBox.Show("坐标必须是数字！", "提示");
                return;
            }
            X = x;
            Y = y;
            // With no handler attached, the point is only stored and the form hides.
            if (SelectMessage != null)
                SelectMessage();
            this.Hide();
        }

        private void simpleButton_Cancel_Click(object sender, EventArgs e)
        {
            // Closing hides the form without touching X and Y or raising SelectMessage.
            this.Hide();
        }
    }
}
