/*
 * Runs one configured check rule against one pipe catalog. Execute copies the catalog, rule and
 * result set into instance fields, picks a point or line table name, and dispatches on the rule
 * code to a check method that works from those fields and adds records to the result set. The
 * well-bottom checks here query the catalog's point and line tables through the shared connection:
 * the one reached by D06 reports each line end whose depth exceeds the depth of the point it
 * touches by more than 0.001, and an older variant compares depths group by group for points of
 * listed codes. Because checks share fields such as strSql, pCmd, pReader and m_FieldName, Execute
 * has to set m_Pipe, m_Rule and m_RecordSet before a check runs, and each check overwrites what
 * the previous one left there.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 规则执行
    /// </summary>
    public partial class RuleExecute
    {
        #region B09，水流方向，上下游判断

        /// <summary>
        /// 井底埋深
        /// </summary>
        private void CheckWellBottomDeep()
        {
            // Any exception, such as a bad column name or a failed query, is caught and ignored:
            // records already added stay in the result set and the method returns normally.
            try
            {
                string strHoleDeep = "井底埋深";
                string strStart_Deep = "S_Deep";
                string strEnd_Deep = "E_Deep";

                // m_FieldName comes from the rule's Fields and is used below to read a column of
                // this query, so it has to name one of the six selected columns; the message
                // labels that value as the well-bottom depth, and an unknown name makes the read
                // throw and ends the check.
                m_FieldName = m_Rule.Fields;
                // The first SELECT pairs each point with lines that start at it where S_Deep
                // exceeds the point depth by more than 0.001, the second with lines that end at it
                // where E_Deep does; UNION merges them and drops identical rows. Example: point
                // depth 2.500 against S_Deep 2.502 gives 0.002 and is reported, while S_Deep
                // 2.5008 gives 0.0008 and is not. The tables are the catalog Name followed by 管点
                // or 管线.
                strSql = "Select p." + m_Field_ExpNO + ",p." + strHoleDeep + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + strStart_Deep +
                        ",l." + strEnd_Deep + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where (l." + strStart_Deep + "- p." + strHoleDeep +
                        ")>0.001  and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + ") union  Select p." + m_Field_ExpNO + ",p." + strHoleDeep + ",l." +
                        m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + strStart_Deep + ",l." + strEnd_Deep + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name +
                        "管线 as l where (l." + strEnd_Deep + "- p." + strHoleDeep + ")>0.001 and (l." + m_Field_EPoint + " = p." + m_Field_ExpNO + ")";

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    // Each row is one offending point and line pair, so a point touching several
                    // too-deep lines yields one record per line.
                    m_ExpNO = pReader[m_Field_ExpNO].ToString();
                    m_Value = pReader[m_FieldName].ToString();
                    m_StartExpNO = pReader[m_Field_SPoint].ToString();
                    m_EndExpNO = pReader[m_Field_EPoint].ToString();

                    // A row whose point number equals the line's start number is attributed to
                    // S_Deep, otherwise to E_Deep; a line that both starts and ends at the point
                    // is therefore labelled S_Deep.
                    if (m_ExpNO == m_StartExpNO)
                        m_ErrInfo = "井底埋深：" + m_Value + " ，S_Deep大于井底埋深，管线：" + m_StartExpNO + " " + m_EndExpNO;
                    else
                        m_ErrInfo = "井底埋深：" + m_Value + " ，E_Deep大于井底埋深，管线：" + m_StartExpNO + " " + m_EndExpNO;

                    // The offending point number is passed with an empty string after it, and the
                    // catalog is labelled as its Description followed by its Code in parentheses.
                    m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_ExpNO, "", m_ErrInfo, m_Rule.HelpInfo,
                                   m_Rule.IsPoint,true);
                }

                // The reader is closed before the command is disposed; the shared connection
                // itself stays open for the next check.
                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 井底埋深（旧版本）
        /// </summary>
        private void CheckWellBottomDeepOld()
        {
            // strExpNO1 collects the code list for the IN clause, strExpNO2 the point number of
            // the group being gathered and strHoleDeepValue that point's depth; the four lists
            // hold, index for index, the start number, end number, start depth and end depth of
            // each line touching that point.
            string strExpNO1 = "";
            string strExpNO2 = "";
            string strHoleDeepValue = "";
            ArrayList HoleExpNosArray = new ArrayList();
            ArrayList HoleExpNosArray1 = new ArrayList();
            ArrayList Start_DeepArray = new ArrayList();
            ArrayList End_DeepArray = new ArrayList();
            bool IsTrue = false;

            try
            {
                // m_FieldName is overwritten with S_Code, the point column filtered by the IN
                // list, and B_Deep is the point depth in this variant.
                m_FieldName = "S_Code";
                string strHoleDeep = "B_Deep";
                string strStart_Deep = "S_Deep";
                string strEnd_Deep = "E_Deep";

                // The rule Parameter lists point codes separated by '/'. Example: "12/34" builds
                // ",12,34", Substring(1) drops the leading comma and the result is "(12,34)"; the
                // codes go into the SQL without quotes.
                string[] strPointTypes = m_Rule.Parameter.Split(new char[] {'/'});
                for (int i = 0; i < strPointTypes.Length; i++)
                {
                    strExpNO1 += "," + strPointTypes.GetValue(i).ToString();
                }

                strExpNO1 = "(" + strExpNO1.Substring(1) + ")";

                // Joins the listed points with every line that starts or ends at them and sorts by
                // point number, so all rows for one point arrive consecutively, which the grouping
                // loop below depends on.
                strSql = "Select p." + m_Field_ExpNO + ",p." + strHoleDeep + ",l." + m_Field_SPoint + ",l." + m_Field_EPoint + ",l." + strStart_Deep +
                         ",l." + strEnd_Deep + " from " + m_Pipe.Name + "管点 as p," + m_Pipe.Name + "管线 as l where p." + m_FieldName + " in " + strExpNO1 +
                         " and (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p." +
                         m_Field_ExpNO;

                pCmd = new OleDbCommand(strSql, m_PipeConn);
                pReader = pCmd.ExecuteReader();

                while (pReader.Read())
                {
                    m_StartExpNO = pReader[m_Field_ExpNO].ToString();
                    // A new point number closes the previous group: each of its lines is judged
                    // before the lists are reset. On the first row the lists are still empty, so
                    // nothing is judged.
                    if (strExpNO2 != m_StartExpNO)
                    {
                        for (int i = 0; i < HoleExpNosArray.Count; i++)
                        {
                            // The line's start depth is compared when the grouped point is its
                            // start, otherwise its end depth; a strictly greater line depth is
                            // reported, with no tolerance. Example: B_Deep 2.5 against 2.6 is
                            // reported, against 2.5 it is not. An empty or non-numeric value makes
                            // Double.Parse throw, which ends the check through the empty catch.
                            if (HoleExpNosArray[i].ToString() == strExpNO2)
                                IsTrue = Double.Parse(strHoleDeepValue) < Double.Parse(Start_DeepArray[i].ToString());
                            else
                                IsTrue = Double.Parse(strHoleDeepValue) < Double.Parse(End_DeepArray[i].ToString());

                            if (IsTrue)
                            {
                                m_ErrInfo = HoleExpNosArray[i].ToString() + "-" + HoleExpNosArray1[i].ToString() + "：大于井底埋深";
                                // The message names the line as start-end number, and this variant
                                // passes an empty help text.
                                m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", strExpNO2, "", m_ErrInfo, "", m_Rule.IsPoint,true);
                            }
                        }

                        // The current row opens the new group: its point number and depth are
                        // remembered and the lists restart with this row's line.
                        strExpNO2 = m_StartExpNO;
                        strHoleDeepValue = pReader[strHoleDeep].ToString();

                        HoleExpNosArray.Clear();
                        HoleExpNosArray1.Clear();
                        Start_DeepArray.Clear();
                        End_DeepArray.Clear();

                        HoleExpNosArray.Add(pReader[m_Field_SPoint].ToString());
                        HoleExpNosArray1.Add(pReader[m_Field_EPoint].ToString());
                        Start_DeepArray.Add(pReader[strStart_Deep].ToString());
                        End_DeepArray.Add(pReader[strEnd_Deep].ToString());
                    }
                    else
                    {
                        // Same point as before, so only this line's values are added; the point
                        // depth stays as read from the group's first row.
                        HoleExpNosArray.Add(pReader[m_Field_SPoint].ToString());
                        HoleExpNosArray1.Add(pReader[m_Field_EPoint].ToString());
                        Start_DeepArray.Add(pReader[strStart_Deep].ToString());
                        End_DeepArray.Add(pReader[strEnd_Deep].ToString());
                    }
                }

                pReader.Close();
                pReader = null;
                pCmd.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 按照指定的管点管线编码（A01、A02、A04、A05、A06、A07、A08、A09、A10、
        /// A100、A11、A12、A13、A18、A19、A20、A200、A21、A22、A23、A24、A25、
        /// B01、B02、B04、B05、B06、B07、B08、B09、B10、B11、B12、B14、B15、B16、
        /// B17、B18、B19、B20、B21、B22、B23、B24、B25、B26、B27、D01、D02、D03、
        /// D04、D05、D06、D07、D08、D09、D12、D13、D14、D15、D16）调用检查函数
        /// </summary>
        /// <param name="PipeType"></param>
        /// <param name="pPipe"></param>
        /// <param name="pRule"></param>
        /// <param name="pResultRecordSet"></param>
        public void Execute(string PipeType, PipeCatalog pPipe, Rule pRule, ref ResultRecordSet pResultRecordSet)
        {
            // These assignments are the shared state the check methods read; they happen before
            // the Exectued and Selected test, so they change even when the rule is skipped.
            // pResultRecordSet is taken by ref but only stored, so records land in the caller's
            // own object.
            m_PipeType = PipeType;
            m_Pipe = pPipe;
            m_Rule = pRule;
            m_RecordSet = pResultRecordSet;

            // Both flags must be true for any check to run; otherwise the method returns with only
            // the fields updated.
            if (pRule.Exectued && pRule.Selected)
            {
                // The table name is the catalog Code plus POINT or LINE depending on whether the
                // rule targets points, e.g. Code JS gives JSPOINT.
                if (pRule.IsPoint)
                    m_TableName = pPipe.Code + "POINT";
                else
                    m_TableName = pPipe.Code + "LINE";

                // Dispatch is by exact, case-sensitive match on RuleCode; a code with no case
                // label runs no check and adds no records.
                switch (m_Rule.RuleCode)
                {
                    case "A01":
                        // 判断任何字符是否出现过一次
                        CheckExclusive();
                        break;

                    case "A02":
                        // 判断指定字符串是否存在
                        CheckEqual();
                        break;

                    case "A04":
                        // 判断有限制取值的地方是否有其他值
                        CheckMoreValue();
                        break;

                    // A05 further splits on the rule Type: Simple and Condition call different
                    // checks, and any other Type leaves A05 doing nothing.
                    case "A05":
                        // 字段取值是否在指定范围内
                        if (m_Rule.Type == RuleExecuteType.Simple)
                            CheckInValues();
                        else if (m_Rule.Type == RuleExecuteType.Condition)
                            CheckConditionInValues();
                        break;

                    case "A06":
                        // 查某个字段的值在代码表中不存在的数据
                        CheckInCodeTable();
                        break;

                    case "A07":
                        // 判断数值范围是否正确
                        CheckRangeFromTo();
                        break;

                    case "A08":
                        // 判断数值是否在某个范围内
                        CheckRangeInValueTable();
                        break;

                    case "A09":
                        // 字段是否不为空
                        CheckNotNull();
                        break;

                    case "A10":
                        // 字段是否为空
                        CheckIsNull();
                        break;

                    case "A100":
                        // 字段是否为空可以为数值类型
                        CheckIsNullNumber();
                        break;

                    case "A11":
                        // 字段为空或者取值在代码表中
                        CheckNullOrInCodeTable();
                        break;

                    case "A12":
                        // 判断字段格式
                        CheckFormat();
                        break;

                    case "A13":
                        // 格式符合另外一个字段的规格
                        CheckFieldRelateFormat();
                        break;

                    case "A18":
                        // 检查当字段为某个字符时本字段应为空
                        CheckCableCountByUseage();
                        break;

                    case "A19":
                        // 检查某字段值为某个字符时本字段的应符合指定格式
                        CheckPressByUseage();
                        break;

                    case "A20":
                        // 检查当特定字符存在时本字段应为空
                        CheckAnotherNullWhenConditionDefined();
                        break;

                    case "A21":
                        // 检查当特定字符存在时本字段应为符合指定取值范围
                        CheckAnotherValuesWhenConditionDefined();
                        break;

                    case "A22":
                        // 检查当多个条件同时成立时本字段值应不存在特定字符
                        CheckForbidenValueWhenMultiConditionDefined();
                        break;

                    case "A23":
                        // 当多个条件中至少有一个成立时本字段应属于指定范围
                        CheckOtherValuesWhenConditionDefined();
                        break;

                    case "A24":
                        // 当条件成立时检查字段不允许为空
                        Checkfieldvalueotherisnotempty();
                        break;

                    case "A25":
                        // 当条件成立时检查字段不允许等于空
                        Checkfieldvalueothernotnull();
                        break;

                    case "A200":
                        // A200类函数针对于数值类型
                        CheckAnotherNumbricNullWhenConditionDefined();
                        break;

                    case "B01":
                        // 判断点号，起始管段点号， 终止管段点号是否唯一
                        CheckPipeSegmentExclusive();
                        break;

                    case "B02":
                        // 判断探测点号，起始探测点， 终止探测点是否唯一
                        CheckExplorePointExclusive();
                        break;

                    case "B04":
                        // 检查两个不同要素图层中的同名属性字段（管线的起止点号和管点的编号）的取值是否一致
                        CheckExclusiveByAnotherField();
                        break;

                    case "B05":
                        // 检查对应两个字段属性，当Field1为FeildValue1时，检查Field2是否为FeildValue2
                        CheckCorrespondWithAnotherField();
                        break;

                    case "B06":
                        // 探测点号在外部图形中是否存在
                        CheckDifference();
                        break;

                    case "B07":
                        // 管线长度要素实际计算长度要与属性长度误差小于0.01米
                        CheckPipeSegmentLength();
                        break;

                    case "B08":
                        // 判断同类管线相邻管点的高程差是否合理
                        CheckFieldValueCompare();
                        break;

                    case "B09":
                        // 管线流向于管点连接属性判断
                        CheckDraingeDirectionBetweenTwoPoints();
                        break;

                    case "B10":
                        CheckFieldValueCompareOthersSum();
                        break;

                    case "B11":
                        // 检查两个不同要素图层中的同名属性字段（管线的起止点号和管点的编号）的取值是否一致
                        // 管点号为字符型

                        CheckCorrespondWithAnotherFieldofchar();
                        break;

                    case "B12":
                        //当字段在另外一个字段中时
                        Checkfieldinanotherfield();
                        break;

                    case "B14":
                        Checkfieldvalueanothercondition();
                        break;

                    case "B16":
                        //不为空字段是否为空
                        Checkfieldvalueotherisempty();
                        break;

                    case "B17":
                        //其他字段取值等于字段a时本字段取值应为
                        Checkfieldvalueotherfieldvalue();
                        break;

                    case "B18":
                        //其他字段取值为空时本字段取值应为空
                        Checkfieldvalueotherfieldnull();
                        break;

                    case "B19":
                        //其他字段取值不为空时本字段取值应不为空
                        Checkfieldvalueotherfieldnotnull();
                        break;

                    case "B20":
                        //字段B值存在时，效验字段A不能为空
                        Checkfieldnotnullandnull();
                        break;

                    case "B21":
                        //当字段取值为Y时，另一字段应为空
                        Checkfieldvalueotherfieldcondition();
                        break;

                    case "B22":
                        //当点类要素和线要素的某字段取值相同时，计算点或线的个数是否大于及小于设定差异
                        Checkfieldinvaluelinecount();
                        break;

                    case "B23":
                        //当其他字段取值范围为何值时，当前字段应在某值范围内
                        Checkfieldinvalueotherfieldrange();
                        break;

                    case "B24":
                        //当其他字段取值范围包含某值时，当前字段应在某值范围内
                        Checkfieldinvalueotherfieldinrange();
                        break;

                    case "B25":
                        //当点类要素和点线要素的某字段取值相同时，计算点或线的个数是否大于及小于设定差异
                        Checkfieldinvaluelinecount_a();
                        break;

                    case "B26":
                        //要素图层的要素编码、要素分类、要素名称是否正确
                        Checkfeaturecode();
                        break;

                    // B15 sits after B26, but case order has no effect since only the label equal
                    // to RuleCode runs.
                    case "B15":
                        // 不同点号是否一样
                        Checkfieldvaluediff();
                        break;

                    case "B27":
                        // 判断某个字段不等于某值，则另一个字段 应该等于某值
                        Checkfieldinvalueanotherfieldvalue();
                        break;

                    case "D01":
                        CheckFeaturePointPipes();
                        break;

                    case "D02":
                        CheckValuesInAnotherTable();
                        break;

                    case "D03":
                        CheckFeatureChange();
                        break;

                    case "D04":
                        // 判断管点、管线（压力管线、电线电缆、通讯线缆、工业管线、综合管线）中有隐蔽属性的字段是否存在于地物点表中
                        CheckHiddenDirectPiontProperties();
                        break;

                    case "D05":
                        // 判断管点、管线（电线电缆、通讯线缆、工业管线、综合管线、自流管线等非压力管线）包含的管线点号是否不间断（D05，Y；D05，N）
                        CheckNonBreakPointPipes();
                        break;

                    // D06 runs the tolerance-based well-bottom check defined above, not the
                    // grouped variant.
                    case "D06":
                        // 井底埋深的检查
                        CheckWellBottomDeep();
                        break;

                    case "D07":
                        // 判断多分支的管线的中心深度是否一致
                        CheckMultiBranchCenterDeepConsistent();
                        break;

                    case "D08":
                        // 施测物探点表起止点号不能有断点
                        CheckHoleInDS();
                        break;

                    case "D09":
                        // 要素管种物探点表
                        CheckTypeInPipeID();
                        break;

                    case "D12":
                        // 路面高程
                        CheckPointBottomDeep();
                        break;

                    case "D13":
                        // 给水管线管点与管线中心高程值变化
                        CheckFeatureDeepChange();
                        break;

                    case "D14":
                        // 雨水
                        CheckValuesChangeByanotherValue();
                        break;

                    case "D15":
                        CheckDeepZeroByOtherValues();
                        break;

                    case "D16":
                        CheckPlumbPipe();
                        break;
                }
            }
        }

        #endregion
    }
}
