/*
 * Holds one line of check output: a rule id, the checked item, the pipe catalog, start and end
 * point numbers, an error text, a help text, and two flags. Values come from the parameterless
 * constructor's defaults or from SetValues, which the second constructor calls. Every property is
 * read-only, so SetValues is the only way to change a record after it is built.
 */
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class ResultRecord
    {

        #region 构造函数

        /// <summary>
        /// The rule id defaults to -1 and every text to an empty string, so a default record holds
        /// no null strings; both flags start true.
        /// </summary>
        public ResultRecord()
        {
            m_RuleID = -1;
            m_Item = "";
            m_PipeCatalog = "";
            m_StartExpNO = "";
            m_EndExpNO = "";
            m_ErrInfo = "";
            m_HelpInfo = "";
            m_IsPoint = true;
            m_IsError = true;
        }
        public ResultRecord(int RuleID, string Item, string PipeCatalog, 
            string StartExpNO, string EndExpNO, string ErrInfo, 
            string HelpInfo, bool IsPoint,bool IsError)
        {
            // Delegates to SetValues so both construction paths assign the same nine fields in one
            // place.
            SetValues(RuleID, Item, PipeCatalog,
                StartExpNO, EndExpNO, ErrInfo,
                HelpInfo, IsPoint, IsError);
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="RuleID"></param>
        /// <param name="Item"></param>
        /// <param name="PipeCatalog"></param>
        /// <param name="StartExpNO"></param>
        /// <param name="EndExpNO"></param>
        /// <param name="ErrInfo"></param>
        /// <param name="HelpInfo"></param>
        /// <param name="IsPoint"></param>
        /// <param name="IsError"></param>
        public void SetValues(int RuleID, string Item, string PipeCatalog,
            string StartExpNO, string EndExpNO, string ErrInfo,
            string HelpInfo, bool IsPoint, bool IsError)
        {
            // Overwrites all nine fields together; no member changes a single value on its own.
            m_RuleID = RuleID;
            m_Item = Item;
            m_PipeCatalog = PipeCatalog;
            m_StartExpNO = StartExpNO;
            m_EndExpNO = EndExpNO;
            m_ErrInfo = ErrInfo;
            m_HelpInfo = HelpInfo;
            m_IsPoint = IsPoint;
            m_IsError = IsError;
        }
        #endregion

        #region 公开属性

        /// <summary>
        /// 结束点号
        /// </summary>
        public string EndExpNO
        {
            get { return m_EndExpNO; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrInfo
        {
            get { return m_ErrInfo; }
        }
        /// <summary>
        /// 帮助信息
        /// </summary>
        public string HelpInfo
        {
            get { return m_HelpInfo; }
        }
        /// <summary>
        ///成果类型 
        /// </summary>
        public bool IsError
        {
            get { return m_IsError; }
        }
        /// <summary>
        /// 成果类型
        /// </summary>
        public bool IsPoint
        {
            get { return m_IsPoint; }
        }
        /// <summary>
        /// 检查项目
        /// </summary>
        public string Item
        {
            get { return m_Item; }
        }
        /// <summary>
        /// 管线类型
        /// </summary>
        public string PipeCatalog
        {
            get { return m_PipeCatalog; }
        }
        /// <summary>
        /// 规则ID
        /// </summary>
        public int RuleID
        {
            get { return m_RuleID; }
        }
        /// <summary>
        /// 开始点号
        /// </summary>
        public string StartExpNO
        {
            get { return m_StartExpNO; }
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// Backing fields are private and written only by the constructors and SetValues.
        /// </summary>
        private string m_EndExpNO;
        private string m_ErrInfo;
        private string m_HelpInfo;
        private bool m_IsError;
        private bool m_IsPoint;
        private string m_Item;
        private string m_PipeCatalog;
        private int m_RuleID;
        private string m_StartExpNO;
        #endregion
    }
}
