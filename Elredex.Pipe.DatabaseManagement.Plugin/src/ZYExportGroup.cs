/*
 * Pairs one point export setting with one line export setting; it is a plain holder with no logic,
 * and both start null until assigned.
 */
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 点线导出设置组
    /// </summary>
    internal class ZYExportGroup
    {
        private ZYExportSetting m_PointExportSetting;
        private ZYExportSetting m_LineExportSetting;

        public ZYExportSetting PointExportSetting
        {
            get { return m_PointExportSetting; }
            set { m_PointExportSetting = value; }
        }

        public ZYExportSetting LineExportSetting
        {
            get { return m_LineExportSetting; }
            set { m_LineExportSetting = value; }
        }

        public ZYExportGroup()
        { }
    }
}
