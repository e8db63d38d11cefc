/*
 * Holds the rule-check database path, built from the application's startup folder, and a DataTable
 * extension that forwards to MDBAccessC.GetFieldValue.
 */
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 全局参数
    /// </summary>
    public static class GlobalParamClass
    {
        //规则检查库路径（默认为系统定义库）
        public static string RulesCheckFileDB = Application.StartupPath + "\\sysdata\\CheckSystem.mdb";
    }

    /// <summary>
    /// Being an extension method, it is called as dt.GetFieldValue(WhereStr, FieldName) wherever
    /// this namespace is imported.
    /// </summary>
    public static class DataTableFieldValue
    {
        /// <summary>
        /// 见 MDBAccessC.GetFieldValue
        /// </summary>
        public static string GetFieldValue(this System.Data.DataTable dt, string WhereStr, string FieldName)
        {
            return MDBAccessC.GetFieldValue(dt, WhereStr, FieldName);
        }
    }
}
