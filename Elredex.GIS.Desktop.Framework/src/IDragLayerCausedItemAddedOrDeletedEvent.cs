/*
 * A write-only setter for the flag that IFramework exposes for reading and writing.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IDragLayerCausedItemAddedOrDeletedEvent
    {
        bool IsDragLayerCausedItemAddedOrDeletedEvent { set;}
    }
}
