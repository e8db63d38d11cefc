namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 配置类型
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// 主窗体界面
        /// </summary>
        MainFormUI,
        /// <summary>
        /// 工具条状态
        /// </summary>
        ToolbarState
    }
}
