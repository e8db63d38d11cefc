/*
 * Declares a version-data export contract with a filter string, plus a struct that holds a name,
 * an ID and a time.
 */
namespace DataVersionManager
{
    /// <summary>
    /// 版本数据导出接口
    /// </summary>
    interface IversionDataExp
    {
        string VersionFilter { get; set; }
        bool VersionDataExp();
    }

    public struct info 
    {
        public string name;
        public string id;
        public string time;
    }
}
