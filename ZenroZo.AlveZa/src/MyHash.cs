/*
 * A Hashtable with a reverse lookup: GetKey walks the entries and returns the key of the first
 * entry met whose value equals the name; keys must be boxed ints for the cast.
 */
using System.Collections;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 代码与名称的对照表（道路编码→道路名称，域代码→域名称），可按名称反查代码
    /// </summary>
    public class MyHash : Hashtable
    {
        /// <summary>
        /// 按名称查代码，没有时返回-1
        /// </summary>
        public int GetKey(string value)
        {
            foreach (DictionaryEntry entry in this)
            {
                if (object.Equals(entry.Value, value))
                    return (int)entry.Key;
            }
            return -1;
        }
    }
}
