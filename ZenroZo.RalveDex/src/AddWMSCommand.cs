/*
 * Opens the default map service recorded in the database when clicked. OnClick reads the
 * mapservices rows flagged isdefault=1 through DbUtil and takes the first one. It passes that
 * row's HTTP address, server name and alias to MapServicesClass.OpenWms or OpenAGS according to
 * its servertype. Any failure along the way ends in an error message box rather than an exception.
 * The static register functions add and remove the class under the ArcGIS command categories for
 * its CLSID.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Data;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ZenroZo.RalveDex
{

	[Guid("4d5174d0-16f2-4de7-a8be-c92bfb3c6b7a")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("ZenroZo.RalveDex.AddWMSCommand")]
	public sealed partial class AddWMSCommand : BaseCommand
	{        
		#region COM Registration Function(s)
		/// <summary>
		/// Runs when the assembly is registered for COM, so the command appears in the ArcGIS
		/// command categories.
		/// </summary>
		[ComRegisterFunction()]
		[ComVisible(false)]
		static void RegisterFunction(Type registerType)
		{
			// Required for ArcGIS Component Category Registrar support
			ArcGISCategoryRegistration(registerType);
		}

		[ComUnregisterFunction()]
		[ComVisible(false)]
		static void UnregisterFunction(Type registerType)
		{
			// Required for ArcGIS Component Category Registrar support
			ArcGISCategoryUnregistration(registerType);
		}


        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
		{
			// Doubled braces give literal ones, so the key reads
			// HKEY_CLASSES_ROOT\CLSID\{4d5174d0-16f2-4de7-a8be-c92bfb3c6b7a} for this class.
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxCommands.Register(regKey);
			ControlsCommands.Register(regKey);

		}
		/// <summary>
		/// Required method for ArcGIS Component Category unregistration -
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private static void ArcGISCategoryUnregistration(Type registerType)
		{
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxCommands.Unregister(regKey);
			ControlsCommands.Unregister(regKey);

		}

		#endregion
		#endregion

		public AddWMSCommand()
		{
            m_pMapControl = null;
			base.m_category = ""; //localizable text
			base.m_caption = "";  //localizable text 
			base.m_message ="This should work in ArcMap/MapControl/PageLayoutControl";  //localizable text 
			base.m_toolTip = ""; //localizable text 
            base.m_name = "";   //unique id, non-localizable (e.g. "MyCategory_ArcMapCommand")

			// The bitmap is looked up as an embedded resource named after the type,
			// AddWMSCommand.bmp; if it cannot be loaded, the error is only traced and the command
			// has no image.
			try
			{
				string bitmapResourceName = base.GetType().Name + ".bmp";
				base.m_bitmap = new System.Drawing.Bitmap(base.GetType(), bitmapResourceName);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
			}
		}

		public override void OnCreate(object hook)
		{
            // A hook that is not an IMapControlDefault leaves m_pMapControl null.
            m_pMapControl = hook as IMapControlDefault;
		}

        

        //服务工具条类
        public override void OnClick()
        {

            try
            {                
                string strSql = "select * from mapservices where isdefault=1";
                DbUtil pDbUtil = new DbUtil();
                DataTable pDtable = pDbUtil.GetDBTable(strSql);
                // Only the first matching row is used; with no default row, Rows[0] throws and the
                // catch below reports it.
                string strAliasServerName = pDtable.Rows[0]["ALIASSERVERNAME"].ToString();
                string strServerName = pDtable.Rows[0]["SERVERNAME"].ToString();
                string strHTTP = pDtable.Rows[0]["HTTP"].ToString();
                string strServertypes = pDtable.Rows[0]["servertype"].ToString();

                // An empty alias falls back to the server name, so the service always gets a
                // display name.
                if (strAliasServerName == "")
                {                    
                    strAliasServerName = strServerName;
                }
                // The type match is exact and case-sensitive; a value other than WMS or AGS opens
                // nothing and shows no message.
                if (strServertypes == "WMS")
                {
                    MapServicesClass.OpenWms(strHTTP, strServerName, strAliasServerName);
                }
                if (strServertypes == "AGS")
                {
                    MapServicesClass.OpenAGS(strHTTP, strServerName, strAliasServerName);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "加载地图服务失败!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	}
}
