/*
 * Renders the map control's active view to a JPG, PDF or BMP file at a resolution the user types
 * in. OnClick validates that resolution, asks for a file name and picks an exporter from the
 * extension. It sizes the pixel bounds by scaling the on-screen device frame from 96 to the
 * requested resolution, then draws the view into the exporter's device context. A wait form stays
 * open while the export runs.
 */
using System;
using ESRI;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using System.Windows.Forms;
using ESRI.ArcGIS.Output;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.DataExp
{
    public class ExportPictureClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        /// <summary>
        /// Set from the dialog on each click before it is used, both for the exporter's resolution
        /// and for scaling the pixel bounds.
        /// </summary>
        private int iOutputResolution;   //输出分辨率    
        //设置输出分辨率时所选择的分辨率为输出图片的分辨率，和mapControl.ActiveView.ScreenDisplay.DisplayTransformation.Resolution的值（屏幕分辨率）


        public ExportPictureClass()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            ZenroZo.PipeTools.frmExportPicture frm = new ZenroZo.PipeTools.frmExportPicture();
            if ((frm.ShowDialog() == DialogResult.OK))
            {
                // An empty box or non-numeric text is rejected before any dialog or wait form
                // opens.
                if (frm.textBox1.Text == "")
                {
                    XtraMessageBox.Show("分辨率不能为空！请重新填写！");
                    return;
                }

                int iParsedResolution;
                if (!int.TryParse(frm.textBox1.Text, out iParsedResolution))
                {
                    XtraMessageBox.Show("分辨率必须为整数！请重新填写！");
                    return;
                }
                this.iOutputResolution = iParsedResolution;
                //功能应用操作日志 （项目，功能名称，日期）
                FrameWork.Global.OutputMessage(this, "输出图片");
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "保存输出图片";
                dlg.Filter = "JPG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp|PDF文件(*.pdf)|*.pdf||";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ZenroZo.Utility.FormWait frmWait = new Utility.FormWait();
                    frmWait.Show();
                    frmWait.Owner = FrameWork.Global.SysMainFrm;

                    // The extension is lower-cased so ".JPG" and ".jpg" match. Any extension other
                    // than .jpg or .pdf, including .bmp, gets the BMP exporter.
                    string typeName = System.IO.Path.GetExtension(dlg.FileName).ToLower();
                    IExport pExport = null;
                    if (typeName == ".jpg")
                        pExport = new ExportJPEGClass();
                    else if (typeName == ".pdf")
                        pExport = new ExportPDFClass();
                    else
                        pExport = new ExportBMPClass();
                    pExport.ExportFileName = dlg.FileName;

                    //(屏幕分辨率/) mapControl.ActiveView.ScreenDisplay.DisplayTransformation.Resolution 
                    int iScreenResolution = 96;

                    pExport.Resolution = iOutputResolution;

                    tagRECT exportRECT = new tagRECT();
                    exportRECT.left = 0;
                    exportRECT.top = 0;
                    IDisplayTransformation displayTransformation = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation;

                    tagRECT deviceRECT = displayTransformation.DeviceFrame;
                    // The export size is the screen frame scaled by output resolution over screen
                    // resolution. For example, an 800 by 600 frame at 300 becomes 800*300/96 =
                    // 2500 by 600*300/96 = 1875 pixels. Computing in doubles keeps the division
                    // from truncating before the final cast.
                    exportRECT.right = (int)(((double)deviceRECT.right - (double)deviceRECT.left) * iOutputResolution / iScreenResolution);
                    exportRECT.bottom = (int)(((double)deviceRECT.bottom - (double)deviceRECT.top) * iOutputResolution / iScreenResolution);

                    IEnvelope envelope = new EnvelopeClass();
                    envelope.PutCoords(exportRECT.left, exportRECT.top, exportRECT.right, exportRECT.bottom);
                    pExport.PixelBounds = envelope;

                    // StartExporting returns the device context handle that ActiveView.Output
                    // draws into. FinishExporting then completes the output before Cleanup
                    // releases the exporter's resources.
                    int hDC = pExport.StartExporting();
                    // The resolution is read back from the exporter, so Output draws at the value
                    // the exporter holds.
                    int iResolution = (int)pExport.Resolution;
                    m_pMapControl.ActiveView.Output(hDC, iResolution, ref exportRECT, null, null);
                    pExport.FinishExporting();
                    pExport.Cleanup();
                    frmWait.Close();
                    XtraMessageBox.Show("输出图片成功。");
                }
            }
        }
    }
}
