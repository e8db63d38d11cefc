// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.Envelope): the class interface of EnvelopeClass, so that `new Envelope()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("a2c7e913-4d5b-4e6f-8a1b-3c9d0e2f7b64"), CoClass(typeof(EnvelopeClass))]
    public interface Envelope : IEnvelope
    {
    }
}
