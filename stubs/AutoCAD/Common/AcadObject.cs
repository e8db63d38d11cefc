// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadObject): an object of a drawing: its object id and its extended data (XData).
using System.Threading;

namespace Autodesk.AutoCAD.Interop.Common
{
    public abstract class AcadObject
    {
        private static long s_lastId;
        private short[] m_xdataTypes = new short[0];
        private object[] m_xdataValues = new object[0];

        protected AcadObject() { ObjectID = Interlocked.Increment(ref s_lastId); }

        public long ObjectID { get; private set; }

        /// <summary>Sets the extended data: group codes (1001 application name, 1000 string, ...) and their values, pair by pair.</summary>
        public void SetXData(object XDataType, object XDataValue)
        {
            short[] types = (short[])XDataType;
            object[] values = (object[])XDataValue;
            if (types.Length != values.Length)
                throw new System.ArgumentException("XData types and values differ in length");
            m_xdataTypes = (short[])types.Clone();
            m_xdataValues = (object[])values.Clone();
        }

        internal short[] XDataTypes { get { return m_xdataTypes; } }
        internal object[] XDataValues { get { return m_xdataValues; } }
    }
}
