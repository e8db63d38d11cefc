// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ITemplate / TemplateClass): the dash pattern of a line:
// pairs of mark and gap lengths, in units of Interval.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public interface ITemplate
    {
        double Interval { get; set; }
        void AddPatternElement(double mark, double gap);
        int PatternElementCount { get; }
        void QueryPatternElement(int index, out double mark, out double gap);
    }

    public class TemplateClass : ITemplate
    {
        private readonly List<double[]> m_elements = new List<double[]>();

        public double Interval { get; set; }

        public void AddPatternElement(double mark, double gap)
        {
            m_elements.Add(new double[] { mark, gap });
        }

        public int PatternElementCount
        {
            get { return m_elements.Count; }
        }

        public void QueryPatternElement(int index, out double mark, out double gap)
        {
            mark = m_elements[index][0];
            gap = m_elements[index][1];
        }
    }
}
