// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadRegisteredApplications): a drawing's registered XData application names; Add returns the existing one of that name.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>
    /// Item takes only a position here, while AutoCAD's Item also accepts an application name.
    /// </summary>
    public class AcadRegisteredApplications
    {
        private readonly Dictionary<string, AcadRegisteredApplication> m_items = new Dictionary<string, AcadRegisteredApplication>(StringComparer.OrdinalIgnoreCase);
        private readonly List<AcadRegisteredApplication> m_order = new List<AcadRegisteredApplication>();

        public int Count { get { return m_order.Count; } }
        public AcadRegisteredApplication Item(int index) { return m_order[index]; }

        public AcadRegisteredApplication Add(string Name)
        {
            if (string.IsNullOrEmpty(Name))
                throw new ArgumentException("application name is empty");
            AcadRegisteredApplication app;
            if (!m_items.TryGetValue(Name, out app))
            {
                m_items[Name] = app = new AcadRegisteredApplication(Name);
                m_order.Add(app);
            }
            return app;
        }
    }
}
