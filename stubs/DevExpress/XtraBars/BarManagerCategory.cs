// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarManagerCategory): a named category of items.
using System;

namespace DevExpress.XtraBars
{
    public class BarManagerCategory
    {
        public BarManagerCategory()
        {
            Guid = Guid.NewGuid();
        }

        public BarManagerCategory(string name) : this()
        {
            Name = name;
        }

        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public Guid Guid { get; set; }
        public bool Visible { get; set; } = true;
    }
}
