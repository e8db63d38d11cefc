/*
 * Joins two ArrayLists in place by appending the second to the first.
 */
using System.Collections;

namespace ComDll
{
    /// <summary>
    /// 基础帮助方法
    /// </summary>
    public static class ComBasic
    {
        /// <summary>
        /// 把第二个集合追加到第一个集合之后，返回第一个集合
        /// </summary>
        public static ArrayList AddTwoArraylist(ArrayList a, ArrayList b)
        {
            // A null second list leaves the first one untouched.
            if (b != null)
                a.AddRange(b);
            return a;
        }
    }
}
