/*
 * Declares the handler signature for a locate event, which passes a layer name and a filter
 * string. Also declares the rule execution types, numbered from 1, so 0 matches no named type.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Controls ;




namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public delegate void ExecLocateEventHandler(object sender, string strLyr, string strFilter);

// 规则执行类型
    public enum RuleExecuteType
    {
        /// <summary>
        /// 简单运算
        /// </summary>
        Simple = 1,
        /// <summary>
        /// 条件运算
        /// </summary>
        Condition = 2,
        /// <summary>
        /// 结果运算
        /// </summary>
        Result = 3,
        /// <summary>
        /// 联合运算
        /// </summary>
        Union = 4
    }


}
