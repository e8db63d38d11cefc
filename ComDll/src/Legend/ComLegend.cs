/*
 * Builds the page-layout graphics for one standard legend entry: a symbol patch, a text caption
 * and the group that joins them. StandardElementPatchItem turns a symbol and a geometry-type name
 * into a marker, line or fill element shaped to its envelope. StandardPatchItem instead renders
 * the symbol to a PNG picture, and StandardDescriptionItem makes a text element anchored on its
 * envelope's left edge. StandardLegendItem.Create joins a patch and a caption into one group
 * element, creates defaults for whichever is missing, and records an envelope spanning both. Both
 * Layout(IEnvelope) overrides write m_Element.Geometry, so m_Element must exist before they run;
 * every Create logs its exceptions through NLogManage and leaves the item partly built.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ComDll;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF.COMSupport;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ComDll.Legend.UI;
using MarkerLib.Classes;

namespace ComDll.Legend
{
    #region 标准符号图例

    /// <summary>
    /// 标准图例符号类
    /// </summary>
    public class StandardLegendItem : PageLayoutLegendItem
    {
        /// <summary>
        /// This patch is drawn on the left. If it is null when Create runs, a default
        /// StandardElementPatchItem is built and stored here.
        /// </summary>
        private StandardElementPatchItem m_patch;
        /// <summary>
        /// 设置或获取图例符号
        /// </summary>
        public StandardElementPatchItem m_Patch
        {
            get { return m_patch; }
            set { m_patch = value; }
        }
        /// <summary>
        /// This caption is placed to the right of the patch. If it is null at Create time, one is
        /// created with a default text.
        /// </summary>
        private StandardDescriptionItem m_description;
        /// <summary>
        /// 设置或获取图例说明
        /// </summary>
        public StandardDescriptionItem m_Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageLayout">制图环境</param>
        public StandardLegendItem(IPageLayout3 pageLayout) : base(pageLayout)
	    {
	    }

        /// <summary>
        /// 创建标准图例符号
        /// </summary>
        public override void Create()
        {
            try
            {
                // The patch and caption are collected into this group so they form one element;
                // the group becomes m_Element at the end.
                IGroupElement pElement = new GroupElementClass(); //构建元素对象

                //当图例符号和说明文字不存在时候，创建默认符号和说明文字
                if (m_patch == null) //图例符号未创建，构造默认图例符号
                {
                    // The default patch area is 1.6953 wide and 0.8526 high at the origin, the
                    // same box the patch classes fall back to when their own envelope is null.
                    IEnvelope pPatchEv = new EnvelopeClass();
                    pPatchEv.XMin = 0.0;
                    pPatchEv.YMin = 0.0;
                    pPatchEv.XMax = 1.6953;
                    pPatchEv.YMax = 0.8526;

                    // The default patch gets no m_Type, so StandardElementPatchItem.Create matches
                    // none of its geometry-type cases and does not assign m_Element here.
                    m_patch = new StandardElementPatchItem(m_PageLayout);
                    m_patch.m_Envelope = pPatchEv;
                    m_patch.Create();
                }
                // m_Element can be null here, for instance when the patch's m_Type matched no case
                // in its Create.
                if (m_patch.m_Element != null)
                {
                    pElement.AddElement(m_patch.m_Element);
                    if (m_description == null) //图例说明未创建，构造默认图例说明
                    {
                        // The default caption starts at x 1.979, just right of the default patch's
                        // right edge at 1.6953, so the two do not overlap.
                        m_description = new StandardDescriptionItem(m_PageLayout);
                        IEnvelope pDescriptionEv = new EnvelopeClass();
                        pDescriptionEv.XMin = 1.979;
                        pDescriptionEv.YMin = 0.4263;
                        pDescriptionEv.XMax = 3.0;
                        pDescriptionEv.YMax = 3.0;
                        m_description.m_Envelope = pDescriptionEv;
                        m_description.m_Text = "图例";
                        m_description.Create();
                    }

                    pElement.AddElement(m_description.m_Element);

                    // The combined extent takes x from the patch's left edge to the caption's
                    // right edge and y from the patch only. With both defaults this gives x from 0
                    // to 3.0 and y from 0 to 0.8526.
                    m_Envelope = new EnvelopeClass();
                    m_Envelope.XMin = m_patch.m_Envelope.XMin;
                    m_Envelope.YMin = m_patch.m_Envelope.YMin;
                    m_Envelope.XMax = m_description.m_Envelope.XMax;
                    m_Envelope.YMax = m_patch.m_Envelope.YMax;
                    m_Element = pElement as IElement;
                }
                else //图例符号元素未生成时，只显示图例说明
                {
                    // This branch creates a default caption when none has been set beforehand.
                    if (m_description == null) //图例说明未创建，构造默认图例说明
                    {
                        m_description = new StandardDescriptionItem(m_PageLayout);
                        IEnvelope pDescriptionEv = new EnvelopeClass();
                        pDescriptionEv.XMin = 1.979;
                        pDescriptionEv.YMin = 0.4263;
                        pDescriptionEv.XMax = 3.0;
                        pDescriptionEv.YMax = 3.0;
                        m_description.m_Envelope = pDescriptionEv;
                        m_description.m_Text = "图例";
                        m_description.Create();
                    }
                    // The caption's symbol is replaced here, so even a caller-supplied caption
                    // ends up in 黑体 at size 11 rather than its own font size.
                    ITextSymbol pTextSymbol = new TextSymbolClass();
                    pTextSymbol.Color = Converter.ToRGBColor(Color.Black);
                    pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
                    pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
                    Font textFont = new Font("黑体", 11);
                    pTextSymbol.Font = OLE.GetIFontDispFromFont(textFont);
                    // As in StandardDescriptionItem.Create, this later left alignment wins over
                    // the centred one set above.
                    pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
                    ((m_description.m_Element as ITextElement)).Symbol = pTextSymbol;

                    pElement.AddElement(m_description.m_Element);

                    m_Envelope = new EnvelopeClass();
                    // The item's envelope becomes the caption's own envelope object, so a later
                    // change to either one is seen through both.
                    m_Envelope = m_description.m_Envelope;
                    m_Element = pElement as IElement;
                }
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 布局方法
        /// </summary>
        public override void Layout()
        {
            //本项无内容
        }

        /// <summary>
        /// 获取图例符号类型
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            // m_patch is dereferenced without a check, so calling this before Create or after
            // setting m_Patch to null throws. The reported name is the patch's geometry-type
            // string.
            ComLegendItemType pType = new ComLegendItemType();
            pType.m_Name = m_patch.m_Type;
            return pType;
        }
    }
    #endregion

    #region 符号类
    /// <summary>
    /// 标准图例标注系列符号类
    /// </summary>
    public class StandardPatchItem : PageLayoutLegendItem
    {
        public StandardPatchItem(IPageLayout3 pageLayout) : base(pageLayout)
	    {
	    }

        private ISymbol m_symbol;
        /// <summary>
        /// 设置或获取图例选中显示的默认符号
        /// </summary>
        public ISymbol m_Symbol
        {
            get 
            {
                return m_symbol; 
            }
            set 
            { 
                m_symbol = value; 
            }
        }

        /// <summary>
        /// Only GetType returns this value; Create never reads it.
        /// </summary>
        private string m_type;
        /// <summary>
        /// 获取或设置图例符号类型
        /// </summary>
        public string m_Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 创建标准图例符号
        /// </summary>
        public override void Create()
        {
            try
            {
                //创建标注系列的符号
                IPictureElement pPictureElement = new PngPictureElementClass();

                // Without a symbol, a default solid red line of width 1.2 is used. Transparency
                // 255 on an RGB color means fully opaque.
                if (m_symbol == null)
                {
                    IRgbColor pColor;
                    pColor = new RgbColorClass();
                    pColor.Red = 255;
                    pColor.Green = 0;
                    pColor.Blue = 0;
                    pColor.Transparency = 255;
                    SimpleLineSymbolClass pLineSysbol;
                    pLineSysbol = new SimpleLineSymbolClass();
                    pLineSysbol.Style = esriSimpleLineStyle.esriSLSSolid;
                    pLineSysbol.Color = pColor;
                    pLineSysbol.Width = 1.2;
                    m_symbol = pLineSysbol;
                }

                // The symbol is rendered to a 32 by 32 bitmap and round-tripped through a PNG
                // file, because ImportPictureFromFile takes a file path rather than an image
                // object.
                System.Drawing.Image m_image = SymbolService.ConvertWhiteImage(m_symbol as ISymbol, 32, 32);
                string file_path = @"c:\tmp";
                System.Random random = new Random();
                // Random.Next(1000) gives 0 to 999, so the name is one of a thousand values such
                // as 417.png. The target folder must already exist; otherwise Save throws, the
                // catch logs the error, and m_Element is left unassigned.
                string new_file_name = random.Next(1000).ToString() + ".png";
                m_image.Save(System.IO.Path.Combine(file_path, new_file_name), ImageFormat.Png);

                pPictureElement.ImportPictureFromFile(System.IO.Path.Combine(file_path, new_file_name));
                m_Element = pPictureElement as IElement;

                //标准图例符号如果没有设置范围则使用此默认值
                if (m_Envelope == null)
                {
                    m_Envelope = new EnvelopeClass();
                    m_Envelope.XMin = 0;
                    m_Envelope.YMin = 0;
                    m_Envelope.XMax = 1.6953;
                    m_Envelope.YMax = 0.8526;
                }

                // The geometry is assigned after the default box is applied, so it is never null
                // here, and the picture fills that envelope.
                m_Element.Geometry = m_Envelope;
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }

        }

        /// <summary>
        /// 获取图例符号类型
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            ComLegendItemType pType = new ComLegendItemType();
            pType.m_Name = m_type;
            return pType;
        }
    }
    #endregion

    #region 说明类
    /// <summary>
    /// 标准图例说明类
    /// </summary>
    public class StandardDescriptionItem : PageLayoutLegendItem
    {
        private string m_text;
        /// <summary>
        /// 获取或设置图例文字
        /// </summary>
        public string m_Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        private float m_titleFontSize;
        /// <summary>
        /// 获取或设置图例文字显示字体大小
        /// </summary>
        public float m_TitleFontSize
        {
            get { return m_titleFontSize; }
            set { m_titleFontSize = value; }
        }

        /// <summary>
        /// The defaults are empty text and a 10-point font size, which apply when the caller sets
        /// neither before Create.
        /// </summary>
        public StandardDescriptionItem(IPageLayout3 pageLayout)
            : base(pageLayout)
        {
            m_text = "";
            m_titleFontSize = 10.0f;
        }

        /// <summary>
        /// 创建标准图例文字符号
        /// </summary>
        public override void Create()
        {
            try
            {
                // The element must exist before Layout runs, because Layout writes its Geometry.
                m_Element = new TextElementClass();

                // Layout also stores the envelope it receives. A null m_Envelope therefore anchors
                // the text at (0, 0).
                Layout(m_Envelope);

                ITextSymbol pTextSymbol = new TextSymbolClass();
                pTextSymbol.Color = Converter.ToRGBColor(Color.Black);
                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
                pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
                // The font size is read from m_TitleFontSize here. Changing it after Create has no
                // effect until Create runs again.
                Font textFont = new Font("宋体", m_titleFontSize);
                pTextSymbol.Font = OLE.GetIFontDispFromFont(textFont);
                // This later assignment overrides the centred alignment above. The text therefore
                // starts at the anchor point on the envelope's left edge and extends to the right,
                // vertically centred.
                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
                ((m_Element as ITextElement)).Symbol = pTextSymbol;
                ((m_Element as ITextElement)).Text = m_text;
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 使用标准图例文字显示区域布局该元素
        /// </summary>
        /// <param name="envelope">图例文字显示区域</param>
        public override void Layout(IEnvelope envelope)
        {
            // Only XMin and the vertical midpoint are used; the text is neither clipped nor scaled
            // to the envelope. For example, an envelope with x from 1.979 to 3.0 and y from 0.4263
            // to 3.0 anchors at (1.979, 1.71315).
            m_Envelope = envelope;
            IPoint p = new PointClass();
            if (m_Envelope == null)
            {
                p.PutCoords(0, 0);
            }
            else
            {
                p.PutCoords(m_Envelope.XMin, (m_Envelope.YMin + m_Envelope.YMax) / 2);
            }
            m_Element.Geometry = p;
        }

        /// <summary>
        /// 获取图例符号类型
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            ComLegendItemType pType = new ComLegendItemType();
            // Unlike the patch classes, the reported name is fixed and does not depend on the
            // item's content.
            pType.m_Name = "StandardDescriptionItem";
            return pType;
        }
    }
    #endregion

    #region 标注类
    /// <summary>
    /// 标准图例标注类
    /// </summary>
    public class StandardElementPatchItem : PageLayoutLegendItem
    {
        public StandardElementPatchItem(IPageLayout3 pageLayout)
            : base(pageLayout)
	    {
	    }

        private ISymbol m_symbol;
        /// <summary>
        /// 设置或获取图例选中显示的默认符号
        /// </summary>
        public ISymbol m_Symbol
        {
            get { return m_symbol; }
            set { m_symbol = value; }
        }

        /// <summary>
        /// This geometry-type name selects the element kind: esriGeometryPoint,
        /// esriGeometryPolyline or esriGeometryPolygon. Any other value, including null, makes
        /// Create build no element and Layout change no geometry.
        /// </summary>
        private string m_type;
        /// <summary>
        /// 获取或设置图例符号类型
        /// </summary>
        public string m_Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 创建标准图例符号
        /// </summary>
        public override void Create()
        {
            try
            {
                //标准图例符号如果没有设置符号则使用此默认值
                if (m_symbol == null)
                {
                    // The default is a line symbol. The point and polygon paths cast m_symbol with
                    // as IMarkerSymbol and as IFillSymbol, so with this default they pass null as
                    // the element's symbol.
                    IRgbColor ESRI_Color;
                    ESRI_Color = new RgbColorClass();
                    ESRI_Color.Red = 255;
                    ESRI_Color.Green = 0;
                    ESRI_Color.Blue = 0;
                    ESRI_Color.Transparency = 255;
                    SimpleLineSymbolClass ESRI_LineSysbol;
                    ESRI_LineSysbol = new SimpleLineSymbolClass();
                    ESRI_LineSysbol.Style = esriSimpleLineStyle.esriSLSSolid;
                    ESRI_LineSysbol.Color = ESRI_Color;
                    ESRI_LineSysbol.Width = 1.2;
                    m_symbol = ESRI_LineSysbol;
                }

                //根据标准图例的类型创建符号元素，这里只要创建形状元素要求和对应的几何图形类型兼容即可，
                //即创建CREATE()对象时候用的的类可以是相异的
                switch (m_type)
                {
                    //创建点类型的符号
                    case ("esriGeometryPoint" ): 
                        {
                            CreatePointElement();
                            break;
                        }
                    //创建线类型的符号
                    case ("esriGeometryPolyline"):
                        {
                            CreateLineElement();
                            break;
                        }
                    //创建面类型的符号
                    case ("esriGeometryPolygon"):
                        {
                            CreatePolygonElement();
                            break;
                        }
                }
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 创建点类型图例的标准符号
        /// </summary>
        private void CreatePointElement()
        {
            try
            {
                //创建点类型的符号
                IElement pMarkerElement = new MarkerElementClass();
                (pMarkerElement as IMarkerElement).Symbol = m_symbol as IMarkerSymbol;

                if (m_Envelope == null)
                {
                    m_Envelope = new EnvelopeClass();
                    m_Envelope.XMin = 0;
                    m_Envelope.YMin = 0;
                    m_Envelope.XMax = 1.6953;
                    m_Envelope.YMax = 0.8526;
                }

                IPoint pMarkerPoint = new PointClass();
                // This first position at the lower-left corner is replaced by Layout below, which
                // moves the marker to the envelope's centre. With the default box that centre is
                // (0.84765, 0.4263).
                pMarkerPoint.PutCoords(m_Envelope.XMin, m_Envelope.YMin);
                pMarkerElement.Geometry = pMarkerPoint;

                m_Element = pMarkerElement;

                Layout(m_Envelope);
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 使用标准图例符号显示区域布局该元素
        /// </summary>
        /// <param name="envelope">图例符号显示区域</param>
        public override void Layout(IEnvelope envelope)
        {
            // Passing Missing.Value for both the before and after arguments of AddPoint appends
            // each point at the end of the collection.
            object optional = System.Reflection.Missing.Value;
            // m_Element and envelope are both dereferenced without a check, so each must be
            // non-null. This method does not catch its own exceptions.
            m_Envelope = envelope;

            //根据标准图例的类型创建几何，这里只要创建几何要求和对应的形状元素类型一致即可，
            //即创建CREATE()对象时候用的的类型可以是相异的
            switch (m_type)
            {
                //创建几何点类型的图例
                case ("esriGeometryPoint"):
                    {
                        IPoint geometry = new PointClass();
                        geometry.PutCoords((envelope.XMin + envelope.XMax) / 2, (envelope.YMin + envelope.YMax) / 2);
                        m_Element.Geometry = geometry as IGeometry;
                        break;
                    }
                //创建几何线类型的图例
                case ("esriGeometryPolyline"):
                    {
                        // This builds a horizontal segment across the full width at mid-height.
                        // For the default box it runs from (0, 0.4263) to (1.6953, 0.4263).
                        IPoint point1 = new PointClass();
                        point1.PutCoords(envelope.XMin, (envelope.YMin + envelope.YMax) / 2);
                        IPoint point2 = new PointClass();
                        point2.PutCoords(envelope.XMax, (envelope.YMin + envelope.YMax) / 2);
                        IPointCollection polyline = new PolylineClass();
                        polyline.AddPoint(point1, ref optional, ref optional);
                        polyline.AddPoint(point2, ref optional, ref optional);
                        IPolyline geometry = polyline as IPolyline;
                        m_Element.Geometry = geometry as IGeometry;
                        break;
                    }
                //创建几何面类型的图例
                case ("esriGeometryPolygon"):
                    {
                        // The corners run lower-left, lower-right, upper-right, upper-left,
                        // tracing the envelope as a rectangle.
                        IPoint point1 = new PointClass();
                        IPoint point2 = new PointClass();
                        IPoint point3 = new PointClass();
                        IPoint point4 = new PointClass();
                        point1.PutCoords(envelope.XMin, envelope.YMin);
                        point2.PutCoords(envelope.XMax, envelope.YMin);
                        point3.PutCoords(envelope.XMax, envelope.YMax);
                        point4.PutCoords(envelope.XMin, envelope.YMax);
                        IPointCollection polygon = new PolygonClass();
                        polygon.AddPoint(point1, ref optional, ref optional);
                        polygon.AddPoint(point2, ref optional, ref optional);
                        polygon.AddPoint(point3, ref optional, ref optional);
                        polygon.AddPoint(point4, ref optional, ref optional);
                        IPolygon geometry = polygon as IPolygon;
                        m_Element.Geometry = geometry as IGeometry;
                        break;
                    }
            }
        }

        /// <summary>
        /// 创建线类型图例的标准符号
        /// </summary>
        private void CreateLineElement()
        {
            try
            {
                IElement pLineElement = new LineElementClass();
                (pLineElement as ILineElement).Symbol = m_symbol as ILineSymbol;

                if (m_Envelope == null)
                {
                    m_Envelope = new EnvelopeClass();
                    m_Envelope.XMin = 0;
                    m_Envelope.YMin = 0;
                    m_Envelope.XMax = 1.6953;
                    m_Envelope.YMax = 0.8526;
                }

                IPoint point1 = new PointClass();
                point1.PutCoords(m_Envelope.XMin, (m_Envelope.YMin + m_Envelope.YMax) / 2);
                IPoint point2 = new PointClass();
                point2.PutCoords(m_Envelope.XMax, (m_Envelope.YMin + m_Envelope.YMax) / 2);
                object optional = System.Reflection.Missing.Value;
                IPointCollection polyline = new PolylineClass();
                polyline.AddPoint(point1, ref optional, ref optional);
                polyline.AddPoint(point2, ref optional, ref optional);
                IPolyline geometry = polyline as IPolyline;
                pLineElement.Geometry = geometry;

                m_Element = pLineElement;

                // Layout then replaces this line with an identical one built from the same
                // envelope and also stores that envelope.
                Layout(m_Envelope);
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 创建面类型图例的标准符号
        /// </summary>
        private void CreatePolygonElement()
        {
            // Unlike the point and line builders, this method has no try block of its own and does
            // not call Layout. Any exception here reaches the catch in Create.
            m_Element = new PolygonElementClass();
            (m_Element as IFillShapeElement).Symbol = m_symbol as IFillSymbol;

            IPoint point1 = new PointClass();
            IPoint point2 = new PointClass();
            IPoint point3 = new PointClass();
            IPoint point4 = new PointClass();
            object optional = System.Reflection.Missing.Value;

            if (m_Envelope == null)
            {
                m_Envelope = new EnvelopeClass();
                m_Envelope.XMin = 0;
                m_Envelope.YMin = 0;
                m_Envelope.XMax = 1.6953;
                m_Envelope.YMax = 0.8526;
            }
            point1.PutCoords(m_Envelope.XMin, m_Envelope.YMin);
            point2.PutCoords(m_Envelope.XMax, m_Envelope.YMin);
            point3.PutCoords(m_Envelope.XMax, m_Envelope.YMax);
            point4.PutCoords(m_Envelope.XMin, m_Envelope.YMax);

            IPointCollection polygon = new PolygonClass();
            polygon.AddPoint(point1, ref optional, ref optional);
            polygon.AddPoint(point2, ref optional, ref optional);
            polygon.AddPoint(point3, ref optional, ref optional);
            polygon.AddPoint(point4, ref optional, ref optional);

            IPolygon geometry = polygon as IPolygon;
            m_Element.Geometry = geometry;
        }

        /// <summary>
        /// 获取图例符号类型
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            ComLegendItemType pType = new ComLegendItemType();
            // This reports the geometry-type name, which StandardLegendItem.GetType also returns
            // for its patch.
            pType.m_Name = m_type;
            return pType;
        }
    }
    #endregion
}
