namespace Elredex.Framework.Utility.Collections
{
    /// <summary>
    /// A key and its shown text, for binding lists (ValueMember "Key", DisplayMember "Value").
    /// </summary>
    public class KVItem
    {
        public KVItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }
}
