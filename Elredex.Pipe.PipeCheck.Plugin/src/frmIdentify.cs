/*
 * Result window whose tree and grid are public so outside code can fill them; it adds nothing
 * beyond its layout.
 */
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// 圆选结果：左侧为命中图层及其要素的树（IdentifyTool 填写），右侧为所选要素的字段与值。
    /// </summary>
    public partial class frmIdentify : Form
    {
        public frmIdentify()
        {
            InitializeComponent();
        }
    }
}
