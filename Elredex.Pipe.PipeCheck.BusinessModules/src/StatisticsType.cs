/*
 * Lists three internal statistics categories: State, Source and Position.
 */
using ESRI.ArcGIS.esriSystem;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    internal enum StatisticsType
    {
        State,
        Source,
        Position 
    }
}
