// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base.ColumnView): a view with columns over its grid's rows: row handles are the shown rows' positions (0..RowCount-1), cell values are read and written through the data source's properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private bool editable = true;

        public ColumnView()
        {
            columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get { return columns; } }

        /// <summary>Whether cells can be edited in the grid (OptionsBehavior.Editable).</summary>
        internal bool Editable
        {
            get { return editable; }
            set { editable = value; ColumnsChanged(); }
        }

        private DataGridView Grid { get { return GridControl == null ? null : GridControl.Grid; } }

        /// <summary>How many rows the view shows.</summary>
        public int RowCount
        {
            get { return Grid == null ? 0 : Grid.Rows.Count; }
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                int count = RowCount;
                if (count == 0) return;
                if (value < 0) value = 0;
                if (value >= count) value = count - 1;
                SetFocusedRow(value);
                DataGridView grid = Grid;
                DataGridViewCell cell = FirstVisibleCell(grid.Rows[value]);
                if (cell != null && grid.CurrentCell != cell)
                {
                    try { grid.CurrentCell = cell; } catch (InvalidOperationException) { }
                }
            }
        }

        private static DataGridViewCell FirstVisibleCell(DataGridViewRow row)
        {
            foreach (DataGridViewCell c in row.Cells) if (c.Visible) return c;
            return null;
        }

        internal void GridCurrentCellChanged()
        {
            DataGridView grid = Grid;
            if (grid != null && grid.CurrentCell != null) SetFocusedRow(grid.CurrentCell.RowIndex);
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CancelEventHandler ShowingEditor;

        /// <summary>Called by the grid before a cell's editor opens; true when a handler cancelled it.</summary>
        internal bool GridShowingEditor()
        {
            if (ShowingEditor == null) return false;
            CancelEventArgs e = new CancelEventArgs();
            ShowingEditor(this, e);
            return e.Cancel;
        }

        private void SetFocusedRow(int rowHandle)
        {
            int prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (prev != rowHandle && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, rowHandle));
        }

        /// <summary>Called by the grid after a cell's edited value was written to the data source.</summary>
        internal void GridCellValueChanged(int rowIndex, int columnIndex)
        {
            if (CellValueChanged == null || rowIndex < 0 || columnIndex < 0) return;
            DataGridViewCell cell = Grid.Rows[rowIndex].Cells[columnIndex];
            CellValueChanged(this, new CellValueChangedEventArgs(rowIndex, Grid.Columns[columnIndex].Tag as GridColumn, cell.Value));
        }

        internal override void DataSourceChanged()
        {
            // columns left from an earlier source that name none of the new one's fields (a DataMember set after the DataSource) are made anew
            if (columns.Count == 0 || (GridControl.List != null && !columns.Any(c => ListBindingHelper.GetListItemProperties(GridControl.List).Find(c.FieldName ?? "", true) != null))) PopulateColumns();
            else ColumnsChanged();
            focusedRowHandle = RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            GridCurrentCellChanged();
        }

        /// <summary>Whether handle is one of the shown rows.</summary>
        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        /// <summary>The data source object shown by the row (a DataRowView for a table), or null.</summary>
        public object GetRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            return Grid.Rows[rowHandle].DataBoundItem;
        }

        /// <summary>The DataRow shown by the row, when the source is a table.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            if (view != null) return view.Row;
            return GetRow(rowHandle) as DataRow;
        }

        /// <summary>The DataRow of the focused row.</summary>
        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        /// <summary>The column of the grid's current cell, or null.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                DataGridView grid = Grid;
                return grid == null || grid.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
        }

        private static PropertyDescriptor Property(object row, string fieldName)
        {
            if (row == null || fieldName == null) return null;
            return TypeDescriptor.GetProperties(row).Find(fieldName, true);
        }

        /// <summary>The value of the row's field, or null when there is no such row or field.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            DataRow dataRow = row as DataRow;
            if (dataRow != null) return dataRow.Table.Columns.Contains(fieldName) ? dataRow[fieldName] : null;
            PropertyDescriptor property = Property(row, fieldName);
            return property == null ? null : property.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        /// <summary>Writes the value into the row's field of the data source.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                rowView.Row[fieldName] = value ?? DBNull.Value;
            }
            else
            {
                PropertyDescriptor property = Property(row, fieldName);
                if (property == null || property.IsReadOnly) return;
                property.SetValue(row, value);
            }
            Grid.InvalidateRow(rowHandle);
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, columns[fieldName], value));
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null) SetRowCellValue(rowHandle, column.FieldName, value);
        }

        /// <summary>Deletes the row's record from the data source, closing the row's open cell editor unposted first.</summary>
        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (Grid.IsCurrentCellInEditMode && Grid.CurrentCell.RowIndex == rowHandle) Grid.CancelEdit();
            DataRowView rowView = row as DataRowView;
            if (rowView != null) rowView.Delete();
            else
            {
                IList list = GridControl.List;
                if (list != null && !list.IsFixedSize && !list.IsReadOnly) list.Remove(row);
                GridControl.RefreshDataSource();
            }
            if (focusedRowHandle >= RowCount) focusedRowHandle = RowCount > 0 ? RowCount - 1 : GridControl.InvalidRowHandle;
        }

        /// <summary>The handle of the row showing the data source's record at dataSourceIndex.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            IList list = GridControl == null ? null : GridControl.List;
            if (list == null || dataSourceIndex < 0 || dataSourceIndex >= list.Count) return GridControl.InvalidRowHandle;
            object item = list[dataSourceIndex];
            for (int h = 0; h < RowCount; h++) if (ReferenceEquals(Grid.Rows[h].DataBoundItem, item)) return h;
            return GridControl.InvalidRowHandle;
        }

        public void SelectRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle)) Grid.Rows[rowHandle].Selected = true;
        }

        public void ClearSelection()
        {
            if (Grid != null) Grid.ClearSelection();
        }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            if (Grid == null) return rows.ToArray();
            foreach (DataGridViewRow r in Grid.SelectedRows) rows.Add(r.Index);
            rows.Sort();
            return rows.ToArray();
        }

        /// <summary>One visible column per field of the data source, replacing the present columns.</summary>
        public virtual void PopulateColumns()
        {
            IList list = GridControl == null ? null : GridControl.List;
            if (list == null) return;
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
            List<GridColumn> newColumns = new List<GridColumn>();
            int index = 0;
            foreach (PropertyDescriptor p in properties)
            {
                if (typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string) && p.PropertyType != typeof(byte[])) continue;
                GridColumn column = new GridColumn();
                column.FieldName = p.Name;
                column.Caption = p.DisplayName;
                column.Name = "col" + p.Name;
                column.VisibleIndex = index++;
                newColumns.Add(column);
            }
            populating = true;
            try
            {
                columns.Clear();
                columns.AddRange(newColumns.ToArray());
            }
            finally
            {
                populating = false;
            }
            ColumnsChanged();
        }

        private bool populating;

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (GridColumn c in columns) if (c.VisibleIndex > max) max = c.VisibleIndex;
            return max + 1;
        }

        /// <summary>The shown columns in VisibleIndex order.</summary>
        public List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> shown = new List<GridColumn>();
                foreach (GridColumn c in columns) if (c.Visible && c.VisibleIndex >= 0) shown.Add(c);
                shown.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : columns.IndexOf(a).CompareTo(columns.IndexOf(b)));
                return shown;
            }
        }

        internal void ColumnsChanged()
        {
            if (populating || GridControl == null || GridControl.MainView != this) return;
            GridControl.BuildColumns();
        }

        public void BeginUpdate()
        {
            if (GridControl != null) GridControl.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (GridControl != null) GridControl.EndUpdate();
        }
    }
}
