using System;
using System.Windows.Forms;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// The SDE connection editor as a dialog, the way DataFoldDialog shows it: the editor itself is
    /// BELNOREL.ConnectionConfig (part 027, a user control), which writes the .sde file into dirPath.
    /// </summary>
    public class ConnectionConfig : DevExpress.XtraEditors.XtraForm
    {
        public string dirPath = "";
        private readonly BELNOREL.ConnectionConfig m_Config = new BELNOREL.ConnectionConfig();

        public ConnectionConfig()
        {
            Text = "创建SDE空间数据库连接";
            ClientSize = m_Config.Size;
            m_Config.Dock = DockStyle.Fill;
            Controls.Add(m_Config);
        }

        protected override void OnLoad(EventArgs e)
        {
            m_Config.dirPath = dirPath;
            base.OnLoad(e);
        }
    }
}
