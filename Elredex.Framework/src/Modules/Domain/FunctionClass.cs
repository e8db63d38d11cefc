namespace Elredex.Framework.Modules.Domain
{
    /// <summary>A function (ribbon item) a person may use; Id matches the item's 编号.</summary>
    public class FunctionClass
    {
        public string Id { get; set; }
    }
}
