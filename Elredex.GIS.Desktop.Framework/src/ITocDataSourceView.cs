/*
 * Exposes the TOC data source as an untyped object for callers to cast.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;


namespace Elredex.GIS.Desktop.Framework
{
    public interface ITocDataSourceView
    {
        object TocDataSource { get; }
    }
}
