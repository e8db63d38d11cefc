/*
 * Declares two internal enums, one public enum and the public Info struct, whose fields are all
 * strings describing a pipeline survey project.
 */
namespace Elredex.Pipe.BusinessModules
{
    enum CheckType
    {
        Equal,
        Property,
        Geometry,
        All
    }
    public enum DataStateType{None,Retain,Delete}
    /// <summary>
    /// Because Info is a struct, it is copied on assignment, and a default Info has every field
    /// null.
    /// </summary>
    public struct Info
    {
        // 属性
        public string 工程编号;
        public string 工程名称;
        public string 工程地点;
        public string 管线种类;
        public string 任务描述;
        public string 勘测单位;
        public string 测量员;
        public string 检查员;
        public string 绘图员;
        public string 测量时间;
        public string 坐标系统;
        public string 高程基准;
        public string 建设单位;
        public string 权属单位;
        public string 监理单位;
        public string 更新日期;
        public string 更新人员;
        public string 备注;


        public string 调用时间;
        public string 调用人员;
    }
    enum OperationType
    {
        Null,
        DrawLine, 
        Property,
        Delete,
        Analysis
    }
}
