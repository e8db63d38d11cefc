/*
 * Manages the ArcGIS Engine licence for the application and saves map state. A single static
 * IAoInitialize is created when the class is first used. Startup checks out the Engine GeoDB
 * licence before any other ArcObjects work, and Shutdown first inspects the current feature
 * layer's edit workspace and then releases ArcObjects at exit. SaveLastMxd writes the map held by
 * Global.MapControl to an MXD file and shows any exception in a message box instead of rethrowing
 * it.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using System.Net;

namespace ZenroZo.FrameWork
{
    public class SystemApp
    {
        /// <summary>
        /// Startup and Shutdown share this one instance, so initialisation and shutdown act on the
        /// same licence session.
        /// </summary>
        private static IAoInitialize m_AoInitialize = new AoInitializeClass();//控制初始化

        /// <summary>
        /// 获取本机的ip
        /// </summary>
        /// <returns></returns>
        private static string GetLocalIP()
        { 
            // Resolves the host name to its address list and returns the first entry, which may be
            // IPv4 or IPv6 depending on resolver order; an empty list yields an empty string.
            string result = Dns.GetHostName();
            IPAddress[] addressList = Dns.GetHostEntry(result).AddressList;
            if (addressList.Length > 0)
            {
                return addressList[0].ToString();
            }
            return "";

        }
        /// <summary>
        /// 检查arcengine的许可并初始化
        /// </summary>
        /// <returns></returns>
        public static bool Startup()
        {
            if (m_AoInitialize == null)
            {
                XtraMessageBox.Show("没有安装ArcEngine,系统无法运行!");
                return false;
            }
            // Availability is checked before Initialize is tried. Even when the product is
            // available, Initialize must return esriLicenseCheckedOut, or startup fails with the
            // same message.
            esriLicenseStatus licenseStatus = m_AoInitialize.IsProductCodeAvailable(esriLicenseProductCode.esriLicenseProductCodeEngineGeoDB);
            if (licenseStatus == esriLicenseStatus.esriLicenseAvailable)
            {
                licenseStatus = m_AoInitialize.Initialize(esriLicenseProductCode.esriLicenseProductCodeEngineGeoDB);
                if (licenseStatus != esriLicenseStatus.esriLicenseCheckedOut)
                {
                    XtraMessageBox.Show("缺少GDB许可，请重新安装ArcEngine!");
                    return false;
                }
            }
            else
            {
                XtraMessageBox.Show("缺少GDB许可，请重新安装ArcEngine!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭系统释放资源
        /// </summary>
        public static void Shutdown()
        {
            //检查当前图层对应的数据库是否处于编辑状态
            SaveEditWorkspace();
            //程序退出时反初始化
            ESRI.ArcGIS.ADF.COMSupport.AOUninitialize.Shutdown();
            // This runs last, after the edit-workspace check and the ADF COM shutdown, because
            // both of those still use ArcObjects.
            m_AoInitialize.Shutdown();
        }

        /// <summary>
        /// 将当前地图保存为MXD
        /// </summary>
        public static void SaveLastMxd(string strMxd)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ESRI.ArcGIS.Carto.IMapDocument pMapDocument = new ESRI.ArcGIS.Carto.MapDocumentClass();
                // New creates the document at strMxd. ReplaceContents copies the map control's
                // contents into it, and Save(true, false) writes it with relative paths and no
                // thumbnail.
                pMapDocument.New(strMxd);
                ESRI.ArcGIS.Carto.IMap pMap = Global.MapControl.Map;
                // The live map is passed by reference together with Project\temp\data.mdb under
                // the startup folder, before its contents are copied into the document.
                Global.setDataSource(Application.StartupPath + "\\Project\\temp\\data.mdb", ref pMap);
                pMapDocument.ReplaceContents(Global.MapControl as ESRI.ArcGIS.Carto.IMxdContents);
                pMapDocument.Save(true, false);
                Cursor.Current = Cursors.Default;
            }
            catch(Exception E)
            {
                XtraMessageBox.Show(E.Message);
            }
        }

        /// <summary>
        /// 检查编辑的数据库是否关闭
        /// </summary>
        public static void SaveEditWorkspace()
        {
            try
            {
                // Returns quietly when no feature layer is current or its feature class is not a
                // dataset; otherwise it takes the layer's workspace and queries its edit state.
                ESRI.ArcGIS.Carto.IFeatureLayer pFlayer = Global.CurrentFeatureLayer;
                if (pFlayer == null) return;
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = pFlayer.FeatureClass as ESRI.ArcGIS.Geodatabase.IDataset;
                if (pDataset == null) return;
                ESRI.ArcGIS.Geodatabase.IWorkspace pWorkspace = pDataset.Workspace;
                IWorkspaceEdit pWorkspaceEdit = pWorkspace as IWorkspaceEdit;
                if (pWorkspaceEdit.IsBeingEdited())
                {
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }
    }
}
