// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the stand-in's own enumeration of a list of layers
// (what IMap.get_Layers hands back); Next gives null after the last.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public class EnumLayerClass : IEnumLayer
    {
        private readonly List<ILayer> m_layers;
        private int m_next;

        public EnumLayerClass(IEnumerable<ILayer> layers)
        {
            m_layers = new List<ILayer>(layers);
        }

        public ILayer Next()
        {
            return m_next < m_layers.Count ? m_layers[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }

        /// <summary>The layers of a list that implement the interface a UID names (all, for no UID),
        /// with the layers inside composite layers when recursive.</summary>
        internal static List<ILayer> Filter(IEnumerable<ILayer> layers, UID uid, bool recursive)
        {
            System.Type wanted = uid == null || uid.Value == null ? null : UIDClass.FindInterface(uid);
            bool all = uid == null || uid.Value == null;
            List<ILayer> result = new List<ILayer>();
            Collect(layers, wanted, all, recursive, result);
            return result;
        }

        private static void Collect(IEnumerable<ILayer> layers, System.Type wanted, bool all, bool recursive, List<ILayer> result)
        {
            foreach (ILayer l in layers)
            {
                if (all || (wanted != null && wanted.IsInstanceOfType(l)))
                    result.Add(l);
                ICompositeLayer c = l as ICompositeLayer;
                if (recursive && c != null)
                {
                    List<ILayer> children = new List<ILayer>();
                    for (int i = 0; i < c.Count; i++)
                        children.Add(c.get_Layer(i));
                    Collect(children, wanted, all, recursive, result);
                }
            }
        }
    }
}
