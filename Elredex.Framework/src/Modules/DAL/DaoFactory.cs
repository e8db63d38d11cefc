namespace Elredex.Framework.Modules.DAL
{
    /// <summary>Gives the data access objects of the security database.</summary>
    public class DaoFactory
    {
        private readonly LogDao m_LogDao = new LogDao();

        public static DaoFactory CreateInstance()
        {
            return new DaoFactory();
        }

        public LogDao LogDao
        {
            get { return m_LogDao; }
        }
    }
}
