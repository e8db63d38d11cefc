// Stand-in for Oracle's client (System.Data.OracleClient.OracleDateTime): an Oracle DATE value, bound as a DateTime.
namespace System.Data.OracleClient
{
    public struct OracleDateTime
    {
        private readonly DateTime value;

        public OracleDateTime(DateTime value)
        {
            this.value = value;
        }

        public DateTime Value { get { return value; } }

        public static OracleDateTime Parse(string s)
        {
            if (s == null) throw new ArgumentNullException("s");
            return new OracleDateTime(DateTime.Parse(s));
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
