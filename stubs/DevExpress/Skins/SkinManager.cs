// Stand-in for DevExpress WinForms (DevExpress.Skins.SkinManager): the skins registered in the process. The stand-in draws plain WinForms controls and ships no skin, so the list holds only what is registered.
using System.Collections.Generic;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();
        private readonly List<SkinContainer> skins = new List<SkinContainer>();

        public static SkinManager Default { get { return defaultManager; } }

        public List<SkinContainer> Skins { get { return skins; } }

    }
}
