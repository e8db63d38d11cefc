// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base.BaseView): a view of a GridControl's data; passes on the mouse events of the grid.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; } = "";

        /// <summary>The grid the view shows its data in.</summary>
        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }

        /// <summary>Shows the data source's current rows again.</summary>
        public virtual void RefreshData()
        {
            if (gridControl != null) gridControl.RefreshDataSource();
        }

        /// <summary>Called by the grid after it bound a new data source.</summary>
        internal virtual void DataSourceChanged()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
