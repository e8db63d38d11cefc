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
