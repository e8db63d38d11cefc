namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 表类型数据
    /// </summary>
    public class TableType
    {
        //文字描述是系统数据库中【表的结构】表中的表类型
        /// <summary>
        /// 注记线表
        /// </summary>
        public const string AnnoLine = "注记线表";
        /// <summary>
        /// 注记点表
        /// </summary>
        public const string AnnoPoint = "注记点表";
        /// <summary>
        /// 管沟线表
        /// </summary>
        public const string ChannelLine = "管沟线表";
        /// <summary>
        /// 管沟点表
        /// </summary>
        public const string ChannelPoint = "管沟点表";
        /// <summary>
        ///代码表 
        /// </summary>
        public const string Code = "代码表";
        /// <summary>
        /// 管线线表
        /// </summary>
        public const string PipeLine = "管线表";
        /// <summary>
        /// 管线辅助线
        /// </summary>
        public const string PipeLineAus = "管线辅助线";
        /// <summary>
        /// 管线注记表
        /// </summary>
        public const string PipeLineText = "管线注记";
        /// <summary>
        /// 管线点表
        /// </summary>
        public const string PipePoint = "管点表";
        /// <summary>
        /// 管线辅助点表
        /// </summary>
        public const string PipePointAus = "管点辅助点";
        /// <summary>
        /// 管点注记表
        /// </summary>
        public const string PipePointText = "管点注记";
        /// <summary>
        /// 测区信息
        /// </summary>
        public const string SurveyAreaInfo = "测区信息表";
        /// <summary>
        /// 系统表
        /// </summary>
        public const string System = "系统表";
    }
}
