/*
 * Lets the user pick layers in a dialog and builds a network for each one, registering the layers
 * that build successfully in AnalyseComClass.NetWorkManager under the layer name. A wait form
 * stays open over the main frame while the layers are processed one after another on the UI
 * thread.
 */
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class InitNetCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public InitNetCommand()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "网络初始化:初始化网络");
            frmInitNet dlg = new frmInitNet();
            dlg.Owner = Global.SysMainFrm;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.InitLayerList == null)
                    return;
                FormWait fw = new FormWait();
                fw.Owner = Global.SysMainFrm;
                fw.Show();
                // Pumps pending messages so the wait form can paint before the blocking build loop
                // starts.
                Application.DoEvents();
                foreach (string curLayer in dlg.InitLayerList)
                {
                    NetworkManager curManager = new NetworkManager();
                    // A layer whose build fails is skipped without a message and is not
                    // registered.
                    bool bSuccessful = curManager.BuildNetWork(curLayer);
                    if (bSuccessful)
                        AnalyseComClass.NetWorkManager.Add(curLayer, curManager);
                    
                }
                Application.DoEvents();
                fw.Close();
            }
        }

    }
}
