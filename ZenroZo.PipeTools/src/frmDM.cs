/*
 * Shows a prepared group of graphic elements in an embedded map view and exports that drawing
 * three ways: as an image or PDF file, to a printer, or as entities in a new AutoCAD drawing. The
 * constructor stores the group element and envelope, and the Load handler places the group on the
 * view and zooms to the envelope. The CAD path copies a template drawing, opens it in AutoCAD, and
 * then sends each element to Do_A, Do_L or Do_R by its element type. Every AutoCAD entity created
 * is added to one shared group, objGroup, which must exist before any Do_ method runs. Printing
 * reads m_PrinterSettings, which only the print-settings dialog replaces.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.Security;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;
using System.Collections;

namespace ZenroZo.PipeTools
{
    public partial class frmDM : DevExpress.XtraEditors.XtraForm
    {
        #region Control Events
        /// <summary>
        /// Only stores its arguments; nothing is drawn until the Load event, which reads both
        /// fields, so a null group element or envelope fails there rather than here.
        /// </summary>
        public frmDM(IGroupElement GroupElement, IEnvelope pEnvelope)
        {
            InitializeComponent();
            m_GroupElement = GroupElement;
            m_Envelope = pEnvelope;
        }

        /// <summary>
        /// Runs once when the form loads; m_FormName must already be set by the caller, because it
        /// becomes the window title here.
        /// </summary>
        private void frmHZMOld_Load(object sender, EventArgs e)
        {
            this.Text = m_FormName;
            this.axMapControl1.MapUnits = ESRI.ArcGIS.esriSystem.esriUnits.esriMeters;
            
            // The group element goes into the view's graphics container at z-order 0. Setting both
            // FullExtent and Extent to the same envelope makes "full extent" and the opening view
            // match the group's bounds.
            IGraphicsContainer pGraphicCon = axMapControl1.ActiveView as IGraphicsContainer;
            IElement pele = m_GroupElement as IElement;
            pGraphicCon.AddElement(pele, 0);
            axMapControl1.ActiveView.FullExtent = m_Envelope;
            axMapControl1.Extent = m_Envelope;
        }

        /// <summary>
        /// Runs after every redraw. While the map is zoomed out past 1:500, a reference scale of
        /// 500 makes symbols and text shrink with the drawing. At 1:500 or closer it is reset to 0,
        /// which switches reference scaling off, so symbols keep their screen size instead of
        /// growing without limit.
        /// </summary>
        private void axMapControl1_OnAfterDraw(object sender, IMapControlEvents2_OnAfterDrawEvent e)
        {
            if (axMapControl1.MapScale > 500)
            {
                axMapControl1.Map.ReferenceScale = 500;
            }
            else
            {
                axMapControl1.Map.ReferenceScale = 0;
            }
        }

        //打印
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Hands the live map object, not a copy of this form, to the second page of a shared
            // tab control through its Tag, shows that page, and minimizes this form. The second
            // page is expected to read the map from Tag.
            Global.xtraTabFileVie.TabPages[1].Tag = this.axMapControl1.Map;
            Global.xtraTabFileVie.SelectedTabPage = Global.xtraTabFileVie.TabPages[1];
            Global.xtraTabFileVie.TabPages[1].Show();
            this.WindowState = FormWindowState.Minimized;
        }

        //图片输出
        private void simpleButton_ExpPicture_Click(object sender, EventArgs e)
        {
            // The export dialog's text box supplies the output resolution. An empty value is
            // rejected with a message, but non-numeric text makes Convert.ToInt32 throw, and
            // nothing here catches it.
            frmExportPicture tuPic = new frmExportPicture();
            if (tuPic.ShowDialog() == DialogResult.OK)
            {
                if (tuPic.textBox1.Text == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("分辨率不能为空！请重新填写！");
                    return;
                }

                int resolution = Convert.ToInt32(tuPic.textBox1.Text);

                Global.OutputMessage(this, "输出图片");
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "保存输出图片";
                saveFileDialog1.Filter = "JPG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp|PDF文件(*.pdf)|*.pdf||";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    // The writer is chosen only from the extension of the chosen file name. ".jpg"
                    // and ".pdf" get their own exporters, and every other extension, including
                    // ".bmp", falls through to the BMP exporter.
                    string extension = Path.GetExtension(saveFileDialog1.FileName).ToLower();
                    IExport pExport = null;
                    if (extension == ".jpg") pExport = new ExportJPEGClass();
                    else if (extension == ".pdf") pExport = new ExportPDFClass();
                    else pExport = new ExportBMPClass();
                    pExport.ExportFileName = saveFileDialog1.FileName;

                    // The screen is taken to be 96 dpi. The pixel frame of the view is scaled by
                    // resolution/96, so the output keeps the on-screen layout at a higher pixel
                    // density. For example, a view 800 pixels wide exported at 300 dpi gives a
                    // right edge of 800 × 300 / 96 = 2500.
                    int _dpi = 96;
                    pExport.Resolution = (double)resolution;
                    tagRECT deviceRECT;
                    deviceRECT.left = 0;
                    deviceRECT.top = 0;
                    IDisplayTransformation pDisplayTransformation = this.axMapControl1.ActiveView.ScreenDisplay.DisplayTransformation;

                    tagRECT pTagRectDisplay = pDisplayTransformation.DeviceFrame;
                    deviceRECT.right = (int)(((double)pTagRectDisplay.right - pTagRectDisplay.left) * resolution / _dpi);
                    deviceRECT.bottom = (int)(((double)pTagRectDisplay.bottom - pTagRectDisplay.top) * resolution / _dpi);

                    IEnvelope _pixelBounds = new EnvelopeClass();
                    _pixelBounds.PutCoords(deviceRECT.left, deviceRECT.top, deviceRECT.right, deviceRECT.bottom);
                    pExport.PixelBounds = _pixelBounds;

                    int hDC;
                    hDC = pExport.StartExporting();

                    // The resolution is read back from the exporter and passed to Output, so the
                    // drawing is rendered at the same dpi that the pixel bounds were sized for.
                    // Visible bounds are null, so the current view extent is what gets exported.
                    double res = pExport.Resolution;
                    //出图
                    this.axMapControl1.ActiveView.Output(hDC, (int)res, ref deviceRECT, null, null);

                    // FinishExporting writes the file and Cleanup releases the exporter's device
                    // context; both must follow Output in this order.
                    pExport.FinishExporting();
                    pExport.Cleanup();
                }
            }
        }

        //打印设置
        private void simpleButton_PrintSet_Click(object sender, EventArgs e)
        {
            // The dialog starts from the stored settings, and only an OK result replaces
            // m_PrinterSettings. Any exception is swallowed, so a failing dialog leaves the
            // previous settings in place.
            try
            {
                this.PrintDlg.PrinterSettings = m_PrinterSettings;
                this.PrintDlg.AllowPrintToFile = false;
                if (DialogResult.OK == this.PrintDlg.ShowDialog())
                {
                    this.m_PrinterSettings = this.PrintDlg.PrinterSettings;
                }
            }
            catch { }
        }

        //打印
        private void simpleButton_Print_Click(object sender, EventArgs e)
        {
            // Asks for confirmation and refuses to go on when no printer is installed. Any failure
            // while printing is swallowed without a message.
            try
            {
                if (XtraMessageBox.Show("是否打印", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    IPrinter ipPrinter = null;
                    if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
                    {
                        XtraMessageBox.Show("您没有安装打印机", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    //设置打印参数
                    this.SetupPrinter(ref ipPrinter);

                    IPage ipPage = new PageClass();           //纸张
                    tagRECT drawRECT;
                    IEnvelope printBounds = new EnvelopeClass();    //有效打印区
                    IEnvelope rcEnvl = new EnvelopeClass();
                    // The printable area is computed for a portrait page at the printer's
                    // resolution, whatever orientation SetupPrinter put on the paper. Its bounds
                    // are rounded into the device rectangle that Output draws into.
                    ipPage.GetDeviceBounds(ipPrinter, (short)esriPageOrientation.esriPageOrientationPortrait, 0, ipPrinter.Resolution, printBounds);
                    drawRECT.left = Convert.ToInt32(printBounds.XMin);
                    drawRECT.top = Convert.ToInt32(printBounds.YMin);
                    drawRECT.right = Convert.ToInt32(printBounds.XMax);
                    drawRECT.bottom = Convert.ToInt32(printBounds.YMax);

                    //开始绘图

                    int hDC;
                    // Unlike the picture export, the output is clipped to m_Envelope, the group's
                    // envelope, rather than to the current view. So the printed area stays the
                    // same however the user has zoomed.
                    hDC = ipPrinter.StartPrinting(printBounds, 0);

                    this.axMapControl1.ActiveView.Output(hDC, (int)ipPrinter.Resolution, ref drawRECT, m_Envelope, null);
                    ipPrinter.FinishPrinting();
                }
            }
            catch { }
        }

        /// <summary>
        /// 打印参数
        /// </summary>
        /// <param name="pPrinter">打印机</param>
        private void SetupPrinter(ref IPrinter pPrinter)
        {
            // Builds a new EMF printer on every call and writes it back through the ref parameter.
            // The paper takes its printer name, its form ID (the numeric PaperKind) and its
            // orientation from m_PrinterSettings.
            IEmfPrinter clsEmfPrinter = new EmfPrinterClass();
            pPrinter = clsEmfPrinter as IPrinter;

            IPaper pPaper = new PaperClass();
            pPaper.PrinterName = this.m_PrinterSettings.PrinterName;
            pPaper.FormID = System.Convert.ToInt16(this.m_PrinterSettings.DefaultPageSettings.PaperSize.Kind);
            // A portrait page maps to orientation 1 and a landscape page maps to 2.
            if (!this.m_PrinterSettings.DefaultPageSettings.Landscape)
            {
                pPaper.Orientation = 1;
            }
            else
            {
                pPaper.Orientation = 2;
            }
            pPrinter.Paper = pPaper;
        }

        /// <summary>
        ///  生成CAD文件
        /// </summary>
        private void simpleButton_CAD_Click(object sender, EventArgs e)
        {
            this.ExpGroupElement(m_GroupElement);
        }
        #endregion
        #region Private Method

        private void ExpGroupElement(IGroupElement pGroupElement)
        {
            // OpenCAD must run first because it sets m_tAcadDoc, which every later call here uses.
            if (!this.OpenCAD())
            {
                return;
            }

            //获取图层
            AcadLayer pLayerText = m_tAcadDoc.Layers.Add("断面");
            // The new layer becomes the active layer, so every entity created afterwards lands on
            // it. Its color is set twice, and red is the value that stays.
            m_tAcadDoc.ActiveLayer = pLayerText;
            pLayerText.color = AcColor.acByLayer;
            pLayerText.color = AcColor.acRed;

            //Group操作
            objGroup = m_tAcadDoc.Groups.Add("1");

            IElement pElement;
            // Elements are dispatched by the first interface they match, text first. An element
            // that is neither text, line nor fill shape is skipped and not exported.
            for (int i = 0; i < pGroupElement.ElementCount; i++)
            {
                pElement = pGroupElement.get_Element(i);
                if (pElement is ITextElement)
                {
                    this.Do_A(pElement);
                }
                else if (pElement is ILineElement)
                {
                    this.Do_L(pElement);
                }
                else if (pElement is IFillShapeElement)
                {
                    this.Do_R(pElement);
                }

            }
            // Each command string ends in a carriage return so AutoCAD runs it. "re" regenerates
            // the drawing, the bare CR-LF answers any prompt left open, and "zoom" followed by "e"
            // zooms to extents so all exported entities are in view. AutoCAD is made visible only
            // after the drawing is complete.
            char chReturn = (char)13;
            char chNewLine = (char)10;
            string strReturn = chReturn.ToString() + chNewLine.ToString();

            m_tAcadDoc.SendCommand("re" + chReturn);
            m_tAcadDoc.SendCommand(strReturn);
            m_tAcadDoc.SendCommand("zoom" + chReturn + "e" + chReturn);
            m_tAcadDoc.Regen(AcRegenType.acActiveViewport);

            m_clAcadApp.Visible = true;

        }

        private bool OpenCAD()
        {
            // Each export works on a fresh copy of the template, named from the current UTC file
            // time, so the template itself is never edited. File.Copy throws if the template is
            // missing or if the target name already exists, and this method is not guarded against
            // that.
            String strCADPath = System.Windows.Forms.Application.StartupPath + "\\todwg\\melvatia\\templet.dwg";
            string filename = System.Windows.Forms.Application.StartupPath + "\\todwg\\" + DateTime.Now.ToFileTimeUtc() + ".dwg";
            System.IO.File.Copy(strCADPath, filename);
            try
            {
                m_clAcadApp = new AcadApplication();
            }
            catch
            {
                m_clAcadApp = new AcadApplication();
            }
            // Opens the copy read-write in the AutoCAD instance just created. The method returns
            // true on every path that does not throw.
            m_tAcadDoc = m_clAcadApp.Documents.Open(filename, false);
            return true;
        }

        #region 绘制图层

        /// <summary>
        /// 绘制标注
        /// </summary>
        /// <param name="pElement"></param>
        private void Do_A(IElement pElement)
        {
            // Text placed by a point uses that point. Text whose geometry is a polyline is
            // anchored at the polyline's first point. The Z coordinate stays 0.
            ITextElement pText = pElement as ITextElement;
            IPoint pPoint = pElement.Geometry as IPoint;


            double[] Insertion1 = new double[3];
            string strText = "";
            double dHeigth = 0;
            string fStyle = "";
            double dAngle = 0;
            AcadText oAcadText = null;
            AcadText[] lstAcadAcadText = new AcadText[1];
            //取出文字
            strText = pText.Symbol.Text;

            //获取高度
            dHeigth = pText.Symbol.Size / 8;
            //获取点坐标

            if (pPoint == null)
            {
                IPolyline pPolyLine = pElement.Geometry as IPolyline;
                Insertion1[0] = pPolyLine.FromPoint.X;
                Insertion1[1] = pPolyLine.FromPoint.Y;
            }
            else
            {
                Insertion1[0] = pPoint.X;
                Insertion1[1] = pPoint.Y;
            }
            //当前文字对齐方式
            IFormattedTextSymbol pTextSymbol = pText.Symbol as IFormattedTextSymbol;

            //创建文本
            oAcadText = m_tAcadDoc.ModelSpace.AddText(strText, Insertion1, dHeigth);
            // Rotation is always 0 here, because dAngle is never changed from its initial value.
            oAcadText.Rotation = dAngle;

            //设置文字位置
            if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHALeft)
            {
                //left
                oAcadText.Alignment = AcAlignment.acAlignmentBottomLeft;
            }
            else if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHACenter)
            {
                //center
                oAcadText.Alignment = AcAlignment.acAlignmentBottomCenter;
            }
            else if (pTextSymbol.HorizontalAlignment == esriTextHorizontalAlignment.esriTHARight)
            {
                //right
                oAcadText.Alignment = AcAlignment.acAlignmentBottomRight;
            }
            //设置文字对齐点
            oAcadText.TextAlignmentPoint = Insertion1;
            //设置文字字体类型
            oAcadText.StyleName = "Standard";

            // AppendItems takes an array of entities, so each single entity is wrapped in a
            // one-element array before it joins the group.
            lstAcadAcadText[0] = oAcadText;
            objGroup.AppendItems(lstAcadAcadText);

        }

        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="pElement"></param>
        private void Do_L(IElement pElement)
        {
            try
            {
                // Pure black (0,0,0) is turned into white before any entity is colored. Any other
                // color is copied through as RGB.
                ILineElement pLine = pElement as ILineElement;
                IRgbColor pColor = pLine.Symbol.Color as IRgbColor;
                if (pColor.Red == 0 && pColor.Green == 0 && pColor.Blue == 0)
                {
                    //黑色改为白色
                    pColor.Red = 255;
                    pColor.Green = 255;
                    pColor.Blue = 255;

                }
                //用与判断圆曲线的处理
                IPolyline pPolyLine = pElement.Geometry as IPolyline;
                ISegmentCollection pSegment = new PolylineClass();
                pSegment = pPolyLine as ISegmentCollection;
                // Only a polyline of one segment that is an elliptic or circular arc is exported
                // as that arc or ellipse; any longer polyline is drawn part by part below.
                ISegment pSeg = pSegment.SegmentCount == 1 ? pSegment.get_Segment(0) : null;
                IEllipticArc pEllipticArc = pSeg as IEllipticArc;
                ICircularArc pCircularArc = pSeg as ICircularArc;
                if (pEllipticArc != null)
                {
                    Do_E(pEllipticArc, pColor);
                    return;
                }
                if (pCircularArc != null)
                {
                    Do_C(pCircularArc, pColor);
                    return;
                }
                //逐个部分转换
                IGeometryCollection pGeometry = pPolyLine as IGeometryCollection;

                // Each part of the polyline becomes its own lightweight polyline. Its vertex list
                // is the from-point of every segment plus the to-point of the last one. For
                // example, a part of 3 segments gives 4 vertices, or 8 doubles.
                for (int i = 0; i < pGeometry.GeometryCount; i++)
                {
                    Hashtable HT = new Hashtable();
                    //arcgis里面线的集合是多段线,cad里面是轻量级线
                    AcadLWPolyline oLine = null;
                    AcadLWPolyline[] lstLine = new AcadLWPolyline[1];
                    //转化线
                    pSegment = pGeometry.get_Geometry(i) as ISegmentCollection;
                    double[] dInsPt = new double[pSegment.SegmentCount * 2 + 2];
                    for (int m = 0; m < pSegment.SegmentCount; m++)
                    {
                        dInsPt[m * 2] = pSegment.get_Segment(m).FromPoint.X;
                        dInsPt[m * 2 + 1] = pSegment.get_Segment(m).FromPoint.Y;
                    }
                    dInsPt[pSegment.SegmentCount * 2] = pSegment.get_Segment(pSegment.SegmentCount - 1).ToPoint.X;
                    dInsPt[pSegment.SegmentCount * 2 + 1] = pSegment.get_Segment(pSegment.SegmentCount - 1).ToPoint.Y;
                    oLine = m_tAcadDoc.ModelSpace.AddLightWeightPolyline(dInsPt);
                    AcadAcCmColor pCADAcColor = oLine.TrueColor;
                    pCADAcColor.SetRGB(pColor.Red, pColor.Green, pColor.Blue);
                    oLine.TrueColor = pCADAcColor;

                    //循环判断每一段线，看是否含有曲线。如果有曲线就设定折线有关节
                    for (int j = 0; j < pSegment.SegmentCount; j++)
                    {
                        ISegment pCurrentSegment = pSegment.get_Segment(j);
                        // Segment j starts at vertex j, so the zero width and any bulge for
                        // segment j are set on vertex j.
                        oLine.SetWidth(j, 0, 0);
                        //判断是直线还是曲线

                        if (pCurrentSegment.GeometryType == esriGeometryType.esriGeometryCircularArc)
                        {
                            double dBulge;

                            dBulge = GetBulge(pCurrentSegment);

                            // Bulges are collected by segment index and applied after the whole
                            // polyline exists. Straight segments get no entry and keep a bulge of
                            // 0.
                            HT.Add(j, dBulge);
                        }
                    }



                    foreach (DictionaryEntry D in HT)
                    {
                        // The bulge passed to AutoCAD is the tangent of a quarter of the arc's
                        // central angle, negative for clockwise arcs; a quarter arc of π/2 gives a
                        // bulge of about 0.414.
                        oLine.SetBulge(Convert.ToInt32(D.Key), Convert.ToDouble(D.Value));
                        oLine.Update();
                    }

                    // A solid linetype and linetype generation keep the line drawn continuously
                    // across its vertices. Any exception in this method is swallowed, so a failing
                    // element may leave some parts already added to the drawing.
                    oLine.Linetype = "continuous";
                    oLine.LinetypeGeneration = true;
                    lstLine[0] = oLine;
                    objGroup.AppendItems(lstLine);

                }
            }
            catch { }
        }

        /// <summary>
        /// 绘制块
        /// </summary>
        /// <param name="pElement"></param>
        private void Do_R(IElement pElement)
        {
            try
            {
                IFillShapeElement pFillShp = pElement as IFillShapeElement;
                IRgbColor pColor = pFillShp.Symbol.Color as IRgbColor;
                if (pColor.Red == 0 && pColor.Green == 0 && pColor.Blue == 0)
                {
                    //黑色改为白色
                    pColor.Red = 255;
                    pColor.Green = 255;
                    pColor.Blue = 255;

                }
                // Both collections are reassigned from the element's geometry before use. An
                // element with no rings produces nothing.
                ISegmentCollection pSegment = new PolygonClass();
                IGeometryCollection pGeometry = new PolygonClass();
                double[] ect;
                //arcgis里面线的集合是多段线,cad里面是轻量级线
                AcadLWPolyline oLine = null;
                AcadLWPolyline[] lstLine = new AcadLWPolyline[1];
                //创建字典用于存储面
                Hashtable HT = new Hashtable();
                pGeometry = pElement.Geometry as IGeometryCollection;

                if (pGeometry.GeometryCount == 0)
                {
                    return;
                }
                for (int i = 0; i < pGeometry.GeometryCount; i++)
                {
                    // The table is reused for each ring, so it is cleared first; otherwise the
                    // same segment index from an earlier ring would make Add throw.
                    HT.Clear();
                    //根据每个面的形状转换成点数组
                    pSegment = pGeometry.get_Geometry(i) as ISegmentCollection;
                    // Unlike Do_L, only the from-points are taken, giving 2 doubles per segment.
                    // Setting Closed adds the closing edge back to the first vertex. A ring of 4
                    // segments therefore gives 8 doubles and a closed four-sided outline.
                    ect = new double[pSegment.SegmentCount * 2];
                    for (int m = 0; m < pSegment.SegmentCount; m++)
                    {
                        ect[m * 2] = pSegment.get_Segment(m).FromPoint.X;
                        ect[m * 2 + 1] = pSegment.get_Segment(m).FromPoint.Y;
                    }
                    //重数组添加面元素到指定文件
                    oLine = m_tAcadDoc.ModelSpace.AddLightWeightPolyline(ect);
                    AcadAcCmColor pCADAcColor = oLine.TrueColor;
                    pCADAcColor.SetRGB(pColor.Red, pColor.Green, pColor.Blue);
                    oLine.TrueColor = pCADAcColor;

                    //循环判断每一段线，看是否含有曲线。如果有曲线就设定折线有关节
                    for (int j = 0; j < pSegment.SegmentCount; j++)
                    {
                        ISegment pCurrentSegment = pSegment.get_Segment(j);

                        //判断是直线还是曲线
                        if (pCurrentSegment.GeometryType == esriGeometryType.esriGeometryCircularArc)
                        {
                            double dBulge;

                            dBulge = GetBulge(pCurrentSegment);

                            HT.Add(j, dBulge);
                        }
                    }

                    foreach (DictionaryEntry D in HT)
                    {
                        oLine.SetBulge(Convert.ToInt32(D.Key), Convert.ToDouble(D.Value));
                        oLine.Update();
                    }

                    oLine.Linetype = "continuous";
                    // The outline is exported as a closed polyline only; the fill itself is not
                    // carried over to AutoCAD.
                    oLine.Closed = true;
                    lstLine[0] = oLine;
                    objGroup.AppendItems(lstLine);

                }
            }
            catch { }
        }

        private void Do_E(IEllipticArc pEllipticArc, IRgbColor pRgbColor)
        {
            double majorSemiAxis = 0;
            double testAngle = 0;
            double eccentricAngle = 0;
            // AddEllipse takes a center point, the major axis as a vector from that center, and a
            // ratio. Here the ratio is the second value from GetAxes divided by the first. For
            // example, values 4 and 2 with rotation 0 give the vector (4, 0, 0) and a ratio of
            // 0.5.
            pEllipticArc.GetAxes(ref majorSemiAxis, ref testAngle, ref eccentricAngle);
            AcadEllipse pCADAcadEllipse = null;
            AcadEllipse[] ret = new AcadEllipse[1];
            double[] Insertion1 = new double[3];
            double[] dEllipseData = new double[3];
            Insertion1[0] = pEllipticArc.CenterPoint.X;
            Insertion1[1] = pEllipticArc.CenterPoint.Y;
            dEllipseData[0] = majorSemiAxis * Math.Cos(pEllipticArc.Rotation);
            dEllipseData[1] = majorSemiAxis * Math.Sin(pEllipticArc.Rotation);
            pCADAcadEllipse = m_tAcadDoc.ModelSpace.AddEllipse(Insertion1, dEllipseData, testAngle / majorSemiAxis);
            AcadAcCmColor pCADAcColor = pCADAcadEllipse.TrueColor;
            pCADAcColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
            pCADAcadEllipse.TrueColor = pCADAcColor;
            ret[0] = pCADAcadEllipse;
            objGroup.AppendItems(ret);
        }

        private void Do_C(ICircularArc pCircularArc, IRgbColor pRgbColor)
        {
            double[] Insertion1 = new double[3];
            AcadCircle pCADAcadCircle = null;
            AcadArc pCADAcadArc = null;
            AcadAcCmColor pCADAcColor;
            //如果是圆
            if (Math.Abs(Math.Abs(pCircularArc.CentralAngle) - 2 * Math.PI) < 0.001)
            {
                Insertion1[0] = pCircularArc.CenterPoint.X;
                Insertion1[1] = pCircularArc.CenterPoint.Y;
                pCADAcadCircle = m_tAcadDoc.ModelSpace.AddCircle(Insertion1, pCircularArc.Radius);
                pCADAcColor = pCADAcadCircle.TrueColor;
                pCADAcColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
                pCADAcadCircle.TrueColor = pCADAcColor;
                AcadCircle[] retCircle = new AcadCircle[1];
                retCircle[0] = pCADAcadCircle;
                objGroup.AppendItems(retCircle);
            }
            else
            {
                Insertion1 = new double[3];
                Insertion1[0] = pCircularArc.CenterPoint.X;
                Insertion1[1] = pCircularArc.CenterPoint.Y;
                double dRadii = pCircularArc.Radius;
                // The angles are already in radians, as AddArc expects.
                double dFromAngle = pCircularArc.FromAngle;
                double dToAngle = pCircularArc.ToAngle;
                pCADAcadArc = m_tAcadDoc.ModelSpace.AddArc(Insertion1, dRadii, dFromAngle, dToAngle);
                pCADAcColor = pCADAcadArc.TrueColor;
                pCADAcColor.SetRGB(pRgbColor.Red, pRgbColor.Green, pRgbColor.Blue);
                pCADAcadArc.TrueColor = pCADAcColor;
                AcadArc[] retArc = new AcadArc[1];
                retArc[0] = pCADAcadArc;
                objGroup.AppendItems(retArc);
            }
        }

        /// <summary>
        ///获得凸度
        /// </summary>
        /// <returns></returns>
        private double GetBulge(ISegment pSegment)
        {
            ICircularArc pCircularArc = pSegment as ICircularArc;
            // The sign comes from the arc's direction. For example, a clockwise semicircle has a
            // central angle of π, so tan(π/4) = 1 gives a bulge of -1.
            return Math.Tan(Math.Abs(pCircularArc.CentralAngle) / 4) * (pCircularArc.IsCounterClockwise ? 1 : -1);
        }
        #endregion
        #endregion

    }
}
