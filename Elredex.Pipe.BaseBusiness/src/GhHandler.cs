/*
 * Finds the feature layers in the main map control's map whose feature class browse name contains
 * "GH_". One method returns every such layer, in the order the layer list gives them. The other
 * returns the workspace of the first match, or null when no layer matches.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using Elredex.GIS.Desktop.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.Pipe.BaseBusiness
{
    public class GHHandler
    {
        #region public method
        public static List<IFeatureLayer> GetGHFeatureLayerList()
        {
            List<IFeatureLayer> pfeatureLayers = new List<IFeatureLayer>();
            IList<IFeatureLayer> pfeatureLyrcol = LayerHelper.GetFeatureLayerList(((IMapControlDefault)Global.MapControl).Map);
            foreach (IFeatureLayer pfeatureLayer in pfeatureLyrcol)
            {
                // Contains is case-sensitive, so a class browsed as "GH_POINT" matches but
                // "gh_point" does not.
                if ((pfeatureLayer.FeatureClass as IDataset).BrowseName.Contains("GH_"))
                {
                    pfeatureLayers.Add(pfeatureLayer);
                }
            }
            return pfeatureLayers;
        }
        public static IWorkspace GetGHWorkspace()
        {
            IList<IFeatureLayer> pfeatureLyrcol = LayerHelper.GetFeatureLayerList(((IMapControlDefault)Global.MapControl).Map);
            foreach (IFeatureLayer pfeatureLayer in pfeatureLyrcol)
            {
                if ((pfeatureLayer.FeatureClass as IDataset).BrowseName.Contains("GH_"))
                {
                    // Reads the workspace from the feature class dataset itself, so a standalone
                    // feature class (no feature dataset) is handled too.
                    return (pfeatureLayer.FeatureClass as IDataset).Workspace;
                }
            }
            // Reached when no layer matches, which includes an empty map.
            return null;
        }

        #endregion

    }
}
