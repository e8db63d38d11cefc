/*
 * Dispatches a single rule to the check method chosen by its RuleCode. Execute first copies the
 * table name, the pipe catalog and its Type, the rule and the result set into instance fields. The
 * check methods take no arguments, so whatever they work on comes from instance state such as
 * these fields, and the assignments must come before the switch. A rule runs only when both
 * Exectued and Selected are true. An unknown code does nothing and raises no error.
 */
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class NewRuleExecute
    {
        /// <summary>
        /// 执行一条规则：TableName为要检查的表（管点、管线、辅助点、辅助线、注记表），按规则代号调用检查方法
        /// </summary>
        public void Execute(string TableName, PipeCatalog pPipe, NewRule pRule, ref NewResultRecordSet pResultRecordSet)
        {
            // These fields stay set after the call, so one instance carries the last rule's inputs
            // until the next Execute overwrites them.
            m_TableName = TableName;
            // A null pPipe throws here, before the rule is examined.
            m_PipeType = pPipe.Type;
            m_Pipe = pPipe;
            m_Rule = pRule;
            m_RecordSet = pResultRecordSet;

            // Both flags must be true: a rule that is selected but has Exectued false is skipped,
            // and so is the reverse. The fields above are assigned either way.
            if (pRule.Exectued && pRule.Selected)
            {
                // Codes must match a case exactly and case-sensitively; a null RuleCode matches
                // none without throwing. There is no default branch, so codes with no case, such
                // as A03, A14 to A17, B03 or B13, are passed over with no result and no error.
                switch (m_Rule.RuleCode)
                {
                    // Case order has no effect: C# allows each label only once, so a new code
                    // needs one new case placed anywhere.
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
                    // Only the Simple and Condition types run a check; an A05 rule of any other
                    // type does nothing.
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
                    // A100 is a separate code and is not caught by A10, since whole strings are
                    // compared, not prefixes.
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
                    // A20 and A26 share one method, which can tell them apart only by reading
                    // m_Rule.RuleCode.
                    case "A20":
                    case "A26":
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
                    // A200 likewise differs from A20 and runs its own method.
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
                        // 检查两个不同要素图层中的同名属性字段的取值是否一致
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
                        // 管线长度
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
                    case "B15":
                        // 不同点号是否一样
                        Checkfieldvaluediff();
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
                    // B22 and B25 go to two methods whose names differ only by the _a suffix.
                    case "B22":
                        Checkfieldinvaluelinecount();
                        break;
                    case "B23":
                        Checkfieldinvalueotherfieldrange();
                        break;
                    case "B24":
                        Checkfieldinvalueotherfieldinrange();
                        break;
                    case "B25":
                        Checkfieldinvaluelinecount_a();
                        break;
                    case "B26":
                        //要素图层的要素编码、要素分类、要素名称是否正确
                        Checkfeaturecode();
                        break;
                    case "B27":
                        // 判断某个字段不等于某值，则另一个字段 应该等于某值
                        Checkfieldinvalueanotherfieldvalue();
                        break;
                    case "B41":
                        // 坐标范围检查
                        Check_B41();
                        break;
                    // The D codes run from D01 to D16 with D10 and D11 absent, so rules with those
                    // two codes do nothing.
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
                        CheckHiddenDirectPiontProperties();
                        break;
                    case "D05":
                        CheckNonBreakPointPipes();
                        break;
                    case "D06":
                        // 井底埋深的检查
                        CheckWellBottomDeep();
                        break;
                    case "D07":
                        // 判断多分支的管线的中心深度是否一致
                        CheckMultiBranchCenterDeepConsistent();
                        break;
                    case "D08":
                        CheckHoleInDS();
                        break;
                    case "D09":
                        CheckTypeInPipeID();
                        break;
                    case "D12":
                        CheckPointBottomDeep();
                        break;
                    case "D13":
                        CheckFeatureDeepChange();
                        break;
                    case "D14":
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
    }
}
