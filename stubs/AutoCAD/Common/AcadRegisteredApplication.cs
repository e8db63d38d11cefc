// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadRegisteredApplication): an application name registered for XData.
namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadRegisteredApplication : AcadObject
    {
        public AcadRegisteredApplication(string name) { Name = name; }

        public string Name { get; private set; }
    }
}
