// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFeatureSelection): the selected features of a feature layer.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("AEA1E8E1-4A7B-11D1-A0B4-0000F8785F31"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; set; }
        void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne);
        void Clear();
        void Add(IFeature Feature);
        void SelectionChanged();
        IColor SelectionColor { get; set; }
        ISymbol SelectionSymbol { get; set; }
        bool SetSelectionSymbol { get; set; }
        double BufferDistance { get; set; }
        esriSelectionResultEnum CombinationMethod { get; set; }
    }
}
