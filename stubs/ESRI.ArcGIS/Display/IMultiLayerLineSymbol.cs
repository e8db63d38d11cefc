// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IMultiLayerLineSymbol / MultiLayerLineSymbolClass): line
// symbols drawn one over another (layer 0 on top); drawn plainly as one line of the top layer's colour
// and the widest layer's width.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public interface IMultiLayerLineSymbol : ILineSymbol
    {
        void AddLayer(ILineSymbol Layer);
        int LayerCount { get; }
        ILineSymbol get_Layer(int index);
        void ClearLayers();
    }

    public class MultiLayerLineSymbolClass : SymbolBase, IMultiLayerLineSymbol, ILineSymbol
    {
        private List<ILineSymbol> m_layers = new List<ILineSymbol>();

        /// <summary>A new layer goes on top (index 0).</summary>
        public void AddLayer(ILineSymbol Layer)
        {
            m_layers.Insert(0, Layer);
        }

        public int LayerCount
        {
            get { return m_layers.Count; }
        }

        public ILineSymbol get_Layer(int index)
        {
            return m_layers[index];
        }

        public void ClearLayers()
        {
            m_layers.Clear();
        }

        /// <summary>The top layer's colour; setting it colours every layer.</summary>
        public IColor Color
        {
            get { return m_layers.Count == 0 ? null : m_layers[0].Color; }
            set { foreach (ILineSymbol l in m_layers) l.Color = value; }
        }

        /// <summary>The widest layer's width; setting it sets every layer's width.</summary>
        public double Width
        {
            get
            {
                double w = 0;
                foreach (ILineSymbol l in m_layers)
                    if (l.Width > w) w = l.Width;
                return w;
            }
            set { foreach (ILineSymbol l in m_layers) l.Width = value; }
        }

        protected override SymbolBase CloneSymbol()
        {
            MultiLayerLineSymbolClass c = (MultiLayerLineSymbolClass)MemberwiseClone();
            c.m_layers = new List<ILineSymbol>(m_layers);
            return c;
        }
    }
}
