// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns.GridColumnCollection): the columns of a grid view, looked up by index or field name.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }

        /// <summary>The column bound to that field, or null.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return columns.Find(c => c.FieldName == fieldName);
        }

        public int Add(GridColumn column)
        {
            Attach(column);
            view.ColumnsChanged();
            return columns.Count - 1;
        }

        /// <summary>A new visible column bound to fieldName.</summary>
        public GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            Attach(column);
            // Here AddField makes the column visible at the next index. In DevExpress, AddField
            // leaves the column hidden, and AddVisible is the call that shows it.
            column.VisibleIndex = view.NextVisibleIndex();
            view.ColumnsChanged();
            return column;
        }

        public void AddRange(GridColumn[] newColumns)
        {
            foreach (GridColumn c in newColumns) Attach(c);
            view.ColumnsChanged();
        }

        private void Attach(GridColumn column)
        {
            if (columns.Contains(column)) return;
            columns.Add(column);
            column.View = view;
        }

        public void Remove(GridColumn column)
        {
            if (columns.Remove(column)) column.View = null;
            view.ColumnsChanged();
        }

        public void Clear()
        {
            foreach (GridColumn c in columns) c.View = null;
            columns.Clear();
            view.ColumnsChanged();
        }

        public int IndexOf(GridColumn column)
        {
            return columns.IndexOf(column);
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }
}
