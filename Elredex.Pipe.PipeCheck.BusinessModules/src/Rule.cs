/*
 * Holds the settings of one check rule as a serializable record. Values come in through the full
 * constructor or through a later SetValues call. After that, only Parameter, ParameterDescription
 * and Selected can change through properties, and the rest stay read-only. Selected is kept apart
 * from the loaded Executed flag and is cleared to false whenever values are loaded.
 */
using System;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 检查的规则
    /// </summary>
    [Serializable]
    public class Rule
    {
        /// <summary>
        /// The Serializable attribute makes runtime serialization store these private fields
        /// directly, so renaming a field or changing its type changes the serialized form of a
        /// rule.
        /// </summary>
        private string m_Description;
        private bool m_Executed;
        private string m_Fields;
        private string m_HelpInfo;
        private int m_ID;
        private bool m_IsPoint;
        private string m_LinkIDs;
        private string m_paraDes;
        private string m_Parameter;
        private string m_PipeTypes;
        private string m_RuleCode;
        /// <summary>
        /// Not one of the SetValues arguments: it starts false and changes only through the
        /// Selected setter.
        /// </summary>
        private bool m_Selected;
        /// <summary>
        /// Init does not assign this field, so a rule built with the parameterless constructor
        /// keeps the default value of RuleExecuteType.
        /// </summary>
        private RuleExecuteType m_Type;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Rule()
        {
            // Init gives every field except m_Type a starting value: ID -1, empty strings, IsPoint
            // and Executed true, and Selected false.
            Init();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="PipeType"></param>
        /// <param name="Fields"></param>
        /// <param name="RuleCode"></param>
        /// <param name="Parameter"></param>
        /// <param name="ParaDes"></param>
        /// <param name="LinkIDs"></param>
        /// <param name="Type"></param>
        /// <param name="IsPoint"></param>
        /// <param name="Executed"></param>
        /// <param name="HelpInfo"></param>
        /// <param name="Description"></param>
        public Rule(int ID, string PipeType, string Fields, string RuleCode, string Parameter, string ParaDes, 
            string LinkIDs, RuleExecuteType Type, bool IsPoint, bool Executed, string HelpInfo, string Description)
        {
            // This constructor skips Init and relies on SetValues assigning every field, so any
            // null strings passed in are kept as null rather than replaced by empty strings.
            SetValues(ID, PipeType, Fields, RuleCode, Parameter, ParaDes, LinkIDs, Type, IsPoint, Executed, HelpInfo, Description);
        }

        private void Init()
        {
            m_ID = -1;
            m_PipeTypes = "";
            m_Fields = "";
            m_RuleCode = "";
            m_Parameter = "";
            m_paraDes = "";
            m_LinkIDs = "";
            m_IsPoint = true;
            m_Executed = true;
            m_HelpInfo = "";
            m_Description = "";
            m_Selected = false;

        }

        /// <summary>
        /// Overwrites every field with the given values, so it can also reload an existing Rule
        /// object in place. The PipeType argument becomes the PipeType property. Selected is reset
        /// to false on each call, which drops any earlier selection.
        /// </summary>
        public void SetValues(int ID, string PipeType, string Fields, string RuleCode, string Parameter, string ParaDes,
            string LinkIDs, RuleExecuteType Type, bool IsPoint, bool Executed, string HelpInfo, string Description)
        {
            m_ID = ID;
            m_PipeTypes = PipeType;
            m_Fields = Fields;
            m_RuleCode = RuleCode;
            m_Parameter = Parameter;
            m_paraDes = ParaDes;
            m_LinkIDs = LinkIDs;
            m_Type = Type;
            m_IsPoint = IsPoint;
            m_Executed = Executed;
            m_HelpInfo = HelpInfo;
            m_Description = Description;
            m_Selected = false;
        }

        /// <summary>
        /// 规则的描述信息
        /// </summary>
        public string Description
        {
            get { return m_Description; }
        }


        /// <summary>
        /// 是否执行该规则
        /// </summary>
        public bool Exectued
        {
            get { return m_Executed; }
        }


        /// <summary>
        /// 对象的字段
        /// </summary>
        public string Fields
        {
            get { return m_Fields; }
        }

        /// <summary>
        /// 帮助信息
        /// </summary>
        public string HelpInfo
        {
            get { return m_HelpInfo; }
        }

        /// <summary>
        /// 规则ID
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// 是否点规则
        /// </summary>
        public bool IsPoint
        {
            get { return m_IsPoint; }
        }

        /// <summary>
        /// Read-only like most values here; it changes only through a new SetValues call.
        /// </summary>
        public string LinkIDs
        {
            get { return m_LinkIDs; }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        public string Parameter
        {
            get { return m_Parameter; }
            // Parameter can be edited on its own, while the other loaded values need a full
            // SetValues call to change.
            set { m_Parameter = value; }
        }

        /// <summary>
        /// 参数描述
        /// </summary>
        public string ParameterDescription
        {
            get { return m_paraDes; }
            set { m_paraDes = value; }
        }

        /// <summary>
        /// 管线类型
        /// </summary>
        public string PipeType
        {
            get { return m_PipeTypes; }
        }

        /// <summary>
        /// 规则代码
        /// </summary>
        public string RuleCode
        {
            get { return m_RuleCode; }
        }

        /// <summary>
        /// 是否执行该规则
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            // Changing Selected leaves Exectued alone, and Exectued keeps the value given at load
            // time.
            set { m_Selected = value; }
        }

        /// <summary>
        /// 规则执行的类型
        /// </summary>
        public RuleExecuteType Type
        {
            get { return m_Type; }
        }
    }
}
