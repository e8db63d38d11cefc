/*
 * Command that opens, or brings forward, a settings form bound to the hooked map control. OnClick
 * first scans the forms owned by the main window and reuses a JCSZFrm it finds there, so this
 * command does not open a second one. Otherwise it creates one pointed at JCSZ.xml in the
 * application's startup folder and shows it modelessly.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ZenroZo.FrameWork;
using System.Windows.Forms;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class JCSZCommand : ICommand
    {
        public JCSZCommand()
        {
        }

        #region ICommand 成员

        public void OnClick()
        {
            //检查是否已经实例化，如果已经实例化，则调用对应的窗口
            Form childform = null;
            // OwnedForms lists only forms whose Owner is the main form, as set below. A JCSZFrm
            // shown without that owner would not be found here.
            foreach (Form form in Global.SysMainFrm.OwnedForms)//所有窗口遍历
            {
                childform = form as Form;
                if (childform is JCSZFrm)
                {
                    childform.Activate();
                    childform.BringToFront();
                    return;
                }

            }


            //没有激活子窗体，则创建后返回
             JCSZFrm jcszform = new JCSZFrm(m_pMapControl);
            // Example: with a startup folder of C:\App this becomes C:\App\JCSZ.xml. The file's
            // existence is not checked here.
            jcszform.File = Application.StartupPath + "\\" + "JCSZ.xml";
            jcszform.Owner = Global.SysMainFrm;
            jcszform.ShowInTaskbar = false;
            jcszform.TopLevel = true;
            jcszform.Show();
        }

        public string Message
        {
            get { return null; }
        }

        public int Bitmap
        {
            get { return 0; }
        }

        public void OnCreate(object hook)
        {
            IHookHelper hookHelper = new HookHelperClass();
            hookHelper.Hook = hook;
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;


        }

        public string Caption
        {
            get { return "检查设置"; }
        }

        public string Tooltip
        {
            get { return null; }
        }

        public int HelpContextID
        {
            get { return 0; }
        }
        public string Name
        {
            get { return "检查设置"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            get
            {
                // OnCreate assigns the map control only when the hook is an IMapControlDefault, so
                // with any other hook the command stays disabled.
                if (m_pMapControl == null)
                    return false;

                return true;
            }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Category
        {
            get { return "BELNOREL"; }
        }
        #endregion
    }
}
