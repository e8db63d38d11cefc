/*
 * Handles ArcGIS Engine licensing for the process. A static constructor creates the AoInitialize
 * object, Startup checks out the Engine GeoDB license, and Shutdown calls SaveEditWorkspace before
 * releasing COM objects and the license. Startup shows a message box and returns false when the
 * license can't be checked out.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace AlsaRel
{
    public class SystemApp
    {
        private static IAoInitialize m_AoInitialize;

        static SystemApp()
        {
            m_AoInitialize = new AoInitialize();
        }

        private static string GetLocalIP()
        {
            string localHost = System.Net.Dns.GetHostName();
            System.Net.IPAddress[] addressList = System.Net.Dns.GetHostEntry(localHost).AddressList;
            // Returns the first address the DNS lookup gives for this host, or an empty string
            // when there is none.
            if (addressList.Length > 0) return addressList[0].ToString();
            else return "";
        }
        public static Boolean Startup()
        {
            if (m_AoInitialize == null)
            {
                XtraMessageBox.Show("没有安装ArcEngine,系统无法运行!");
                return false;
            }
            esriLicenseStatus licenseStatus;
            // Availability is checked before Initialize. An unavailable product and a failed
            // checkout both end with the same message and false.
            licenseStatus = m_AoInitialize.IsProductCodeAvailable(esriLicenseProductCode.esriLicenseProductCodeEngineGeoDB);
            if (licenseStatus == esriLicenseStatus.esriLicenseAvailable)
            {
                licenseStatus = m_AoInitialize.Initialize(esriLicenseProductCode.esriLicenseProductCodeEngineGeoDB);
                if (licenseStatus != esriLicenseStatus.esriLicenseCheckedOut)
                {
                    XtraMessageBox.Show("没有gdbedit许可!");
                    return false;
                }
            }
            else
            {
                XtraMessageBox.Show("没有gdbedit许可!");
                return false;
            }
            return true;
        }

        public static void Shutdown()
        {
            SaveEditWorkspace();

            //关闭产品许可
            ESRI.ArcGIS.ADF.COMSupport.AOUninitialize.Shutdown();

            // The product license is released last, after AOUninitialize has shut down ArcObjects
            // COM support.
            m_AoInitialize.Shutdown();
        }

        public static void SaveLastMxd(string strMxd)
        {

        }

        public static void SaveEditWorkspace()
        {

        }

    }
}
