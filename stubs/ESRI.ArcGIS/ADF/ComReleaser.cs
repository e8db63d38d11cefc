// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.ComReleaser): releases COM objects. Only real COM objects
// are released; the stand-in's own objects are managed and left to the garbage collector.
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
        }

        public void Dispose()
        {
        }
    }
}
