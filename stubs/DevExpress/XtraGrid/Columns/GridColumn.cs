// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns.GridColumn): one column of a grid view: the data field it shows, its caption, visibility and order; shown as a DataGridView column.
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private string fieldName = "";
        private string caption = "";
        private bool visible = true;
        private int visibleIndex = -1;
        private int width = 75;

        public GridColumn()
        {
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        /// <summary>The position of the column in its view's Columns.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        /// <summary>Grouping level as set (kept: the stand-in's grid shows rows ungrouped).</summary>
        public int GroupIndex { get; set; } = -1;

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0 && View != null) visibleIndex = View.NextVisibleIndex();
                if (!value) visibleIndex = -1;
                Changed();
            }
        }

        /// <summary>The column's place among the shown columns; -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        /// <summary>The caption shown in the header: Caption, or the field name when no caption is set.</summary>
        public string GetTextCaption()
        {
            return string.IsNullOrEmpty(caption) ? fieldName : caption;
        }

        private void Changed()
        {
            if (View != null) View.ColumnsChanged();
        }

        public override string ToString()
        {
            return GetTextCaption();
        }
    }
}
