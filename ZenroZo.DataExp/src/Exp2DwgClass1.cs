/*
 * Holds the per-export state for a class derived from ExpFather: AutoCAD COM application and
 * document handles, three double values, string-keyed lists of names, a progress form and several
 * strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZenroZo.Utility;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

namespace ZenroZo.DataExp

{
    /// <summary>
    /// 导出地物图层到CAD中
    /// </summary>
    internal partial class Exp2DwgClass1 : ExpFather
    {
        private string m_MainFieldName;
        private string m_DataBaseID;
        private string m_CodeValue;

        /// <summary>
        /// Typed with the Autodesk.AutoCAD.Interop COM wrappers, so AutoCAD is driven through COM
        /// automation.
        /// </summary>
        private AcadApplication m_clAcadApp;
        private AcadDocument m_tAcadDoc;
        private List<string> m_BugList;
        private double m_DwgScale;
        private double m_scale;
        private double m_Lwidth;
        private string LayerFullName;
        private Dictionary<string, List<string>> m_PointFields;
        private Dictionary<string, List<string>> m_LineFields;
        private frmProgress m_frmProgress;
        private string m_UpdateAreaName;
        private string m_LayerChiName;
    }
}
