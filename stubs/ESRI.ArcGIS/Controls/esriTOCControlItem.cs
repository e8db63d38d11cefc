// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.esriTOCControlItem): what a table of contents hit test found.
namespace ESRI.ArcGIS.Controls
{
    public enum esriTOCControlItem
    {
        esriTOCControlItemNone = 0,
        esriTOCControlItemMap = 1,
        esriTOCControlItemLayer = 2,
        esriTOCControlItemHeading = 3,
        esriTOCControlItemLegendClass = 4
    }
}
