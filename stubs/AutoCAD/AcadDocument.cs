// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadDocument): a drawing kept as its layers, groups and model-space entities; commands sent to it are recorded, not run.
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadDocument
    {
        private readonly AcadLayers m_layers = new AcadLayers();
        private readonly AcadGroups m_groups = new AcadGroups();
        private readonly AcadModelSpace m_modelSpace;
        private readonly List<string> m_commands = new List<string>();

        public AcadDocument(string fullName)
        {
            FullName = fullName;
            ActiveLayer = m_layers.Add("0");
            m_modelSpace = new AcadModelSpace(this);
            SelectionSets = new AcadSelectionSets(this);
            m_blocks = new AcadBlocks(this);
            m_variables["USERR1"] = 0.0;
            if (System.IO.File.Exists(fullName)) ReadHeader(fullName);
        }

        private readonly AcadBlocks m_blocks;
        private readonly AcadRegisteredApplications m_apps = new AcadRegisteredApplications();
        private readonly SortedDictionary<string, object> m_variables = new SortedDictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);

        internal AcadDocuments Owner { get; set; }
        internal IDictionary<string, object> Variables { get { return m_variables; } }

        public AcadBlocks Blocks { get { return m_blocks; } }
        public AcadRegisteredApplications RegisteredApplications { get { return m_apps; } }

        /// <summary>The folder of the drawing file.</summary>
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName.Replace('\\', '/')); } }

        /// <summary>A system variable: those of the drawing file's header (a DXF text drawing, as Save writes), else the defaults.</summary>
        public object GetVariable(string Name)
        {
            object v;
            if (!m_variables.TryGetValue(Name, out v))
                throw new System.ArgumentException("Error getting system variable " + Name);
            return v;
        }

        public AcadObject ObjectIdToObject(long ObjectID)
        {
            for (int i = 0; i < m_modelSpace.Count; i++)
                if (m_modelSpace.Item(i).ObjectID == ObjectID) return m_modelSpace.Item(i);
            for (int b = 0; b < m_blocks.Count; b++)
                for (int i = 0; i < m_blocks.Item(b).Count; i++)
                    if (m_blocks.Item(b).Item(i).ObjectID == ObjectID) return m_blocks.Item(b).Item(i);
            throw new System.ArgumentException("no object with id " + ObjectID);
        }

        /// <summary>Writes the drawing to its file (see DxfWriter).</summary>
        public void Save() { DxfWriter.Write(this, FullName); }

        /// <summary>Closes the drawing, saving it first (to FileName if given) when SaveChanges is true.</summary>
        public void Close(object SaveChanges = null, object FileName = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                DxfWriter.Write(this, FileName is string ? (string)FileName : FullName);
            if (Owner != null) Owner.Remove(this);
        }

        // Header variables of a DXF text file: "9 / $NAME" followed by one value pair (floats for codes 40-59, integers for 60-79 and 90-99).
        private void ReadHeader(string path)
        {
            string[] lines = System.IO.File.ReadAllLines(path);
            for (int i = 0; i + 3 < lines.Length; i += 2)
            {
                if (lines[i].Trim() == "0" && lines[i + 1].Trim() == "ENDSEC") break;
                if (lines[i].Trim() != "9" || !lines[i + 1].StartsWith("$")) continue;
                int code;
                if (!int.TryParse(lines[i + 2].Trim(), out code)) break;
                string text = lines[i + 3].Trim();
                double d;
                object value = text;
                if (code >= 40 && code <= 59 && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) value = d;
                else if (((code >= 60 && code <= 79) || (code >= 90 && code <= 99)) && double.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out d)) value = (int)d;
                m_variables[lines[i + 1].Trim().Substring(1)] = value;
                i += 2;
            }
        }

        public AcadSelectionSets SelectionSets { get; private set; }

        public string FullName { get; private set; }
        public AcadLayers Layers { get { return m_layers; } }
        public AcadLayer ActiveLayer { get; set; }
        public AcadGroups Groups { get { return m_groups; } }
        public AcadModelSpace ModelSpace { get { return m_modelSpace; } }

        /// <summary>The command-line input sent so far.</summary>
        public IList<string> SentCommands { get { return m_commands; } }

        public void SendCommand(string Command) { m_commands.Add(Command); }

        public void Regen(AcRegenType WhichViewports) { }
    }
}
