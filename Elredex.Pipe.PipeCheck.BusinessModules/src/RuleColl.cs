/*
 * Holds check rules loaded from the system database's rule table, with ways to mark rules as
 * selected and to take out subsets by pipe type, point or line kind, and selection. Fill turns
 * each valid row into one Rule for each pipe type named in that row. The Select methods and
 * SelectPreferentialRules set Selected on every rule, selecting the matches and clearing the rest,
 * while SelectAll and UnSelectAll set it the same for all. The SubRules and SubSelectedRules
 * methods build new collections holding the same Rule objects, so a change to Selected made
 * through a subset also shows in the full collection.
 */
using System;
using System.Collections.Generic;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    #region   Class RuleColl -- 规则集合
        /// <summary>
        /// Class RuleColl -- 规则集合
        /// </summary>
        [Serializable]
        public class RuleColl : System.Collections.CollectionBase
        {
		    /// <summary>
            /// 添加规则
            /// </summary>
            /// <param name="Item">规则对象</param>
            public void Add(Rule Item) 
            {
                // Stores the reference as given; neither null nor duplicates are rejected.
                this.InnerList.Add(Item);
            }

            /// <summary>
            /// 填充数据对象
            /// </summary>
            /// <param name="Conn"></param>
            public void Fill(OleDbConnection Conn)
            {
                Rule aRule = null;
                char[] sepCode = new char[] { '/' };
				
                // Only rows whose 有效性 column is True are read, so inactive rules never enter the
                // collection.
                string strSql = "Select * from 检查规则表 where 有效性 = True";
                OleDbCommand cmd = new OleDbCommand(strSql, Conn);
                OleDbDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    //一个规则可以检查多类管线
                    string[] strPipeTypes = dataReader["管线类型"].ToString().Split(sepCode);
                    for (int i = 0; i < strPipeTypes.Length; i++)
                    {
                        aRule = new Rule();
                        // 编号 and 类型 must parse as integers and 点类型 and 有效性 as booleans, otherwise
                        // FormatException stops Fill partway through. The parsed 类型 is cast to
                        // RuleExecuteType without a range check.
                        aRule.SetValues(int.Parse(dataReader["编号"].ToString()), strPipeTypes.GetValue(i).ToString(), dataReader["字段"].ToString(), dataReader["规则代码"].ToString(),
                            dataReader["参数"].ToString(), dataReader["参数描述"].ToString(), dataReader["关联规则"].ToString(), (RuleExecuteType)int.Parse(dataReader["类型"].ToString()),
                            bool.Parse(dataReader["点类型"].ToString()), bool.Parse(dataReader["有效性"].ToString()), dataReader["帮助信息"].ToString(), dataReader["描述"].ToString());
                        this.Add(aRule);
                    }
                }
                    
                // The reader is closed before the command is disposed; the connection itself is
                // left open for the caller.
                dataReader.Close();
                dataReader = null;
                cmd.Dispose();
            }

            /// <summary>
            /// 选中指定管线类型，规则大类(大写)，规则类型(系统中定义了3种类型)的规则
            /// 其他的设为非选中
            /// </summary>
            /// <param name="PipeType"></param>
            /// <param name="RuleBigCode"></param>
            /// <param name="Type"></param>
            public void Select(string PipeType, string RuleBigCode, RuleExecuteType Type)
            {
                // Every rule is visited: matches are selected and all others deselected, so
                // earlier selections are replaced rather than added to.
                foreach (Rule aRule in this)
                {
                    // The rule code is matched on its first character only, case-sensitively. For
                    // example, RuleBigCode "A" matches "A01" and "A2" but not "a01". An empty
                    // RuleCode makes Substring throw.
                    if (aRule.PipeType == PipeType && aRule.RuleCode.Substring(0, 1) == RuleBigCode && aRule.Type == Type)
                    {
                        aRule.Selected = true;
                    }
                    else
                    {
                        aRule.Selected = false;
                    }
                }
            }
            /// <summary>
            /// 选中指定管线类型，是否点类型，规则大类(大写)，规则类型(系统中定义了3种类型)的规则
            /// 其他的设为非选中
            /// </summary>
            /// <param name="PipeType"></param>
            /// <param name="IsPoint"></param>
            /// <param name="RuleBigCode"></param>
            /// <param name="Type"></param>
            public void Select(string PipeType,bool IsPoint, string RuleBigCode, RuleExecuteType Type)
            {
                foreach (Rule aRule in this)
                {
                    // Same test as the three-criteria overload, with the point or line kind added
                    // as a fourth condition.
                    if (aRule.PipeType == PipeType && aRule.IsPoint == IsPoint && aRule.RuleCode.Substring(0, 1) == RuleBigCode && aRule.Type == Type)
                    {
                        aRule.Selected = true;
                    }
                    else
                    {
                        aRule.Selected = false;
                    }
                }
            }

            /// <summary>
            /// 全部选中
            /// </summary>
            public void SelectAll()
            {
                foreach (Rule aRule in this)
                {
                        aRule.Selected = true;
                }
            }

            /// <summary>
            /// 选择优先检查项目
            /// </summary>
            public void SelectPreferentialRules()
            {
                foreach (Rule aRule in this)
                {
                    // Rules are picked by their Exectued flag; every other rule is deselected.
                    if (aRule.Exectued)
                    {
                        aRule.Selected = true;
                    }
                    else
                    {
                        aRule.Selected = false;
                    }
                }
            }
            /// <summary>
            /// 返回符合条件的子集
            /// </summary>
            /// <param name="IsPoint"></param>
            /// <returns></returns>
            public RuleColl SubRules(bool IsPoint)
            {
                // The new collection shares the Rule objects with this one, so it is a filtered
                // view, not a copy of the rules.
                RuleColl aColl = new RuleColl();
                foreach (Rule aRule in this)
                {
                    if (aRule.IsPoint == IsPoint)
                    {
                        aColl.Add(aRule);
                    }
                }
                return aColl;
            }

            /// <summary>
            /// 返回符合条件的子集 
            /// </summary>
            /// <param name="PipeType"></param>
            /// <returns></returns>
            public RuleColl SubRules(string PipeType)
            {
                RuleColl aColl = new RuleColl();
                foreach (Rule aRule in this)
                {
                    if (aRule.PipeType == PipeType)
                    {
                        aColl.Add(aRule);
                    }
                }
                return aColl;
            }
            /// <summary>
            /// 返回符合条件的子集
            /// </summary>
            /// <param name="PipeType"></param>
            /// <param name="IsPoint"></param>
            /// <returns></returns>
            public RuleColl SubRules(string PipeType, bool IsPoint)
            {
                RuleColl aColl = new RuleColl();
                foreach (Rule aRule in this)
                {
                    if (aRule.PipeType == PipeType && aRule.IsPoint == IsPoint)
                    {
                        aColl.Add(aRule);
                    }
                }
                return aColl;
            }

            /// <summary>
            ///  返回符合条件的子集
            /// </summary>
            /// <param name="PipeType"></param>
            /// <returns></returns>
            public RuleColl SubSelectedRules(string PipeType)
            {
                // The checker uses this to skip a pipe type that has nothing selected.
                RuleColl aColl = new RuleColl();
                foreach (Rule aRule in this)
                {
                    if (aRule.PipeType == PipeType && aRule.Selected)
                    {
                        aColl.Add(aRule);
                    }
                }
                return aColl;
            }
            /// <summary>
            ///  返回符合条件的子集
            /// </summary>
            /// <param name="PipeType"></param>
            /// <param name="IsPoint"></param>
            /// <returns></returns>
            public RuleColl SubSelectedRules(string PipeType, bool IsPoint)
            {
                RuleColl aColl = new RuleColl();
                foreach (Rule aRule in this)
                {
                    // Like the one-argument overload, this filter tests Selected, so it returns
                    // only the selected rules of the type and point kind.
                    if (aRule.PipeType == PipeType && aRule.IsPoint == IsPoint && aRule.Selected)
                    {
                        aColl.Add(aRule);
                    }
                }
                return aColl;
            }

            /// <summary>
            /// 全部不选中
            /// </summary>
            public void UnSelectAll()
            {
                foreach (Rule aRule in this)
                {
                        aRule.Selected = false;
                }
            }

            /// <summary>
            /// 索引器
            /// </summary>
            public Rule this[int Index]
            {
                // Index must lie in 0..Count-1; List throws ArgumentOutOfRangeException otherwise.
                get { return (Rule)this.List[Index]; }
            }

            /// <summary>
            /// 选中规则数
            /// </summary>
            public int SelectCount
            {
                get
                {
                    // Counted on every read by a full pass over the rules; nothing is cached.
                    int count = 0;
                    foreach (Rule aRule in this)
                    {
                        if (aRule.Selected)
                        {
                            count++;
                        }
                    }
                    return count;
                }
            }

        }
        #endregion
}
