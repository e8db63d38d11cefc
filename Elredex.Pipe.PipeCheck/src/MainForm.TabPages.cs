/*
 * Keeps ribbon and context-menu visibility in step with the selected tab. Switching the first tab
 * control toggles a ribbon group named by a fixed string. Switching the second hides five menu
 * items on its first page and shows them on any other. It also declares a small value struct that
 * pairs a type string with a long maximum count.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.GIS.Desktop.Utility;
using Elredex.GIS.Desktop.Framework;
using Elredex.Pipe.PipeCheck;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;


namespace Elredex.Pipe.PipeCheck
{
    public partial class MainForm:DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 页面切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Pages other than these two leave the group's visibility unchanged.
            if(e.Page==xtraTabPage1)
            {
                SetPageGroupVisibility("地图浏览", false);
            }
            else if(e.Page==xtraTabPage2)
            {
                SetPageGroupVisibility("地图浏览", true);
            }
        }

        private void xtraTabControl2_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Index 0 is the only page where the five items are hidden; every other index shows
            // all of them.
            if (xtraTabControl2.SelectedTabPageIndex == 0)
            {
                this.mnuTableLocate.Visible = false;
                this.mnuMapLocate.Visible = false;
                this.menuItemEdit.Visible = false;
                this.menuItem3.Visible = false;
                this.menuItemDelRecord.Visible = false;
            }
            else
            {
                this.mnuTableLocate.Visible = true;
                this.mnuMapLocate.Visible = true;
                this.menuItemEdit.Visible = true;
                this.menuItem3.Visible = true;
                this.menuItemDelRecord.Visible = true;
            }
        }

        /// <summary>
        /// 声明类―记录领用点的类型
        /// </summary>
        public struct PIPEPTNUM
        {
            public string type;
            /// <summary>
            /// Declared as long, so a maximum beyond the int range still fits.
            /// </summary>
            public long maxNum;
        }
    }
}
