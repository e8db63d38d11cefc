// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.AxSymbologyControl): a WinForms list of the items of the
// current style class, read from the loaded style files (the stand-in's style format, see
// ServerStyleGalleryClass); selecting an item (in the list or through its style class) raises OnItemSelected.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Controls
{
    public class AxSymbologyControl : Control, ISupportInitialize
    {
        private readonly ListBox m_list = new ListBox();
        private readonly ServerStyleGalleryClass m_gallery = new ServerStyleGalleryClass();
        private readonly Dictionary<esriSymbologyStyleClass, SymbologyStyleClass> m_classes = new Dictionary<esriSymbologyStyleClass, SymbologyStyleClass>();
        private esriSymbologyStyleClass m_styleClass;
        private bool m_filling;

        public event ISymbologyControlEvents_Ax_OnItemSelectedEventHandler OnItemSelected;

        public AxSymbologyControl()
        {
            m_list.Dock = DockStyle.Fill;
            m_list.SelectedIndexChanged += delegate
            {
                if (!m_filling && m_list.SelectedIndex >= 0)
                    GetStyleClass(m_styleClass).SelectItem(m_list.SelectedIndex);
            };
            Controls.Add(m_list);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void LoadStyleFile(string fileName)
        {
            m_gallery.AddFile(fileName);
            m_classes.Clear();
            Fill();
        }

        public esriSymbologyStyleClass StyleClass
        {
            get { return m_styleClass; }
            set
            {
                m_styleClass = value;
                Fill();
            }
        }

        /// <summary>The style class's items: those of the loaded style files whose class has the enum's name
        /// ("esriStyleClassMarkerSymbols" reads "Marker Symbols").</summary>
        public ISymbologyStyleClass GetStyleClass(esriSymbologyStyleClass styleClass)
        {
            SymbologyStyleClass c;
            if (!m_classes.TryGetValue(styleClass, out c))
            {
                List<IStyleGalleryItem> items = new List<IStyleGalleryItem>();
                IEnumStyleGalleryItem e = m_gallery.get_Items(ClassName(styleClass), null, null);
                for (IStyleGalleryItem i = e.Next(); i != null; i = e.Next())
                    items.Add(i);
                c = new SymbologyStyleClass(styleClass, items);
                c.Selected += OnClassSelected;
                m_classes[styleClass] = c;
            }
            return c;
        }

        private static string ClassName(esriSymbologyStyleClass styleClass)
        {
            string n = styleClass.ToString().Substring("esriStyleClass".Length);
            return System.Text.RegularExpressions.Regex.Replace(n, "(?<=[a-z])(?=[A-Z])", " ");
        }

        private void OnClassSelected(object sender, EventArgs e)
        {
            SymbologyStyleClass c = (SymbologyStyleClass)sender;
            if (c.StyleClass == m_styleClass)
                Fill();
            if (OnItemSelected != null)
                OnItemSelected(this, new ISymbologyControlEvents_OnItemSelectedEvent(c.GetSelectedItem()));
        }

        private void Fill()
        {
            SymbologyStyleClass c = (SymbologyStyleClass)GetStyleClass(m_styleClass);
            m_filling = true;
            try
            {
                m_list.Items.Clear();
                foreach (IStyleGalleryItem i in c.Items)
                    m_list.Items.Add(i.Name ?? "");
                m_list.SelectedIndex = c.Items.IndexOf(c.GetSelectedItem());
            }
            finally
            {
                m_filling = false;
            }
        }
    }
}
