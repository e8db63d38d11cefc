/*
 * Command whose click writes a backup message to the framework output and opens FormBacDmp as a
 * modal dialog; OnCreate ignores the hook.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    public class BacUpDmp : BaseCommand
    {

        public BacUpDmp()
        {
            
        }

        public override void OnCreate(object hook)
        {
            
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "业务数据备份: 进行业务数据备份");
            FormBacDmp frmBacDmp = new FormBacDmp();
            frmBacDmp.ShowDialog();
        }
    }
}
