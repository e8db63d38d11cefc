// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFillShapeElement / PolygonElementClass,
// RectangleElementClass, CircleElementClass): an area graphic.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1E-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFillShapeElement
    {
        IFillSymbol Symbol { get; set; }
    }

    public class PolygonElementClass : ElementBase, IFillShapeElement
    {
        public IFillSymbol Symbol { get; set; } = new SimpleFillSymbolClass();

        protected override ISymbol DrawSymbol
        {
            get { return Symbol as ISymbol; }
        }
    }

    /// <summary>
    /// Unlike ArcGIS Engine's separate coclasses, this and CircleElementClass here just subclass
    /// PolygonElementClass.
    /// </summary>
    public class RectangleElementClass : PolygonElementClass
    {
    }

    public class CircleElementClass : PolygonElementClass
    {
    }
}
