using System.Windows.Forms;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 标注文字输入：the callout tools ask here for the text of a new callout.
    /// </summary>
    public class TextForm : Form
    {
        private readonly TextBox m_Text = new TextBox();

        public TextForm()
        {
            Text = "输入标注内容";
            ClientSize = new System.Drawing.Size(300, 130);
            StartPosition = FormStartPosition.CenterParent;
            m_Text.Multiline = true;
            m_Text.SetBounds(10, 10, 280, 75);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            ok.SetBounds(130, 95, 75, 25);
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(215, 95, 75, 25);
            Controls.AddRange(new Control[] { m_Text, ok, cancel });
            CancelButton = cancel;
        }

        /// <summary>标注内容</summary>
        public string Label
        {
            get { return m_Text.Text; }
            set { m_Text.Text = value; }
        }
    }
}
