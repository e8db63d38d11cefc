/*
 * Exposes the TOC display as an untyped object for callers to cast.
 */
using ESRI.ArcGIS.Controls;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ITocDisplayView
    {
        object TocDisplay { get; }
    }
}
