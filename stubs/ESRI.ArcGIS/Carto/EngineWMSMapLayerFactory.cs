// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.EngineWMSMapLayerFactory / ...Class): makes one WMSMapLayer per
// named layer in the WMS server's capabilities (GetCapabilities read from the connection's url through
// System.Net.WebRequest, so http: and file: urls both serve).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GISClient;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B64"), CoClass(typeof(EngineWMSMapLayerFactoryClass))]
    public interface EngineWMSMapLayerFactory : ILayerFactory { }

    public class EngineWMSMapLayerFactoryClass : EngineWMSMapLayerFactory
    {
        public bool get_CanCreate(IName pName)
        {
            return pName is IWMSConnectionName;
        }

        public IEnumLayer Create(IName pName)
        {
            IWMSConnectionName name = (IWMSConnectionName)pName;
            string url = (string)name.ConnectionProperties.GetProperty("url");
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                url += (url.Contains("?") ? "&" : "?") + "SERVICE=WMS&REQUEST=GetCapabilities";
            XmlDocument doc = new XmlDocument();
            using (System.Net.WebResponse response = System.Net.WebRequest.Create(url).GetResponse())
                doc.Load(response.GetResponseStream());
            List<ILayer> layers = new List<ILayer>();
            foreach (XmlNode node in doc.GetElementsByTagName("Layer", "*"))
            {
                XmlNode layerName = null;
                foreach (XmlNode child in node.ChildNodes)
                    if (child.LocalName == "Name") layerName = child;
                if (layerName == null)
                    continue;
                WMSMapLayerClass layer = new WMSMapLayerClass();
                layer.Name = layerName.InnerText;
                layer.Connection = name;
                layers.Add(layer);
            }
            return new EnumLayerClass(layers);
        }
    }
}
