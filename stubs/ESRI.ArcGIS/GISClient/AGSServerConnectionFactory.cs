// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GISClient.AGSServerConnectionFactory / ...Class): opens an ArcGIS
// Server connection at the properties' "url" (or "machine"): the server's services are read from its REST
// services directory (url?f=json, through System.Net.WebRequest, so http: and file: urls both serve).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.GISClient
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B65"), CoClass(typeof(AGSServerConnectionFactoryClass))]
    public interface AGSServerConnectionFactory : IAGSServerConnectionFactory { }

    public class AGSServerConnectionFactoryClass : AGSServerConnectionFactory
    {
        public IAGSServerConnection Open(IPropertySet pConnectionProperties, int hWnd)
        {
            string url = pConnectionProperties.GetProperty("url") as string;
            if (string.IsNullOrEmpty(url))
                url = "http://" + pConnectionProperties.GetProperty("machine") + "/arcgis/rest/services";
            string request = url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url + (url.Contains("?") ? "&" : "?") + "f=json" : url;
            string json;
            using (System.Net.WebResponse response = System.Net.WebRequest.Create(request).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                json = reader.ReadToEnd();
            List<IAGSServerObjectName> names = new List<IAGSServerObjectName>();
            foreach (Match m in Regex.Matches(json, "\"name\"\\s*:\\s*\"([^\"]*)\"\\s*,\\s*\"type\"\\s*:\\s*\"([^\"]*)\""))
            {
                AGSServerObjectNameClass name = new AGSServerObjectNameClass();
                name.Name = m.Groups[1].Value;
                name.Type = m.Groups[2].Value;
                name.URL = url.TrimEnd('/') + "/" + name.Name + "/" + name.Type;
                names.Add(name);
            }
            return new AGSServerConnectionClass(names);
        }
    }

    /// <summary>An open ArcGIS Server connection and the services it lists (the stand-in's own class).</summary>
    public class AGSServerConnectionClass : IAGSServerConnection, IAGSEnumServerObjectName
    {
        private readonly List<IAGSServerObjectName> m_names;
        private int m_next;

        internal AGSServerConnectionClass(List<IAGSServerObjectName> names)
        {
            m_names = names;
        }

        public IAGSEnumServerObjectName ServerObjectNames
        {
            get { return new AGSServerConnectionClass(m_names); }
        }

        public IAGSServerObjectName Next()
        {
            return m_next < m_names.Count ? m_names[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }
    }

    /// <summary>A service published on an ArcGIS Server: its name, type ("MapServer", ...) and REST url.</summary>
    public class AGSServerObjectNameClass : IAGSServerObjectName
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string URL { get; set; }
    }
}
