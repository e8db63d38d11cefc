// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.IAcadModelSpace): the model space's interface as the callers cast to it.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface IAcadModelSpace
    {
        AcadText AddText(string TextString, object InsertionPoint, double Height);
        AcadMText AddMText(object InsertionPoint, double Width, string Text);
        AcadLWPolyline AddLightWeightPolyline(object VerticesList);
        AcadDictionary GetExtensionDictionary();
    }
}
