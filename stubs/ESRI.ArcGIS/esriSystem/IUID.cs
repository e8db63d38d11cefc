// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IUID / UID / UIDClass): a unique identifier (a GUID
// or ProgID string) naming an interface or class, used to filter layers by the interface they implement.
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("F8A9A10D-C9D1-11D1-9DE6-0000F8780A0E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUID
    {
        object Value { get; set; }
        int SubType { get; set; }
        void Generate();
        bool Compare(IUID otherID);
    }

    [ComImport, Guid("F8A9A10D-C9D1-11D1-9DE6-0000F8780A0F"), CoClass(typeof(UIDClass))]
    public interface UID : IUID { }

    public class UIDClass : UID, IUID
    {
        private object m_value;

        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public int SubType { get; set; }

        public void Generate()
        {
            m_value = Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        public bool Compare(IUID otherID)
        {
            if (otherID == null)
                return false;
            return string.Equals(Convert.ToString(m_value), Convert.ToString(otherID.Value), StringComparison.OrdinalIgnoreCase)
                && SubType == otherID.SubType;
        }

        /// <summary>
        /// The interface of this assembly whose GUID this UID holds, or null when it names none.
        /// </summary>
        internal static Type FindInterface(IUID uid)
        {
            if (uid == null || uid.Value == null)
                return null;
            Guid g;
            if (!Guid.TryParse(Convert.ToString(uid.Value), out g))
                return null;
            foreach (Type t in typeof(UIDClass).Assembly.GetTypes())
            {
                if (t.IsInterface && t.GUID == g && Attribute.IsDefined(t, typeof(GuidAttribute)))
                    return t;
            }
            return null;
        }
    }
}
