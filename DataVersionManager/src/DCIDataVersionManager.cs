using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace DataVersionManager
{
    /// <summary>
    /// The part's entry point for the host's commands: opens the version manager, and switches the
    /// map to the current data (features whose start/end time span now).
    /// </summary>
    public class DCIDataVersionManager
    {
        public void ShowVersionManager()
        {
            VersionManager frm = new VersionManager();
            frm.ShowDialog(Global.SysMainFrm);
        }

        /// <summary>
        /// Sets Global.CurVersionWhereClause to the current-data clause and applies it to every
        /// feature layer of the map whose class carries the start/end time fields. It is the main
        /// window's answer to Global.CurMapVersionTimeStrNeedRefresh, so it fires no such event itself.
        /// </summary>
        public void GotoCurDataView()
        {
            string where = DbUtil.GetInstance.GetCurDataViewDefinitionExp();
            Global.CurVersionWhereClause = where;
            if (Global.MapControl == null)
                return;
            UID uid = new UIDClass();
            uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}"; // IFeatureLayer
            IEnumLayer layers = Global.MapControl.Map.get_Layers(uid, true);
            layers.Reset();
            for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
            {
                IFeatureLayer featureLayer = layer as IFeatureLayer;
                if (featureLayer == null || featureLayer.FeatureClass == null)
                    continue;
                if (featureLayer.FeatureClass.Fields.FindField(ComClass.p_starttime) == -1 || featureLayer.FeatureClass.Fields.FindField(ComClass.p_endtime) == -1)
                    continue;
                ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = where;
            }
            Global.MapControl.ActiveView.Refresh();
        }
    }
}
