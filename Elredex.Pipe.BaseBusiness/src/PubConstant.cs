/*
 * Reads the conMDB connection string from the application configuration anew on every access.
 */
using System.Configuration;

namespace Elredex.Pipe.BaseBusiness
{
    public class PubConstant
    {
        public static string ConnectionString
        {
            get
            {
                string connstr = ConfigurationManager.ConnectionStrings["conMDB"].ConnectionString;
                return connstr;
            }
        }
    }

    
}
