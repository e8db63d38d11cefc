// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.ComReleaser): releases COM objects. Only real COM objects
// are released; the stand-in's own objects are managed and left to the garbage collector (an insert cursor is flushed).
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.ADF
{
    public class ComReleaser : IDisposable
    {
        public static void ReleaseCOMObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                while (Marshal.ReleaseComObject(o) > 0)
                {
                }
            }
            // Releasing an insert cursor writes the rows it still buffers, as the engine does at its last release.
            else if (o is ESRI.ArcGIS.Geodatabase.ICursor)
                ((ESRI.ArcGIS.Geodatabase.ICursor)o).Flush();
            else if (o is ESRI.ArcGIS.Geodatabase.IFeatureCursor)
                ((ESRI.ArcGIS.Geodatabase.IFeatureCursor)o).Flush();
        }

        public void Dispose()
        {
        }
    }
}
