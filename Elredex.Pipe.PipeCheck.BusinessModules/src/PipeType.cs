namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    #region Class PipeType -- 管线类型
    /// <summary>
    /// Class PipeType -- 管线类型
    /// </summary>
    public class PipeType
    {
        /// <summary>
        /// 注记类型
        /// </summary>
        public const string Annotation = "注记";
        /// <summary>
        /// 管沟类型
        /// </summary>
        public const string Channel = "管沟";
        /// <summary>
        /// 管线类型
        /// </summary>
        public const string Pipe = "管线";
    }
    #endregion
}
