/*
 * Carries one check result: the rule that raised it, the checked item, the pipe catalog, start and
 * end numbers, an error text, a help text, a type value and whether it counts as an error. Values
 * enter only through the two constructors or SetValues and leave only through read-only
 * properties, so after construction SetValues is the one way to change a record. The parameterless
 * constructor starts every field at a neutral value, so no property returns null unless null is
 * later passed in.
 */
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 检查结果详细记录信息
    /// </summary>
    public class NewResultRecord
    {
        /// <summary>
        /// Backing fields for the read-only properties below; only the constructors and SetValues
        /// assign them.
        /// </summary>
        private string m_EndExpNO;
        private string m_ErrInfo;
        private string m_HelpInfo;
        private bool m_IsError;
        private string m_Item;
        private string m_PipeCatalog;
        private int m_RuleID;
        private string m_StartExpNO;
        private string m_TypeValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NewResultRecord()
        {
            // RuleID starts at -1 and every string at empty text, so a record built this way reads
            // as blank until SetValues fills it.
            m_RuleID = -1;
            m_Item = "";
            m_PipeCatalog = "";
            m_StartExpNO = "";
            m_EndExpNO = "";
            m_ErrInfo = "";
            m_HelpInfo = "";
            m_TypeValue = "";
            // IsError defaults to true, so a record created without arguments counts as an error
            // unless SetValues later passes false.
            m_IsError = true;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="RuleID">规则编码</param>
        /// <param name="Item">检查的项</param>
        /// <param name="PipeCatalog">管线目录</param>
        /// <param name="StartExpNO">起始说明</param>
        /// <param name="EndExpNO">结束说明</param>
        /// <param name="ErrInfo">错误信息</param>
        /// <param name="HelpInfo">说明信息</param>
        /// <param name="TypeValue">要素管种</param>
        /// <param name="IsError">是否错误</param>
        public NewResultRecord(int RuleID, string Item, string PipeCatalog, string StartExpNO, string EndExpNO, string ErrInfo, string HelpInfo, string TypeValue,bool IsError)
        {
            // Delegates to SetValues so both construction paths assign the same nine fields in one
            // place; arguments are stored as given, nulls included.
            this.SetValues(RuleID, Item, PipeCatalog, StartExpNO, EndExpNO, ErrInfo, HelpInfo, TypeValue,IsError);
        }

        /// <summary>
        /// 设置检查结果的相关值
        /// </summary>
        /// <param name="RuleID">规则编码</param>
        /// <param name="Item">检查的项</param>
        /// <param name="PipeCatalog">管线目录</param>
        /// <param name="StartExpNO">起始说明</param>
        /// <param name="EndExpNO">结束说明</param>
        /// <param name="ErrInfo">错误信息</param>
        /// <param name="HelpInfo">文本信息</param>
        /// <param name="TypeValue">要素管种</param>
        /// <param name="IsError">是否错误</param>
        public void SetValues(int RuleID, string Item, string PipeCatalog, string StartExpNO, string EndExpNO, string ErrInfo, string HelpInfo, string TypeValue,bool IsError)
        {
            // Overwrites all nine fields at once with no validation or trimming, so a null string
            // here makes the matching property return null.
            m_RuleID = RuleID;
            m_Item = Item;
            m_PipeCatalog = PipeCatalog;
            m_StartExpNO = StartExpNO;
            m_EndExpNO = EndExpNO;
            m_ErrInfo = ErrInfo;
            m_HelpInfo = HelpInfo;
            m_TypeValue = TypeValue;
            m_IsError = IsError;
        }

        /// <summary>
        /// 结束说明
        /// </summary>
        public string EndExpNO
        {
            get
            {
                return m_EndExpNO;
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrInfo
        {
            get
            {
                return m_ErrInfo;
            }
        }

        /// <summary>
        /// 文本信息
        /// </summary>
        public string HelpInfo
        {
            get
            {
                return m_HelpInfo;
            }
        }
        /// <summary>
        /// 是否是错误属性
        /// </summary>
        public bool IsError
        {
            get
            {
                // No property has a setter; changing IsError after construction means calling
                // SetValues, which replaces every other field as well.
                return m_IsError;
            }
        }
        /// <summary>
        /// 检查的项
        /// </summary>
        public string Item
        {
            get
            {
                return m_Item;
            }
        }

        /// <summary>
        /// 管线目录
        /// </summary>
        public string PipeCatalog
        {
            get
            {
                return m_PipeCatalog;
            }
        }

        /// <summary>
        /// 规则编码
        /// </summary>
        public int RuleID
        {
            get
            {
                return m_RuleID;
            }
        }

        /// <summary>
        /// 起始说明
        /// </summary>
        public string StartExpNO
        {
            get
            {
                return m_StartExpNO;
            }
        }

        /// <summary>
        /// 要素管种
        /// </summary>
        public string TypeValue
        {
            get
            {
                return m_TypeValue;
            }
        }
    }
}
