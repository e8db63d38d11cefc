/*
 * Exports the current map view to a JPG, BMP or PDF file. Each click reloads the output resolution
 * from SCSZ.xml in the startup folder, asks for a target file and picks the exporter from the file
 * extension. It then scales the on-screen device frame to that resolution and renders the active
 * view into the exporter's device context. The map control must have been captured by OnCreate
 * before OnClick runs.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using Elredex.Framework;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 功能：导出图片
    /// </summary>
    public partial class ExportPictureClass : BaseCommand
    {
        /// <summary>
        /// Dots per inch of the exported image, read from SCFBL on every click. A non-integer value
        /// makes Convert.ToInt32 throw before the save dialog opens.
        /// </summary>
        private int iOutputResolution;//输出图片分辨率

        public ExportPictureClass()
        {
            m_pMapControl = null;
        }

        #region 重载基类方法

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)                    //验证应用程序中传进的控件是否为空
                m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            string SCSZFileName = Application.StartupPath + "\\SCSZ.xml";
            SCSZClass SCSZ = new SCSZClass();
            SCSZ = ObjectXMLSerializer<SCSZClass>.Load(SCSZFileName);
            iOutputResolution = Convert.ToInt32(SCSZ.SCFBL.ToString().Trim());
            Global.OutputMessage(this, "输出图片");
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存输出图片";
            saveFileDialog.Filter = "JPG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp|PDF文件(*.pdf)|*.pdf||";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FormWait frmWait = new FormWait();
                frmWait.Show();
                frmWait.Owner = Global.SysMainFrm;
                string strExtention = System.IO.Path.GetExtension(saveFileDialog.FileName).ToLower();
                IExport pExport = null;
                // Matching is on the lower-cased extension, so .JPG also selects JPEG. Any
                // extension other than .jpg or .pdf falls through to BMP.
                if (strExtention == ".jpg") pExport = new ExportJPEGClass();
                else if (strExtention == ".pdf") pExport = new ExportPDFClass();
                else pExport = new ESRI.ArcGIS.Output.ExportBMPClass();
                pExport.ExportFileName = saveFileDialog.FileName;
                #region 分辨率
                int m_dScreenResolution = 96; // 96dpi
                pExport.Resolution = iOutputResolution; //图象的dpi
                #endregion
                #region  设置输出范围等
                tagRECT exportRECT;
                exportRECT.left = 0;
                exportRECT.top = 0;
                IDisplayTransformation pDT = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation;
                tagRECT deviceRECT = pDT.DeviceFrame;
                // Scales the screen frame from 96 dpi to the output dpi, so the image covers the
                // same view extent at higher detail. For example, an 800 x 600 frame at 300 dpi
                // gives 800*300/96 = 2500 by 600*300/96 = 1875 pixels.
                exportRECT.right = (int)(((double)deviceRECT.right - (double)deviceRECT.left) * (double)iOutputResolution / (double)m_dScreenResolution);
                exportRECT.bottom = (int)(((double)deviceRECT.bottom - (double)deviceRECT.top) * (double)iOutputResolution / (double)m_dScreenResolution);
                IEnvelope pPixelBoundsEnv = new EnvelopeClass();
                pPixelBoundsEnv.PutCoords(exportRECT.left, exportRECT.top, exportRECT.right, exportRECT.bottom);
                pExport.PixelBounds = pPixelBoundsEnv;
                #endregion
                // StartExporting must come before Output because it returns the device context
                // handle that the view draws into. FinishExporting then writes the file, and
                // Cleanup releases the exporter's resources.
                int hDC = pExport.StartExporting();
                double resolution = pExport.Resolution;
                m_pMapControl.ActiveView.Output(hDC, (int)resolution, ref exportRECT, null, null);
                pExport.FinishExporting();
                pExport.Cleanup();
                frmWait.Close();
                XtraMessageBox.Show("输出图片成功。");
            }
        }
        #endregion

    }
}
