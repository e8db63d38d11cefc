// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarManagerCategoryCollection): the item categories of a BarManager, looked up by name.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class BarManagerCategoryCollection : IEnumerable<BarManagerCategory>, IEnumerable
    {
        private readonly List<BarManagerCategory> categories = new List<BarManagerCategory>();

        public int Count { get { return categories.Count; } }
        public BarManagerCategory this[int index] { get { return categories[index]; } }
        public BarManagerCategory this[string name] { get { return categories.Find(c => c.Name == name); } }

        public int Add(BarManagerCategory category)
        {
            categories.Add(category);
            return categories.Count - 1;
        }

        public void AddRange(BarManagerCategory[] newCategories)
        {
            categories.AddRange(newCategories);
        }

        public IEnumerator<BarManagerCategory> GetEnumerator()
        {
            return categories.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return categories.GetEnumerator();
        }
    }
}
