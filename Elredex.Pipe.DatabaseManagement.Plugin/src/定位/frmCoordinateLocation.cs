/*
 * A small dialog for jumping to and marking a typed coordinate on a map control. Each toolbar
 * button reads X and Y from the two text boxes, logs the action through the global output, and
 * builds a point. It then pans, zooms, adds a plain marker, adds a marker with a coordinate label,
 * or adds a balloon annotation. All drawing goes into the map's graphics container at index 0,
 * followed by a refresh. The map control must be supplied through MapControlDefault before any
 * button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraEditors;
using stdole;

namespace Elredex.Pipe.DatabaseManagement.Plugin.定位
{
    public partial class frmCoordinateLocation : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds the X coordinate, and textBox2 holds Y; both are read as text on every click, with
        /// no checking while typing.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Five toolbar buttons, wired to their Click handlers in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnPanTo;
        private System.Windows.Forms.ToolStripButton btnZoomTo;
        private System.Windows.Forms.ToolStripButton btnSetPoint;
        private System.Windows.Forms.ToolStripButton btnDrawPoint;
        private System.Windows.Forms.ToolStripButton btnFlag;

        public frmCoordinateLocation()
        {
            this.m_pMapControl = null;
            this.components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Every button handler calls through this map control, so it has to be set after
        /// construction and before the first click.
        /// </summary>
        public IMapControlDefault MapControlDefault
        {
            get
            {
                return this.m_pMapControl;
            }
            set
            {
                this.m_pMapControl = value;
            }
        }

        /// <summary>
        /// X and Y are parsed separately: an empty or non-numeric box leaves that value at 0, so
        /// typing only "500" in X pans to (500, 0).
        /// </summary>
        private void btnPanTo_Click(object sender, EventArgs e)
        {
            IPoint pPoint = null;
            double dx = 0;
            double dy = 0;
            try
            {
                // double.Parse uses the current culture, so the decimal separator typed must match
                // the system settings.
                dx = double.Parse(this.textBox1.Text.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                dy = double.Parse(this.textBox2.Text.ToString().Trim());
            }
            catch
            {
            }
            ZenroZo.FrameWork.Global.OutputMessage(this, "平移至：X:" + dx + "Y:" + dy);
            pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            pPoint.X = dx;
            pPoint.Y = dy;
            // CenterAt moves the visible center and keeps the current scale.
            m_pMapControl.CenterAt(pPoint);
            m_pMapControl.ActiveView.Refresh();
        }

        /// <summary>
        /// Public and static, so it can mark a point on any map control without this form; it adds
        /// a red circle marker and a red text label showing the raw coordinates.
        /// </summary>
        public static void drawPoint(IMapControlDefault mapControl, IPoint iGeometry)
        {
            IRgbColor pColor = new RgbColorClass() { Red = 255, Blue = 0, Green = 0 };
            stdole.StdFont pFont = new stdole.StdFontClass();
            pFont.Name = "宋体";
            pFont.Size = 8;
            IFontDisp pFontDisp = pFont as IFontDisp;

            // With left horizontal and top vertical alignment, the label's upper-left corner sits
            // on the point, so the text appears to the lower right of the marker.
            ITextSymbol pTextSymbol = new TextSymbolClass()
            {
                HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft,
                VerticalAlignment = esriTextVerticalAlignment.esriTVATop,
                Color = pColor,
                Font = pFontDisp,
                Size = 11,
            };

            IMap pMap = mapControl.Map;
            IActiveView pActiveView = pMap as IActiveView;
            IGraphicsContainer pGraphicsContainer = pMap as IGraphicsContainer;
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            pSimpleMarkerSymbol.Color = pColor;
            pSimpleMarkerSymbol.Size = 6;
            pSimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            IMarkerElement pMarkerElement = new MarkerElementClass();
            pMarkerElement.Symbol = pSimpleMarkerSymbol;
            // ScaleText makes the label resize with the map scale; the coordinates use default
            // double formatting, unlike the precision setting used in btnFlag_Click.
            ITextElement pTextElement = new TextElementClass()
            {
                Symbol = pTextSymbol,
                ScaleText = true,
                Text = "X坐标：" + iGeometry.X + ";Y坐标：" + iGeometry.Y,
            };
            IElement pElement2 = pMarkerElement as IElement;
            pElement2.Geometry = iGeometry as IGeometry;

            IElementProperties pEleProperties = pElement2 as IElementProperties;
            // Both elements of this pair get the name "Locate", while setPoint and btnFlag_Click
            // leave their elements unnamed.
            pEleProperties.Name = "Locate";
            IElement pElement =pTextElement  as IElement;
            pElement.Geometry = iGeometry as IGeometry;
            pEleProperties = pElement as IElementProperties;
            pEleProperties.Name = "Locate";

            // The text is added first and the marker second, each at index 0.
            pGraphicsContainer.AddElement(pElement, 0);
            pGraphicsContainer.AddElement(pElement2, 0);
            // Only the graphics phase is redrawn, and over the whole view, since no extent is
            // given.
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

        }
        /// <summary>
        /// Same red circle as drawPoint but without a label or element name; used by the add-point
        /// button.
        /// </summary>
        private void setPoint(IMapControlDefault mapControl, IPoint iGeometry)
        {
            IRgbColor pColor = new RgbColorClass() { Red = 255, Blue = 0, Green = 0 };
            IMap pMap = mapControl.Map;
            IActiveView pActiveView = pMap as IActiveView;
            IGraphicsContainer pGraphicsContainer = pMap as IGraphicsContainer;
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            pSimpleMarkerSymbol.Color = pColor;
            pSimpleMarkerSymbol.Size = 6;
            pSimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            IMarkerElement pMarkerElement = new MarkerElementClass();
            pMarkerElement.Symbol = pSimpleMarkerSymbol;
            IElement pElement = pMarkerElement as IElement;
            pElement.Geometry = iGeometry as IGeometry;
            pGraphicsContainer.AddElement(pElement, 0);
            pActiveView.PartialRefresh( esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Adds a marker with its coordinate label via drawPoint; unreadable input falls back to 0
        /// as in btnPanTo_Click.
        /// </summary>
        private void btnDrawPoint_Click(object sender, EventArgs e)
        {
            IPoint pPoint = null;
            double dx = 0;
            double dy = 0;
            try
            {
                dx = double.Parse(this.textBox1.Text.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                dy = double.Parse(this.textBox2.Text.ToString().Trim());
            }
            catch
            {
            }
            ZenroZo.FrameWork.Global.OutputMessage(this, "添加标注点：X:" + dx + "Y:" + dy);
            pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            pPoint.X = dx;
            pPoint.Y = dy;
            drawPoint(m_pMapControl, pPoint);
        }

        /// <summary>
        /// Adds a bare marker via setPoint; input handling matches btnPanTo_Click.
        /// </summary>
        private void btnSetPoint_Click(object sender, EventArgs e)
        {
            IPoint pPoint = null;
            double dx = 0;
            double dy = 0;
            try
            {
                dx = double.Parse(this.textBox1.Text.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                dy = double.Parse(this.textBox2.Text.ToString().Trim());
            }
            catch
            {
            }
            ZenroZo.FrameWork.Global.OutputMessage(this, "添加点：X:" + dx + "Y:" + dy);
            pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            pPoint.X = dx;
            pPoint.Y = dy;
            this.setPoint(m_pMapControl, pPoint);
        }
        #region 添加注释
        /// <summary>
        /// Adds a balloon annotation next to the entered point, with the coordinates rounded to the
        /// system's XYPrecision setting.
        /// </summary>
        private void btnFlag_Click(object sender, EventArgs e)
        {
            IPoint pPoint = null;
            double dx = 0;
            double dy = 0;
            try
            {
                dx = double.Parse(this.textBox1.Text.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                dy = double.Parse(this.textBox2.Text.ToString().Trim());
            }
            catch
            {
            }
            ZenroZo.FrameWork.Global.OutputMessage(this, "添加注释：X:" + dx + "Y:" + dy);
            pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            pPoint.X = dx;
            pPoint.Y = dy;
            //获取气泡对象
            ICallout pCallOut = new BalloonCalloutClass();

            //设置气泡锚点位置
            pCallOut.AnchorPoint = pPoint as IPoint;

            //设置引线
            pCallOut.LeaderTolerance = 0;

            //创建一个文本对象
            ITextElement pTextElement = new TextElementClass();
            IElement pElement = pTextElement as IElement;

            //设置文本符号背景
            ITextSymbol pTextSymbol = pTextElement.Symbol;
            // A new formatted text symbol replaces the element's default one so it can carry the
            // balloon callout as its background.
            IFormattedTextSymbol pTextMultiLine = new TextSymbolClass();
            pTextMultiLine.Background = pCallOut as ITextBackground;
            pTextElement.Symbol = pTextMultiLine as ITextSymbol;

            // The precision setting is looked up by the main window's title and the current user
            // name; the text "False" counts as no setting.
            string ls_format = ZenroZo.Utility.OperateSysValueSet2Class.get_SysValueSet("XYPrecision", ZenroZo.FrameWork.Global.SysMainFrm.Text, ZenroZo.FrameWork.Global.CurUser.UserName);
            int accuracy = 0;
            // Any other stored value goes through int.Parse, which throws on non-numeric text.
            if (ls_format != "False")
                accuracy = int.Parse(ls_format);
            // Builds a format with one zero per decimal: precision 3 gives "0.000", so X 1234.5678
            // prints as 1234.568, while precision 0 or below gives "0" and prints 1235.
            if (accuracy > 0)
                ls_format = "0.";
            else
                ls_format = "0";
            for (int i = 0; i < accuracy; i++)
            {
                ls_format += "0";
            }
            pTextElement.Text = "X:" + pPoint.X.ToString(ls_format) + "\r\nY:" + pPoint.Y.ToString(ls_format);

            // The text sits one map unit right of and above the point while the callout anchor
            // stays on the point itself, so the balloon points back to the exact coordinate.
            IPoint pGeometry = new PointClass();
            pGeometry.X = pPoint.X + 1;
            pGeometry.Y = pPoint.Y + 1;
            pElement.Geometry = pGeometry as IGeometry;

            //将文本添加到MapControl
            m_pMapControl.ActiveView.GraphicsContainer.AddElement(pTextElement as IElement, 0);
            //刷新MapControl上面的注释
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_pMapControl.Extent);
            //刷新MapControl
            m_pMapControl.ActiveView.Refresh();
        }
        #endregion

        /// <summary>
        /// Centers on the entered point and then sets the map scale to 1:100, so the zoom level is
        /// the same whatever the current view.
        /// </summary>
        private void btnZoomTo_Click(object sender, EventArgs e)
        {
            IPoint pPoint = null;
            double dx = 0;
            double dy = 0;
            try
            {
                dx = double.Parse(this.textBox1.Text.ToString().Trim());
            }
            catch
            {
            }
            try
            {
                dy = double.Parse(this.textBox2.Text.ToString().Trim());
            }
            catch
            {
            }
            ZenroZo.FrameWork.Global.OutputMessage(this, "缩放至：X:" + dx + "Y:" + dy);
            pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            pPoint.X = dx;
            pPoint.Y = dy;
            m_pMapControl.CenterAt(pPoint);
            // The scale is set after centering, and the Refresh that follows redraws the view at
            // the new scale.
            m_pMapControl.Map.MapScale = 100;
            m_pMapControl.ActiveView.Refresh();
        }

        /// <summary>
        /// Releases the designer components when disposing from code, then lets the base form
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top panel holds the five-button toolbar, with the X box (textBox1)
        /// and Y box (textBox2) below it; the form is a fixed dialog without minimize or maximize
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCoordinateLocation));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPanTo = new System.Windows.Forms.ToolStripButton();
            this.btnZoomTo = new System.Windows.Forms.ToolStripButton();
            this.btnSetPoint = new System.Windows.Forms.ToolStripButton();
            this.btnDrawPoint = new System.Windows.Forms.ToolStripButton();
            this.btnFlag = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 21);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPanTo,
            this.btnZoomTo,
            this.btnSetPoint,
            this.btnDrawPoint,
            this.btnFlag});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(451, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnPanTo
            // 
            this.btnPanTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPanTo.Image = ((System.Drawing.Image)(resources.GetObject("btnPanTo.Image")));
            this.btnPanTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPanTo.Name = "btnPanTo";
            this.btnPanTo.Size = new System.Drawing.Size(23, 22);
            this.btnPanTo.Text = "平移至";
            this.btnPanTo.Click += new System.EventHandler(this.btnPanTo_Click);
            // 
            // btnZoomTo
            // 
            this.btnZoomTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomTo.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomTo.Image")));
            this.btnZoomTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomTo.Name = "btnZoomTo";
            this.btnZoomTo.Size = new System.Drawing.Size(23, 22);
            this.btnZoomTo.Text = "缩放至";
            this.btnZoomTo.Click += new System.EventHandler(this.btnZoomTo_Click);
            // 
            // btnSetPoint
            // 
            this.btnSetPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetPoint.Image")));
            this.btnSetPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetPoint.Name = "btnSetPoint";
            this.btnSetPoint.Size = new System.Drawing.Size(23, 22);
            this.btnSetPoint.Text = "添加点";
            this.btnSetPoint.Click += new System.EventHandler(this.btnSetPoint_Click);
            // 
            // btnDrawPoint
            // 
            this.btnDrawPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnDrawPoint.Image")));
            this.btnDrawPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawPoint.Name = "btnDrawPoint";
            this.btnDrawPoint.Size = new System.Drawing.Size(23, 22);
            this.btnDrawPoint.Text = "添加标注点";
            this.btnDrawPoint.Click += new System.EventHandler(this.btnDrawPoint_Click);
            // 
            // btnFlag
            // 
            this.btnFlag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFlag.Image = ((System.Drawing.Image)(resources.GetObject("btnFlag.Image")));
            this.btnFlag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFlag.Name = "btnFlag";
            this.btnFlag.Size = new System.Drawing.Size(23, 22);
            this.btnFlag.Text = "添加注释";
            this.btnFlag.Click += new System.EventHandler(this.btnFlag_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "X：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(229, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "Y：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(36, 29);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(173, 22);
            this.textBox1.TabIndex = 4;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(257, 29);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(173, 22);
            this.textBox2.TabIndex = 5;
            // 
            // frmCoordinateLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 61);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCoordinateLocation";
            this.Text = "坐标定位";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
