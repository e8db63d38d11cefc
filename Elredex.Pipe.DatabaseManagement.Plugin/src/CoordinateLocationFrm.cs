/*
 * Lets a user type an X and Y map coordinate, checks both against the map's full extent, then
 * marks the point on the map and centers the view on it. Load caches the full extent in pEnvelope
 * and fills both boxes with the center of the visible extent. The two Validating handlers can each
 * lower the shared m_pIsPassCheck flag. The button resets that flag, calls
 * ValidationHelper.PassCheck(this) and goes on only if the flag is still true. drawPoint adds a
 * marker and a label named "Locate" to the map's graphics, and closing the form passes that same
 * name to Global.CleanElement. MapControlDefault must be set before the form loads, because Load
 * reads the map control without a null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using stdole;
using DevExpress.XtraEditors;
using Elredex.Framework.Win;
using ZenroZo.FrameWork;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
	/// <summary>
	/// CoordinateLocationFrm 的摘要说明。
	/// </summary>
	public partial class CoordinateLocationFrm : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// InitializeComponent never assigns this container (the ErrorProvider is created without
		/// one), so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// Full extent of the map, cached in Load; both Validating handlers compare against it, so
        /// they depend on Load having run first.
        /// </summary>
        private IEnvelope pEnvelope;
        /// <summary>
        /// Combined validation result: starts true, is set back to true on each click, and the
        /// Validating handlers can only turn it false, never back to true.
        /// </summary>
        private bool m_pIsPassCheck;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordinateLocationFrm));
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(65, 28);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(125, 21);
            this.textEdit1.TabIndex = 0;
            this.textEdit1.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit1_Validating);
            // 
            // textEdit2
            // 
            this.textEdit2.Location = new System.Drawing.Point(65, 69);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Size = new System.Drawing.Size(125, 21);
            this.textEdit2.TabIndex = 1;
            this.textEdit2.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit2_Validating);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "X坐标：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(21, 72);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(44, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Y坐标：";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(115, 110);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "定位";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // CoordinateLocationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(219, 154);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEdit2);
            this.Controls.Add(this.textEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CoordinateLocationFrm";
            this.Text = "坐标定位";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoordinateLocationFrm_FormClosing);
            this.Load += new System.EventHandler(this.CoordinateLocationFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		
		#region 构造函数
        /// <summary>
        /// The map control starts null and must be supplied through MapControlDefault before the
        /// form is shown.
        /// </summary>
        public CoordinateLocationFrm()
        {
            this.components = null;

            this.m_pMapControl = null;
            this.pEnvelope = null;
            this.m_pIsPassCheck = true;

            InitializeComponent();
        }
		#endregion 
		
		#region 公共属性

		public IMapControlDefault MapControlDefault
		{
			get { return m_pMapControl; }
			set { m_pMapControl = value; }
		}

		#endregion

		#region 事件

		/// <summary>
		/// Suggested values come from the visible extent, not the full one; e.g. Extent XMin 100
		/// and XMax 300 give "200.00" in the X box.
		/// </summary>
		private void CoordinateLocationFrm_Load(object sender, System.EventArgs e)
		{
            this.pEnvelope = m_pMapControl.FullExtent;
            this.textEdit1.Text = ((m_pMapControl.Extent.XMax + m_pMapControl.Extent.XMin) / 2).ToString("0.00");
            this.textEdit2.Text = ((m_pMapControl.Extent.YMax + m_pMapControl.Extent.YMin) / 2).ToString("0.00"); 
		}

        /// <summary>
        /// Parsing below is reached only when the flag survived validation, so both texts are
        /// already known to parse and lie inside the full extent.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            m_pIsPassCheck = true;
            ValidationHelper.PassCheck(this);
            if (!m_pIsPassCheck) return;
            IPoint pPoint = null;
            double x = double.Parse(textEdit1.Text.ToString().Trim());
            double y = double.Parse(textEdit2.Text.ToString().Trim());
            pPoint = new PointClass();
            pPoint.X = x;
            pPoint.Y = y;
            // The point is drawn before the map is centered, and then the whole active view is
            // refreshed so the new center and graphics appear together.
            drawPoint(m_pMapControl, pPoint);
            m_pMapControl.CenterAt(pPoint);
            m_pMapControl.ActiveView.Refresh();
        }

        /// <summary>
        /// Returns true when double.Parse accepts the text and false on any exception; the parsed
        /// value itself is thrown away, and empty text is rejected earlier by the callers.
        /// </summary>
        private bool CheckString(string s)
        {
            try
            {
                double i = double.Parse(s);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a red (255,0,0) circle marker of size 6 and a text label reading "X坐标：…;Y坐标：…"
        /// anchored top-left at the same point, names both "Locate" and adds them to the map's
        /// graphics container. It removes no earlier elements, so markers from previous clicks stay
        /// until the close handler cleans them up.
        /// </summary>
        public static void drawPoint(IMapControlDefault mapControl, IPoint iGeometry)
        {
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            pColor.Blue = 0;
            pColor.Green = 0;
            StdFont font = new StdFontClass();
            font.Name = "宋体";
            font.Size = 8;
            IFontDisp pFont = (IFontDisp)font;
            ITextSymbol pTextSymbol = new TextSymbolClass(){HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft,VerticalAlignment = esriTextVerticalAlignment.esriTVATop,Color = pColor,Font = pFont,Size = 11};
            IMap pMap = mapControl.Map;
            IActiveView pActiveView = (IActiveView)pMap;
            IGraphicsContainer pGraphicsContainer = (IGraphicsContainer)pMap;
            ISimpleMarkerSymbol pSymbol = new SimpleMarkerSymbolClass();
            pSymbol.Color = pColor;
            pSymbol.Size = 6;
            pSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            IMarkerElement pMarkerElement = new MarkerElementClass();
            pMarkerElement.Symbol = pSymbol;
            ITextElement pTextElement = new TextElementClass(){Symbol = pTextSymbol,ScaleText = true,Text = "X坐标："+iGeometry.X+";Y坐标："+iGeometry.Y};
            
            IElement m_pElement = (IElement)pMarkerElement;
            m_pElement.Geometry = iGeometry;
            IElementProperties elementProperties = (IElementProperties)m_pElement;
            elementProperties.Name = "Locate";
           
            IElement m_pElement1 = (IElement)pTextElement;
            m_pElement1.Geometry = iGeometry;
            elementProperties = (IElementProperties)m_pElement1;
            elementProperties.Name = "Locate";

            pGraphicsContainer.AddElement(m_pElement1, 0);
            pGraphicsContainer.AddElement(m_pElement, 0);
            // Only the graphics phase is redrawn, which is enough to show the new elements.
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Flashes the geometry 4 times for 300 ms each with a black circle marker; the NotXOrPen
        /// raster operation inverts the pixels under it, so drawing it a second time restores them.
        /// </summary>
        public static void FlashPoint(IMapControlDefault mapControl, IScreenDisplay iScreenDisplay, IGeometry iGeometry)
        {
            ISimpleMarkerSymbol m_mapPointSymbol = new SimpleMarkerSymbolClass();
            m_mapPointSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            ISymbol symbol;
            IRgbColor color = new RgbColorClass();
            color.RGB = System.Drawing.Color.FromArgb(0, 0, 0).ToArgb();
            m_mapPointSymbol.Color = color;
            symbol = (ISymbol)m_mapPointSymbol;
            symbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
            mapControl.FlashShape(iGeometry, 4, 300, symbol);
        }
        #endregion

        private void CoordinateLocationFrm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Global.CleanElement("Locate");
        }

        /// <summary>
        /// Checks the X text in order: empty, then not numeric, then outside [XMin, XMax] of the
        /// full extent, with both bounds allowed. With XMin 0 and XMax 1000, "1000" passes and
        /// "1000.5" fails. Any earlier error icon is cleared first. e.Cancel is never set, so focus
        /// can still leave the box.
        /// </summary>
        private void textEdit1_Validating(object sender, CancelEventArgs e)
        {
            bool m_pIsPassCheckLocal = true;
                errorProvider1.SetError(textEdit1, "");
                if (this.textEdit1.Text.ToString().Trim() == "")
                {
                    errorProvider1.SetError(textEdit1, "x坐标的值不能为空！");
                    errorProvider1.SetIconAlignment(textEdit1, ErrorIconAlignment.MiddleRight);
                    m_pIsPassCheckLocal = false;
                }
                else if (!CheckString(this.textEdit1.Text.ToString().Trim()))
                {
                    errorProvider1.SetError(textEdit1, "坐标填写不正确！");
                    errorProvider1.SetIconAlignment(textEdit1, ErrorIconAlignment.MiddleRight);
                    m_pIsPassCheckLocal = false;
                }
                else
                {
                    Double m_x = Double.Parse(this.textEdit1.Text.ToString().Trim());
                    if (m_x > pEnvelope.XMax || m_x < pEnvelope.XMin)
                    {
                        errorProvider1.SetError(textEdit1, "坐标超出地图范围！");
                        errorProvider1.SetIconAlignment(textEdit1, ErrorIconAlignment.MiddleRight);
                        m_pIsPassCheckLocal = false;
                    }
                }
            // Folds this box's result into the shared flag: once any check fails, the flag stays
            // false until the next click resets it.
            m_pIsPassCheck = (!m_pIsPassCheck) ? false : m_pIsPassCheckLocal;
        }

        /// <summary>
        /// The same three checks as for X, applied to the Y text against YMin and YMax of the full
        /// extent.
        /// </summary>
        private void textEdit2_Validating(object sender, CancelEventArgs e)
        {
            errorProvider1.SetError(textEdit2, "");
            bool m_pIsPassCheckLocal= true;
            //判断y坐标的合法性
            if (this.textEdit2.Text.ToString().Trim() == "")
            {
                errorProvider1.SetError(textEdit2, "y坐标的值不能为空！");
                errorProvider1.SetIconAlignment(textEdit2, ErrorIconAlignment.MiddleRight);
                m_pIsPassCheckLocal = false;
            }
            else if (!CheckString(this.textEdit2.Text.ToString().Trim()))
            {
                errorProvider1.SetError(textEdit2, "坐标填写不正确！");
                errorProvider1.SetIconAlignment(textEdit2, ErrorIconAlignment.MiddleRight);
                m_pIsPassCheckLocal = false;
            }
            else
            {
                Double m_y = Double.Parse(this.textEdit2.Text.ToString().Trim());
                if (m_y > pEnvelope.YMax || m_y < pEnvelope.YMin)
                {
                    errorProvider1.SetError(textEdit2, "坐标超出地图范围！");
                    errorProvider1.SetIconAlignment(textEdit2, ErrorIconAlignment.MiddleRight);
                    m_pIsPassCheckLocal = false;
                }
            }
            m_pIsPassCheck = (!m_pIsPassCheck)?false:m_pIsPassCheckLocal;
        }
	}
}
