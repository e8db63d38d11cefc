namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 字段值类型
    /// </summary>
    enum FieldValueType
    {
        /// <summary>
        /// Order fixes the numeric values: Default 0, Expression 1, Compare 2.
        /// </summary>
        Default,
        /// <summary>
        /// 表达式
        /// </summary>
        Expression,
        /// <summary>
        /// 比较
        /// </summary>
        Compare
    }
}
