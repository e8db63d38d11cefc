/*
 * Opens the MDB export form for a project range chosen from the update-range index layer. OnCreate
 * keeps the hook only when it is a map control; otherwise the field stays null, and that null is
 * what the form receives. OnClick logs the action and configures the form with the index layer and
 * key field resolved for the current pipe database. It shows the form non-modally, so whatever the
 * form does happens after OnClick has returned.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF;
using ZenroZo.FrameWork;

namespace ZenroZo.DataExp
{
    public class ExportMdbClass : BaseCommand
    {
        private IMapControlDefault MapControl;
        public ExportMdbClass()
        {
            MapControl = null;
        }
        public override void OnCreate(object hook)
        {
            try
            {
                if (hook is IMapControlDefault)
                {
                    MapControl = hook as IMapControlDefault;
                }
            }
            catch
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }
        public override void OnClick()
        {
            #region 功能应用操作日志 （项目，功能名称，日期）
            Global.OutputMessage(this, "MDB格式输出： 选择图层数据，输出成MDB格式");
            #endregion
            // The MDB output form is Form_XMExpMdb: a project picked from the project index layer, the pipe
            // layers inside it extracted to a personal geodatabase (.mdb).
            Form_XMExpMdb frm = new Form_XMExpMdb(MapControl);
            frm.FeatureClassName = Utility.Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Utility.Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);
            frm.Owner = FrameWork.Global.SysMainFrm;
            frm.Show();
        }
    }

}
