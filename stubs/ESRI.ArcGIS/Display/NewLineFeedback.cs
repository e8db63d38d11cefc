// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.NewLineFeedback): the class interface of NewLineFeedbackClass, so that `new NewLineFeedback()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("8d0b3c71-2e5a-4f96-b1c4-6a7e9d2f0b58"), CoClass(typeof(NewLineFeedbackClass))]
    public interface NewLineFeedback : INewLineFeedback
    {
    }
}
