// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ServerStyleGalleryClass): a style gallery reading style
// files. The stand-in's style file is XML (its own format):
// <Style><Item class="Marker Symbols|Line Symbols|Fill Symbols" category="..." name="..." color="#RRGGBB" size="..."/></Style>;
// each item's symbol is a simple marker (size), line (width) or fill of that colour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ESRI.ArcGIS.Display
{
    public class ServerStyleGalleryClass : IStyleGallery, IStyleGalleryStorage
    {
        private readonly List<string> m_files = new List<string>();

        public void AddFile(string Path)
        {
            if (!File.Exists(Path))
                throw new System.Runtime.InteropServices.COMException("The style file " + Path + " does not exist.");
            if (!m_files.Contains(Path))
                m_files.Add(Path);
        }

        public void RemoveFile(string Path)
        {
            m_files.Remove(Path);
        }

        public int FileCount
        {
            get { return m_files.Count; }
        }

        public string get_File(int index)
        {
            return m_files[index];
        }

        public void Clear()
        {
            m_files.Clear();
        }

        public IEnumStyleGalleryItem get_Items(string ClassName, string styleSet, string Category)
        {
            List<IStyleGalleryItem> items = new List<IStyleGalleryItem>();
            foreach (string file in m_files)
            {
                if (!string.IsNullOrEmpty(styleSet) && !string.Equals(Path.GetFullPath(file), Path.GetFullPath(styleSet), StringComparison.OrdinalIgnoreCase))
                    continue;
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                int id = 0;
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Item"))
                {
                    id++;
                    if (!string.Equals(e.GetAttribute("class"), ClassName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (!string.IsNullOrEmpty(Category) && e.GetAttribute("category") != Category)
                        continue;
                    ServerStyleGalleryItemClass item = new ServerStyleGalleryItemClass();
                    item.ID = id;
                    item.Name = e.GetAttribute("name");
                    item.Category = e.GetAttribute("category");
                    item.Item = MakeSymbol(ClassName, e);
                    items.Add(item);
                }
            }
            return new EnumStyleGalleryItemClass(items);
        }

        /// <summary>The symbol classes of the added files' items, in the order they first appear.</summary>
        private List<string> ClassNames()
        {
            List<string> names = new List<string>();
            foreach (string file in m_files)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Item"))
                    if (!names.Contains(e.GetAttribute("class")))
                        names.Add(e.GetAttribute("class"));
            }
            return names;
        }

        public int ClassCount
        {
            get { return ClassNames().Count; }
        }

        public IStyleGalleryClass get_Class(int index)
        {
            return new NamedStyleGalleryClass(ClassNames()[index]);
        }

        private static object MakeSymbol(string className, XmlElement e)
        {
            IRgbColor color = ColorUtil.FromColor(System.Drawing.ColorTranslator.FromHtml(e.GetAttribute("color") == "" ? "#000000" : e.GetAttribute("color")));
            string s = e.GetAttribute("size");
            double size = s == "" ? 1 : double.Parse(s, CultureInfo.InvariantCulture);
            if (className.StartsWith("Marker", StringComparison.OrdinalIgnoreCase))
                return new SimpleMarkerSymbolClass { Color = color, Size = size };
            if (className.StartsWith("Line", StringComparison.OrdinalIgnoreCase))
                return new SimpleLineSymbolClass { Color = color, Width = size };
            // Every class not starting with "Marker" or "Line", "Text Symbols" too, gets a simple
            // fill of the item's colour with its size ignored, unlike ArcGIS, where an item holds
            // the stored symbol of its class.
            return new SimpleFillSymbolClass { Color = color };
        }
    }
}
