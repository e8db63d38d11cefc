/*
 * Holds a name and a description as two string properties over private fields. Neither is checked,
 * and both start null.
 */
namespace ComDll.Legend
{
    public class ComLegendItemType
    {
        private string m_name;
        private string m_description;

        public string m_Name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public string m_Description
        {
            set { m_description = value; }
            get { return m_description; }
        }
    }
}
