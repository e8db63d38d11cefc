using System.Text;

namespace ZenroZo.FrameWork
{
    /// <summary>
    /// 汉字转拼音首字母（用于按首字母查询名称）。
    /// Used by DCIWindows' Form_XMQuery/Form_RoadQuery and ZenroZo.DataExp's Form_XMExpMdb.
    /// </summary>
    public class ChineseToLetter
    {
        // GB2312 codes where the first-level characters (sorted by pinyin) of each initial A..Z begin;
        // no character starts with I, U or V, so those ranges are empty. Level one ends before 55290.
        private static readonly int[] areaCode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };

        /// <summary>
        /// Each Chinese character becomes the upper-case initial of its pinyin, every other character is
        /// upper-cased, so a text without Chinese comes back as its ToUpper().
        /// </summary>
        public static string ChsStringToLetter(string str)
        {
            StringBuilder letters = new StringBuilder();
            foreach (char c in str)
            {
                letters.Append(CharToLetter(c));
            }
            return letters.ToString();
        }

        private static char CharToLetter(char c)
        {
            if (c < 0x80)
                return char.ToUpper(c);
            byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(c.ToString());
            if (bytes.Length == 2)
            {
                int code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < 26; i++)
                {
                    if (code >= areaCode[i] && code < areaCode[i + 1])
                        return (char)('A' + i);
                }
            }
            // Characters outside the first level of GB2312 keep their own form.
            return char.ToUpper(c);
        }
    }
}
