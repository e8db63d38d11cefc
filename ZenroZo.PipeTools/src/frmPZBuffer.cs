/*
 * A dialog that asks for a collision buffer distance in metres, starting at 8. OK stores a value
 * only after it parses and is positive, then closes with DialogResult.OK. The caller reads Buffer
 * afterwards. If the dialog is closed any other way, Buffer still holds its previous value, 8 on
 * first use.
 */
using System;
using System.Windows.Forms;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 碰撞分析的缓冲距离（米）
    /// </summary>
    public class frmPZBuffer : DevExpress.XtraEditors.XtraForm
    {
        private readonly TextBox m_Text = new TextBox();
        private readonly Button m_OK = new Button();
        private double m_Buffer = 8.0;

        public frmPZBuffer()
        {
            this.Text = "碰撞分析";
            this.Size = new System.Drawing.Size(280, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = "缓冲距离(米)：";
            label.SetBounds(12, 16, 100, 22);
            // ToString formats with the current culture, as TryParse later reads it, so the
            // prefilled text parses back.
            m_Text.Text = m_Buffer.ToString();
            m_Text.SetBounds(112, 12, 140, 22);
            m_OK.Text = "确定";
            m_OK.SetBounds(172, 44, 80, 26);
            m_OK.Click += new EventHandler(m_OK_Click);
            this.AcceptButton = m_OK;
            this.Controls.AddRange(new Control[] { label, m_Text, m_OK });
        }

        public double Buffer
        {
            get { return m_Buffer; }
        }

        private void m_OK_Click(object sender, EventArgs e)
        {
            double d;
            // Rejects text that isn't a number and any value ≤ 0, such as "0", "-3" or "abc". It
            // shows a message and keeps the dialog open. "2.5" sets m_Buffer to 2.5. The decimal
            // separator follows the current culture.
            if (!double.TryParse(m_Text.Text, out d) || d <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入大于0的缓冲距离！");
                return;
            }
            m_Buffer = d;
            // DialogResult is set only on success; in a modal dialog that is what closes the form.
            this.DialogResult = DialogResult.OK;
        }
    }
}
