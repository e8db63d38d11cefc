// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleLineDecorationElement /
// SimpleLineDecorationElementClass): a marker placed at positions along a line (0 = start, 1 = end).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public interface ISimpleLineDecorationElement : ILineDecorationElement
    {
        IMarkerSymbol MarkerSymbol { get; set; }
        bool Rotate { get; set; }
        bool FlipAll { get; set; }
        bool FlipFirst { get; set; }
        void AddPosition(double Position);
        int PositionCount { get; }
        double get_Position(int index);
    }

    public class SimpleLineDecorationElementClass : ISimpleLineDecorationElement
    {
        private readonly List<double> m_positions = new List<double>();

        public IMarkerSymbol MarkerSymbol { get; set; }
        public bool Rotate { get; set; }
        public bool FlipAll { get; set; }
        public bool FlipFirst { get; set; }

        public void AddPosition(double Position)
        {
            m_positions.Add(Position);
        }

        public int PositionCount
        {
            get { return m_positions.Count; }
        }

        public double get_Position(int index)
        {
            return m_positions[index];
        }
    }
}
