/*
 * Declares a contract for moving per-layer snap settings between a map control and a string form,
 * plus reading and writing keyed string values.
 */
using ESRI.ArcGIS.Controls;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork.Snap;
using System.Windows.Forms;

namespace ZenroZo.FrameWork.Snap
{
    public interface IDCISnapBaseDataManage
    {
        AxMapControl MapCtl { get; set; }
        bool UpdateSetTable(SnapSetDBItem[] CurUseSet);
        SnapSetItem[] getSnapSetsFromMap();
        bool UpdateMELVATIAValueSet(string KeyName, string Value);
        string ReadMELVATIAValueSet(string KeyName);
    }
  
}
