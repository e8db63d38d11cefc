/*
 * Attaches an item-click handler, passed as a general Delegate, and any number of DevExpress popup
 * menus to a toolbar.
 */
using System;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IToolbarBinder
    {
        void BindItemClick(Delegate d);
        void BindPopupMenu(params DevExpress.XtraBars.PopupMenu[] menus);
    }
}
