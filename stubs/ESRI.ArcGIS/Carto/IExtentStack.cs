// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IExtentStack / ExtentStackClass): the history of a view's extents, for back and forward.
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IExtentStack
    {
        void Reset();
    }

    public class ExtentStackClass : IExtentStack
    {
        private readonly List<IEnvelope> m_extents = new List<IEnvelope>();

        public void Reset()
        {
            m_extents.Clear();
        }
    }
}
