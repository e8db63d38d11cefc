/*
 * A small dialog that asks for an output resolution in dpi, prefilled with 96. textBox1 is public,
 * so the caller reads the raw text. The form itself does no parsing or range check.
 */
using System.Windows.Forms;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 图片输出的分辨率（textBox1）
    /// </summary>
    public class frmExportPicture : DevExpress.XtraEditors.XtraForm
    {
        public TextBox textBox1 = new TextBox();

        public frmExportPicture()
        {
            this.Text = "图片输出";
            this.Size = new System.Drawing.Size(280, 120);
            this.StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = "分辨率(dpi)：";
            label.SetBounds(12, 16, 100, 22);
            textBox1.Text = "96";
            textBox1.SetBounds(112, 12, 140, 22);
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(172, 44, 80, 26);
            // With DialogResult on the button, a click closes a modal dialog with OK without any
            // handler. AcceptButton makes Enter do the same.
            ok.DialogResult = DialogResult.OK;
            this.AcceptButton = ok;
            this.Controls.AddRange(new Control[] { label, textBox1, ok });
        }
    }
}
