namespace Elredex.Framework.Win.Util
{
    /// <summary>
    /// The operation an edit panel (ItemEditTemplete1) is open for. No code sets or reads a member, so none is
    /// declared.
    /// </summary>
    public enum ItemOptState
    {
    }
}
