/*
 * Lets the user pick a plotting symbol from an icon list and turns the chosen code into an
 * ArcObjects ISymbol plus a matching drawing-property object. The StyleFile setter fills a
 * thumbnail table keyed by style category name. Assigning SymbolNames takes a template tree leaf
 * whose Tag holds XML elements with code and value attributes, adds one list item per element that
 * has an image, and selects the first item. Each selection resolves the code first through a fixed
 * table of built-in codes, then through the style file's marker, line and fill categories; it
 * stores the results in shared fields and raises SymbolChanged. A separate code-to-label table,
 * built from a whole TreeView, serves GetSymbolLabel. StyleFile must be set before SymbolNames, so
 * that style-backed codes have thumbnails and can be looked up.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;
using MarkerLib.SymbolProperties;
using MarkerLib.MarkerProperties;
using ESRI.ArcGIS.Geometry;
namespace MarkerLib.UC
{
    public partial class UCSymbol : UserControl
    {
        #region 定义变量

        /// <summary>
        /// Holds the 32x32 thumbnails shown by listView1. Each image's key is the code of the item
        /// that uses it, and that item's ImageIndex is the image's position in this list.
        /// </summary>
        ImageList imageList1;
        /// <summary>
        /// Owner-drawn list created in InitializeComponent. The constructor forces single
        /// selection, so SelectedItems[0] is always the one chosen symbol.
        /// </summary>
        CListView listView1;        
        /// <summary>
        /// Maps a style gallery category name to an Image. Each InitPicture call rebuilds it from
        /// scratch. It supplies icons for codes whose first letter is not D, T, C or S, and stays
        /// null until a style file that exists has been loaded.
        /// </summary>
        Hashtable m_PictureTable;
        /// <summary>
        /// Text (the XML value attribute) of the list item last handled by listView1_Click. A click
        /// that finds nothing selected does not clear it.
        /// </summary>
        string m_SelectedName;
        /// <summary>
        /// Path of the style file. Every style-file lookup in the Set*SymbolType methods reads it
        /// again through StyleFile.
        /// </summary>
        string m_StyleFile;
        /// <summary>
        /// Symbol resolved for the current selection, or null. listView1_Click, SelectSymbol and
        /// SetSymbol write it.
        /// </summary>
        ISymbol m_Symbol;
        /// <summary>
        /// The list last passed to SymbolNames. Only its first element is ever read.
        /// </summary>
        ArrayList m_SymbolNames;
        /// <summary>
        /// Geometry and drawing settings (geometry type, smoothing, name, SymbolID) for the
        /// resolved symbol. The Set*SymbolType methods fill it through their ref parameters.
        /// </summary>
        BaseProperty m_SymbolProperty;
        /// <summary>
        /// Style-side settings (text, line, fill or marker property) chosen alongside
        /// m_SymbolProperty. Only the built-in T, DL, DA, DF and DJ codes and the style-file
        /// lookups assign it; the C and S codes leave it as it was.
        /// </summary>
        BaseSymbolProperty m_SymProperty;
        /// <summary>
        /// Maps a code to its display label. InitSymbolLabel fills it and GetSymbolLabel reads it;
        /// it is null until InitSymbolLabel runs.
        /// </summary>
        Hashtable m_LabelIDTable;
        #endregion

        /// <summary>
        /// Wires the control up after the designer has created listView1 and imageList1; the
        /// handlers below rely on those instances existing.
        /// </summary>
        public UCSymbol()
        {
            InitializeComponent();
            // The Load handler rebuilds the thumbnail table when the control loads, even if the
            // StyleFile setter already built it.
            Load += UCSymbol_Load;
            // With single selection, listView1_Click has at most one selected item to resolve.
            listView1.MultiSelect = false;
            // Every mouse click on the list re-runs symbol resolution and calls SetSymbol,
            // including a click that does not change the selection.
            listView1.MouseClick += new MouseEventHandler(listView1_MouseClick);
        }
        #region UI事件

        /// <summary>
        /// Forwards to the click logic with null event args; listView1_Click uses neither argument.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            listView1_Click(sender, null);
        }

        #endregion


        #region 用于UI显示的属性

        /// <summary>
        /// Assigning a path always stores it, but only an existing file triggers InitPicture. A
        /// path to a missing file therefore leaves the previous thumbnail table in place while
        /// later lookups use the new path.
        /// </summary>
        public string StyleFile
        {
            get { return m_StyleFile; }
            set
            {
                m_StyleFile = value;
                if (File.Exists(m_StyleFile))
                {
                    InitPicture(m_StyleFile);
                }
            }
        }

        /// <summary>
        /// Read-only. It reflects the last selection made through the list; SelectSymbol does not
        /// change it.
        /// </summary>
        public string SelectedName
        {
            get { return m_SelectedName; }
        }

        /// <summary>
        /// Setting this repopulates the list from the first element, which must be a TreeNode; if
        /// it is not, the setter returns before touching the list. Index 0 is read outside the try
        /// block, so the list must hold at least one element.
        /// </summary>
        public ArrayList SymbolNames
        {
            get { return m_SymbolNames; }
            set
            {
                // The list is stored before any check, so the getter returns it even when nothing
                // ends up displayed.
                m_SymbolNames = value;
                if (m_SymbolNames != null)
                {
                    TreeNode node = value[0] as TreeNode;
                    ///模版树节点
                    if (node == null)
                        return;
                    // BeginUpdate and EndUpdate wrap the clear and refill. EndUpdate sits after
                    // the catch, so it also runs when filling fails.
                    listView1.BeginUpdate();
                    // Images and items are cleared together because each item's ImageIndex is the
                    // position of its image in imageList1. Clearing only one of them would leave
                    // indexes pointing at wrong or missing images.
                    imageList1.Images.Clear();
                    listView1.Items.Clear();
                    try
                    {
                        // Only a leaf node carries symbol entries. For a node with children the
                        // list stays empty, no item gets selected and SymbolChanged is not raised.
                        if (node.Nodes.Count == 0)
                        {
                            // The Tag must be the XmlNodeList of symbol elements; any other Tag
                            // leaves the list empty.
                            XmlNodeList symbols = node.Tag as XmlNodeList;
                            if (symbols != null)
                            {
                                AddPictureToListView(node);
                            }
                        }
                        // Selecting the first item and running the click handler makes Symbol,
                        // SymbolProperty and SelectedName describe that entry at once and raises
                        // SymbolChanged, without waiting for a user click.
                        if (listView1.Items.Count > 0)
                        {
                            listView1.Items[0].Selected = true;
                            listView1_Click(null, null);
                        }
                    }
                    catch (Exception ee)
                    {
                        // Shows the full exception text, including the stack trace. The list keeps
                        // whatever items were added before the failure.
                        MessageBox.Show(ee.ToString());
                    }
                    listView1.EndUpdate();
                    // Pumps pending window messages before the setter returns, so the refilled
                    // list gets painted.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Settable from outside, but the next list click or SelectSymbol call replaces it.
        /// </summary>
        public BaseProperty SymbolProperty
        {
            get { return m_SymbolProperty; }
            set { m_SymbolProperty = value; }
        }

        /// <summary>
        /// Read-only view of m_Symbol. Change it through SetSymbol, SelectSymbol or a list
        /// selection.
        /// </summary>
        public ISymbol Symbol
        {
            get { return m_Symbol; }
        }

        #endregion

        #region 符号选发生变化
        /// <summary>
        /// SetSymbol raises this with the current m_Symbol, which may be null. Every list click
        /// ends in SetSymbol, so every click raises it when there are subscribers.
        /// </summary>
        public event SymbolChangedHandler SymbolChanged;

        #endregion

        #region UCSymbol_Load
        /// <summary>
        /// Builds the thumbnail table from m_StyleFile if that file exists, whether or not the
        /// StyleFile setter already did so.
        /// </summary>
        private void UCSymbol_Load(object sender, System.EventArgs e)
        {
            if (File.Exists(m_StyleFile))
            {
                InitPicture(m_StyleFile);
            }
        }

        #endregion

        #region listView1_Click
        /// <summary>
        /// Resolves the selected item into a symbol and announces it. With nothing selected, it
        /// still announces a null symbol.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            // All three result fields are nulled before the ref calls because the resolvers only
            // write them on success. Without this, an unknown code would leave the previous
            // symbol's values behind, and SetCustomSymbolType would stamp the new code onto the
            // previous property when it builds nothing.
            m_SymbolProperty = null;
            m_Symbol = null;
            m_SymProperty = null;
            
            if (listView1.SelectedItems.Count > 0)
            {
                try
                {
                    ListViewItem selectItem = listView1.SelectedItems[0];
                    // SelectedName is set before resolution, so it changes even if the code turns
                    // out to be blank or unresolvable.
                    m_SelectedName = selectItem.Text;
                    if (selectItem.Tag != null)
                    {
                        // The Tag holds the item's code string as stored by AddPictureToListView,
                        // and every lookup below is driven by it.
                        string symbolID = selectItem.Tag.ToString();
                        
                        // A whitespace-only code is skipped, leaving m_Symbol null. The overload
                        // that takes a name is used, so style-file symbols get the item text as
                        // their Name and can also be found among line and fill symbols. The
                        // untrimmed code is passed on.
                        if (symbolID.Trim().Length > 0)
                            m_Symbol = SetSymbolType(symbolID, m_SelectedName, ref m_SymbolProperty, ref m_SymProperty);
                    }
                }
                catch (Exception ee)
                {
                    // Only the message is shown here. When the resolver throws, m_Symbol is not
                    // assigned and stays null, but the ref fields may already hold partly built
                    // values.
                    MessageBox.Show(ee.Message);
                }
            }
            // Always called, even with no selection, so subscribers hear about a cleared symbol as
            // well as a new one.
            SetSymbol(m_Symbol);
        }
        #endregion

        #region 设置专业符号类型

        // 设置自定义符号
        /// <summary>
        /// 根据obj_id得到hashtable中的自定义符号对象
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        private ISymbol SetCustomSymbolType(string symbolID, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // The switch maps each built-in code to a property class, a geometry type and a
            // symbol. Codes that hit an empty case or no case leave sym null, which makes
            // SetSymbolType go on to the style file. baseProperty is the caller's ref field, so
            // each assignment is visible to the caller immediately.
            ISymbol sym = null;
            // These scratch variables are shared by all cases; only the branch taken assigns them.
            CustomFillSymbol fillSymbol;
            SymbolPaint symPaint;
            CustomLineSymbol lineSymbol;
            // Matching is exact and case-sensitive. For example, "s001", or "S001" with a trailing
            // space as passed untrimmed from listView1_Click, reaches default.
            switch (symbolID)
            {
                #region 警戒区域
                // T01 and T02 build point text elements: a text property as baseSymbolProperty and
                // a text symbol from SymbolService. T01 differs by using the formatted-text
                // element property and the formatted text symbol.
                case "T01":
                    baseProperty = new FormatTextElementPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPoint;
                    baseSymbolProperty = new BaseTextProperty();
                    sym = SymbolService.CreateFormatTextSymbol();
                    break;
                case "T02"://通用文字注记
                    baseProperty = new SimpleTextElementPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPoint;
                    baseSymbolProperty = new BaseTextProperty();
                    sym = SymbolService.CreateTextSymbol();
                    break;
                // T03 has an empty case, like DL09, DL11, S063, S066, S068, S069, S070 and S075.
                // For these, sym stays null and baseProperty keeps the caller's value, so
                // SetSymbolType goes on to the style-file lookups.
                case "T03":
                    break;
                // DL04 is the only DL code drawn with a marker line symbol; its polyline is
                // smoothed.
                case "DL04":
                    baseProperty = new DrawPolyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.CreateMarkerLineSymbol();
                    break;
                // DL06 collects a polygon through the rectangle property but gets its symbol from
                // the arrow line factory, which is given the new line property.
                case "DL06":  //文本框（圆角矩形）
                    baseProperty = new DrawRectanglePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseLineProperty();
                    // The line property is created before the factory call because the factory
                    // receives it cast to ILineProperty. In the reverse order the factory would
                    // get whatever the caller passed in.
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                // DL08 gathers an unsmoothed polygon and uses the same arrow line factory as DL06.
                case "DL08":
                    baseProperty = new SmoothPolygonPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Smooth = false;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                case "DL09":
                    break;
                // DL10 gathers a circular arc as a polyline and draws it with the arrow line
                // symbol.
                case "DL10":  //圆弧
                    baseProperty = new DrawCircularArcPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                   
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                case "DL11":
                    break;
                // DL12 uses the same polyline property class as DL04 but turns smoothing off and
                // uses the arrow line symbol instead of the marker line.
                case "DL12":  //钝角箭头
                    baseProperty = new DrawPolyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                // DL13 shares RendezvousArea2Propety with S024, but here SymbolService supplies
                // the symbol instead of a CustomLineSymbol painter.
                case "DL13":  //集结区域(流线形)
                    baseProperty = new RendezvousArea2Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseProperty.Name = "集结区域";
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);

                    break;
                // DL15, DL16 and DL19 share the smoothed RailagePropety geometry, as does S048.
                // They differ only in which SymbolService factory supplies the line look; the
                // results of the two numbered factories are cast to ISymbol.
                case "DL15"://高速铁路
                    baseProperty = new RailagePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.GetBarrierSymbol();
                    break;
                case "DL16"://普速铁路
                    baseProperty = new RailagePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = (ISymbol)SymbolService.GetLine16Symbol();
                    break;
                case "DL19"://油气管道
                    baseProperty = new RailagePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = (ISymbol)SymbolService.GetLine19Symbol();

                    break;
                // DA01 to DA03 draw their arrow shapes as polylines with the arrow line symbol
                // built from a new line property.
                case "DA01"://多点突击方向
                    baseProperty = new Arrow1LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                case "DA02"://两侧突击方向
                    baseProperty = new Arrow2LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                case "DA03"://多路突击方向
                    baseProperty = new Arrow3LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                // The F suffix reuses the same three arrow property classes but switches geometry
                // to polygon and the symbol property to a fill property passed to the polygon
                // symbol factory. Matching is exact, so DA01F never reaches the DA01 case.
                case "DA01F"://多点突击方向面状
                    baseProperty = new Arrow1LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                case "DA02F"://两侧突击方向面状
                    baseProperty = new Arrow2LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                case "DA03F"://多路突击方向面状
                    baseProperty = new Arrow3LinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                // DF07 collects a polygon with the rectangle property and fills it using the
                // polygon symbol factory.
                case "DF07":  // 炮阵地面
                    baseProperty = new DrawRectanglePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                // DF09 uses the same unsmoothed SmoothPolygonPropety as DL08 but is filled with a
                // polygon symbol instead of drawn with the arrow line.
                case "DF09": //O符号面
                    baseProperty = new SmoothPolygonPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Smooth = false;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                // DF11 gathers a circle as a polygon and fills it.
                case "DF11": //圆面
                    baseProperty = new DrawCircularityPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();
                    sym = SymbolService.GetPolygonSymbol(baseSymbolProperty as IFillProperty);
                    break;
                // DJ01 and DJ02 are smoothed polyline arrows. DJ01 has its own hollow-arrow
                // property, while DJ02 reuses the generic polyline property with a dedicated
                // solid-arrow symbol.
                case "DJ01"://空心箭头
                    baseProperty = new SingleHollowArrowPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    baseSymbolProperty = new BaseLineProperty();
                    sym = SymbolService.getArrowLineSymbol(baseSymbolProperty as ILineProperty);
                    break;
                case "DJ02"://实心箭头
                    baseProperty = new DrawPolyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = true;
                    baseSymbolProperty = new BaseLineProperty();
                    // GetSingleSolidArrowSymbol receives the new line property as ILineProperty,
                    // the same way the arrow line cases pass theirs.
                    sym = SymbolService.GetSingleSolidArrowSymbol(baseSymbolProperty as ILineProperty);
                    break;
                #endregion

                // 设置标志
                case "C001": //单箭头
                    // The C and S codes build custom symbols: the property object is attached to a
                    // CustomFillSymbol or CustomLineSymbol, and that symbol's Paint gets new line,
                    // fill or text properties. baseSymbolProperty is never assigned in these
                    // cases, so it keeps the caller's value.
                    baseProperty = new Arrow1Property();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "单箭头";
                    fillSymbol = new CustomFillSymbol();
                    // The check after the switch repeats this assignment when the symbol is a
                    // BaseSymbol.
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;
                case "C002": //双箭头
                    baseProperty = new Arrow2Property();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "双箭头";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;
                case "C003": //多箭头
                    baseProperty = new Arrow3Property();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "多箭头";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;
                // C004 is the only C code whose painter also gets a text property, in addition to
                // line and fill.
                case "C004": //警戒区域
                    baseProperty = new PolygonTextPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "警戒区域";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    symPaint.TextProperty = new BaseTextProperty();
                    sym = fillSymbol;
                    break;
                // 设置图形

                #region 线
                case "S000": //直线
                    // S000 and S001 are plain line shapes: a custom line symbol whose painter has
                    // only a line property.
                    baseProperty = new DrawBeelinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "直线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                case "S001": //多点折线
                    baseProperty = new DrawPolyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "多点折线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                #endregion

                #region 面

                // S002 is the free polygon. It is the only case that explicitly sets the painter's
                // point property to null before adding line and fill properties.
                case "S002": //自由面
                    baseProperty = new DrawPolygonPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "多边形";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.PointProperty = null;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = fillSymbol;
                    break;

                // S003 uses ExactPolygonProperty for the regular polygon, with the same
                // fill-symbol pattern as S002.
                case "S003": //多边形
                    baseProperty = new ExactPolygonProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "正多边形";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;


                // S004 gathers a curve as a polyline, with only a line property on the painter.
                case "S004": //曲线
                    baseProperty = new CurvePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "曲线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                // S005 is the closed-curve counterpart of S004: polygon geometry with a custom
                // fill symbol.
                case "S005": //封闭曲面
                    baseProperty = new CloseCurveProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "封闭曲线";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                // S006, S007, S008, S010 and S011 follow one pattern: a polygon property with a
                // custom fill symbol given line and fill properties. S009, in the middle of them,
                // is a polyline with a custom line symbol.
                case "S006": // 矩形
                    baseProperty = new RectangleProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "矩形";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                case "S007": //圆
                    baseProperty = new CircularityProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "圆";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                case "S008": // 椭圆
                    baseProperty = new EllipseProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "椭圆";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                case "S009": //圆弧
                    baseProperty = new CamberPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "弧";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                case "S010": // 弓形
                    baseProperty = new ArcProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "弓形";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                case "S011": // 扇形
                    baseProperty = new SectorProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "扇形";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = fillSymbol;
                    break;

                // S012 and S013 are line symbols whose painter also receives a fill property,
                // unlike the plain lines S000 and S001.
                case "S012": //细直箭头
                    baseProperty = new BeelineArrowPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "细直箭标";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = lineSymbol;
                    break;

                case "S013":  //单曲箭头
                    baseProperty = new CurveArrowPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "单曲箭标";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = lineSymbol;
                    break;

               
                // S015 is the only S-coded arrow built as a polygon with a custom fill symbol;
                // S012, S013, S019 and S020 are polylines.
                case "S015":   //燕尾箭头
                    baseProperty = new SwallowTailedArrowPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "燕尾箭头";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.FillProperty = new BaseFillProperty();
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = fillSymbol;
                    break;

                // S019 has its own arrow property class but only a line property on the painter.
                case "S019": // 直线箭头 ?
                    baseProperty = new SlightnessArrowPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "细直箭头";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                // S020 builds a polyline with a custom line symbol and only a line property.
                case "S020": //突击方向
                    baseProperty = new ShockWayPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "突击方向";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;
                // S021 gathers a freehand polyline.
                case "S021": //自由线
                    baseProperty = new FreeHandLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "手绘线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    // S021 is the only case that overrides line defaults: width 20 and
                    // Color.FromArgb(180, 255, 0, 0). That is red with an alpha of 180 out of 255,
                    // about 70% opaque.
                    symPaint.LineProperty.Width = 20;
                    symPaint.LineProperty.Color = System.Drawing.Color.FromArgb(180, 255, 0, 0);
                    sym = lineSymbol;
                    break;
                // S023 to S026 use the numbered RendezvousArea property classes with smoothing
                // off. S024 and S026 also give the painter a fill property; S023 and S025 do not.
                case "S023":   //集结区域(圆弧)
                    baseProperty = new RendezvousArea1Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseProperty.Name = "集结区域";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;

                case "S024":   //反坦克地区
                    baseProperty = new RendezvousArea2Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseProperty.Name = "反坦克阵地";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = lineSymbol;
                    break;
                case "S025":   //歼击地区
                    baseProperty = new RendezvousArea3Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseProperty.Name = "歼击地区";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;
                case "S026":   //伏击地区
                    baseProperty = new RendezvousArea4Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Smooth = false;
                    baseProperty.Name = "伏击地区";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    sym = lineSymbol;
                    break;
                // S028 sets no Name, so the property keeps whatever default its class gives it.
                case "S028":   //游动哨
                    baseProperty = new PatrolLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    sym = lineSymbol;
                    break;
                // From S030 to S055, each case has a dedicated polyline property class, a Name,
                // and a custom line symbol whose painter gets both line and fill properties. The
                // exceptions are S038 and S039, which get only a line property.
                case "S030":  //战斗分界线
                    baseProperty = new WarBoundaryPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "战斗分界线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S031":    //进攻队形
                    baseProperty = new AttackOrderPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "进攻队形";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S032":    //坦克进攻队形
                    baseProperty = new TankAttackPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "坦克营进攻队形";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S033":    //步兵战斗车队形
                    baseProperty = new MusketryPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "步兵战斗车连";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S034":  //坦克和步兵战斗车队形
                    baseProperty = new TankAndMusketerPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "坦克和步兵战斗车连";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S035":     //进攻转入防守1
                    baseProperty = new AttackTurnDefend1Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "由进攻转入防守1";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S036":    //进攻转入防守2
                    baseProperty = new AttackTurnDefend2Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "由进攻转入防守2";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S037":  //进攻转入防守3
                    baseProperty = new AttackTurnDefend3Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "由进攻转入防守3";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S038":   //游动哨
                    baseProperty = new PatrollerPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "游动哨";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S039":     //侦察搜索
                    baseProperty = new RecceSearchPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "侦察搜索";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S040":   //摩托化行军纵队
                    baseProperty = new MotorbikeTeamPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "摩托化行军纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S041":    //舰艇编队
                    baseProperty = new NavalShipsPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "舰艇编队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S042":    //炮兵行军纵队
                    baseProperty = new ArtilleryPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "炮兵行军纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S043":  //导弹行军纵队
                    baseProperty = new MissileMarchPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "导弹部队行军纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S044":    //防空兵行军纵队
                    baseProperty = new AntiaircraftForcesPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "防空兵行军纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S045":  //履带行军纵队
                    baseProperty = new PedrailColumnPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "履带行军纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S046":   //坦克和步兵战斗纵队
                    baseProperty = new TankMusColumnPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "坦克和步兵战斗纵队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S047":   //搭载步兵的坦克
                    baseProperty = new MusketerByTankPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "搭载步兵的坦克";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S048":   //铁路输送
                    baseProperty = new RailagePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "铁路输送";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S049":  //公路输送
                    baseProperty = new HighWayPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "公路运输";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S050":   //水路输送
                    baseProperty = new WateragePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "水路输送";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S051":   //空中输送
                    baseProperty = new AirwayPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "空中输送";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S052":   //直升机空中输送
                    baseProperty = new HelicopterTransportPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "直升机空中输送";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S053":    //陆地机动
                    baseProperty = new LandMobilePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "陆地机动技术";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S054":   //海上机动
                    baseProperty = new SeaMobilePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "海上机动技术";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S055":   //空中机动
                    baseProperty = new AirMobilePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "空中机动技术";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                // S056 to S065 and S067 are built the same way, with just a line property, except
                // S058, which also adds a fill property.
                case "S056":   // 支撑点2
                    baseProperty = new UnderProp2Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "支撑点2";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S057":   // 支撑点3
                    baseProperty = new UnderProp3Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "支撑点3";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S058":  // 要点
                    baseProperty = new ImportantPlacePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "要点";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S059":  // 堑壕
                    baseProperty = new TrenchPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "堑壕";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                // S060, S061, S062 and S064 use different property classes but get identical Name
                // text, and S067 repeats S065's name. Name alone therefore does not tell them
                // apart; the SymbolID stamped after the switch does.
                case "S060":   // 三列桩铁丝网 线
                    baseProperty = new LineAbatis3Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "三列桩铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S061": //两列桩铁丝网
                    baseProperty = new LineAbatis2Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "三列桩铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S062":   // 单列桩铁丝网 线
                    baseProperty = new LineAbatis1Propety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "三列桩铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S063":   //  毡
                    break;
                case "S064":  // 铁丝网 线
                    baseProperty = new LaighStakePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "三列桩铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S065":  // 蛇腹型铁丝网 线
                    baseProperty = new AbatisPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "蛇腹型铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S066"://环形拒马
                    break;
                case "S067":  // 蛇腹形路网 线 
                    baseProperty = new StakePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "蛇腹型铁丝网";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S068":  // 单层环形铁丝网 线
                    break;
                case "S069":  // 反步承击桩 线
                    break;
                case "S070": // 交通壕 线
                    break;
                // S071 has only a line property, while S072 also gets a fill property.
                case "S071":   // 输油管线 线
                    baseProperty = new PipeLayingPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "输油管线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S072":   // 固定输油管线 线
                    baseProperty = new FixedPipeLayingPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "固定输油管线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                // S073 and S074 each have their own property class and only a line property.
                case "S073":   // 现时任务线 线
                    baseProperty = new CurrentTaskLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "当前任务线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S074":   // 后续任务线
                    baseProperty = new LatterTaskLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "后续任务线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S075":   // 方向标
                    break;
                // S076 and S077 are the only codes after S015 built as polygons with a custom fill
                // symbol.
                case "S076": // 高射炮兵营地 面
                    baseProperty = new ArtillerymanEncampmentProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "高射炮兵营地";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = fillSymbol;
                    break;
                case "S077":   // 占领的炮阵地 面
                    baseProperty = new CannonProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseProperty.Name = "占领阵地的炮";
                    fillSymbol = new CustomFillSymbol();
                    fillSymbol.SymbolProperty = baseProperty;
                    symPaint = fillSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = fillSymbol;
                    break;
                // S087 is a polyline with line and fill properties on its painter.
                case "S087":   // 禁飞控制线
                    baseProperty = new ForbidFlyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "禁飞控制线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                // S096 is the only line-symbol case whose painter also receives a text property,
                // besides line and fill.
                case "S096":  // 通信光缆线路
                    baseProperty = new CommunicateLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "通信光缆线路";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();
                    symPaint.TextProperty = new BaseTextProperty();

                    sym = lineSymbol;
                    break;
                // S105, S108 and S109 give the painter only a line property.
                case "S105":  // 支援连线
                    baseProperty = new OriginalBirthPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "初生(再生)";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S108":  // 查明线
                    baseProperty = new FinderLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "查明线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                case "S109":  // 炮火线
                    baseProperty = new RoundsLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "海上巡逻线";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();

                    sym = lineSymbol;
                    break;
                // S110 to S118 all share the line-plus-fill painter pattern, each with its own
                // property class and Name.
                case "S110": //医疗救助队形
                    baseProperty = new MedicalCureProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "医疗救助队形";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S111": // 电力抢修队形
                    baseProperty = new PowerRepairProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "电力抢修队形";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S112":  // 专家保护队形
                    baseProperty = new ExpertProtectProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "专家";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S113":  //工程抢险队形
                    baseProperty = new ProjectProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "工程";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S114": // 解放军队形
                    baseProperty = new ArmyProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "军队";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S115": // 武警队形
                    baseProperty = new ArsenalProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "武警";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S116": //专业救援
                    baseProperty = new ProSuccorProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "专业救援";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S117": //消防队形
                    baseProperty = new FireProtectProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "消防";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;
                case "S118": //防化队形
                    baseProperty = new ProChymicProperty();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseProperty.Name = "防化";
                    lineSymbol = new CustomLineSymbol();
                    lineSymbol.SymbolProperty = baseProperty;
                    symPaint = lineSymbol.Paint;
                    symPaint.LineProperty = new BaseLineProperty();
                    symPaint.FillProperty = new BaseFillProperty();

                    sym = lineSymbol;
                    break;

                #endregion

                // Unknown codes end here with sym null, and baseProperty is left as the caller
                // passed it. This includes every style-file category.
                default:
                    break;
            }
            // For BaseSymbol results, SymbolProperty is set to baseProperty, so the symbol refers
            // to the same property object the caller receives through the ref parameter.
            if (sym is BaseSymbol)
            {
                (sym as BaseSymbol).SymbolProperty = baseProperty;
            }
            // SymbolID is stamped on whatever baseProperty holds. That includes a caller-supplied
            // object that an empty or default case left untouched.
            if (baseProperty != null)
            {
                baseProperty.SymbolID = symbolID;
            }
            return sym;
        }

        
        /// <summary>
        /// 根据XML文档设置专业标绘点符号
        /// </summary>
        /// <param name="symbolID">符号ID</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        private ISymbol SetPointSymbolType(string symbolID, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // Looks the code up as a category among the style file's marker symbols. On a hit it
            // recolors the marker and creates point-element and marker properties.
            ISymbol sym = null;
            try
            {
                // StyleFile is read here, so it must be set before style-backed codes are
                // resolved.
                sym = SymbolService.GetBHSymbolByCategory(StyleFile, "Marker Symbols", symbolID, "");
                if (sym != null)
                {
                    // Only marker symbols are recolored. A result of another kind is returned with
                    // its own color but still gets marker properties.
                    IMarkerSymbol symbol = sym as IMarkerSymbol;
                    if (symbol != null)
                    {
                        // A new RgbColor with Red set to 255 and Transparency set to 100 replaces
                        // the marker's color. Green and blue are not set here, so they keep
                        // RgbColorClass's initial values.
                        RgbColor rgb = new RgbColorClass();
                        rgb.Red = 255;
                        rgb.Transparency = 100;
                        symbol.Color = rgb;
                    }
                    // The properties are created only on a hit, so a miss leaves the caller's ref
                    // values as they were.
                    baseProperty = new MarkerElementPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPoint;
                    baseSymbolProperty = new BaseMarkerProperty();

                    //加载参数
                    baseProperty.SymbolID = symbolID;
                }

            }
            catch (Exception exp)
            {
                // Failures are written to the console and not rethrown. If the exception came
                // after the lookup, the symbol already found is still returned.
                Console.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
            return sym;
        }

        /// <summary>
        /// 根据标号值设置专业标绘符号
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="symbolName">标号名称</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        private ISymbol SetPointSymbolType(string symbolID, string symbolName, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // Same marker lookup as the other overload, but the marker keeps its style-file color
            // and the property also receives the display name.
            ISymbol sym = null;
            try
            {
                sym = SymbolService.GetBHSymbolByCategory(StyleFile, "Marker Symbols", symbolID, "");
                if (sym != null)
                {
                    baseProperty = new MarkerElementPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPoint;
                    baseSymbolProperty = new BaseMarkerProperty();

                    //加载参数
                    baseProperty.SymbolID = symbolID;
                    // symbolName comes from the list item's text, so point elements carry the
                    // label shown in the list.
                    baseProperty.Name = symbolName;
                }

            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
            return sym;
        }

        /// <summary>
        /// 根据标号值设置专业标绘线符号
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="symbolName">标号名称</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        private ISymbol SetLineSymbolType(string symbolID, string symbolName, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // Third lookup in SetSymbolType: searches line-symbol categories and pairs a hit with
            // the generic polyline property, the same class used for S001. The name is set as in
            // the point lookup.
            ISymbol sym = null;
            try
            {
                sym = SymbolService.GetBHSymbolByCategory(StyleFile, "Line Symbols", symbolID, "");
                if (sym != null)
                {
                    baseProperty = new DrawPolyLinePropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolyline;
                    baseSymbolProperty = new BaseLineProperty();

                    //加载参数
                    baseProperty.SymbolID = symbolID;
                    baseProperty.Name = symbolName;
                }

            }
            catch (Exception exp)
            {
                // As in the point lookups, errors are written to the console and any symbol
                // already found is still returned.
                Console.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
            return sym;
        }

        /// <summary>
        /// 根据标号值设置专业标绘面符号
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="symbolName">标号名称</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        private ISymbol SetFillSymbolType(string symbolID, string symbolName, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // Last lookup: fill-symbol categories, paired with SmoothPolygonPropety. Unlike DL08
            // and DF09, this code does not set Smooth, so it keeps the class default.
            ISymbol sym = null;
            try
            {
                sym = SymbolService.GetBHSymbolByCategory(StyleFile, "Fill Symbols", symbolID, "");
                if (sym != null)
                {
                    baseProperty = new SmoothPolygonPropety();
                    baseProperty.GeoType = esriGeometryType.esriGeometryPolygon;
                    baseSymbolProperty = new BaseFillProperty();

                    //加载参数
                    baseProperty.SymbolID = symbolID;
                    baseProperty.Name = symbolName;
                }

            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message + "\r\n" + exp.StackTrace);
            }
            return sym;
        }

        #endregion

        #region function

        /// <summary>
        /// 选择符号类型
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <returns></returns>
        public bool SelectSymbol(string symbolID)
        {
            // Resolves by code only, through the overload that tries built-in codes and then
            // marker symbols, so line and fill style categories are not found here. It does not
            // clear the fields first, does not raise SymbolChanged, and does not update
            // SelectedName.
            m_Symbol = SetSymbolType(symbolID, ref m_SymbolProperty, ref m_SymProperty);
            // true means a symbol was built. On false, the property fields keep their previous
            // values, because the resolvers write them only on success.
            return m_Symbol != null;
        }

        /// <summary>
        /// 设置符号
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        public ISymbol SetSymbolType(string symbolID,ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // A null code returns null before any lookup and leaves both ref values untouched.
            if (symbolID == null)
                return null;
            // Built-in codes take priority over the style file: a style category named like a
            // built-in code such as S021 is never reached through this method.
            ISymbol sym = SetCustomSymbolType(symbolID, ref baseProperty, ref baseSymbolProperty);
            if (sym == null)
            {
                // This overload tries only marker symbols and applies the red recoloring; it sets
                // no Name.
                sym = SetPointSymbolType(symbolID, ref baseProperty, ref baseSymbolProperty);
            }
            return sym;
        }

        /// <summary>
        /// 根据名称设置标绘符号类型
        /// </summary>
        /// <param name="symbolID">标号ID</param>
        /// <param name="symbolName">标号名称</param>
        /// <param name="baseProperty">属性基类对象</param>
        /// <param name="baseSymbolProperty">符号属性基类对象</param>
        /// <returns></returns>
        public ISymbol SetSymbolType(string symbolID,string symbolName, ref BaseProperty baseProperty, ref BaseSymbolProperty baseSymbolProperty)
        {
            // A null code returns null at once, with both ref values unchanged.
            if (symbolID == null)
                return null;
            // Each later lookup runs only when every earlier one returned null. A code such as
            // S063, whose case is empty, is still looked up among marker, then line, then fill
            // symbols, and the first hit decides the property class.
            ISymbol sym = SetCustomSymbolType(symbolID, ref baseProperty, ref baseSymbolProperty);
            if (sym == null)
            {
                sym = SetPointSymbolType(symbolID, symbolName, ref baseProperty, ref baseSymbolProperty);
            }
            if (sym == null)
            {
                sym = SetLineSymbolType(symbolID, symbolName, ref baseProperty, ref baseSymbolProperty);
            }
            if (sym == null)
            {
                sym = SetFillSymbolType(symbolID, symbolName, ref baseProperty, ref baseSymbolProperty);
            }
            return sym;
        }
       
        #endregion

        #region addPicture

        /// <summary>
        /// Adds one list item per XML element in the node's Tag. Each item pairs the element's
        /// value text with a thumbnail and keeps the element's code in its Tag for listView1_Click.
        /// </summary>
        private void AddPictureToListView(TreeNode node)
        {
            try
            {
                // Bitmaps for built-in codes can also come from the data\bh folder under the
                // application's startup folder: an element whose value is X is looked for as X.bmp
                // there.
                string symbolPath = Application.StartupPath + "\\data\\bh\\";
                if (node.Tag == null)
                    return;

                XmlNodeList symbols = node.Tag as XmlNodeList;
                if (symbols != null)
                {
                    for (int i = 0; i < symbols.Count; i++)
                    {

                        XmlElement nodeElement = symbols[i] as XmlElement;
                        if (nodeElement != null)
                        {
                            // A missing code or value attribute makes this line throw. The outer
                            // catch then ends the whole loop, so elements after the bad one are
                            // not listed.
                            string code = System.Convert.ToString(nodeElement.Attributes["code"].Value);
                            string value = System.Convert.ToString(nodeElement.Attributes["value"].Value);

                            // An empty code attribute is skipped.
                            if (code == null || code.Length < 1)
                                continue;
                            // Keeps only the first character: "S021" becomes "S", and a one-letter
                            // code such as "S" stays "S" because Remove(1, 0) removes nothing.
                            string codePrefix = code.Remove(1, code.Length - 1);

                            // D, T, C and S cover the built-in codes, with DL, DA, DF and DJ all
                            // counting as D; their icons are bitmaps named after the value
                            // attribute. Any other prefix is looked up in the style-category
                            // thumbnail table.
                            if (codePrefix == "D" || codePrefix == "T" || codePrefix == "C" || codePrefix == "S")
                            {
                                // sourcedb.Images is asked first, and the bitmap file is read only
                                // when it returns null.
                                Image imageBH = sourcedb.Images.GetBHImage(value + ".bmp");
                                if (imageBH == null)
                                {
                                    string bitmapPath = symbolPath + value + ".bmp";
                                    if (File.Exists(bitmapPath))
                                    {
                                        imageBH = Image.FromFile(bitmapPath);
                                    }
                                }
                                // An entry with no image is left out of the list and only logged,
                                // so it cannot be selected.
                                if (imageBH != null)
                                {
                                    // Add followed by SetKeyName on Count - 1 names the image just
                                    // appended. With three images already present, the new one
                                    // gets index 3, and the item's ImageIndex is set to the same
                                    // 3.
                                    imageList1.Images.Add(imageBH);
                                    imageList1.Images.SetKeyName(imageList1.Images.Count - 1, code);
                                    ListViewItem item = new ListViewItem(value);
                                    item.Tag = code;
                                    item.ImageIndex = imageList1.Images.Count - 1;
                                    listView1.Items.Add(item);
                                }
                                else
                                {
                                    Console.WriteLine("缺少图片  " + value);
                                }

                            }
                            else
                            {
                                // A style-backed code appears only if InitPicture found a category
                                // with exactly this name; otherwise the element is skipped without
                                // a message.
                                if (m_PictureTable != null && m_PictureTable.ContainsKey(code))
                                {
                                    imageList1.Images.Add((Image)m_PictureTable[code]);
                                    imageList1.Images.SetKeyName(imageList1.Images.Count - 1, code);

                                    ListViewItem item = new ListViewItem(value);
                                    item.Tag = code;
                                    item.ImageIndex = imageList1.Images.Count - 1;
                                    listView1.Items.Add(item);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Shows the full exception; items added before it stay in the list.
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Builds the category thumbnail table from the style file, scanning marker symbols, then
        /// line symbols, then fill symbols. The first item that renders in a category provides its
        /// 32x32 image. Later items in that category, including ones in later symbol classes, are
        /// ignored.
        /// </summary>
        private void InitPicture(string path)
        {
            try
            {
                // A new table replaces the old one on every call, so thumbnails from a previously
                // loaded file are dropped even if this load fails partway.
                m_PictureTable = new Hashtable();
                // A new gallery is created for each load, cleared, and given only this file, so
                // the items enumerated below come from this path.
                IStyleGallery m_Style = new ServerStyleGalleryClass();
                IStyleGalleryStorage storage = m_Style as IStyleGalleryStorage;
                m_Style.Clear();
                storage.AddFile(path);
                IEnumStyleGalleryItem pEnumItem = m_Style.get_Items("Marker Symbols", path, "");

                // Reset starts the enumeration at the first item; Next returns null after the last
                // one, which ends the loop.
                pEnumItem.Reset();
                IStyleGalleryItem gItem = pEnumItem.Next();
                while (gItem != null)
                {
                    try
                    {
                        ISymbol sym = gItem.Item as ISymbol;
                        // The ContainsKey check comes before rendering, so items whose category
                        // already has an image are never converted.
                        if (!m_PictureTable.ContainsKey(gItem.Category))
                        {
                            // A null conversion result adds nothing, so a later item of the same
                            // category can still supply the image.
                            Image img = SymbolService.ConvertImage(sym, 32, 32);
                            if (img != null)
                            {
                                m_PictureTable.Add(gItem.Category, img);
                            }
                        }
                        // The enumerator is advanced in both the try and the catch, so a failing
                        // item is logged and skipped instead of being retried forever.
                        gItem = pEnumItem.Next();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("错啦：" + gItem.Name + "_" + gItem.Category);
                        gItem = pEnumItem.Next();
                    }
                }

                // 线
                pEnumItem = m_Style.get_Items("Line Symbols", path, "");
                pEnumItem.Reset();
                gItem = pEnumItem.Next();
                while (gItem != null)
                {
                    try
                    {
                        ISymbol sym = gItem.Item as ISymbol;
                        if (!m_PictureTable.ContainsKey(gItem.Category))
                        {
                            Image img = SymbolService.ConvertImage(sym, 32, 32);
                            if (img != null)
                            {
                                m_PictureTable.Add(gItem.Category, img);
                            }
                        }
                        gItem = pEnumItem.Next();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("错啦：" + gItem.Name + "_" + gItem.Category);
                        gItem = pEnumItem.Next();
                    }
                }
                // 面
                pEnumItem = m_Style.get_Items("Fill Symbols", path, "");
                pEnumItem.Reset();
                gItem = pEnumItem.Next();
                while (gItem != null)
                {
                    try
                    {
                        ISymbol sym = gItem.Item as ISymbol;
                        if (!m_PictureTable.ContainsKey(gItem.Category))
                        {
                            Image img = SymbolService.ConvertImage(sym, 32, 32);
                            if (img != null)
                            {
                                m_PictureTable.Add(gItem.Category, img);
                            }
                        }
                        gItem = pEnumItem.Next();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("错啦：" + gItem.Name + "_" + gItem.Category);
                        gItem = pEnumItem.Next();
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure outside a single item, such as the file not loading, is written to the
                // console. The table keeps whatever was added before it.
                Console.Write(exp.ToString());
            }

        }

        /// <summary>
        /// Stores a symbol and raises SymbolChanged. If the new value compares equal to the stored
        /// one, the stored reference is kept; otherwise the new one is stored. Either way, after
        /// the if block m_Symbol equals value.
        /// </summary>
        public void SetSymbol(ISymbol value)
        {
            if (value == null || m_Symbol == null)
            {
                m_Symbol = value;
            }
            else
            {
                if (!m_Symbol.Equals(value))
                {
                    m_Symbol = value;
                }
            }
            // The event fires on every call, even when nothing changed and when the symbol is
            // null.
            if (SymbolChanged != null)
            {
                // Subscribers receive m_Symbol rather than the argument. When Equals returned
                // true, that is the previously stored instance.
                SymbolChanged(this, new SymbolChangedArgs(m_Symbol));
            }
        }
        #endregion

        /// <summary>
        /// Translates a code into the display text gathered by InitSymbolLabel. A null code gives
        /// an empty string, a known code gives its label, and an unknown code comes back unchanged,
        /// as does any code before InitSymbolLabel has run.
        /// </summary>
        public string GetSymbolLabel(string symbolID)
        {
            if (symbolID == null)
                return "";
            if (m_LabelIDTable != null && m_LabelIDTable.ContainsKey(symbolID))
            {
                // Example: once an element with code S021 has been read, GetSymbolLabel("S021")
                // returns that element's value attribute.
                return m_LabelIDTable[symbolID].ToString();
            }
            return symbolID;
        }

        /// <summary>
        /// Rebuilds the code-to-label table from every leaf of the whole tree. The previous table
        /// is replaced, so labels from an earlier tree are dropped.
        /// </summary>
        public void InitSymbolLabel(TreeView tree)
        {
            m_LabelIDTable = new Hashtable();
            // Each root node is walked by the private overload. A TreeView with no nodes leaves an
            // empty table, so every code then maps to itself.
            foreach (TreeNode item in tree.Nodes)
            {
                InitSymbolLabel(item);
            }
        }

        /// <summary>
        /// Recursively visits the subtree. Only leaves whose Tag is an XmlNodeList contribute
        /// labels; tags on nodes with children are ignored.
        /// </summary>
        private void InitSymbolLabel(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // Each level of the recursion has its own try, so a failing leaf shows a message box
            // and the walk continues with its siblings.
            try
            {
                if (node.Nodes.Count == 0)
                {
                    XmlNodeList symbols = node.Tag as XmlNodeList;
                    if (symbols != null)
                    {
                        AddLabels(node);
                    }
                }
                else
                {
                    foreach (TreeNode nodeTemp in node.Nodes)
                    {
                        InitSymbolLabel(nodeTemp);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Adds every element with a non-empty code to m_LabelIDTable, mapping the code to the
        /// value attribute; the table must already exist, as InitSymbolLabel ensures. A code that
        /// appears twice, in this leaf or in one visited later, keeps the label read last.
        /// </summary>
        private void AddLabels(TreeNode node)
        {
            XmlNodeList symbols = node.Tag as XmlNodeList;
            if (symbols != null)
            {
                for (int i = 0; i < symbols.Count; i++)
                {
                    XmlElement nodeElement = symbols[i] as XmlElement;
                    if (nodeElement != null)
                    {
                        // A missing code or value attribute throws here. This method has no catch,
                        // so the leaf's remaining elements are skipped and InitSymbolLabel reports
                        // the error.
                        string code = System.Convert.ToString(nodeElement.Attributes["code"].Value);
                        string value = System.Convert.ToString(nodeElement.Attributes["value"].Value);

                        if (code == null || code.Length < 1)
                            continue;
                        // Uses the same first-letter split as AddPictureToListView, with J also
                        // listed. Both branches store the same code-to-value pair, so the prefix
                        // does not change the result, and style-file codes get labels too.
                        string codePrefix = code.Remove(1, code.Length - 1);
                        string key;
                        string label;
                        if (codePrefix == "D" || codePrefix == "T" || codePrefix=="J"|| codePrefix == "C" || codePrefix == "S")
                        {
                            key =code;
                            label = value;
                            m_LabelIDTable[key] = label;
                        }
                        else
                        {
                            key = code;
                            label =value;
                            m_LabelIDTable[code] = value;
                        }
                    }
                }
            }
        }
    }
}
