// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItemLink): one appearance of a BarItem in a bar, group or menu (BeginGroup draws a separator before it).
using System;

namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        private bool beginGroup;

        public BarItemLink(BarItem item)
        {
            Item = item;
            if (item != null) item.AllLinks.Add(this);
        }

        public BarItem Item { get; private set; }
        public object Data { get; set; }
        internal BarItemLinkCollection Owner { get; set; }
        /// <summary>The link collection (bar, ribbon group, menu) that holds this link.</summary>
        public object LinkedObject { get { return Owner; } }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; if (Owner != null) Owner.OnChanged(); }
        }

        public string Caption { get { return Item.Caption; } }

        /// <summary>The container item (sub menu, button group) whose links hold this link; null on a bar or menu.</summary>
        public BarItem OwnerItem { get { return Owner == null ? null : Owner.OwnerItem; } }
        public bool Visible { get; set; } = true;

        /// <summary>Clicks the item through this link.</summary>
        public void PerformClick()
        {
            Item.PerformClick(this);
        }
    }
}
