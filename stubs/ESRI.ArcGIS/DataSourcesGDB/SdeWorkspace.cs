// Stand-in for ArcGIS Engine (an ArcSDE geodatabase workspace): the geodatabase file of an SDE connection (see
// SdeWorkspaceFactoryClass), kept as a personal geodatabase is (AccessWorkspace). Its tables and feature classes are stored
// under their owner-qualified names ("SDE.JS_LINE"); as SDE does, an unqualified name is the connected user's.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class SdeWorkspace : AccessWorkspace
    {
        string user = "";

        internal SdeWorkspace(MemoryWorkspaceFactory factory, string path, IPropertySet props) : base(factory, path, props)
        {
            Connect(props);
        }

        // The connected user (USER) owns the unqualified names; a workspace first opened from its file (a map document's
        // layer) learns it at the first connection.
        internal void Connect(IPropertySet props)
        {
            if (props == null || user.Length > 0) return;
            object names, values;
            if (props == null) return; // opened from its file (OpenFromFile): no connection properties, no user
            props.GetAllProperties(out names, out values);
            for (int i = 0; i < ((Array)names).Length; i++)
                if (string.Equals(Convert.ToString(((Array)names).GetValue(i)), "USER", StringComparison.OrdinalIgnoreCase))
                    user = Convert.ToString(((Array)values).GetValue(i)).Trim();
        }

        internal override MemoryTable Find(string name)
        {
            MemoryTable t = base.Find(name);
            if (t == null && name.IndexOf('.') < 0 && user.Length > 0) t = base.Find(user + "." + name);
            return t;
        }
    }
}
