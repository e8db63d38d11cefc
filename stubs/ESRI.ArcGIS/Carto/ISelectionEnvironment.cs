// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ISelectionEnvironment / SelectionEnvironmentClass): how
// SelectByShape combines with the old selection, its search tolerance and selection colour.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("D8E9AE6A-6C49-4B1A-8B8A-B3B6C3C1D6A0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectionEnvironment
    {
        esriSelectionResultEnum CombinationMethod { get; set; }
        int SearchTolerance { get; set; }
        IColor DefaultColor { get; set; }
        bool ClearInvisibleLayerSelection { get; set; }
    }

    public class SelectionEnvironmentClass : ISelectionEnvironment
    {
        public SelectionEnvironmentClass()
        {
            SearchTolerance = 3;
            DefaultColor = ColorUtil.FromColor(System.Drawing.Color.Cyan);
        }

        public esriSelectionResultEnum CombinationMethod { get; set; }
        public int SearchTolerance { get; set; }
        public IColor DefaultColor { get; set; }
        public bool ClearInvisibleLayerSelection { get; set; }
    }
}
