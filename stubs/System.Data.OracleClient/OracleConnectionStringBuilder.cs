// Stand-in for Oracle's client (System.Data.OracleClient.OracleConnectionStringBuilder): builds and reads "data source=...;user id=...;password=..." strings.
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder()
        {
        }

        /// <summary>
        /// Unknown keywords are kept here, whereas Oracle's typed builder rejects them with
        /// ArgumentException.
        /// </summary>
        public OracleConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        private string Get(string key)
        {
            object v;
            return TryGetValue(key, out v) ? Convert.ToString(v) : "";
        }

        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Get("User ID"); } set { this["User ID"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }
    }
}
