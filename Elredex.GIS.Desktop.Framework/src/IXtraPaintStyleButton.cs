/*
 * CreatePaintStyleButton builds a DevExpress sub-item and a ribbon menu button, and both are then
 * exposed read-only.
 */
using DevExpress.XtraBars;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IXtraPaintStyleButton
    {
        BarSubItem PaintStyleButton{ get; }
        BarButtonItem RibbonMenuItem { get; }
        void CreatePaintStyleButton();
    }
}
