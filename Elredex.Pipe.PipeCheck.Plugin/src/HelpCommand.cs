using System;
using System.Diagnostics;

using System.Runtime.InteropServices;
using System.Drawing;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using Microsoft.Win32;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;

using Elredex.Framework;
using System.Windows.Forms;



namespace Elredex.Pipe.PipeCheck.Plugin
{
	/// <summary>
	/// Command that looks for the help document.
	/// </summary>
	[Guid("03c6da75-479c-496a-ad0d-38b2230f3cf8")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("Elredex.Pipe.PipeCheck.Plugin.HelpCommand")]
	public sealed class HelpCommand : BaseCommand
	{  
		#region COM Registration Function(s)
		   /// <summary>
		   /// These run during COM registration and unregistration of the assembly, so the command
		   /// is listed in the ArcGIS component categories.
		   /// </summary>
		   [ComVisible(false)]
		   [ComRegisterFunction()]
		   static void RegisterFunction(Type registerType)
		   {
			   // Required for ArcGIS Component Category Registrar support
			   ArcGISCategoryRegistration(registerType);
		   }

		   [ComVisible(false)]
		   [ComUnregisterFunction()]
		   static void UnregisterFunction(Type registerType)
		   {
			   // Required for ArcGIS Component Category Registrar support
			   ArcGISCategoryUnregistration(registerType);
		   }
		
		/// <summary>
		/// Required method for ArcGIS Component Category registration -
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private static void ArcGISCategoryRegistration(Type registerType)
		{
			// The key is built from the class GUID. For example, this class gives
			// HKEY_CLASSES_ROOT\CLSID\{03c6da75-479c-496a-ad0d-38b2230f3cf8}. The doubled braces
			// stand for literal braces in string.Format.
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
			// This must remove the same two categories that registration added.
			string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
			MxCommands.Unregister(regKey);
			ControlsCommands.Unregister(regKey);
		}

		#endregion
		#region class members
		private IHookHelper m_hookHelper = null;
		#endregion

		#region Constructor
		public HelpCommand()
		{
			m_category = ("其他");  //localizable text 
			m_caption = ("帮助");  //localizable text 
			m_message = "This should work in ArcMap/MapControl/PageLayoutControl";   //localizable text
			m_toolTip = "帮助文档";  //localizable text
			m_name = this.GetType().Name;   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

			try
			{
				// The bitmap resource is named after the class, e.g. "HelpCommand.bmp". If it is
				// missing, the command is only traced and m_bitmap stays unset.
				string bitmapResourceName = this.GetType().Name + ".bmp";
				m_bitmap = new Bitmap(this.GetType(), bitmapResourceName);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
			}
		}
		#endregion

		#region Overridden Class Methods

		/// <summary>
		/// Occurs when this command is created
		/// </summary>
		/// <param name="hook">Instance of the application</param>
		public override void OnCreate(object hook)
		{
			// A null hook returns before m_enabled is set.
			if (hook == null)
				return;

			try
			{
				//Get the hooking object
				m_hookHelper = new HookHelperClass();
				m_hookHelper.Hook = hook;
				// A hook that gives no active view is treated as unusable, and the command is
				// disabled.
				if (m_hookHelper.ActiveView == null)
				{
					m_hookHelper = null;
				}
			}
			catch
			{
				m_hookHelper = null;
			}

			if (m_hookHelper == null)
				m_enabled = false;
			else
				m_enabled = true;
		}

		/// <summary>
		/// Occurs when this command is clicked
		/// </summary>
		public override void OnClick()
		{
            // The help file must sit in the executable's folder under this fixed name. If it is
            // absent, the user gets a message box.
            string strHelpDocPath = Application.StartupPath + @"\入库检查.chm";
            if (System.IO.File.Exists(strHelpDocPath))
            { 
                Process.Start(strHelpDocPath);
            }
            else
            {
                MessageBox.Show("未找到对应的帮助文档。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}



		#endregion
	}
}
