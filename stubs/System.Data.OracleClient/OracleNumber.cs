// Stand-in for Oracle's client (System.Data.OracleClient.OracleNumber): an Oracle NUMBER value, bound as a decimal.
using System.Globalization;

namespace System.Data.OracleClient
{
    public struct OracleNumber
    {
        /// <summary>
        /// The value is held as a decimal, so it has fewer digits and a smaller range than Oracle's
        /// 38-digit NUMBER.
        /// </summary>
        private readonly decimal value;

        public OracleNumber(decimal value)
        {
            this.value = value;
        }

        public decimal Value { get { return value; } }

        public static OracleNumber Parse(string s)
        {
            if (s == null) throw new ArgumentNullException("s");
            return new OracleNumber(decimal.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
