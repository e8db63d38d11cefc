/*
 * Plain holder for one field-mapping row. For the layer in LAYERID, it pairs a source field and
 * alias with a destination field and alias, and adds a default value, an expression and a
 * compare-fields string. Every property is an unvalidated string with its own backing field;
 * nothing in the class reads or checks the values.
 */
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// No access modifier, so the class is internal to this assembly.
    /// </summary>
    class ZYGXFieldSetting
    {
        private string m_ID;

        /// <summary>
        /// Row identifier kept as text; the class does not check it for uniqueness.
        /// </summary>
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        private string m_LAYERID;

        public string LAYERID
        {
            get { return m_LAYERID; }
            set { m_LAYERID = value; }
        }
        private string m_SOURFIELDNAME;

        public string SOURFIELDNAME
        {
            get { return m_SOURFIELDNAME; }
            set { m_SOURFIELDNAME = value; }
        }
        private string m_SOURFIELDALIASNAME;

        public string SOURFIELDALIASNAME
        {
            get { return m_SOURFIELDALIASNAME; }
            set { m_SOURFIELDALIASNAME = value; }
        }
        private string m_DESFIELDNAME;

        public string DESFIELDNAME
        {
            get { return m_DESFIELDNAME; }
            set { m_DESFIELDNAME = value; }
        }
        private string m_DESFIELDALIASNAME;

        /// <summary>
        /// The getter returns exactly what was set, including null.
        /// </summary>
        public string DESFIELDALIASNAME
        {
            get { return m_DESFIELDALIASNAME; }
            set { m_DESFIELDALIASNAME = value; }
        }
        private string m_DEFAULTVALUE;

        public string DEFAULTVALUE
        {
            get { return m_DEFAULTVALUE; }
            set { m_DEFAULTVALUE = value; }
        }
        private string m_EXPRESSION;

        /// <summary>
        /// Stored as raw text; the class neither parses nor evaluates it.
        /// </summary>
        public string EXPRESSION
        {
            get { return m_EXPRESSION; }
            set { m_EXPRESSION = value; }
        }
        private string m_COMPAREFIELDS;

        /// <summary>
        /// A single string; any list format inside it is left to callers.
        /// </summary>
        public string COMPAREFIELDS
        {
            get { return m_COMPAREFIELDS; }
            set { m_COMPAREFIELDS = value; }
        }
        
    }
}
