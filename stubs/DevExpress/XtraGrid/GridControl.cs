// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.GridControl): a control hosting a DataGridView that shows and edits its DataSource (a DataTable, DataView, DataSet's first table or a list) through its MainView's columns; exports the shown rows to .xls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A new control has no MainView until a DataSource or MainView is set, and Bind makes a
    /// GridView then. DevExpress instead gives every GridControl a default GridView as soon as it
    /// is constructed.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;

        private readonly DataGridView grid = new DataGridView();
        private readonly ViewRepositoryCollection viewCollection;
        private object dataSource;
        private string dataMember = "";
        private BaseView mainView;
        private IList list;
        private int updating;

        public GridControl()
        {
            viewCollection = new ViewRepositoryCollection(this);
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.RowHeadersWidth = 24;
            grid.BackgroundColor = SystemColors.Window;
            grid.BindingContext = new BindingContext();
            grid.CurrentCellChanged += (s, e) => { ColumnView v = mainView as ColumnView; if (v != null) v.GridCurrentCellChanged(); };
            grid.CellValueChanged += (s, e) => { ColumnView v = mainView as ColumnView; if (v != null) v.GridCellValueChanged(e.RowIndex, e.ColumnIndex); };
            grid.CellBeginEdit += (s, e) => { ColumnView v = mainView as ColumnView; if (v != null && !e.Cancel) e.Cancel = v.GridShowingEditor(); };
            // Errors from the hosted grid are swallowed without any message, unlike DevExpress,
            // which marks an invalid cell value with an error by default.
            grid.DataError += (s, e) => { e.ThrowException = false; };
            grid.MouseDown += Grid_MouseDown;
            grid.MouseUp += (s, e) => { OnMouseUp(e); if (mainView != null) mainView.RaiseMouseUp(e); };
            grid.MouseMove += (s, e) => { OnMouseMove(e); if (mainView != null) mainView.RaiseMouseMove(e); };
            grid.Click += (s, e) => { OnClick(e); if (mainView != null) mainView.RaiseClick(e); };
            grid.DoubleClick += (s, e) => { OnDoubleClick(e); if (mainView != null) mainView.RaiseDoubleClick(e); };
            grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            grid.Resize += (s, e) => FitColumns();
            grid.KeyDown += (s, e) => { OnKeyDown(e); if (mainView != null) mainView.RaiseKeyDown(e); };
            Controls.Add(grid);
            Size = new Size(400, 200);
        }

        /// <summary>The hosted WinForms grid.</summary>
        internal DataGridView Grid { get { return grid; } }

        /// <summary>The rows bound: the data source resolved through DataMember (a DataSet without one gives its first table).</summary>
        internal IList List { get { return list; } }

        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Bind(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; Bind(); }
        }

        /// <summary>The view that shows the data (a GridView is made when none is set).</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null)
                {
                    viewCollection.Add(value);
                    value.GridControl = this;
                }
                Bind();
            }
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            // Any button focuses the row under the mouse, as a click on a grid row does.
            DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
            // A right or middle click also moves focus to that row, unlike DevExpress, where those
            // clicks leave the focused row as it was.
            if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && e.Button != MouseButtons.Left)
            {
                try { grid.CurrentCell = grid.Rows[hit.RowIndex].Cells[hit.ColumnIndex]; } catch (InvalidOperationException) { }
            }
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta);
            OnMouseDown(args);
            if (mainView != null) mainView.RaiseMouseDown(args);
        }

        private static IList Resolve(object source, string member)
        {
            if (source == null) return null;
            DataSet set = source as DataSet;
            if (set != null && string.IsNullOrEmpty(member))
                return set.Tables.Count > 0 ? set.Tables[0].DefaultView : null;
            // A data member naming no table of the set (one left from an earlier binding) shows no rows.
            if (set != null && member.IndexOf('.') < 0 && !set.Tables.Contains(member)) return null;
            return ListBindingHelper.GetList(source, member) as IList;
        }

        private void Bind()
        {
            if (mainView == null && dataSource != null)
            {
                MainView = new GridView();
                return;
            }
            list = Resolve(dataSource, dataMember);
            grid.DataSource = null;
            grid.Columns.Clear();
            if (mainView == null) return;
            if (list != null) grid.DataSource = list;
            mainView.DataSourceChanged();
        }

        /// <summary>Makes the DataGridView's columns from the main view's shown columns.</summary>
        internal void BuildColumns()
        {
            ColumnView view = mainView as ColumnView;
            if (view == null || updating > 0) return;
            GridView gridView = view as GridView;
            bool allowSort = gridView == null || gridView.OptionsCustomization.AllowSort;
            PropertyDescriptorCollection properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            grid.DataSource = null;
            grid.Columns.Clear();
            foreach (GridColumn column in view.VisibleColumns)
            {
                PropertyDescriptor property = properties == null ? null : properties.Find(column.FieldName, true);
                DataGridViewColumn c;
                // Only bool fields get a check box, and dates and everything else edit as plain
                // text. DevExpress by default gives DateTime fields a date editor.
                if (property != null && property.PropertyType == typeof(bool)) c = new DataGridViewCheckBoxColumn();
                else c = new DataGridViewTextBoxColumn();
                c.DataPropertyName = column.FieldName;
                c.HeaderText = column.GetTextCaption();
                c.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                c.Width = column.Width > 0 ? column.Width : 75;
                c.ReadOnly = !view.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || (property != null && property.IsReadOnly);
                c.SortMode = allowSort && column.OptionsColumn.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                c.Tag = column;
                grid.Columns.Add(c);
            }
            if (list != null) grid.DataSource = list;
            FitColumns();
            view.GridCurrentCellChanged();
        }

        /// <summary>With ColumnAutoWidth the shown columns share the grid's width in proportion to their widths.</summary>
        private void FitColumns()
        {
            GridView view = mainView as GridView;
            if (view == null || !view.OptionsView.ColumnAutoWidth || grid.Columns.Count == 0) return;
            int available = grid.ClientSize.Width - (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) - SystemInformation.VerticalScrollBarWidth - 2;
            int total = 0;
            foreach (DataGridViewColumn c in grid.Columns) total += ((GridColumn)c.Tag).Width > 0 ? ((GridColumn)c.Tag).Width : 75;
            // Columns are only ever widened: when their total exceeds the room, they keep their
            // widths and the grid scrolls sideways. DevExpress's ColumnAutoWidth also shrinks them
            // to fit. Example: widths 100 and 50 with 300 pixels free become 200 and 100.
            if (available <= total) return;
            foreach (DataGridViewColumn c in grid.Columns)
            {
                int width = ((GridColumn)c.Tag).Width > 0 ? ((GridColumn)c.Tag).Width : 75;
                c.Width = Math.Max(20, width * available / total);
            }
            grid.Invalidate();
        }

        /// <summary>Reads the data source's rows again.</summary>
        public void RefreshDataSource()
        {
            if (list == null) return;
            CurrencyManager manager = grid.BindingContext[list] as CurrencyManager;
            if (manager != null) manager.Refresh();
            grid.Invalidate();
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) BuildColumns();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>Writes the rows the main view shows to an Excel 97-2003 file.</summary>
        public void ExportToXls(string filePath)
        {
            XlsExport.Write((ColumnView)mainView, filePath);
        }

        /// <summary>Prints the grid as it shows on screen to the default printer.</summary>
        public void Print()
        {
            // This prints one page holding a picture of the control as it shows, so rows scrolled
            // out of view are left out. DevExpress prints all rows through its printing system,
            // over as many pages as needed.
            using (System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument())
            {
                document.PrintPage += (s, e) =>
                {
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
                    {
                        DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                        e.Graphics.DrawImage(image, e.MarginBounds.Location);
                    }
                };
                document.Print();
            }
        }

        /// <summary>The old-style Excel export: the same .xls file of the shown rows, on a sheet named like the file.</summary>
        public void ExportToExcelOld(string filePath)
        {
            XlsExport.Write((ColumnView)mainView, filePath, NPOI.SS.Util.WorkbookUtil.CreateSafeSheetName(System.IO.Path.GetFileNameWithoutExtension(filePath)));
        }
    }
}
