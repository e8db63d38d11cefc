// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.ViewRepositoryCollection): the views a GridControl owns.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Holds a grid's views with no duplicates; Add ties each view to the grid, which takes it as
    /// main view if it has none.
    /// </summary>
    public class ViewRepositoryCollection : IEnumerable<BaseView>, IEnumerable
    {
        private readonly List<BaseView> views = new List<BaseView>();
        private readonly GridControl grid;

        internal ViewRepositoryCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public int Count { get { return views.Count; } }
        public BaseView this[int index] { get { return views[index]; } }

        public int Add(BaseView view)
        {
            if (!views.Contains(view)) views.Add(view);
            view.GridControl = grid;
            return views.IndexOf(view);
        }

        public void AddRange(BaseView[] newViews)
        {
            foreach (BaseView v in newViews) Add(v);
        }

        public void Remove(BaseView view)
        {
            views.Remove(view);
        }

        public IEnumerator<BaseView> GetEnumerator()
        {
            return views.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return views.GetEnumerator();
        }
    }
}
