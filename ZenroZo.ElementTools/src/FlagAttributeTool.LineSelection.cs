using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.ElementTools
{
    public partial class FlagAttributeTool
    {
        /// <summary>
        /// 选择管线：selects the line features of the visible layers that the line crosses, keeping each with
        /// its layer's name (as LabelFieldsForm names a layer for Chi2EngConversion) and its drawing colour "R/G/B".
        /// </summary>
        private void SelectFeature(IPolyline pPolyline)
        {
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(null, true);
            pEnumLayer.Reset();
            for (ILayer pLayer = pEnumLayer.Next(); pLayer != null; pLayer = pEnumLayer.Next())
            {
                IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                if (pFeatureLayer == null || !pLayer.Visible || pFeatureLayer.FeatureClass == null || pFeatureLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                    continue;
                ISpatialFilter pFilter = new SpatialFilterClass();
                pFilter.Geometry = pPolyline;
                pFilter.GeometryField = pFeatureLayer.FeatureClass.ShapeFieldName;
                pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                string layerName = pFeatureLayer.FeatureClass.AliasName.ToUpper();
                if (ComStructEnumLib.ComClass.SdeSeverPre.Length > 0)
                    layerName = layerName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                IGeoFeatureLayer pGeoLayer = pFeatureLayer as IGeoFeatureLayer;
                IFeatureCursor pCursor = pFeatureLayer.Search(pFilter, false);
                for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
                {
                    IRgbColor pColor = null;
                    if (pGeoLayer != null && pGeoLayer.Renderer != null)
                    {
                        ILineSymbol pSymbol = pGeoLayer.Renderer.get_SymbolByFeature(pFeature) as ILineSymbol;
                        pColor = pSymbol == null ? null : pSymbol.Color as IRgbColor;
                    }
                    m_FeatureList.Add(pFeature);
                    m_FeatureLayerName.Add(layerName);
                    m_FeatureColor.Add(pColor == null ? "0/0/0" : pColor.Red + "/" + pColor.Green + "/" + pColor.Blue);
                    m_pMapControl.Map.SelectFeature(pLayer, pFeature);
                }
            }
        }
    }
}
