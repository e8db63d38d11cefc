using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ComStructEnumLib;

namespace ZenroZo.RalveDex
{
    // The rest of RalveDex (DCIMapLoad.cs): the map control it works on, handed in by the commands and
    // forms through MapControlObj, and the two helpers DCIMapLoad.cs calls.
    public partial class RalveDex
    {
        private IMapControlDefault m_pMapControl;

        public IMapControlDefault MapControlObj
        {
            set { m_pMapControl = value; }
        }

        /// <summary>
        /// The feature class of the first feature layer in the map (groups included) whose class is
        /// named strName, with or without the SDE owner prefix; null when none is.
        /// </summary>
        internal IFeatureClass GetClassByName(string strName)
        {
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(null, true);
            for (ILayer pLayer = pEnumLayer.Next(); pLayer != null; pLayer = pEnumLayer.Next())
            {
                IFeatureLayer pFLayer = pLayer as IFeatureLayer;
                if (pFLayer == null || pFLayer.FeatureClass == null)
                    continue;
                string strClass = ((IDataset)pFLayer.FeatureClass).Name.ToUpper();
                if (strClass == strName.ToUpper() || strClass == (ComClass.SdeSeverPre + strName).ToUpper())
                    return pFLayer.FeatureClass;
            }
            return null;
        }

        /// <summary>Draws the visible layers of the group on the display, with their labels.</summary>
        private void DrawIndexLayer(IGroupLayer pGrpLayer, IDisplay Display)
        {
            ICompositeLayer pCompLayer = (ICompositeLayer)pGrpLayer;
            for (int i = 0; i < pCompLayer.Count; i++)
            {
                ILayer pLayer = pCompLayer.get_Layer(i);
                if (!pLayer.Visible)
                    continue;
                pLayer.Draw(esriDrawPhase.esriDPGeography, Display, null);
                DrawAnnoLabel(pLayer);
            }
        }
    }
}
