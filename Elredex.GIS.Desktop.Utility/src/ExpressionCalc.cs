/*
 * Evaluates text expressions that use arithmetic, string joining and a fixed set of VB-style
 * functions, optionally after putting an ArcGIS feature's field values into the text.
 * CalculateExpression drives the pipeline. It masks escaped quotes, and SplitExpressionToPart then
 * tokenizes and validates the text. ConvertToRpn reorders the tokens into space-separated reverse
 * Polish notation using an operator stack ranked by m_operationDict. CalculateRpn replays that
 * notation on a value stack and calls GetResult for each operator or function. m_operationDict is
 * shared by every stage, so an entry added through AddOperationPRI affects tokenizing, ordering
 * and operand counts together. Parsing and evaluation failures are not thrown: the public method
 * returns null and keeps the exception in the Exception property until the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Collections;
using System.Security;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// 表达式计算类（将指定表达式求值。支持括号改变计算优先级，支持规定的运算符和内置函数；支持文本型和数值型，支持字符串和数字连接）。
    /// 1 #：empty value
    /// 2 (：left bracket
    /// 3 ,：function parameter splitter
    /// 4 +：addition sign
    /// 5 -：subtraction sign
    /// 6 &：string appending sign
    /// 7 *：multiplication sign
    /// 8 /：division sign
    /// 9 %：divisor sign
    /// 10 ^：exponentiation sign
    /// 11 )：right bracket
    /// 12 ABS(number)：the absolute value of a specified number
    /// 13 ATN(number)：the arctangent of a specified number
    /// 14 COS(number)：the cosine of a specified number (angle)
    /// 15 EXP(number)：e raised to a power
    /// 16 FIX(number)：the Integer portion of a number
    /// 17 INT(number)：the Integer portion of a number
    /// 18 LOG(number)：the natural logarithm of a specified number
    /// 19 SIN(number)：the sine of a specified number (angle)
    /// 20 SQR(number)：the square root of a specified number
    /// 21 TAN(number)：the tangent of a specified number (angle)
    /// 22 ASC(string)：the ASCII code of string's first character
    /// 23 CHR(charcode)：string which is related to the numbr of charcode
    /// 24 FORMAT(expression[，format[，firstdayofweek[，firstweekofyear]]])：expression converted into a string expression using a specified format
    /// 25 INSTR([start，]string1，string2[，compare])：the position of substring in the specified string,searching from start
    /// 26 LCASE(string)：a string that has been converted to lower case
    /// 27 LEFT(string，length)：a string taken out from the left of the specfied string
    /// 28 LEN(string)：the number of characters in the specified string
    /// 29 LTRIM(string)：the specified string without leading spaces
    /// 30 MID(string，start[，length])：a string taken out from the middle of the specified string
    /// 31 QBCOLOR(color)：a color
    /// 32 RIGHT(string，length)：a string taken out from the right of the specified string
    /// 33 RTRIM(string)：the specified string without trialing spaces
    /// 34 SPACE(number)：a string which is composed of number space(s)
    /// 35 STRCONV(string，conversion[，LCID])：a converted string
    /// 36 STRING(number，character)：a string containing the repeating character of specified length
    /// 37 TRIM(string)：the specified string without leading and trialing spaces
    /// 38 UCASE(string)：：a string that has been converted to upper case
    /// 39 DATE()：the current date
    /// 40 DATEADD(interval，number，date)：a date to which a specified time interval has been added
    /// 41 DATEDIFF(interval，date1，date2[，firstdayofweek[，firstweekofyear]])：the number of intervals between two dates
    /// 42 DATEPART(interval，date[，firstdayofweek[，firstweekofyear]])：the specified part of a given date
    /// 43 NOW：the current date and time
    /// 44 DATESERIAL(year，month，day)：the date for the specified year，month，and day
    /// 45 DAY(date)：the day of the month (a whole number between 1 and 31)，for the specified date
    /// 46 HEX(number)：the hexadecimal value of a specified number
    /// 47 HOUR(date)：the hour of the day (a whole number between 0 and 23)，for the specified date
    /// 48 ISDATE(expression)：a Boolean value that indicates whether the evaluated expression can be converted to a date
    /// 49 ISEMPTY(expression)：a Boolean value indicating whether the supplied variable has been initialized
    /// 50 ISNULL(expression)：a Boolean value that indicates whether the evaluated expression contains any valid data
    /// 51 ISNUMERIC(expression)：a Boolean value that indicates whether the evaluated expression is a valid number
    /// 52 MINUTE(date)：the minute of the hour (a whole number between 0 and 59)，for the specified date	 
    /// 53 MONTH(date)：the month of the year (a whole number between 1 and 12)，for the specified date
    /// 54 OCT(number)：the octal value of a specified number
    /// 55 REPLACE(expression，find，replace[，start[，count[，compare]]])：a string in which a specified substring has been replaced with another substring a specified number of times
    /// 56 RGB(red，green，blue)：a whole number representing an OLE color value
    /// 57 RND([number])：a random number
    /// 58 ROUND(number[，numdecimalplaces])：a number rounded to specified number of decimal places
    /// 59 SECOND(date)：the second of the minute (a whole number between 0 and 59)，for the specified date	 
    /// 60 SGN(number)：a number indicating the sign of a specified number 
    /// 61 STRCOMP(string1，string2[，compare])：the result of a string comparison 
    /// 62 TIME：the current time of the system
    /// 63 TIMESERIAL(hour，minute，second)：the time for a specific hour，minute，and second
    /// 64 YEAR(date)：the year (a whole number)，for the specified date	
    /// </summary>
    public class ExpressionCalc
    {
        /// <summary>
        /// Bottom-of-stack sentinel for ConvertToRpn. Its rank of -2 is below every other entry, so
        /// no incoming operator ever pops it and Peek always has something to read.
        /// </summary>
        const string m_beginTag = "\0";
        /// <summary>
        /// End marker appended to each expression. Its rank of -1 is below every operator, so when
        /// it arrives it flushes every pending operator above the sentinel into the output and is
        /// then pushed itself, never emitted.
        /// </summary>
        const string m_endTag = "#";
        /// <summary>
        /// Stands in for spaces inside quoted literals, so the space-separated token and RPN
        /// strings don't break a literal apart. CalculateRpn turns it back into a space in the
        /// final result.
        /// </summary>
        const string m_blankTag = "@nbsp;";
        /// <summary>
        /// Stands in for an escaped quote (backslash plus quote), so the quote-toggling tokenizer
        /// doesn't take it as the end of a literal. It becomes a plain quote only in the final
        /// result, after all other quotes have been stripped.
        /// </summary>
        const string m_quotTag = "@quot;";

        /// <summary>
        /// Keyed by upper-case tag. Every token found here is treated as an operator or function by
        /// all three stages, and anything else must be a number or a quoted literal.
        /// </summary>
        Dictionary<string, OperatingInfo> m_operationDict;//存储运算符、运算优先级
        /// <summary>
        /// The tokenizer tests single characters against this list, so only one-character entries
        /// split the text into tokens. Function names are recognized later as whole tokens instead.
        /// </summary>
        List<string> m_simpleOperationList;//存储基本运算符，空格容易表达式内容分隔
        /// <summary>
        /// Copy of the last RPN with blank placeholders turned back into spaces, exposed through
        /// GetCurrentRpn. It is cleared at the start of each calculation and stays empty if
        /// conversion fails early.
        /// </summary>
        string m_currentRpn;//根据表达式计算的逆波兰式

        /// <summary>
        /// Holds the exception caught by the last CalculateExpression call, or null if that call
        /// succeeded. It is reset at the start of every call.
        /// </summary>
        Exception m_exception;

        /// <summary>
        /// 获取执行计算时的内部异常
        /// </summary>
        public Exception Exception
        {
            get { return m_exception; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExpressionCalc()
        {
            m_operationDict = new Dictionary<string, OperatingInfo>();
            m_simpleOperationList = new List<string>();

            // The second number is the rank compared during conversion, and the third is the count
            // of values CalculateRpn pops for the tag. "(" and "," pop nothing. Ranks rise from
            // the sentinels through "(" and "," to the binary operators, so "^" binds tighter than
            // "*", which binds tighter than "+".
            m_operationDict.Add(m_beginTag, new OperatingInfo(m_beginTag, -2, 0));
            m_simpleOperationList.Add(m_beginTag);
            m_operationDict.Add(m_endTag, new OperatingInfo(m_beginTag, -1, 0));
            m_simpleOperationList.Add(m_endTag);
            m_operationDict.Add("(", new OperatingInfo("(", 0, 0));
            m_simpleOperationList.Add("(");
            m_operationDict.Add(",", new OperatingInfo(",", 1, 0));
            m_simpleOperationList.Add(",");
            m_operationDict.Add("+", new OperatingInfo("+", 2, 2));
            m_simpleOperationList.Add("+");
            m_operationDict.Add("-", new OperatingInfo("-", 2, 2));
            m_simpleOperationList.Add("-");
            m_operationDict.Add("&", new OperatingInfo("&", 2, 2));
            m_simpleOperationList.Add("&");
            m_operationDict.Add("*", new OperatingInfo("*", 3, 2));
            m_simpleOperationList.Add("*");
            m_operationDict.Add("/", new OperatingInfo("/", 3, 2));
            m_simpleOperationList.Add("/");
            m_operationDict.Add("%", new OperatingInfo("%", 3, 2));
            m_simpleOperationList.Add("%");
            m_operationDict.Add("^", new OperatingInfo("^", 4, 2));
            m_simpleOperationList.Add("^");
            m_operationDict.Add(")", new OperatingInfo(")", 5, 0));
            m_simpleOperationList.Add(")");

            // Functions sit on the conversion stack as "NAME(" and rank like "(", so their own
            // rank of 1 plays no part in ordering. Each call pops exactly the registered count, so
            // a call must pass that many arguments; MID, for instance, needs all three.
            m_operationDict.Add("ABS", new OperatingInfo("ABS", 1, 1, true));
            m_operationDict.Add("ATN", new OperatingInfo("ATN", 1, 1, true));
            m_operationDict.Add("COS", new OperatingInfo("COS", 1, 1, true));
            m_operationDict.Add("EXP", new OperatingInfo("EXP", 1, 1, true));
            m_operationDict.Add("FIX", new OperatingInfo("FIX", 1, 1, true));
            m_operationDict.Add("INT", new OperatingInfo("INT", 1, 1, true));
            m_operationDict.Add("LOG", new OperatingInfo("LOG", 1, 1, true));
            m_operationDict.Add("SIN", new OperatingInfo("SIN", 1, 1, true));
            m_operationDict.Add("SQR", new OperatingInfo("SQR", 1, 1, true));
            m_operationDict.Add("TAN", new OperatingInfo("TAN", 1, 1, true));

            m_operationDict.Add("ASC", new OperatingInfo("ASC", 1, 1, true));
            m_operationDict.Add("CHR", new OperatingInfo("CHR", 1, 1, true));
            m_operationDict.Add("FORMAT", new OperatingInfo("FORMAT", 1, 2, true));
            m_operationDict.Add("INSTR", new OperatingInfo("INSTR", 1, 2, true));
            m_operationDict.Add("LCASE", new OperatingInfo("LCASE", 1, 1, true));
            m_operationDict.Add("LEFT", new OperatingInfo("LEFT", 1, 2, true));
            m_operationDict.Add("LEN", new OperatingInfo("LEN", 1, 1, true));
            m_operationDict.Add("LTRIM", new OperatingInfo("LTRIM", 1, 1, true));
            m_operationDict.Add("MID", new OperatingInfo("MID", 1, 3, true));
            m_operationDict.Add("QBCOLOR", new OperatingInfo("QBCOLOR", 1, 1, true));
            m_operationDict.Add("RIGHT", new OperatingInfo("RIGHT", 1, 2, true));
            m_operationDict.Add("RTRIM", new OperatingInfo("RTRIM", 1, 1, true));
            m_operationDict.Add("SPACE", new OperatingInfo("SPACE", 1, 1, true));
            m_operationDict.Add("STRCONV", new OperatingInfo("STRCONV", 1, 2, true));
            m_operationDict.Add("STRING", new OperatingInfo("STRING", 1, 2, true));
            m_operationDict.Add("TRIM", new OperatingInfo("TRIM", 1, 1, true));
            m_operationDict.Add("UCASE", new OperatingInfo("UCASE", 1, 1, true));

            // DATE, NOW and TIME pop nothing but must still be written with brackets, as in NOW().
            // The tokenizer always skips the piece after a function name, taking it to be the
            // opening bracket.
            m_operationDict.Add("DATE", new OperatingInfo("DATE", 1, 0, true));
            m_operationDict.Add("DATEADD", new OperatingInfo("DATEADD", 1, 3, true));
            m_operationDict.Add("DATEDIFF", new OperatingInfo("DATEDIFF", 1, 3, true));
            m_operationDict.Add("DATEPART", new OperatingInfo("DATEPART", 1, 2, true));
            m_operationDict.Add("NOW", new OperatingInfo("NOW", 1, 0, true));
            m_operationDict.Add("DATESERIAL", new OperatingInfo("DATESERIAL", 1, 3, true));
            m_operationDict.Add("DAY", new OperatingInfo("DAY", 1, 1, true));
            m_operationDict.Add("HEX", new OperatingInfo("HEX", 1, 1, true));
            m_operationDict.Add("HOUR", new OperatingInfo("HOUR", 1, 1, true));
            m_operationDict.Add("ISDATE", new OperatingInfo("ISDATE", 1, 1, true));
            m_operationDict.Add("ISEMPTY", new OperatingInfo("ISEMPTY", 1, 1, true));
            m_operationDict.Add("ISNULL", new OperatingInfo("ISNULL", 1, 1, true));
            m_operationDict.Add("ISNUMERIC", new OperatingInfo("ISNUMERIC", 1, 1, true));
            m_operationDict.Add("MINUTE", new OperatingInfo("MINUTE", 1, 1, true));
            m_operationDict.Add("MONTH", new OperatingInfo("MONTH", 1, 1, true));
            m_operationDict.Add("OCT", new OperatingInfo("OCT", 1, 1, true));
            m_operationDict.Add("REPLACE", new OperatingInfo("REPLACE", 1, 3, true));
            m_operationDict.Add("RGB", new OperatingInfo("RGB", 1, 3, true));
            m_operationDict.Add("RND", new OperatingInfo("RND", 1, 1, true));
            m_operationDict.Add("ROUND", new OperatingInfo("ROUND", 1, 2, true));
            m_operationDict.Add("SECOND", new OperatingInfo("SECOND", 1, 1, true));
            m_operationDict.Add("SGN", new OperatingInfo("SGN", 1, 1, true));
            m_operationDict.Add("STRCOMP", new OperatingInfo("STRCOMP", 1, 2, true));
            m_operationDict.Add("TIME", new OperatingInfo("TIME", 1, 0, true));
            m_operationDict.Add("TIMESERIAL", new OperatingInfo("TIMESERIAL", 1, 3, true));
            m_operationDict.Add("YEAR", new OperatingInfo("YEAR", 1, 1, true));
        }

        /// <summary>
        /// 添加新的运算符或函数
        /// </summary>
        /// <param name="operatingInfo">运算符的相关信息</param>
        public void AddOperationPRI(OperatingInfo operatingInfo)
        {
            // The key is trimmed and uppercased because the tokenizer uppercases all text outside
            // quotes before looking tokens up.
            string tag = operatingInfo.Tag.ToUpper().Trim();
            // A tag that is already registered keeps its first definition, and the new
            // OperatingInfo is ignored for the dictionary.
            if (!m_operationDict.ContainsKey(tag))
                m_operationDict.Add(tag, operatingInfo);
            // Non-function tags become splitting characters, but only a one-character tag can ever
            // match, since the tokenizer compares single characters.
            if (!m_simpleOperationList.Contains(tag) && !operatingInfo.IsFunction)
                m_simpleOperationList.Add(tag);
        }

        /// <summary>
        /// 根据指定的计算表达式执行计算
        /// </summary>
        /// <param name="expression">表达式字符串</param>
        /// <returns>表达式计算结果</returns>
        public object CalculateExpression(string expression)
        {
            // Both fields are reset first, so Exception and GetCurrentRpn describe only this call.
            m_exception = null;
            m_currentRpn = "";
            try
            {
                // The word null, in any case and with surrounding spaces, yields null without
                // parsing. A null expression skips this test and makes Replace throw, so it also
                // ends in null with Exception set.
                if (expression != null && expression.ToLower().Trim() == "null")
                    return null;

                // Masking must come before tokenizing, because SplitExpressionToPart toggles
                // literal mode at every quote character.
                expression = expression.Replace("\\\"", m_quotTag);//将转义的双引号替换为非普通字符
                string rpnString = ConvertToRpn(expression);//得到逆波兰式
                return CalculateRpn(rpnString);//执行逆波兰式并返回结果
            }
            catch (Exception ex)
            {
                // Any failure lands here and yields null: an invalid token, an unknown function, a
                // failed conversion, too few values on the stack, or an out-of-range index.
                m_exception = ex;
                return null;
            }
        }

        /// <summary>
        /// 根据指定的计算表达式和要素执行计算
        /// </summary>
        /// <param name="expression">表达式字符串</param>
        /// <param name="pFeature">参与表达式计算的要素</param>
        /// <returns>表达式计算结果</returns>
        public object CalculateExpression(string expression, IFeature pFeature)
        {
            // Field substitution runs outside the try block of the other overload. Errors there,
            // such as those from a null feature, reach the caller instead of the Exception
            // property.
            return CalculateExpression(GetExpressionForCalc(expression, pFeature));
        }

        /// <summary>
        /// 获取当前计算表达式的逆波兰式
        /// </summary>
        /// <returns>返回当前表达式的逆波兰式</returns>
        public string GetCurrentRpn()
        {
            return m_currentRpn;
        }

        #region 按照逆波兰式计算
        /// <summary>
        /// Runs the RPN on a value stack, left to right. For "1 2 3 * +", the numbers are pushed;
        /// "*" pops 3 and 2 and pushes 6; "+" pops 6 and 1 and pushes 7; the result is the text
        /// "7".
        /// </summary>
        private object CalculateRpn(string rpn)
        {
            if (rpn == null)
                return null;

            Stack<object> stkOperationData = new Stack<object>();
            // Spaces inside literals were replaced by placeholders earlier, so splitting on single
            // spaces yields exactly the tokens ConvertToRpn wrote.
            string[] sectors = rpn.Split(' ');
            for (int pos = 0; pos < sectors.Length; pos++)
            {
                if (m_operationDict.ContainsKey(sectors[pos]))
                {
                    // The registered count decides how many values are popped. If the stack holds
                    // fewer, Pop throws and the call ends as a caught failure.
                    int paraCount = m_operationDict[sectors[pos]].ParameterCount;
                    object[] oPara = new object[paraCount];
                    // Operands are filled from the end, so values[0] is the leftmost argument.
                    // This order matters for "-", "/", "^" and every multi-argument function.
                    for (int i = oPara.Length - 1; i >= 0; i--)
                        oPara[i] = stkOperationData.Pop();

                    object result = GetResult(oPara, sectors[pos]);
                    // Results go back onto the stack as objects. GetResult turns each operand into
                    // text again, so numbers and dates round-trip through their current-culture
                    // string forms between steps.
                    stkOperationData.Push(result);
                }
                else
                    stkOperationData.Push(sectors[pos]);
            }
            // The result comes back as a string. Blanks are restored first, then all remaining
            // quotes are stripped, and only then do escaped quotes become real quotes, so they
            // survive the stripping. Anything left below the top of the stack is ignored.
            return Convert.ToString(stkOperationData.Pop()).Replace(m_blankTag, " ").Replace("\"", "").Replace(m_quotTag, "\"");
        }
        #endregion

        #region 将表达式转为逆波兰式
        /// <summary>
        /// Converts infix tokens to RPN with an operator stack. For "1+2*3", the numbers go
        /// straight to the output, "+" and "*" are pushed because each outranks the top, and "#"
        /// pops "*" then "+", giving "1 2 3 * +". Equal ranks are popped before pushing, so "8-3-2"
        /// becomes "8 3 - 2 -", which is 3, and 2^3^2 evaluates as 64.
        /// </summary>
        private string ConvertToRpn(string expression)
        {
            if (expression == null)
                return null;

            // A leading minus becomes a subtraction from zero, so "-5+3" becomes "0-5+3".
            if (expression.StartsWith("-"))
                expression = "0" + expression;

            //统一化负数：(-100)
            for (int i = 0; i < expression.Length; i++)
            {
                // For every count of spaces from zero up to the current length, a minus that
                // follows "(" or "," after that many spaces is rewritten as "0-". For example,
                // "ABS( -3)" becomes "ABS(0-3)".
                StringBuilder leftBlank = new StringBuilder();
                for (int j = 0; j < i; j++)
                    leftBlank.Append(" ");
                expression = expression.Replace(string.Format("({0}-", leftBlank.ToString()), "(0-");
                expression = expression.Replace(string.Format(",{0}-", leftBlank.ToString()), ",0-");
            }

            // Guarantees exactly one end marker, whose arrival triggers the final flush of the
            // operator stack.
            if (!expression.EndsWith(m_endTag))
                expression += m_endTag;

            StringBuilder sbRpn = new StringBuilder();

            Stack<string> stkOperation = new Stack<string>();
            // With the sentinel at the bottom, Peek never meets an empty stack while ranks are
            // compared.
            stkOperation.Push(m_beginTag);//开始标志

            string[] exp = SplitExpressionToPart(expression);
            foreach (string oper in exp)
            {
                // A token counts as an operator either when it is a dictionary key or when it has
                // the form "NAME(" and NAME is a key. Function calls arrive in the second form
                // from SplitExpressionToPart.
                if (m_operationDict.ContainsKey(oper)
                    || (oper.Length > 1 && m_operationDict.ContainsKey(oper.Substring(0, oper.Length - 1))))//检查有操作符或者函数
                {
                    string topOperation = stkOperation.Peek();
                    // Anything ending in "(" ranks as "(" (0), whether it is a bare bracket or a
                    // pending function. Every operator of higher rank is therefore pushed on top
                    // of it until the matching ")".
                    int CurPRI = topOperation.EndsWith("(") ? m_operationDict["("].PRI : m_operationDict[topOperation].PRI;

                    string pushOperation = oper;
                    int PushPRI = pushOperation.EndsWith("(") ? m_operationDict["("].PRI : m_operationDict[pushOperation].PRI;

                    // An opening bracket or function is always pushed. A "," (rank 1) falls
                    // through to the popping branch unless a bracket is on top, so it flushes the
                    // operators of the argument just finished.
                    if (pushOperation.EndsWith("(") || (CurPRI < PushPRI && pushOperation != ")"))//将原操作符与新操作符优先级对比，如果新操作符高，则压栈
                        stkOperation.Push(pushOperation);
                    else if (pushOperation == ")")//到右括号，直到左括号停下
                    {
                        // On ")", everything down to the nearest open bracket is emitted. A
                        // function's bracket is emitted as its bare name, so the name lands after
                        // its arguments: "ABS(0-3)" gives "0 3 - ABS".
                        while (stkOperation.Count > 0)
                        {
                            topOperation = stkOperation.Pop();
                            if (topOperation.EndsWith("("))
                            {
                                if (topOperation.Length > 1)//函数
                                    AppendRpn(sbRpn, topOperation.Substring(0, topOperation.Length - 1) + " ");

                                break;
                            }
                            else
                                AppendRpn(sbRpn, topOperation + " ");
                        }
                    }
                    else//如果新操作符优先级低，依次弹出运算符加入逆波兰式，直至遇到优先级低于新操作符的运算符或者左括号则停止弹出，并将新的运算符压栈
                    {
                        while (stkOperation.Count > 0)
                        {
                            topOperation = stkOperation.Peek();
                            CurPRI = topOperation.EndsWith("(") ? m_operationDict["("].PRI : m_operationDict[topOperation].PRI;
                            if (CurPRI < PushPRI)
                            {
                                stkOperation.Push(pushOperation);
                                break;
                            }
                            // Commas popped here are dropped by AppendRpn, so in the output,
                            // arguments are separated only by their position.
                            AppendRpn(sbRpn, topOperation + " ");
                            stkOperation.Pop();
                        }
                    }
                }
                else
                    AppendRpn(sbRpn, oper + " ");
            }

            string rpnString = sbRpn.ToString().Trim();
            // m_currentRpn keeps the readable form. The returned string keeps the placeholders, so
            // CalculateRpn can still split it on spaces.
            m_currentRpn = rpnString.Replace(m_blankTag, " ");
            return rpnString;
        }
        /// <summary>
        /// Works in two passes. First, outside quotes each character is uppercased,
        /// single-character operators are padded with spaces and whitespace is dropped, while
        /// inside quotes characters keep their case and spaces become placeholders. Then the text
        /// is split and each piece classified. For example, left("a b", 1)# yields LEFT( then
        /// "a@nbsp;b" , 1 ) #.
        /// </summary>
        private string[] SplitExpressionToPart(string expression)
        {
            bool isBetweenMark = false;//表示解析混合字符串的标志：常量和变量获取
            char[] charArray = expression.ToCharArray();

            StringBuilder sbSplitedText = new StringBuilder();
            foreach (char c in charArray)
            {
                // The quote character itself is kept at both ends. The opening quote is appended
                // in literal mode, and the closing one is appended as an ordinary character after
                // the toggle.
                if (c == '"')
                    isBetweenMark = !isBetweenMark;

                string ch = c.ToString();
                if (isBetweenMark)
                    sbSplitedText.Append(ch.Replace(" ", m_blankTag));
                else
                {
                    // Whitespace outside quotes is discarded, so "1 2" becomes the single number
                    // 12. Only operator characters separate tokens.
                    if (m_simpleOperationList.Contains(ch.ToUpper()))
                    {
                        if (sbSplitedText.Length == 0 || !sbSplitedText.ToString().EndsWith(" "))
                            sbSplitedText.Append(" ");
                        sbSplitedText.Append(ch.ToUpper());
                        sbSplitedText.Append(" ");
                    }
                    else if (ch.Trim() != "")
                        sbSplitedText.Append(ch.ToUpper());
                }
            }

            expression = sbSplitedText.ToString();
            string[] sectors = expression.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            List<string> newSectors = new List<string>();
            for (int i = 0; i < sectors.Length; i++)
            {
                string sector = sectors[i].Trim();
                if (m_operationDict.ContainsKey(sector))//是与运算符相关的
                {
                    if (m_operationDict[sector].IsFunction)//是函数
                    {
                        // The next piece is assumed to be "(" and is skipped, so a function name
                        // must be followed directly by its bracket.
                        sector = sector + "(";
                        newSectors.Add(sector);//将函数名称和函数的左括号连为一个，方便其后计算

                        i++;
                    }
                    else//是运算符
                        newSectors.Add(sector);
                }
                else//不是运算符
                {
                    // Any other piece must parse as a double in the current culture or be wrapped
                    // in quotes. A bare word, such as a field name that was not replaced, raises
                    // the "数据不合法！" ApplicationException.
                    if (!CheckValue(sector))
                        throw new ApplicationException("数据不合法！");
                    newSectors.Add(sector);
                }
            }
            return newSectors.ToArray();
        }

        private bool CheckValue(string val)
        {
            double dbl;
            // Accepts numbers, registered tags and text that starts and ends with a quote
            // character.
            return double.TryParse(val, out dbl) || m_operationDict.ContainsKey(val.ToUpper()) || (val.StartsWith("\"") && val.EndsWith("\""));
        }

        private void AppendRpn(StringBuilder sbRpn, string appendText)
        {
            // Commas are filtered out here, which lets ConvertToRpn pass them through its pop
            // loops without emitting them. The trailing space keeps tokens separated.
            appendText = appendText.Trim();
            if (appendText != ",")
                sbRpn.Append(appendText + " ");
        }

        private string ConvertToString(object val)
        {
            return Convert.ToString(val);
        }

        private object GetResult(object[] values, string operation)
        {
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Every quote is removed from each operand, so literals reach the functions as
                    // bare text and quoted numbers still convert. Null operands stay null.
                    if (values[i] != null)
                        values[i] = values[i].ToString().Replace("\"", string.Empty);
                }
            }

            switch (operation)
            {
                case "+":
                    // "+" is numeric only: text that doesn't convert raises FormatException, which
                    // CalculateExpression turns into a null result. To join text, use "&", so 1&2
                    // gives "12".
                    return Convert.ToDouble(values[0]) + Convert.ToDouble(values[1]);
                case "-":
                    return Convert.ToDouble(values[0]) - Convert.ToDouble(values[1]);
                case "&":
                    return ConvertToString(values[0]) + ConvertToString(values[1]);
                case "*":
                    return Convert.ToDouble(values[0]) * Convert.ToDouble(values[1]);
                case "/":
                    // This is double division, so dividing by zero gives infinity or NaN instead
                    // of throwing.
                    return Convert.ToDouble(values[0]) / Convert.ToDouble(values[1]);
                case "%":
                    // The remainder keeps the sign of the dividend: -7 % 3 is -1.
                    return Convert.ToDouble(values[0]) % Convert.ToDouble(values[1]);
                case "^":
                    return Math.Pow(Convert.ToDouble(values[0]), Convert.ToDouble(values[1]));
                case "ABS":
                    return Math.Abs(Convert.ToDouble(values[0]));
                case "ATN":
                    return Math.Atan(Convert.ToDouble(values[0]));
                case "COS":
                    return Math.Cos(Convert.ToDouble(values[0]));
                case "EXP":
                    return Math.Exp(Convert.ToDouble(values[0]));
                case "FIX":
                    // Casting to int truncates toward zero, so FIX and INT both turn -2.5 into -2.
                    return (int)Convert.ToDouble(values[0]);
                case "INT":
                    return (int)Convert.ToDouble(values[0]);
                case "LOG":
                    // Takes the logarithm with base e, which is the natural logarithm.
                    return Math.Log(Convert.ToDouble(values[0]), System.Math.E);
                case "SIN":
                    return Math.Sin(Convert.ToDouble(values[0]));
                case "SQR":
                    return Math.Sqrt(Convert.ToDouble(values[0]));
                case "TAN":
                    return Math.Tan(Convert.ToDouble(values[0]));
                case "ASC":
                    // Gives the code of the first character. An empty string throws.
                    return (int)(ConvertToString(values[0])).ToCharArray()[0];
                case "CHR":
                    return (char)Convert.ToInt32(values[0]);
                case "FORMAT":
                    // The first argument is read as a date. In the pattern, m becomes M first and
                    // then n becomes m, so "yyyy-mm-dd hh:nn" becomes the .NET pattern "yyyy-MM-dd
                    // hh:mm". Swapping the two steps would turn minutes into months.
                    return Convert.ToDateTime(values[0]).ToString(ConvertToString(values[1]).Replace("m", "M").Replace("n", "m"));
                case "INSTR":
                    // IndexOf plus one gives a 1-based position and 0 when not found:
                    // INSTR("abc","c") is 3.
                    return ConvertToString(values[0]).IndexOf(ConvertToString(values[1])) + 1;
                case "LCASE":
                    return ConvertToString(values[0]).ToLower();
                case "LEFT":
                    // Throws when the length is negative or longer than the string.
                    return ConvertToString(values[0]).Substring(0, Convert.ToInt32(values[1]));
                case "LEN":
                    return ConvertToString(values[0]).Length;
                case "LTRIM":
                    // An empty character array makes TrimStart remove white space.
                    return ConvertToString(values[0]).TrimStart(new char[0]);
                case "MID":
                    // Start is 1-based: MID("abcdef",2,3) is "bcd". A start or length beyond the
                    // string throws.
                    return ConvertToString(values[0]).Substring(Convert.ToInt32(values[1]) - 1, Convert.ToInt32(values[2]));
                case "QBCOLOR":
                    int[] QBColor = new int[] { 0, 0x800000, 0x8000, 0x808000, 0x80, 0x800080, 0x8080, 0xc0c0c0, 0x808080, 0xff0000, 0xff00, 0xffff00, 0xff, 0xff00ff, 0xffff, 0xffffff };
                    // Only arguments 0 to 15 index the table; any other value throws.
                    return QBColor[Convert.ToInt32(values[0])];
                case "RIGHT":
                    // Counts from the end: RIGHT("abcdef",2) is "ef". A length longer than the
                    // string throws.
                    return ConvertToString(values[0]).Substring(ConvertToString(values[0]).Length - Convert.ToInt32(values[1]));
                case "RTRIM":
                    return ConvertToString(values[0]).TrimEnd(new char[0]);
                case "SPACE":
                    StringBuilder sbSpace = new StringBuilder();
                    int count = Convert.ToInt32(values[0]);
                    for (int i = 0; i < count; i++)
                        sbSpace.Append(" ");
                    return sbSpace.ToString();
                case "STRCONV":
                    //False (0)
                    //vbUpperCase (1)
                    //vbLowerCase (2)
                    //vbProperCase (3)
                    //vbWide (4)
                    //vbUpperCase + vbWide (5)
                    //vbLowerCase + vbWide (6)
                    //vbProperCase + vbWide (7)
                    //vbNarrow (8)
                    //vbUpperCase + vbNarrow (9)
                    //vbLowerCase + vbNarrow (10)
                    //vbProperCase + vbNarrow (11)
                    string convertedText = ConvertToString(values[0]);
                    // Codes outside 0 to 11, negatives included, throw. The proper-case codes
                    // uppercase only the first character and throw on an empty string.
                    switch (Convert.ToInt32(values[1]))
                    {
                        case 0:
                            break;
                        case 1:
                            convertedText = convertedText.ToUpper();
                            break;
                        case 2:
                            convertedText = convertedText.ToLower();
                            break;
                        case 3:
                            convertedText = convertedText.Substring(0, 1).ToUpper() + convertedText.Substring(1);
                            break;
                        case 4:
                            convertedText = StringHelper.ToSBC(convertedText);
                            break;
                        case 5:
                            convertedText = StringHelper.ToSBC(convertedText);
                            convertedText = convertedText.ToUpper();
                            break;
                        case 6:
                            convertedText = StringHelper.ToSBC(convertedText);
                            convertedText = convertedText.ToLower();
                            break;
                        case 7:
                            convertedText = StringHelper.ToSBC(convertedText);
                            convertedText = convertedText.Substring(0, 1).ToUpper() + convertedText.Substring(1);
                            break;
                        case 8:
                            convertedText = StringHelper.ToDBC(convertedText);
                            break;
                        case 9:
                            convertedText = StringHelper.ToDBC(convertedText);
                            convertedText = convertedText.ToUpper();
                            break;
                        case 10:
                            convertedText = StringHelper.ToDBC(convertedText);
                            convertedText = convertedText.ToLower();
                            break;
                        case 11:
                            convertedText = StringHelper.ToDBC(convertedText);
                            convertedText = convertedText.Substring(0, 1).ToUpper() + convertedText.Substring(1);
                            break;
                        default:
                            throw new ApplicationException("参数必须小于12！");
                    }
                    return convertedText;

                case "STRING":
                    char charString;
                    int outCharString;
                    string charText = ConvertToString(values[1]);
                    // A second argument that parses as an integer is used as a character code;
                    // otherwise its first character is used. So STRING(3,"*") and STRING(3,42)
                    // both give "***".
                    if (int.TryParse(charText, out outCharString))
                        charString = (char)outCharString;
                    else
                        charString = charText.ToCharArray()[0];
                    StringBuilder sbRepeat = new StringBuilder();
                    int repeatCount = Convert.ToInt32(values[0]);
                    for (int i = 0; i < repeatCount; i++)
                        sbRepeat.Append(charString);
                    return sbRepeat.ToString();
                case "TRIM":
                    return ConvertToString(values[0]).Trim();
                case "UCASE":
                    return ConvertToString(values[0]).ToUpper();
                case "DATE":
                    // Returned as text. Later date functions parse it back with
                    // Convert.ToDateTime.
                    return DateTime.Today.ToShortDateString();
                case "DATEADD":
                    int val = Convert.ToInt32(values[1]);
                    DateTime baseDate = Convert.ToDateTime(ConvertToString(values[2]));
                    // Interval codes are matched case-insensitively: yyyy for years, q for
                    // quarters of 3 months, m for months, y, d and w for days, ww for 7-day weeks,
                    // h for hours, n for minutes and s for seconds.
                    switch (ConvertToString(values[0]).ToLower())
                    {

                        case "yyyy":
                            return baseDate.AddYears(val);
                        case "q":
                            return baseDate.AddMonths(val * 3);
                        case "m":
                            return baseDate.AddMonths(val);
                        case "y"://按日加
                        case "d"://按日加
                        case "w"://按日加
                            return baseDate.AddDays(val);
                        case "ww":
                            return baseDate.AddDays(val * 7);
                        case "h":
                            return baseDate.AddHours(val);
                        case "n":
                            return baseDate.AddMinutes(val);
                        case "s":
                            return baseDate.AddSeconds(val);
                        default:
                            throw new ApplicationException("参数不正确！");
                    }
                case "DATEDIFF":
                    DateTime fromDate = Convert.ToDateTime(ConvertToString(values[1]));
                    DateTime toDate = Convert.ToDateTime(ConvertToString(values[2]));
                    TimeSpan ts = toDate - fromDate;
                    // Intervals yyyy, q and m count calendar boundaries; the rest count truncated
                    // elapsed time. From December of one year to January of the next, yyyy gives 1
                    // and m gives 12 + (1 - 12) = 1. From month 3 to month 4 of one year, q gives
                    // 0*4 + 1 - 0 = 1.
                    switch (ConvertToString(values[0]).ToLower())
                    {
                        case "yyyy":
                            return toDate.Year - fromDate.Year;
                        case "q":
                            return (toDate.Year - fromDate.Year) * 4 + (toDate.Month - 1) / 3 - (fromDate.Month - 1) / 3;
                        case "m":
                            return (toDate.Year - fromDate.Year) * 12 + (toDate.Month - fromDate.Month);
                        case "y"://按日加
                        case "d"://按日加
                        case "w"://按日加
                            return (int)ts.TotalDays;
                        case "ww":
                            // Counts whole weeks elapsed, plus one when the start's weekday number
                            // is greater than the end's.
                            return (int)(ts.TotalDays / 7) + ((int)fromDate.DayOfWeek > (int)toDate.DayOfWeek ? 1 : 0);
                        case "h":
                            return (int)ts.TotalHours;
                        case "n":
                            return (int)ts.TotalMinutes;
                        case "s":
                            return (int)ts.TotalSeconds;
                        default:
                            throw new ApplicationException("参数不正确！");
                    }
                case "DATEPART":
                    DateTime dateValue = Convert.ToDateTime(ConvertToString(values[1]));
                    switch (ConvertToString(values[0]).ToLower())
                    {
                        case "yyyy":
                            return dateValue.Year;
                        case "q":
                            // Month 5 gives (5-1)/3+1 = 2.
                            return (dateValue.Month - 1) / 3 + 1;
                        case "m":
                            return dateValue.Month;
                        case "y":
                            return dateValue.DayOfYear;
                        case "d":
                            return dateValue.Day;
                        case "w":
                            // Sunday becomes 1 and Saturday 7, as in VB.
                            return (int)dateValue.DayOfWeek + 1;
                        case "ww":
                            // Counts 7-day blocks from the first day of the year: day-of-year 8
                            // gives (8-1)/7+1 = 2.
                            return (dateValue.DayOfYear - 1) / 7 + 1;
                        case "h":
                            return dateValue.Hour;
                        case "n":
                            return dateValue.Minute;
                        case "s":
                            return dateValue.Second;
                        default:
                            throw new ApplicationException("参数不正确！");
                    }
                case "NOW":
                    return DateTime.Now.ToString();
                case "DATESERIAL":
                    // Months are first brought into 1 to 12, carrying into the year. Out-of-range
                    // days are then carried into or borrowed from neighbouring months. (Y, 14, 1)
                    // becomes (Y+1, 2, 1), and (Y, 3, 0) borrows February's length and becomes the
                    // last day of February.
                    int year = Convert.ToInt32(values[0]);
                    int month = Convert.ToInt32(values[1]);
                    int day = Convert.ToInt32(values[2]);
                    //calc year
                    while (month > 12)
                    {
                        month -= 12;
                        year++;
                    }
                    while (month < 1)
                    {
                        month += 12;
                        year--;
                    }
                    while (day > DateTime.DaysInMonth(year, month))
                    {
                        day -= DateTime.DaysInMonth(year, month);
                        month++;
                        if (month > 12)
                        {
                            month -= 12;
                            year++;
                        }

                        if (month < 1)
                        {
                            month += 12;
                            year--;
                        }
                    }
                    while (day < 1)
                    {
                        month--;
                        if (month > 12)
                        {
                            month -= 12;
                            year++;
                        }

                        if (month < 1)
                        {
                            month += 12;
                            year--;
                        }
                        day += DateTime.DaysInMonth(year, month);
                    }

                    DateTime dt = new DateTime(year, month, day);
                    return dt.ToShortDateString();
                case "DAY":
                    return Convert.ToDateTime(values[0]).Day;
                case "HEX":
                    int hexValue = Convert.ToInt32(values[0]);
                    return StringHelper.ToHex(hexValue);
                case "HOUR":
                    return Convert.ToDateTime(values[0]).Hour;
                case "ISDATE":
                    DateTime parsedDate;
                    // The Boolean checks return the text "-1" for true and "0" for false.
                    return DateTime.TryParse(ConvertToString(values[0]), out parsedDate) ? "-1" : "0";
                case "ISEMPTY":
                    return ConvertToString(values[0]) == "" ? "-1" : "0";
                case "ISNULL":
                    // Returns 0 whatever the argument.
                    return 0;
                case "ISNUMERIC":
                    double parsedNumber;
                    return double.TryParse(ConvertToString(values[0]), out parsedNumber) ? "-1" : "0";
                case "MINUTE":
                    return Convert.ToDateTime(values[0]).Minute;
                case "MONTH":
                    return Convert.ToDateTime(values[0]).Month;
                case "OCT":
                    int octValue = Convert.ToInt32(values[0]);
                    return StringHelper.ToOct(octValue);
                case "REPLACE":
                    return ConvertToString(values[0]).Replace(ConvertToString(values[1]), ConvertToString(values[2]));
                case "RGB":
                    // Red is the low byte and blue the high one: RGB(255,0,0) is 255 and
                    // RGB(0,0,255) is 16711680.
                    return Convert.ToInt32(values[2]) * 0x10000 + Convert.ToInt32(values[1]) * 0x100 + Convert.ToInt32(values[0]);
                case "RND":
                    // The generator is seeded with the argument, so the same argument gives the
                    // same number on each call. RND also needs exactly one argument.
                    Random random = new Random(Convert.ToInt32(values[0]));
                    return random.NextDouble();
                case "ROUND":
                    // Math.Round sends halves to the even neighbour: ROUND(2.5,0) is 2 and
                    // ROUND(3.5,0) is 4.
                    return Math.Round(Convert.ToDouble(values[0]), Convert.ToInt32(values[1]));
                case "SECOND":
                    return Convert.ToDateTime(values[0]).Second;
                case "SGN":
                    double sgnValue = Convert.ToDouble(values[0]);
                    return sgnValue == 0 ? 0 : (sgnValue > 0 ? 1 : -1);
                case "STRCOMP":
                    // Culture-sensitive comparison. The sign of the result matters, not its size,
                    // so the value need not be exactly -1 or 1.
                    return string.Compare(ConvertToString(values[0]), ConvertToString(values[1]));
                case "TIME":
                    return DateTime.Now.ToShortTimeString();
                case "TIMESERIAL":
                    // Seconds and minutes are carried into 0 to 59. TIMESERIAL(1,59,75) turns 75
                    // seconds into 15 plus a minute, and minute 60 into 0 plus an hour, giving
                    // "2:00:15". Hours are not wrapped, so 25 stays 25.
                    int hour = Convert.ToInt32(values[0]);
                    int minute = Convert.ToInt32(values[1]);
                    int second = Convert.ToInt32(values[2]);
                    //仅计算分秒是否溢出，因为超过24小时对时间值没意义了
                    while (minute > 59)
                    {
                        minute -= 60;
                        hour++;
                    }
                    while (minute < 0)
                    {
                        minute += 60;
                        hour--;
                    }
                    while (second > 59)
                    {
                        minute++;
                        second -= 60;
                        if (minute > 59)
                        {
                            minute -= 60;
                            hour++;
                        }
                        if (minute < 0)
                        {
                            minute += 60;
                            hour--;
                        }
                    }
                    while (second < 0)
                    {
                        minute--;
                        second += 60;
                        if (minute > 59)
                        {
                            minute -= 60;
                            hour++;
                        }
                        if (minute < 0)
                        {
                            minute += 60;
                            hour--;
                        }
                    }
                    return hour + ":" + minute.ToString("00") + ":" + second.ToString("00");
                case "YEAR":
                    return Convert.ToDateTime(values[0]).Year;
                default:
                    // Any tag without a case here throws this, including tags added through
                    // AddOperationPRI.
                    throw new ApplicationException(string.Format("函数“{0}”不存在！", operation));
            }
        }
        #endregion

        #region 格式化表达式

        /// <summary>
        /// Returns the expression with each field of the feature's table replaced by this feature's
        /// value, ready for tokenizing.
        /// </summary>
        private string GetExpressionForCalc(string m_expression, IFeature pFea)
        {
            // Field definitions come from the feature's class viewed as an ITable. Field i is
            // paired with get_Value(i), so both use the same index.
            ITable iTable = pFea.Class as ITable;
            StringBuilder sbExpression = new StringBuilder(m_expression);

            IFields iFields = iTable.Fields;
            for (int i = 0, count = iFields.FieldCount; i < count; i++)
            {
                IField field = iFields.get_Field(i);
                // Fields can be written as [NAME] or as the bare name, matched in capitals. The
                // bare name is replaced only where it stands as a whole word, which includes
                // inside literals.
                string temp = string.Format("[{0}]", field.Name.ToUpper());
                // The value is turned into culture-formatted text. String and date values get
                // quotes so they survive the literal check and keep their spaces; a quote inside
                // the value is escaped as \" so that it stays part of the literal.
                string val = pFea.get_Value(i).ToString();
                if (field.Type == esriFieldType.esriFieldTypeString || field.Type == esriFieldType.esriFieldTypeDate)
                    val = "\"" + val.Replace("\"", "\\\"") + "\"";
                // When the bracketed form appears anywhere, only that form is replaced for this
                // field, and StringBuilder.Replace replaces every occurrence.
                if (sbExpression.ToString().Contains(temp))
                {
                    sbExpression.Replace(temp, val);
                }
                else if (sbExpression.ToString().Contains(field.Name.ToUpper()))
                {
                    // The match evaluator inserts val verbatim, so a $ in a field value is not
                    // read as a substitution reference.
                    sbExpression = new StringBuilder(Regex.Replace(sbExpression.ToString(), @"(?<!\w)" + Regex.Escape(field.Name.ToUpper()) + @"(?!\w)", m => val));
                }
            }
            return sbExpression.ToString();

        }

        #endregion

    }
}
