/*
 * A command opens the save-bookmark dialog for the bookmark file named in
 * FrameWork.Global.CurBookMarkFile and passes it the map control captured in OnCreate. When that
 * name is an empty string, it shows a notice asking for a bookmark file instead.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;


namespace ZenroZo.RalveDex
{
    public partial class SaveBookMarkClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        public SaveBookMarkClass()
        {
            m_Mapcontrol = null;
        }

        public override void OnCreate(object hook)
        {
            if (hook == null)
                return;
            if (hook is IMapControlDefault)
                m_Mapcontrol = (IMapControlDefault)hook;

        }

        public override void OnClick()
        {
            FrameWork.Global.OutputMessage(this, "保存地图书签： 当地图经过了修改或范围的变动，可以通过保存地图书签保存当前的信息");
            string bookMarkFile = FrameWork.Global.CurBookMarkFile;
            if (bookMarkFile != "")
            {
                FormSaveBookMark fmBookMarkSave = new FormSaveBookMark(bookMarkFile);
                // This stays null when the hook given to OnCreate was not a map control.
                fmBookMarkSave.MapControl = this.m_Mapcontrol;
                fmBookMarkSave.ShowDialog();
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先新建一个书签或打开一个已存在的书签！", "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
    }
}
