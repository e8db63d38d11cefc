// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ISelection / MapSelection): the map's selected features,
// gathered from its feature layers' selection sets; it is also an IEnumFeature over them.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("3C4C0B0E-8F2B-11D1-A0EB-0000F8785F31"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelection
    {
        void Clear();
    }

    public class MapSelection : ISelection, IEnumFeature, IEnumFeatureSetup
    {
        private readonly IMap m_map;
        private List<IFeature> m_features;
        private int m_next;

        internal MapSelection(IMap map)
        {
            m_map = map;
        }

        /// <summary>
        /// AllFields and Recycling are only stored in this stub, and Next always returns the whole
        /// feature from GetFeature; in ArcGIS the features come with only the shape and ObjectID
        /// fields unless AllFields is true.
        /// </summary>
        public bool AllFields { get; set; }
        public bool Recycling { get; set; }

        public void Clear()
        {
            m_map.ClearSelection();
            m_features = null;
        }

        private List<IFeature> Gather()
        {
            List<IFeature> list = new List<IFeature>();
            IEnumLayer layers = m_map.get_Layers(null, true);
            for (ILayer l = layers.Next(); l != null; l = layers.Next())
            {
                IFeatureSelection fs = l as IFeatureSelection;
                IFeatureLayer fl = l as IFeatureLayer;
                if (fs == null || fl == null || fl.FeatureClass == null || fs.SelectionSet == null)
                    continue;
                IEnumIDs ids = fs.SelectionSet.IDs;
                for (int id = ids.Next(); id >= 0; id = ids.Next())
                    list.Add(fl.FeatureClass.GetFeature(id));
            }
            return list;
        }

        public IFeature Next()
        {
            if (m_features == null)
                m_features = Gather();
            return m_next < m_features.Count ? m_features[m_next++] : null;
        }

        public void Reset()
        {
            m_features = Gather();
            m_next = 0;
        }
    }
}
