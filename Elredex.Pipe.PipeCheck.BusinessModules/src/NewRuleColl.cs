/*
 * Holds check rules loaded from the CheckRuleTest table and offers selection and filtering over
 * them. Fill reads each row into a NewRule and appends it. The Select, SelectAll, UnSelectAll and
 * SelectPreferentialRules methods set each rule's Selected flag, and SelectedRules,
 * SubSelectedRules and SelectCount read that flag back. The filter methods build a new collection
 * that holds the same NewRule instances, so changing Selected through a subset also changes it in
 * the source collection. Only Fill touches the database; every other member works on the rules
 * already in memory.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    #region 规则选择集合
    /// <summary>
    /// Derives from CollectionBase, so storage and Count, Clear and RemoveAt come from the base
    /// list; the typed Add and indexer give NewRule-specific access.
    /// </summary>
    [Serializable]
    public class NewRuleColl : System.Collections.CollectionBase
    {
        /// <summary>
        /// 添加成员
        /// </summary>
        /// <param name="Item">成员</param>
        public void Add(NewRule Item)
        {
            this.InnerList.Add(Item);
        }
        /// <summary>
        /// 从数据库中将数据填充到列表中
        /// </summary>
        /// <param name="Conn">数据库连接</param>
        public void Fill(OleDbConnection Conn)
        {
             // Loads every row with no filter, and rows are appended, so calling Fill twice on the
             // same collection holds each rule twice.
             string sql ="Select * from CheckRuleTest";
            OleDbCommand Cmd = new OleDbCommand(sql, Conn);
            // Fill does not open or close Conn, so the caller controls the connection's lifetime.
            OleDbDataReader Reader = Cmd.ExecuteReader();

            while (Reader.Read())
            {
                NewRule Item = new NewRule();

                // int.Parse and bool.Parse throw FormatException when 编号 is not an integer or 有效性
                // does not read as True or False; rules read before the bad row stay in the
                // collection.
                Item.SetValues(int.Parse (Reader["编号"].ToString ()),
                    Reader["管线类型"].ToString(), Reader["字段"].ToString(),
                    Reader["规则代号"].ToString(),
                    Reader["规则参数"].ToString(), Reader["成果类型"].ToString(),
                    bool.Parse (Reader["有效性"].ToString())
                   , Reader["规则描述"].ToString() );
                Item.LinkIDs = Reader["关联规则"].ToString();
                Item.HelpInfo = Reader["帮助信息"].ToString();
                // The 类型 column holds the integer value of RuleExecuteType; any integer casts
                // without error, even one that matches no named member.
                Item.Type = (RuleExecuteType)int.Parse(Reader["类型"].ToString());
                this.Add(Item);
            }
            Reader.Close();
            Reader = null;

            Cmd.Dispose();
        }
        /// <summary>
        /// 创建子规则集【指定规则集】
        /// </summary>
        /// <param name="TypeValue"></param>
        /// <returns></returns>
        public NewRuleColl NewSubRules(string TypeValue)
        {
            NewRuleColl SubRules = new NewRuleColl();
            // TypeValue is matched by exact, case-sensitive string equality.
            foreach (NewRule SubRule in this)
            {
                    if (SubRule.TypeValue == TypeValue)
                    {
                        SubRules.Add(SubRule);
                    }
            }
            return SubRules;
        }

        /// <summary>
        /// 选择【正在使用】
        /// </summary>
        /// <param name="PipeType">管线类型</param>
        /// <param name="RuleBigCode">规则大类</param>
        /// <param name="Type">规则类型【管点检查、每日检查等】</param>
        public void Select(string PipeType,string RuleBigCode, RuleExecuteType Type)
        {
            // Every rule is either selected or cleared, so this replaces the previous selection
            // instead of adding to it. For example, with RuleBigCode "A", a rule coded "A05" with
            // the given pipe type and execution type becomes selected, and all others become
            // unselected.
            foreach (NewRule item in this)
            {
                // Only the first character of RuleCode is compared, so a RuleBigCode longer than
                // one character never matches; an empty RuleCode makes Substring throw.
                if (item.PipeType == PipeType
                &&(item.RuleCode.Substring(0,1) == RuleBigCode)
             && item.Type == Type)
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
        }
        /// <summary>
        /// Same as the three-argument Select but also requires TypeValue to match, so it selects a
        /// narrower set and still clears every other rule.
        /// </summary>
        public void Select(string PipeType,string TypeValue, string RuleBigCode, RuleExecuteType Type)
        {
            foreach (NewRule item in this)
            {
                if (item.PipeType == PipeType
                 && item.TypeValue == TypeValue
                &&(item.RuleCode.Substring(0,1) == RuleBigCode)
             && item.Type == Type)
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// 选择所有的规则
        /// </summary>
        public void SelectAll()
        {
            foreach (NewRule item in this)
            {
                item.Selected = true ;
            }
        }
        /// <summary>
        /// 获取选择的规则   【正在使用】
        /// </summary>
        /// <returns></returns>
        public NewRuleColl SelectedRules()
        {
            NewRuleColl SubRules = new NewRuleColl();

            foreach (NewRule SubRule in this)
            {
                    if (SubRule.Selected)
                    {
                        SubRules.Add(SubRule);
                    }
            }

            return SubRules;
        }
        /// <summary>
        /// 选择优先执行的规则   【正在使用】
        /// </summary>
        public void SelectPreferentialRules()
        {
            foreach (NewRule item in this)
            {
                // Copies the Exectued flag into Selected, discarding any earlier selection.
                if (item.Exectued)
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
        }
        /// <summary>
        /// 创建子规则集，指定管线类型  【正在使用】
        /// </summary>
        /// <param name="PipeType">管线类型</param>
        /// <returns></returns>
        public NewRuleColl SubRules(string PipeType)
        {
            NewRuleColl SubRules = new NewRuleColl();
            // The pipe definition table is read once per call, not once per rule.
            DataTable PipeTabs = MDBAccessC.GetInstance.Get_Data("select * from 管线定义表");

            foreach (NewRule SubRule in this)
            {
                // The argument is compared with the 所属大类 value looked up for each rule's own
                // PipeType, so it names a category from that column. A rule is kept when its
                // PipeType's row carries that category, even though the rule's PipeType itself
                // differs from the argument.
                if (MDBAccessC.GetFieldValue(PipeTabs, "类型='" + SubRule.PipeType + "'", "所属大类") == PipeType)
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }
        /// <summary>
        /// 创建子规则集，制定管线类型和属性类型 【正在使用】
        /// </summary>
        /// <param name="PipeType"></param>
        /// <param name="TypeValue"></param>
        /// <returns></returns>
        public NewRuleColl SubRules(string PipeType, string TypeValue)
        {
            NewRuleColl SubRules = new NewRuleColl();
            foreach (NewRule SubRule in this)
            {
                // Unlike the one-argument overload, this compares the argument directly with each
                // rule's PipeType and does not consult the definition table.
                if (SubRule.PipeType == PipeType && SubRule.TypeValue == TypeValue)
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }

       /// <summary>
        /// 生成带有RuleType的规则集合
       /// </summary>
       /// <param name="RuleType"></param>
       /// <returns></returns>
        public NewRuleColl SubRulesByRule(string RuleType)
        {
            NewRuleColl SubRules = new NewRuleColl();
       
            foreach (NewRule SubRule in this)
            {
                // Compares the whole RuleCode, not only its first character as Select does.
                if (SubRule.RuleCode == RuleType )
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }
        /// <summary>
        /// 生成带有RuleType的规则集合
        /// </summary>
        /// <param name="RuleType"></param>
        /// <returns></returns>
        public NewRuleColl SubRulesByRule(string RuleType ,string RuleType1, string RuleType2)
        {
            NewRuleColl SubRules = new NewRuleColl();

            foreach (NewRule SubRule in this)
            {
                // A rule is kept when its RuleCode equals any of the three codes; it is added once
                // even if two arguments are equal.
                if (SubRule.RuleCode == RuleType || SubRule.RuleCode == RuleType1 || SubRule.RuleCode == RuleType2)
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }
        /// <summary>
        /// 跟据管线类型得子集  【正在使用】
        /// </summary>
        /// <param name="PipeType"></param>
        /// <returns></returns>
        public NewRuleColl SubSelectedRules(string PipeType)
        {
            NewRuleColl SubRules = new NewRuleColl();

            foreach (NewRule SubRule in this)
            {
                // A rule of the right pipe type that is not selected is skipped, so the result
                // depends on an earlier selection call.
                if (SubRule.PipeType == PipeType
                    && SubRule.Selected)
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }
        /// <summary>
        /// 跟据管线类型和属性类别得子集
        /// </summary>
        /// <param name="PipeType"></param>
        /// <param name="TypeValue"></param>
        /// <returns></returns>
        public NewRuleColl SubSelectedRules(string PipeType,string TypeValue)
        {
            NewRuleColl SubRules = new NewRuleColl();

            foreach (NewRule SubRule in this)
            {
                if (SubRule.PipeType == PipeType  && SubRule.Selected
                    && SubRule.TypeValue==TypeValue)
                {
                    SubRules.Add(SubRule);
                }
            }

            return SubRules;
        }

        /// <summary>
        /// 全部不选择
        /// </summary>
        public void UnSelectAll()
        {
            foreach (NewRule item in this)
            {
                item.Selected = false;
            }
        }
        /// <summary>
        /// 索引器 【正在使用】
        /// </summary>
        public NewRule this[int Index]
        {
            // Read-only indexer; an index outside 0..Count-1 throws ArgumentOutOfRangeException
            // from the inner list.
            get { return this.InnerList[Index] as NewRule; }
        }

        /// <summary>
        /// 选择的数量
        /// </summary>
        public int SelectCount 
        {
            get 
            {
                // Recounted on every read by walking the whole list, so it always reflects the
                // current flags, at a cost proportional to Count.
                int Count = 0;

                foreach (NewRule item in this)
                {
                    if (item.Selected)
                    {
                        Count += 1;
                    }
                }

                return Count;
            }
        
        }
    }
    #endregion
}
