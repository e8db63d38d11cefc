/*
 * Lists three error kinds; values are implicit, counting up from zero.
 */
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ErrorType
    {
        Unconnected,
        Repeat,
        ShaftError,
    }
}
