namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// Edit is the zero value, so an unassigned field of this type means Edit.
    /// </summary>
    public enum enumPlanProjectOperationType
    { 
        /// <summary>
        /// 修改
        /// </summary>
        Edit,
        /// <summary>
        /// 导出
        /// </summary>
        Export,
        /// <summary>
        /// 删除
        /// </summary>
        Delete,
        /// <summary>
        /// 浏览
        /// </summary>
        Browser,
        /// <summary>
        /// 导出为CAD
        /// </summary>
        ExportCAD
    }
}
