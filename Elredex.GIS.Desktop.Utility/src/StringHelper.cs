/*
 * String utilities: they stack characters one per line, convert between half-width and full-width
 * forms, and write an int in hex or octal by repeated division. Digits are inserted at the front
 * as they are found.
 */
namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// string 的一些公共方法的处理类
    /// </summary>
    public class StringHelper
    {

        public static string GetVerticalString(string str)
        {

            // Each character is followed by a line break, including the last one. An empty input
            // gives an empty result.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            char[] chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                sb.AppendLine(chars[i].ToString());

            return sb.ToString();

        }

        /// <summary>
        /// 半角转换为全角的函数(SBC case)
        /// </summary>
        public static string ToSBC(string input)
        {
            //半角转全角：

            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // A space (32) becomes the full-width space (12288). Other characters below 127
                // are shifted up by 65248; for example, 'A' (65) becomes 65313.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        ///全角转半角的函数(DBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        public static string ToDBC(string input)
        {

            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Only characters from 65281 to 65374 are shifted down by 65248; for example,
                // 65313 becomes 'A'. The full-width space is handled separately above.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        static char To16Tag(int number)
        {
            // Values 0 to 9 become their digit character. Larger values map to 55 plus the value,
            // so 10 becomes 'A' (65) and 15 becomes 'F'.
            if (number < 10)
                return number.ToString().ToCharArray()[0];
            else
                return (char)(55 + number);
        }

        /// <summary>
        /// 一个整数转为十六进制，目的是减少IndexOf("0x")等繁琐的串比较。
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string ToHex(int number)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();

            // Worked example for 255: the remainder 15 gives 'F' and the value drops to 15. The
            // loop then ends, and the final insert adds another 'F', giving "FF".
            while (number >= 16)
            {
                int vi = number % 16;

                str.Insert(0, To16Tag(vi));

                number = number / 16;
            }
            str.Insert(0, To16Tag(number));
            return str.ToString();
        }

        /// <summary>
        /// 将整数number转换为8进制
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string ToOct(int number)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();

            // Worked example for 64: the remainder 0 is inserted and the value drops to 8. The
            // next remainder is 0 and the value drops to 1. The final insert of 1 gives "100".
            while (number >= 8)
            {
                int vi = number % 8;

                str.Insert(0, vi);

                number = number / 8;
            }
            str.Insert(0, number);
            return str.ToString();
        }
    }
}
