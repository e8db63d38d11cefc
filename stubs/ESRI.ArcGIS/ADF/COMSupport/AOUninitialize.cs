// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.COMSupport.AOUninitialize): shuts the ArcObjects runtime
// down at the end of the program; the stand-in holds no native runtime, so it frees what the process
// still holds through the garbage collector.
using System;

namespace ESRI.ArcGIS.ADF.COMSupport
{
    public static class AOUninitialize
    {
        public static void Shutdown()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
