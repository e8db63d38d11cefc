namespace ComStructEnumLib
{
    /// <summary>
    /// Item of a combo box or list box: msgStr is the text shown, tagStr the value (code, id or
    /// name) behind it, keyStr and memoStr two more values the caller keeps with it.
    /// </summary>
    public class comboItem
    {
        public string msgStr;
        public string tagStr;
        public string keyStr;
        public string memoStr;

        public override string ToString()
        {
            return msgStr;
        }
    }
}
