// Stand-in for DevExpress WinForms (DevExpress.Skins.SkinContainer): one registered skin, by name.
namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName)
        {
            SkinName = skinName;
        }

        public string SkinName { get; private set; }
    }
}
