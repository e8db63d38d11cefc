// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ControlsClearSelectionCommand / ControlsClearSelectionCommandClass):
// the "clear selected features" command: clears the map's feature selection and redraws the selection.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("3e5f2a71-9c4b-4d08-b6e3-7a1c9d2f4e51"), CoClass(typeof(ControlsClearSelectionCommandClass))]
    public interface ControlsClearSelectionCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
    }

    public class ControlsClearSelectionCommandClass : BaseCommand, ControlsClearSelectionCommand
    {
        private IMapControlDefault m_map;

        public ControlsClearSelectionCommandClass()
        {
            m_name = "ControlToolsFeatureSelection_ClearSelection";
            m_caption = "Clear Selected Features";
        }

        public override void OnCreate(object hook)
        {
            m_map = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_map != null; }
        }

        public override void OnClick()
        {
            m_map.Map.ClearSelection();
            m_map.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
        }
    }
}
