// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.esriSymbologyStyleClass): the kinds of style items a
// symbology control shows; each names the style class of the same name ("Marker Symbols", ...).
namespace ESRI.ArcGIS.Controls
{
    public enum esriSymbologyStyleClass
    {
        esriStyleClassMarkerSymbols,
        esriStyleClassLineSymbols,
        esriStyleClassFillSymbols,
        esriStyleClassTextSymbols,
        esriStyleClassNorthArrows,
        esriStyleClassScaleBars,
        esriStyleClassLegendItems,
        esriStyleClassPictureFillSymbols
    }
}
