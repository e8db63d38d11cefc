using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 修改文字标注：shows the text of pElement (a text element) and writes the edited text back on OK.
    /// </summary>
    public class FormTextElement : Form
    {
        private readonly TextBox m_Text = new TextBox();
        private IElement m_Element;

        public FormTextElement()
        {
            Text = "修改标注";
            ClientSize = new System.Drawing.Size(300, 130);
            StartPosition = FormStartPosition.CenterParent;
            m_Text.Multiline = true;
            m_Text.SetBounds(10, 10, 280, 75);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            ok.SetBounds(130, 95, 75, 25);
            ok.Click += delegate { ((ITextElement)m_Element).Text = m_Text.Text; };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(215, 95, 75, 25);
            Controls.AddRange(new Control[] { m_Text, ok, cancel });
            CancelButton = cancel;
        }

        /// <summary>要修改的文字标注</summary>
        public IElement pElement
        {
            get { return m_Element; }
            set
            {
                m_Element = value;
                m_Text.Text = ((ITextElement)value).Text;
            }
        }
    }
}
