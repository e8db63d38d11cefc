/*
 * Builds, reads and edits ArcObjects symbols, and applies them to feature layers.
 * GetSymbolProperties turns a symbol into editable property objects, GetObjectProperties wraps
 * them in a CustomPropertyCollection, and UpdateSymbol writes an edited property back into the
 * same symbol object. Other static methods build fixed symbols (layered lines, marker lines,
 * fills, text, arrows), draw symbol previews into bitmaps, and load symbols from style files. When
 * a style has no matching item they fall back to shared gray default symbols. Static fields are
 * shared by every instance: a picture-marker cache keyed by name, the three default symbols, and
 * one style gallery that GetBHSymbolByCategory opens once and keeps. Instance methods set simple
 * or unique value renderers on feature layers.
 */
using System;
using System.Collections;
using ESRI.ArcGIS.Display;
using stdole;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using System.Diagnostics;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF;
using MarkerLib.MarkerProperties;

namespace MarkerLib.Classes
{
    /// <summary>
    /// SymbolService 接口的摘要说明。
    /// </summary>
    public partial class SymbolService 
    {
        #region Sysbol Container for BH Sybols
        //BH符号的SymbolContainer
        private static Hashtable BHSymbolContainer = new Hashtable();
        //默认的面符号
        private static ISymbol pDefaultFillSymbol = null;
        //默认的线符号
        private static ISymbol pDefaultLineSymbol = null;
        //默认的点符号
        private static ISymbol pDefaultMarkerSymbol = null;
        //StyleGallery对象
        private static IStyleGallery m_StyleGallery = null;
        #endregion

        #region constructor

        /// <summary>
        /// Holds no instance state: instance methods work only from their arguments and the static
        /// caches, so any instance behaves the same.
        /// </summary>
        public SymbolService()
        {
        }

        #endregion

        #region GetProperties

        /// <summary>
        /// 取得符号属性
        /// </summary>
        /// <param name="obj">符号</param>
        /// <returns></returns>
        public static object GetObjectProperties(object obj)
        {
            // A null argument gives null, and a non-symbol object is returned unchanged. A symbol
            // is expanded into a new CustomPropertyCollection holding the property objects that
            // GetSymbolProperties reports for it.
            if (obj == null)
            {
                return null;
            }

            ISymbol symbol = obj as ISymbol;

            if (symbol == null)
            {
                return obj;
            }

            CustomPropertyCollection container = new CustomPropertyCollection();

            // For a plain symbol the list has one item from GetSymbolProperty; for a BaseSymbol it
            // has one item per non-null part of its Paint.
            MarkerProperties.BaseSymbolPropertyCollection collection = SymbolService.GetSymbolProperties(symbol);

            for (int i = 0; i < collection.Count; i++)
            {
                MarkerProperties.BaseSymbolProperty container_value = (MarkerProperties.BaseSymbolProperty)collection[i];

                container.AddObject(container_value);
            }

            return container;
        }

        /// <summary>
        /// 取得符号属性
        /// </summary>
        /// <param name="listSymbolProperty">符号属性</param>
        /// <returns></returns>
        public static object GetObjectProperties(MarkerProperties.BaseSymbolPropertyCollection listSymbolProperty)
        {
            // Same wrapping as the symbol overload, for a property list the caller already holds,
            // such as one from GetSymbolProperties. A null list gives null and an empty list gives
            // an empty collection.
            if (listSymbolProperty == null)
            {
                return null;
            }

            CustomPropertyCollection customs = new CustomPropertyCollection();

            for (int i = 0; i < listSymbolProperty.Count; i++)
            {
                MarkerProperties.BaseSymbolProperty container_value = (MarkerProperties.BaseSymbolProperty)listSymbolProperty[i];

                customs.AddObject(container_value);
            }

            return customs;
        }

        /// <summary>
        /// There are two paths. A BaseSymbol reports the property objects of its Paint in point,
        /// line, fill, text order, skipping null ones; any other ISymbol yields a one-item list
        /// from GetSymbolProperty. A null symbol gives null, and so does a BaseSymbol whose Paint
        /// is null.
        /// </summary>
        public static MarkerProperties.BaseSymbolPropertyCollection GetSymbolProperties(ISymbol symbol)
        {
            if (symbol == null)
            {
                return null;
            }

            MarkerProperties.BaseSymbolPropertyCollection list = null;

            // BaseSymbol is tested before the ArcObjects interfaces, so such a symbol is never
            // read through the interface branches of GetSymbolProperty.
            if (symbol is BaseSymbol)
            {
                SymbolPaint paint = (symbol as BaseSymbol).Paint;

                if (paint != null)
                {
                    list = new BaseSymbolPropertyCollection();

                    IMarkerProperty pointProp = paint.PointProperty;
                    ILineProperty lineProp = paint.LineProperty;
                    IFillProperty fillProp = paint.FillProperty;
                    ITextProperty textProp = paint.TextProperty;

                    if (pointProp != null)
                    {
                        // Each Paint property is cast to BaseSymbolProperty; an implementation of
                        // the interface that does not derive from it throws InvalidCastException.
                        list.Add((BaseSymbolProperty)pointProp);
                    }

                    if (lineProp != null)
                    {
                        list.Add((BaseSymbolProperty)lineProp);
                    }

                    if (fillProp != null)
                    {
                        list.Add((BaseSymbolProperty)fillProp);
                    }

                    if (textProp != null)
                    {
                        list.Add((BaseSymbolProperty)textProp);
                    }
                }
            }
            else
            {
                // The list always gets exactly one entry here, and that entry is null when
                // GetSymbolProperty recognises none of the symbol's interfaces.
                list = new BaseSymbolPropertyCollection();

                MarkerProperties.BaseSymbolProperty sp = SymbolService.GetSymbolProperty(symbol);

                list.Add(sp);
            }

            return (list);
        }

        /// <summary>
        /// The branches are tested in the order marker, multi-layer line, cartographic line, fill,
        /// text, and the first interface the symbol implements decides which property type is
        /// built. A symbol that implements none of them yields null. For example, a multi-layer
        /// line symbol is also an ILineSymbol, but only the multi-layer branch reads it.
        /// </summary>
        private static MarkerProperties.BaseSymbolProperty GetSymbolProperty(ISymbol symbol)
        {
            MarkerProperties.BaseSymbolProperty sp = null;

            if (symbol is IMarkerSymbol)
            {
                IMarkerSymbol mark = symbol as IMarkerSymbol;

                MarkerProperties.BaseMarkerProperty mp = new MarkerProperties.BaseMarkerProperty();

                // Size and angle are reported as whole numbers. Math.Round rounds halves to even,
                // so a size of 8.6 becomes 9, 2.5 becomes 2 and 3.5 becomes 4.
                mp.Size = Convert.ToDouble(Math.Round(mark.Size));
                mp.Angle = Convert.ToDouble(Math.Round(mark.Angle));

                //不用fix size
                mp.FixedSize = false;

                // The as-cast passes null to the converter when the marker's colour is not an
                // IRgbColor.
                mp.Color = Converter.FromRGBColor(mark.Color as IRgbColor);

                sp = mp;
            }
            else if (symbol is IMultiLayerLineSymbol)
            {
                IMultiLayerLineSymbol line = symbol as IMultiLayerLineSymbol;

                MarkerProperties.BaseLineProperty lp = new MarkerProperties.BaseLineProperty();
                // Scans every layer. Layer 0 is the top one: when layers 0 and 1 are simple lines,
                // layer 0 is the main line and layer 1 the outline under it, as getArrowLineSymbol
                // and UpdateSymbol build them. A later layer of the same kind overwrites values
                // set by an earlier one.
                for (int i = 0; i < line.LayerCount; i++)
                {
                    // This test is true only on the first pass, and only when both of the top two
                    // layers are simple lines. Example: with layers [simple A, simple B], A fills
                    // Color, Width and Style and B fills the outline values. With a single simple
                    // layer, that layer goes to the outline values and the main values keep their
                    // defaults.
                    if (i == 0 && line.LayerCount > 1 && line.get_Layer(0) is ISimpleLineSymbol && line.get_Layer(1) is ISimpleLineSymbol)
                    {
                        ISimpleLineSymbol mainline = line.get_Layer(i) as ISimpleLineSymbol;

                        lp.Color = Converter.FromRGBColor(mainline.Color as IRgbColor);
                        // The cast truncates, so a width of 2.7 is reported as 2.
                        lp.Width = (int)mainline.Width;
                        lp.Style = (LineStyle)mainline.Style;
                    }
                    else if (line.get_Layer(i) is ISimpleLineSymbol)
                    {
                        ISimpleLineSymbol outline = line.get_Layer(i) as ISimpleLineSymbol;

                        lp.OutLineColor = Converter.FromRGBColor(outline.Color as IRgbColor);
                        lp.OutLineWidth = (int)outline.Width;
                        lp.OutLineStyle = (LineStyle)outline.Style;
                    }

                    // This test runs after the simple-line checks in the same pass. Example: with
                    // layers [simple, marker line], layer 0 fails the pair test and goes to the
                    // outline values, and layer 1 then sets the main Color and Width.
                    if (line.get_Layer(i) is IMarkerLineSymbol)
                    {
                        IMarkerLineSymbol newline = line.get_Layer(i) as IMarkerLineSymbol;

                        lp.Color = Converter.FromRGBColor(newline.Color as IRgbColor);
                        lp.Width = (int)newline.Width;
                    }
                }

                sp = lp;
            }
            else if (symbol is ICartographicLineSymbol)
            {
                ICartographicLineSymbol line = symbol as ICartographicLineSymbol;

                MarkerProperties.BaseLineProperty lp = new MarkerProperties.BaseLineProperty();

                // A cartographic line's colour and width are reported as outline values and also
                // as Color and Width, which UpdateSymbol writes back.
                lp.OutLineColor = Converter.FromRGBColor(line.Color as IRgbColor);
                // The width is truncated to an int for both fields, so 1.9 becomes 1.
                lp.OutLineWidth = (int)line.Width;
                lp.Color = Converter.FromRGBColor(line.Color as IRgbColor);
                lp.Width = (int)line.Width;

                sp = lp;
            }
            else if (symbol is IFillSymbol)
            {
                IFillSymbol fill = symbol as IFillSymbol;

                MarkerProperties.BaseFillProperty fp = new MarkerProperties.BaseFillProperty();

                fp.Color = Converter.FromRGBColor(fill.Color as IRgbColor);

                // Only a simple-line outline is read. Any other kind of outline leaves the outline
                // fields at the defaults of BaseFillProperty.
                ISimpleLineSymbol outline = fill.Outline as ISimpleLineSymbol;

                if (outline != null)
                {
                    // The outline width is kept as a double here, unlike the line branches, which
                    // truncate it.
                    fp.OutLineWidth = outline.Width;
                    fp.OutLineStyle = (LineStyle)outline.Style;
                    fp.OutLineColor = Converter.FromRGBColor(outline.Color as IRgbColor);
                }

                sp = fp;
            }
            else if (symbol is ITextSymbol)
            {
                ITextSymbol textsymbol = (ITextSymbol)symbol;

                MarkerProperties.BaseTextProperty tp = new MarkerProperties.BaseTextProperty();

                // Text values are copied without rounding, unlike the marker branch.
                tp.Size = textsymbol.Size;
                tp.Angle = textsymbol.Angle;
                tp.Color = Converter.FromRGBColor(textsymbol.Color as IRgbColor);
                // FromFontDisp turns the COM font into a System.Drawing.Font, which UpdateSymbol
                // later turns back through Converter.ToStdFont.
                tp.TextFont = SymbolService.FromFontDisp(textsymbol.Font);
                tp.Text = textsymbol.Text;
                tp.HAlignment = (esriTextHorizontalAlignment)textsymbol.HorizontalAlignment;
                tp.VAlignment = (esriTextVerticalAlignment)textsymbol.VerticalAlignment;
                tp.RightToLeft = textsymbol.RightToLeft;

                sp = tp;
            }

            return sp;
        }

        /// <summary>
        /// 将StdFont类型转换为.NET Environments 字体类型
        /// </summary>
        /// <param name="fontdisp"></param>
        /// <returns>.NET字体</returns>
        public static System.Drawing.Font FromFontDisp(IFontDisp fontdisp)
        {
            // Style flags start at Regular and are OR-ed in one by one. For example, bold plus
            // underline gives Bold | Underline. A null fontdisp throws NullReferenceException at
            // the first property read.
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            if (fontdisp.Bold)
                fs |= System.Drawing.FontStyle.Bold;
            if (fontdisp.Italic)
                fs |= System.Drawing.FontStyle.Italic;
            if (fontdisp.Underline)
                fs |= System.Drawing.FontStyle.Underline;
            if (fontdisp.Strikethrough)
                fs |= System.Drawing.FontStyle.Strikeout;

            // Size is converted from the COM decimal to float and given in points, the unit in
            // which the stdole font reports its size.
            System.Drawing.Font font = new System.Drawing.Font(fontdisp.Name,
                (float)fontdisp.Size, fs, System.Drawing.GraphicsUnit.Point);

            return font;
        }

        #endregion

        #region UpdateSymbol
        /// <summary>
        /// 更新符号的多个属性
        /// </summary>
        /// <param name="symbol">符号</param>
        /// <param name="ap">符号属性</param>
        public static void UpdateSymbol(ref ISymbol symbol, MarkerProperties.BaseSymbolProperty ap)
        {
            // BaseSymbol instances are matched first and left unchanged. For every other branch,
            // ap must be the property type that GetSymbolProperty builds for that symbol kind, or
            // the cast throws InvalidCastException. The symbol object is changed in place; no new
            // symbol is created.
            if (symbol is BaseSymbol)
            {
            }
            else if (symbol is IMarkerSymbol)
            {
                IMarkerSymbol ms = symbol as IMarkerSymbol;

                // Passing a line or fill property for a marker symbol fails here with
                // InvalidCastException.
                MarkerProperties.BaseMarkerProperty msp = (MarkerProperties.BaseMarkerProperty)ap;

                ms.Size = Convert.ToDouble(Math.Round(msp.Size));
                ms.Angle = Convert.ToDouble(Math.Round(msp.Angle));
                ms.Color = Converter.ToRGBColor(msp.Color);

                // The same object is assigned back, so the caller's reference still points at the
                // symbol it passed in.
                symbol = ms as ISymbol;
            }
            else if (symbol is IMultiLayerLineSymbol)
            {
                IMultiLayerLineSymbol line = (IMultiLayerLineSymbol)symbol;

                MarkerProperties.BaseLineProperty lsp = (MarkerProperties.BaseLineProperty)ap;

                // Hiding the outline is done by writing width 0 into the property object itself,
                // so the caller's ap keeps OutLineWidth 0 after the call.
                if (!lsp.ShowOutLine)
                {
                    lsp.OutLineWidth = 0;
                }

                // Layer 0 receives the outline values and layer 1 the main values. AddLayer puts
                // each new layer on top, so re-adding them in outline, main order leaves the main
                // line at layer 0 and the outline at layer 1. This is the layout that
                // GetSymbolProperty reads and that getArrowLineSymbol builds, and it means the two
                // layer objects swap positions on every call.
                if (line.get_Layer(0) is ISimpleLineSymbol)
                {
                    ISimpleLineSymbol outline = line.get_Layer(0) as ISimpleLineSymbol;

                    outline.Color = Converter.ToRGBColor(lsp.OutLineColor);
                    outline.Width = (int)lsp.OutLineWidth;
                    outline.Style = (esriSimpleLineStyle)lsp.OutLineStyle;

                    // Layer 1 is read without a count check, so this path expects a symbol with at
                    // least two layers.
                    if (line.get_Layer(1) is ISimpleLineSymbol)
                    {
                        ISimpleLineSymbol newline = line.get_Layer(1) as ISimpleLineSymbol;

                        newline.Color = Converter.ToRGBColor(lsp.Color);
                        newline.Width = (int)lsp.Width;
                        newline.Style = (esriSimpleLineStyle)lsp.Style;

                        // After the layers are rebuilt, layer 1 is the former layer 0, a simple
                        // line, so the marker-line test below does not also run for this symbol.
                        line.ClearLayers();
                        line.AddLayer(outline as ILineSymbol);
                        line.AddLayer(newline as ILineSymbol);
                    }

                    // A marker line under a simple line gets only the main Color; its width is not
                    // changed. After the layers are re-added the marker line is layer 0 and the
                    // simple line is layer 1.
                    if (line.get_Layer(1) is IMarkerLineSymbol)
                    {
                        IMarkerLineSymbol newline = line.get_Layer(1) as IMarkerLineSymbol;

                        newline.Color = Converter.ToRGBColor(lsp.Color);

                        line.ClearLayers();
                        line.AddLayer(outline as ILineSymbol);
                        line.AddLayer(newline as ILineSymbol);
                    }
                }

                else if (line.get_Layer(0) is IMarkerLineSymbol && line.get_Layer(1) is ISimpleLineSymbol)
                {
                    // The variable newline holds layer 1 and receives the outline values; outline
                    // holds the marker line at layer 0 and receives the main colour.
                    ISimpleLineSymbol newline = line.get_Layer(1) as ISimpleLineSymbol;

                    newline.Color = Converter.ToRGBColor(lsp.OutLineColor);
                    newline.Width = (int)lsp.OutLineWidth;
                    newline.Style = (esriSimpleLineStyle)lsp.OutLineStyle;

                    IMarkerLineSymbol outline = line.get_Layer(0) as IMarkerLineSymbol;

                    outline.Color = Converter.ToRGBColor(lsp.Color);

                    // Re-adding simple then marker keeps the marker line at layer 0, the same
                    // order the symbol had before the call.
                    line.ClearLayers();
                    line.AddLayer(newline as ILineSymbol);
                    line.AddLayer(outline as ILineSymbol);
                }
            }
            else if (symbol is ICartographicLineSymbol)
            {
                // Only the main Color and Width are written back. The outline values that
                // GetSymbolProperty filled from this same colour and width are ignored here.
                ICartographicLineSymbol line = symbol as ICartographicLineSymbol;

                MarkerProperties.BaseLineProperty lsp = (MarkerProperties.BaseLineProperty)ap;


                // The width is truncated to an int, so 3.8 becomes 3.
                line.Color = Converter.ToRGBColor(lsp.Color);
                line.Width = (int)lsp.Width;
            }
            else if (symbol is IFillSymbol)
            {
                IFillSymbol fill = symbol as IFillSymbol;

                MarkerProperties.BaseFillProperty fsp = (MarkerProperties.BaseFillProperty)ap;

                // The fill's outline must be a simple line. Otherwise the as-cast gives null and
                // the width assignment below throws NullReferenceException.
                ISimpleLineSymbol outline = fill.Outline as ISimpleLineSymbol;

                outline.Width = fsp.OutLineWidth;
                outline.Style = (esriSimpleLineStyle)fsp.OutLineStyle;
                outline.Color = Converter.ToRGBColor(fsp.OutLineColor);

                fill.Color = Converter.ToRGBColor(fsp.Color);
                // The edited outline is assigned back to the fill, so the fill uses the new values
                // whether or not the Outline getter returned the fill's own object.
                fill.Outline = outline as ILineSymbol;
                symbol = fill as ISymbol;
            }
            else if (symbol is ITextSymbol)
            {
                // Every text field is overwritten from tsp, including Text, so the property object
                // must carry the full current text as well as the style values.
                ITextSymbol textsymbol = (ITextSymbol)symbol;

                MarkerProperties.BaseTextProperty tsp = (MarkerProperties.BaseTextProperty)ap;

                textsymbol.Size = tsp.Size;
                textsymbol.Angle = tsp.Angle;
                textsymbol.Color = Converter.ToRGBColor(tsp.Color);
                // The .NET font from BaseTextProperty is converted back to a COM font;
                // FromFontDisp does the reverse when the symbol is read.
                textsymbol.Font = Converter.ToStdFont(tsp.TextFont);
                textsymbol.Text = tsp.Text;
                textsymbol.HorizontalAlignment = tsp.HAlignment;
                textsymbol.VerticalAlignment = tsp.VAlignment;
                textsymbol.RightToLeft = tsp.RightToLeft;
            }
        }
        #endregion

        #region 通过指定位置从Style中获得符号
        /// <summary>
        /// 获得指定名称的符号
        /// </summary>
        /// <param name="name">符号名称</param>
        /// <returns>ISymbol</returns>
        public IMarkerSymbol getMarkerSymbolByName(string name, string path)
        {
            // The cache is checked first. On a miss the method loads the bitmap path\name.bmp:
            // path "icons" with name "A" gives "icons\A.bmp". The loaded marker is cached and
            // returned. The cache key is the name alone, so a later call with the same name and a
            // different path returns the first symbol. Every caller shares the cached object.
            try
            {
                IPictureMarkerSymbol pms = null;
                if (BHSymbolContainer.ContainsKey(name))
                {
                    pms = (IPictureMarkerSymbol)BHSymbolContainer[name];
                }
                else
                {

                    // This one exact name gets marker size 30; every other name gets 20.
                    if (name == "事件标注")
                    {
                        pms = MakePictureMarkerSymbol(esriIPictureType.esriIPictureBitmap, path + "\\" + name + ".bmp", 30);
                    }
                    else
                    {
                        pms = MakePictureMarkerSymbol(esriIPictureType.esriIPictureBitmap, path + "\\" + name + ".bmp", 20);
                    }

                    // Only successful loads are cached. A failed load throws into the catch below,
                    // so nothing is stored and a later call tries the file again.
                    if (pms != null)
                    {
                        BHSymbolContainer.Add(name, pms);
                    }
                }
                return pms;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing or unreadable bitmap, is reported only as a null
                // return.
                return null;
            }
        }
        #endregion

        #region 生成预览（使用工具箱）

        /// <summary>
        /// 转换符号为Image
        /// </summary>
        /// <param name="sym"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Image ConvertImage(ISymbol sym, int width, int height)
        {
            // A new Bitmap starts fully transparent. The envelope covers 0..width by 0..height,
            // and CreateGeometryFromSymbol places the preview geometry inside it. When no geometry
            // matches the symbol kind, the image is returned blank. The caller owns the returned
            // Image and must dispose it.
            Image img = new Bitmap(width, height);

            Graphics g = System.Drawing.Graphics.FromImage(img);

            IEnvelope env = new EnvelopeClass();
            env.XMin = 0;
            env.XMax = width;
            env.YMin = 0;
            env.YMax = height;

            IGeometry geo = CreateGeometryFromSymbol(sym, env);
            if (geo != null)
            {
                // ArcObjects drawing needs a device context: the image's Graphics is registered as one.
                IntPtr hdc = (IntPtr)DeviceContexts.Register(g);
                ITransformation transform = CreateTranformationFromHDC(hdc, width, height);

                // SetupDC, Draw and ResetDC must run in this order on the registered device
                // context, and ResetDC must come before the context is released.
                sym.SetupDC(hdc.ToInt32(), transform);
                sym.Draw(geo);
                sym.ResetDC();

                DeviceContexts.Release(hdc.ToInt32());
                Application.DoEvents();
            }

            // Only the envelope is released here; the geometry built from it is not.
            ComReleaser.ReleaseCOMObject(env);

            g.Dispose();

            return img;
        }

        /// <summary>
        /// Works like ConvertImage, except that the bitmap is first cleared to white, so areas the
        /// symbol does not draw come out white instead of transparent.
        /// </summary>
        public static Image ConvertWhiteImage(ISymbol sym, int width, int height)
        {
            Image img = new Bitmap(width, height);
            Graphics g = System.Drawing.Graphics.FromImage(img);
            g.Clear(System.Drawing.Color.White);

            IEnvelope env = new EnvelopeClass();
            env.XMin = 0;
            env.XMax = width;
            env.YMin = 0;
            env.YMax = height;

            IGeometry geo = CreateGeometryFromSymbol(sym, env);
            if (geo != null)
            {
                IntPtr hdc = (IntPtr)DeviceContexts.Register(g);
                ITransformation transform = CreateTranformationFromHDC(hdc, width, height);

                sym.SetupDC(hdc.ToInt32(), transform);
                sym.Draw(geo);
                sym.ResetDC();

                DeviceContexts.Release(hdc.ToInt32());
                Application.DoEvents();
            }

            ComReleaser.ReleaseCOMObject(env);

            g.Dispose();

            return img;
        }
        #endregion

        #region 生成tool的几何图形

        /// <summary>
        /// 生成tool的几何图形
        /// </summary>
        /// <param name="symbol">符号</param>
        /// <param name="env">范围</param>
        /// <returns>几何体</returns>
        public static IGeometry CreateGeometryFromSymbol(ISymbol sym, IEnvelope env)
        {
            // The geometry kind follows the symbol kind, tested in this order: a marker gets the
            // centre point, a line or text symbol gets a horizontal line across the middle, and a
            // fill gets the rectangle. Any other symbol gives null. Example: for an envelope 0..40
            // by 0..20, a marker is drawn at (20,10) and a line runs from (0,10) to (40,10).
            if (sym is IMarkerSymbol)
            {
                IArea area = (IArea)env;

                return area.Centroid;
            }
            else if ((sym is ILineSymbol) || (sym is ITextSymbol))
            {
                // Both end points share the envelope's mid height, so the line runs the full width
                // exactly halfway up.
                IPolyline polyline = new PolylineClass();
                IPoint pFromPoint = new PointClass();

                pFromPoint.PutCoords(env.LowerLeft.X, (env.LowerLeft.Y + env.UpperRight.Y) / 2);

                polyline.FromPoint = pFromPoint;

                IPoint pToPoint = new PointClass();

                pToPoint.PutCoords(env.UpperRight.X, (env.LowerLeft.Y + env.UpperRight.Y) / 2);

                polyline.ToPoint = pToPoint;

                return polyline;
            }
            else if (sym is IFillSymbol)
            {
                // The corners are added in lower-left, upper-left, upper-right, lower-right order,
                // which is clockwise with y pointing up.
                IGeometry geo = new PolygonClass();

                IPointCollection pPointCollection = (IPointCollection)geo;

                IPoint pnew = new PointClass();
                pnew.PutCoords(env.LowerLeft.X, env.LowerLeft.Y);
                pPointCollection.AddPoints(1, ref pnew);

                pnew.PutCoords(env.UpperLeft.X, env.UpperLeft.Y);
                pPointCollection.AddPoints(1, ref pnew);

                pnew.PutCoords(env.UpperRight.X, env.UpperRight.Y);
                pPointCollection.AddPoints(1, ref pnew);

                pnew.PutCoords(env.LowerRight.X, env.LowerRight.Y);
                pPointCollection.AddPoints(1, ref pnew);

                return geo;
            }
            else return null;
        }
        #endregion

        #region 生成图片符号
        /// <summary>
        /// 生成字体符号
        /// </summary>
        /// <param name="rgbColor">颜色</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="characterIndex">字符索引</param>
        /// <returns></returns>
        public ICharacterMarkerSymbol MakeCharacterMarkerSymbol(IRgbColor rgbColor, double fontSize, int characterIndex)
        {
            // A null colour gives null. Both the font size and the marker size are set to
            // fontSize, and characterIndex picks the glyph from the named marker font.
            if (rgbColor == null) return null;

            IFontDisp fontDisp = (IFontDisp)new stdole.StdFontClass() as IFontDisp;
            fontDisp.Name = "ESRI Default Marker";
            fontDisp.Size= (decimal)fontSize;

            ICharacterMarkerSymbol characterMarkerSymbol = new CharacterMarkerSymbolClass();
            characterMarkerSymbol.Angle = 0;
            characterMarkerSymbol.CharacterIndex = characterIndex;
            characterMarkerSymbol.Color = rgbColor;
            characterMarkerSymbol.Font = fontDisp;
            characterMarkerSymbol.Size = fontSize;
            characterMarkerSymbol.XOffset = 0;
            characterMarkerSymbol.YOffset = 0;

            return characterMarkerSymbol;
        }
        /// <summary>
        /// 根据符号化类型符号图层
        /// </summary>
        /// <param name="strSymbolName">符号名称</param>
        /// <param name="strSymbolType">符号类型</param>
        /// <param name="strCatagory">分类码</param>
        /// <param name="pFeatureLayer">要素图层</param>
        /// <returns>符号化成功与否</returns>
        public bool RenderLayer(string strSymbolName, string strSymbolType, string strCatagory, IFeatureLayer pFeatureLayer, string Libname)
        {
            // Timestamps for the start and end are written to the console. strSymbolName appears
            // only in the not-found message, and the item name returned through name is not used.
            // Any exception, including a layer that is not an IGeoFeatureLayer, shows a message
            // box and returns false.
            Console.WriteLine("符号化：" + pFeatureLayer.Name + "Start Symbol:" + DateTime.Now.ToString());
            string strPath = null;

            try
            {

                ISimpleRenderer pSimpleRenderer = new SimpleRendererClass();
                // The library file is looked up under the Data folder of the startup folder: a
                // Libname of "BH.style" gives StartupPath\Data\BH.style.
                strPath = Application.StartupPath + "\\Data\\" + Libname;

                //3.根据符号类型和分类码获得符号
                string name = null;

                // GetSymbolByCategory may show its own message box before returning, and it
                // returns the shared default symbol when the style has no item in either the given
                // or the "Default" category.
                ISymbol pSymbol = GetSymbolByCategory(strPath, strSymbolType, strCatagory, ref name);
                if (pSymbol == null)
                {
                    MessageBox.Show("符号库中没有指定符号（名称：" + strSymbolName + "；分类码：" + strCatagory + "；类型：" + strSymbolType + "）", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                //4.设置SimpleRender的Symbol并且设置要素图层的Renderer
                pSimpleRenderer.Symbol = pSymbol;

                // A simple renderer draws every feature of the layer with this one symbol.
                IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;
                pGeoFeatureLayer.Renderer = (IFeatureRenderer)pSimpleRenderer;
                Console.WriteLine("符号化：" + pFeatureLayer.Name + "End Symbol:" + DateTime.Now.ToString());
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "RenderLayer");
                return false;
            }
        }
        /// <summary>
        /// 按分类码对图层符号化
        /// </summary>
        /// <param name="_pFeatureLayer">要素图层</param>
        /// <param name="SymbolType">符号类型</param>
        /// <param name="strCategory">分类码集合</param>
        public void SymbolByCategory(IFeatureLayer pFeatureLayer, string SymbolType, string strCategory, string Libname, string SymbolName)
        {
            #region 符号化
            // Builds a unique value renderer with one value and symbol per category code, and
            // turns the default symbol off. Features whose SYMBOLTYPE value matches no added value
            // are therefore not drawn. Start and end timestamps are logged to the console; the
            // early return after a missing field skips the end log.
            Console.WriteLine("符号化：" + pFeatureLayer.Name + "Start Symbol:" + DateTime.Now.ToString());

            string strPath = null;

            strPath = Application.StartupPath + "\\Data\\" + Libname;


            try
            {

                IUniqueValueRenderer pUniqueValueRenderer = new UniqueValueRendererClass();

                pUniqueValueRenderer.UseDefaultSymbol = false;

                pUniqueValueRenderer.FieldCount = 1;

                IFields pFields = pFeatureLayer.FeatureClass.Fields;

                // SymbolName only decides whether the method goes on: it must be a field of the
                // layer's feature class.
                int intFld = pFields.FindField(SymbolName);
                if (intFld == -1)
                {
                    MessageBox.Show("符号库中找不到此符号！");
                    return;
                }

                // The renderer always reads the SYMBOLTYPE field, whatever SymbolName was checked
                // above.
                pUniqueValueRenderer.set_Field(0, "SYMBOLTYPE");

                // Each comma-separated code gets its own symbol. The value key is the style item
                // name returned through name; a code that falls back to the built-in default symbol
                // leaves name at the code itself, so it does not replace the symbol of the code
                // before it. Codes that resolve to the same item give the same value and symbol.
                string[] strValue = strCategory.Split(',');
                // Split does not trim, so "A, B" yields "A" and " B", and the second lookup uses
                // the code with its leading space.
                for (int i = 0; i < strValue.Length; i++)
                {
                    string name = strValue[i];
                    ISymbol pSymbol = GetSymbolByCategory(strPath, SymbolType, strValue[i].ToString(), ref name);
                    pUniqueValueRenderer.AddValue(name, "", pSymbol);
                }

                //3.6设置要素图层的Renderer
                IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;

                pGeoFeatureLayer.Renderer = (IFeatureRenderer)pUniqueValueRenderer;


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SymbolService.SymbolByCategory()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Console.WriteLine("符号化：" + pFeatureLayer.Name + "End Symbol:" + DateTime.Now.ToString());
            #endregion
        }


        /// <summary>
        /// 实现唯一值符号化方法的测试
        /// </summary>
        /// <param name="pFLayer">要素图层</param>
        /// <param name="strFldName">属性表的属性名称</param>
        public void createSymbolByUniqueValue(IFeatureLayer pFeatureLayer, string strFldName)
        {
            // Scans every feature and adds one random-coloured solid fill for each distinct value
            // of strFldName, labelled with that value. The colour ramp is sized to the feature
            // count, so it always has at least as many colours as there are distinct values.
            // Example: features with values A, B, A, C, B give three renderer values, coloured
            // with the first three of five ramp colours. Errors show a message box and leave the
            // layer's renderer as it was.
            try
            {
                IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
                IQueryFilter queryFilter = new QueryFilterClass();

                // The empty query filter selects all features, and the same filter gives iCounter,
                // which bounds the loop below.
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(queryFilter, false);

                int iFldIndex;
                iFldIndex = pFeatureCursor.Fields.FindField(strFldName);

                int iCounter;
                iCounter = pFeatureClass.FeatureCount(queryFilter);

                bool blnUsed;

                IUniqueValueRenderer pUniqueRenderer = new UniqueValueRendererClass();
                ISimpleFillSymbol pSimFSym = new SimpleFillSymbolClass();

                pSimFSym.Style = esriSimpleFillStyle.esriSFSSolid;
                pSimFSym.Outline.Width = 0.4;

                pUniqueRenderer.FieldCount = 1;
                pUniqueRenderer.set_Field(0, strFldName);
                pUniqueRenderer.DefaultSymbol = (ISymbol)pSimFSym;
                pUniqueRenderer.UseDefaultSymbol = true;
                //调色板

                IEnumColors pEnumColors = this.getEnumColors(iCounter);
                // Reset makes the colours start at the beginning of the ramp.
                pEnumColors.Reset();
                for (int i = 0; i < iCounter; i++)
                {
                    pSimFSym = new SimpleFillSymbolClass();
                    pSimFSym.Style = esriSimpleFillStyle.esriSFSSolid;
                    pSimFSym.Outline.Width = 0.4;

                    IFeature pFeature = pFeatureCursor.NextFeature();

                    // A null field value comes back as DBNull, whose ToString is the empty string,
                    // so all null features share one value entry.
                    string strValue = pFeature.get_Value(iFldIndex).ToString();
                    blnUsed = false;
                    for (int j = 0; j < pUniqueRenderer.ValueCount; j++)
                    {
                        // This is a linear search over the values added so far, with an exact,
                        // case-sensitive string comparison; a repeated value skips the block below
                        // and uses up no colour.
                        if (pUniqueRenderer.get_Value(j) == strValue)
                        {
                            blnUsed = true;
                            break;
                        }
                    }
                    // A ramp colour is taken only for a new value, so colours are consumed in the
                    // order in which distinct values first appear in the cursor.
                    if (blnUsed == false)
                    {

                        pSimFSym.Color = pEnumColors.Next();

                        ISymbol pSymbol = (ISymbol)pSimFSym;
                        pUniqueRenderer.AddValue(strValue, strFldName, pSymbol);
                        pUniqueRenderer.set_Label(strValue, strValue);
                        pUniqueRenderer.set_Symbol(strValue, pSymbol);
                    }
                }
                // The field is marked as a string field, which matches the text keys built with
                // ToString above.
                pUniqueRenderer.ColorScheme = "Custom";
                pUniqueRenderer.set_FieldType(0, true);
                IGeoFeatureLayer pgeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;
                pgeoFeatureLayer.Renderer = (IFeatureRenderer)pUniqueRenderer;
                pgeoFeatureLayer.DisplayField = strFldName;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SymbolService.SymbolByCategory()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 得到一个范围颜色ColorRamp
        /// </summary>
        /// <param name="nColors">颜色数量</param>
        public IEnumColors getEnumColors(int nColors)
        {
            // The fixed seed makes the same nColors give the same colour sequence on every call.
            // The hue covers the whole circle, while saturation stays between 15 and 30 and value
            // between 99 and 100, which gives pale colours.
            IEnumColors pEnumColors;
            IRandomColorRamp pRandomColorRamp = new RandomColorRampClass();

            pRandomColorRamp.MinSaturation = 15;
            pRandomColorRamp.MaxSaturation = 30;
            pRandomColorRamp.MinValue = 99;
            pRandomColorRamp.MaxValue = 100;
            pRandomColorRamp.StartHue = 0;
            pRandomColorRamp.EndHue = 360;
            pRandomColorRamp.UseSeed = true;
            pRandomColorRamp.Seed = 43;
            pRandomColorRamp.Size = nColors;

            bool blnOk = true;
            // The success flag from CreateRamp is not checked; the colours are returned either
            // way.
            pRandomColorRamp.CreateRamp(out blnOk);

            pEnumColors = pRandomColorRamp.Colors;
            return pEnumColors;

        }

        /// <summary>
        /// 从十六进制RGB颜色代码中得到颜色设置
        /// </summary>
        /// <param name="strHex">十六进制字符串表示</param>
        /// <returns>IRgbColor</returns>
        private IRgbColor getRGbColorFromHex(string strHex)
        {
            // Reads the string as hex digit pairs RR GG BB. For example, "FF8000" gives red
            // 15*16+15=255, green 8*16+0=128 and blue 0. Uri.FromHex throws ArgumentException for
            // any non-hex character, such as a leading "#", and a string shorter than six digits
            // throws IndexOutOfRangeException.
            RgbColor rgbColor = new RgbColorClass();
            char[] RGBChar = strHex.ToCharArray();
            int RGBCharlen = RGBChar.Length;

            int[] iRGB = new int[RGBCharlen];
            for (int i = 0; i < RGBCharlen; i++)
            {
                // Every character is converted, but only the first six values are used below.
                iRGB[i] = System.Uri.FromHex(RGBChar[i]);
            }
            //赋值给Rgb变量
            ((IRgbColor)rgbColor).Red = (((iRGB[0] * 16 + iRGB[1]))); //R
            ((IRgbColor)rgbColor).Green = (((iRGB[2] * 16 + iRGB[3]))); //G
            ((IRgbColor)rgbColor).Blue = (((iRGB[4] * 16 + iRGB[5]))); //B

            return rgbColor;

        }

        #endregion

        #region Symbol库相关
        /// <summary>
        /// 根据类型和分类码从Style文件中拷贝符号
        /// </summary>
        /// <param name="symbolClass">符号类型</param>
        /// <param name="path">符号库文件名和路径</param>
        /// <param name="styleItem">符号分类码</param>
        /// <returns></returns>
        /// 
        public ISymbol GetSymbolFromStyleLib(string path, string name, string symbolClass, string catagory)
        {
            // Loads the file at path into a new style gallery on each call and takes the first
            // item of symbolClass in the category catagory. If there is none, it warns and tries
            // the first item of the "Default" category. If that is also missing, it returns the
            // shared fallback from CreateDefaultSymbol. Errors show a message box and return null.
            IStyleGallery pStyleGallery = null;
            IStyleGalleryStorage pStyleGalleryStorage;
            IEnumStyleGalleryItem pEnumStyleGalleryItem = null;

            IStyleGalleryItem pStyleGalleryItem;

            ISymbol pSymbol = null;

            #region 根据参数设置变量

            if (pEnumStyleGalleryItem == null)
            {
                // Only a null path is stopped here. Any exception that AddFile or get_Items raises
                // for an empty or missing file ends in the catch below.
                if (path == null)
                {
                    MessageBox.Show("符号库文件名为空或指定路径文件不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            #endregion
            try
            {
                #region 查找样式

                //創建外部符號庫
                pStyleGallery = new ServerStyleGalleryClass();
                // Clear runs before AddFile, so the new gallery holds only the one style file.
                pStyleGalleryStorage = (IStyleGalleryStorage)pStyleGallery;
                pStyleGallery.Clear();
                pStyleGalleryStorage.AddFile(path);

                //取得Style列表
                pEnumStyleGalleryItem = pStyleGallery.get_Items(symbolClass, path, catagory);

                pEnumStyleGalleryItem.Reset();
                pStyleGalleryItem = pEnumStyleGalleryItem.Next();

                // The warning shown below appears before the "Default" lookup, so the user sees it
                // whether or not that fallback succeeds.
                if (pStyleGalleryItem == null)
                {
                    pEnumStyleGalleryItem = pStyleGallery.get_Items(symbolClass, path, "Default");
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();

                    MessageBox.Show("符号代码为：" + catagory + "的符号在符号库中不存在", "SymbolService.GetSymbolByCategory()", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (pStyleGalleryItem == null)
                    {
                        pSymbol = CreateDefaultSymbol(symbolClass);

                        return pSymbol;
                    }

                }

                // The first matching item wins; the gallery is cleared only after its symbol has
                // been taken.
                name = pStyleGalleryItem.Name;
                pSymbol = (ISymbol)pStyleGalleryItem.Item;
                pStyleGallery.Clear();
                //释放外部符号库
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                return pSymbol;

                #endregion

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SymbolService.GetSymbolFromStyleLib()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        /// <summary>
        /// 根据类型和分类码从Style文件中拷贝符号
        /// </summary>
        /// <param name="symbolClass">符号类型</param>
        /// <param name="path">符号库文件名和路径</param>
        /// <param name="styleItem">符号分类码</param>
        /// <returns></returns>
        /// 
        public static ISymbol GetBHSymbolByCategory(string path, string symbolClass, string catagory, string name)
        {
            // Unlike the other style readers, this one reuses the static gallery and shows no
            // message boxes: the fallback to "Default" is silent, and errors only go to the
            // console. The style file is added only when the shared gallery is first created, so
            // the first non-null path is the file it holds, and later paths are only passed to
            // get_Items.
            IStyleGalleryStorage pStyleGalleryStorage;
            IEnumStyleGalleryItem pEnumStyleGalleryItem = null;

            IStyleGalleryItem pStyleGalleryItem;

            ISymbol pSymbol = null;

            #region 根据参数设置变量

            if (pEnumStyleGalleryItem == null)
            {
                if (path == null)
                {
                    MessageBox.Show("符号库文件名为空或指定路径文件不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            #endregion
            try
            {
                #region 查找样式

                //創建外部符號庫
                if (m_StyleGallery == null)
                {
                    // Created once for the whole process; every later call reuses it without
                    // adding files.
                    m_StyleGallery = new ServerStyleGalleryClass();
                    pStyleGalleryStorage = (IStyleGalleryStorage)m_StyleGallery;
                    m_StyleGallery.Clear();
                    pStyleGalleryStorage.AddFile(path);
                }
                //取得Style列表
                pEnumStyleGalleryItem = m_StyleGallery.get_Items(symbolClass, path, catagory);
                pEnumStyleGalleryItem.Reset();
                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                // This uses the same fallback chain as GetSymbolByCategory: the given category,
                // then "Default", then CreateDefaultSymbol.
                if (pStyleGalleryItem == null)
                {
                    pEnumStyleGalleryItem = m_StyleGallery.get_Items(symbolClass, path, "Default");
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                    if (pStyleGalleryItem == null)
                    {
                        pSymbol = CreateDefaultSymbol(symbolClass);
                        return pSymbol;
                    }

                }
                name = pStyleGalleryItem.Name;
                pSymbol = (ISymbol)pStyleGalleryItem.Item;

                //释放外部符号库
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                return pSymbol;

                #endregion

            }
            catch (Exception e)
            {
                // Errors are written to the console and returned as null, so a caller cannot tell
                // a failure from a missing symbol.
                Console.WriteLine(e.ToString());
                return null;
            }
           
        }

        /// <summary>
        /// 根据类型和分类码从Style文件中拷贝符号
        /// </summary>
        /// <param name="symbolClass">符号类型</param>
        /// <param name="path">符号库文件名和路径</param>
        /// <param name="styleItem">符号分类码</param>
        /// <returns></returns>
        /// 
        public ISymbol GetSymbolByCategory(string path, string symbolClass, string catagory, ref string name)
        {
            // Works like GetSymbolFromStyleLib, but sends the matched item's name back through
            // name and shows no warning when it falls back to "Default". A new gallery is built
            // and loaded on every call. RenderLayer and SymbolByCategory use this method.
            IStyleGallery pStyleGallery = null;
            IStyleGalleryStorage pStyleGalleryStorage;
            IEnumStyleGalleryItem pEnumStyleGalleryItem = null;

            IStyleGalleryItem pStyleGalleryItem;

            ISymbol pSymbol = null;

            #region 根据参数设置变量

            if (pEnumStyleGalleryItem == null)
            {
                if (path == null)
                {
                    MessageBox.Show("符号库文件名为空或指定路径文件不存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            #endregion
            try
            {
                #region 查找样式

                //創建外部符號庫
                pStyleGallery = new ServerStyleGalleryClass();
                pStyleGalleryStorage = (IStyleGalleryStorage)pStyleGallery;
                pStyleGallery.Clear();
                pStyleGalleryStorage.AddFile(path);

                //取得Style列表
                pEnumStyleGalleryItem = pStyleGallery.get_Items(symbolClass, path, catagory);

                pEnumStyleGalleryItem.Reset();
                pStyleGalleryItem = pEnumStyleGalleryItem.Next();

                // On fallback name is left as passed in; SymbolByCategory relies on that when it
                // keys renderer values.
                if (pStyleGalleryItem == null)
                {
                    pEnumStyleGalleryItem = pStyleGallery.get_Items(symbolClass, path, "Default");
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();

                    if (pStyleGalleryItem == null)
                    {
                        pSymbol = CreateDefaultSymbol(symbolClass);
                        return pSymbol;
                    }

                }

                // Example: the category "A" matching a style item named "Road" sets name to
                // "Road".
                name = pStyleGalleryItem.Name;
                pSymbol = (ISymbol)pStyleGalleryItem.Item;
                pStyleGallery.Clear();
                //释放外部符号库
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                return pSymbol;

                #endregion

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SymbolService.GetSymbolByCategory()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// 创建默认典型符号
        /// </summary>
        /// <param name="symbolClass"></param>
        /// <returns></returns>
        public static ISymbol CreateDefaultSymbol(string symbolClass)
        {
            // Only the three exact, case-sensitive class strings are handled; any other string
            // returns null. Each default is gray (125,125,125) and is built once, stored in its
            // static field and returned as the same object from then on. Two "Line Symbols" calls
            // therefore get one shared SimpleLineSymbol, and changing it changes the fallback for
            // every caller.
            try
            {
                ISymbol pSymbol = null;
                IRgbColor pColor = null;
                ISimpleFillSymbol pSimFSym = null;
                ISimpleLineSymbol pSimLSym = null;
                ISimpleMarkerSymbol pSimMSym = null;

                #region 根据符号类型生成默认的符号
                switch (symbolClass)
                {
                    case "Fill Symbols":
                        // An early return hands back the cached object, so setup below runs only
                        // on the first request of each class.
                        if (pDefaultFillSymbol != null)
                            return pDefaultFillSymbol;
                        else
                        {
                            pColor = new RgbColorClass();
                            pColor.Red = 125;
                            pColor.Green = 125;
                            pColor.Blue = 125;

                            pSimFSym = new SimpleFillSymbolClass();
                            pSimFSym.Color = pColor;
                            pDefaultFillSymbol = (ISymbol)pSimFSym;
                            pSymbol = (ISymbol)pSimFSym;
                        }
                        break;
                    case "Line Symbols":
                        if (pDefaultLineSymbol != null)
                            return pDefaultLineSymbol;
                        else
                        {
                            pColor = new RgbColorClass();
                            pColor.Red = 125;
                            pColor.Green = 125;
                            pColor.Blue = 125;

                            pSimLSym = new SimpleLineSymbolClass();
                            pSimLSym.Color = pColor;
                            pDefaultLineSymbol = (ISymbol)pSimLSym;
                            pSymbol = (ISymbol)pSimLSym;
                        }
                        break;
                    case "Marker Symbols":
                        if (pDefaultMarkerSymbol != null)
                            return pDefaultMarkerSymbol;
                        else
                        {
                            pColor = new RgbColorClass();
                            pColor.Red = 125;
                            pColor.Green = 125;
                            pColor.Blue = 125;

                            pSimMSym = new SimpleMarkerSymbolClass();
                            pSimMSym.Color = pColor;
                            pDefaultMarkerSymbol = (ISymbol)pSimMSym;
                            pSymbol = (ISymbol)pSimMSym;
                        }
                        break;
                    default:
                        break;
                }
                #endregion

                return pSymbol;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SymbolService.GetSymbolByCategory()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        #endregion

        #region 根据比例尺显示大小动态改变符号的大小
        /// <summary>
        /// 根据比例尺改变符号的大小
        /// </summary>
        /// <returns></returns>
        public void SymbleChangeWithScale(AxMapControl mapctl, int layerindex)
        {
            // Finds the first IMapFrame element in the view's graphics container and sets its map
            // to metres with a reference scale of 1:20000 (2E+04). With a reference scale set,
            // symbol sizes are drawn relative to that scale and grow or shrink as the map zooms.
            IActiveView pActiveView = mapctl.ActiveView;

            IGraphicsContainer pGraphicConatiner = pActiveView.GraphicsContainer;
            IElement pEle;
            IMapFrame pMapFrame;
            pGraphicConatiner.Reset();
            pEle = pGraphicConatiner.Next();
            // The loop stops at the first map frame; later frames are left unchanged.
            while (pEle != null)
            {
                if (pEle is IMapFrame) break;
                pEle = pGraphicConatiner.Next();
            }
            // With no map frame element the loop ends with null, and the property access below
            // throws NullReferenceException.
            pMapFrame = (IMapFrame)pEle;

            pMapFrame.Map.MapUnits = esriUnits.esriMeters;
            pMapFrame.Map.ReferenceScale = 2E+04;
        }
        #endregion

        #region 生成缓冲区
        /// <summary>
        /// 根据选择的要素生成缓冲区
        /// </summary>
        /// <param name="activeView">地图窗口的IActiveView对象</param>
        /// <param name="distance">缓冲区的距离</param>
        public void BufferUsingITopo(IActiveView activeView, double distance)
        {
            // A null view or a negative distance returns with nothing changed; a distance of 0
            // goes on.
            if (activeView == null || distance < 0)
            {
                return;
            }
            IMap pMap = activeView.FocusMap;
            IGraphicsContainer pGraphicsContainer = (IGraphicsContainer)pMap;
            // All graphics are deleted before the selection is checked, so an empty selection
            // still clears existing graphics, and in that case no refresh follows.
            pGraphicsContainer.DeleteAllElements();

            if (pMap.SelectionCount == 0)
            {
                return;
            }

            // The map's feature selection is walked from its start; each selected feature's shape
            // becomes one polygon element.
            IEnumFeature pEnumFeature = (IEnumFeature)pMap.FeatureSelection;
            pEnumFeature.Reset();
            IFeature pFeature = pEnumFeature.Next();
            while (pFeature != null)
            {
                ITopologicalOperator pTopologicalOperator = (ITopologicalOperator)pFeature.Shape;
                IElement pBufferElement = new PolygonElementClass();
                // The buffer distance is in the shape's own units, so it changes with the data's
                // coordinate system.
                pBufferElement.Geometry = pTopologicalOperator.Buffer(distance);
                pGraphicsContainer.AddElement(pBufferElement, 0);
                pFeature = pEnumFeature.Next();
            }
            // Only the graphics phase is redrawn, once, after every element has been added.
            activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics,
                null, null);
        }
        #endregion

        #region 生成各种类型的pictureMarkerSymbol
        /// <summary>
        /// 生成指定文件的pictureMarkerSymbol
        /// </summary>
        /// <param name="pictureType">图片类型</param>
        /// <param name="filename">图片路径</param>
        /// <param name="markerSize">图片大小</param>
        /// <returns></returns>
        public IPictureMarkerSymbol MakePictureMarkerSymbol(esriIPictureType pictureType, string
        filename, double markerSize)
        {
            // The picture is loaded from filename as the given type, white pixels are treated as
            // transparent, and the marker gets markerSize with no angle or offset. Exceptions from
            // loading are not caught here; getMarkerSymbolByName catches them.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            pColor.Green = 255;
            pColor.Blue = 255;

            IPictureMarkerSymbol pictureMS = new PictureMarkerSymbolClass();
            pictureMS.CreateMarkerSymbolFromFile(pictureType, filename);

            pictureMS.Angle = 0;
            // The transparency colour is white in both assignments: first from the local RGB
            // value, then again through the converter below.
            pictureMS.BitmapTransparencyColor = pColor;
            pictureMS.Size = markerSize;
            pictureMS.XOffset = 0;
            pictureMS.YOffset = 0;

            pictureMS.BitmapTransparencyColor = Converter.ToRGBColor(System.Drawing.Color.White);

            return pictureMS;
        }
        #endregion

        #region 生成箭头起讫点线符号
        /// <summary>
        /// 生成箭头起讫点线符号
        /// </summary>
        /// <returns></returns>
        public static ISymbol getArrowLineSymbol(MarkerProperties.ILineProperty lineProp)
        {
            // A null lineProp is replaced by a default BaseLineProperty. The symbol has two
            // simple-line layers: the outline is added first and the main line second, so the main
            // line ends up on top at layer 0. UpdateSymbol and GetSymbolProperty expect this
            // order.
            if (lineProp == null) lineProp = new MarkerProperties.BaseLineProperty();

            // As in UpdateSymbol, the caller's property object is changed: OutLineWidth stays 0
            // after the call.
            if (!lineProp.ShowOutLine)
            {
                lineProp.OutLineWidth = 0;
            }
            MultiLayerLineSymbolClass pArrowMulti = new MultiLayerLineSymbolClass();

            SimpleLineSymbolClass pSimpleLine = GetLineSymbol(lineProp.OutLineColor, (int)lineProp.OutLineStyle, (int)lineProp.OutLineWidth);
            pArrowMulti.AddLayer(pSimpleLine as ILineSymbol);

            // Widths are truncated to int before use, so 2.5 becomes 2.
            SimpleLineSymbolClass pNewline = GetLineSymbol(lineProp.Color, (int)lineProp.Style, (int)lineProp.Width);
            pArrowMulti.AddLayer(pNewline as ILineSymbol);
            return (ISymbol)pArrowMulti;
        }
        #endregion

        #region 获得LineSymol
        /// <summary>
        /// 获得LineSymol
        /// </summary>
        /// <param name="color"></param>
        /// <param name="style"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static SimpleLineSymbolClass GetLineSymbol(System.Drawing.Color color, int style, int width)
        {
            // The style int is cast directly to esriSimpleLineStyle, so it must be a value of that
            // enum; the width is widened from int to double.
            SimpleLineSymbolClass pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Style = (esriSimpleLineStyle)(style);
            pSimpleLineSymbol.Color = Converter.ToRGBColor(color);
            pSimpleLineSymbol.Width = (double)(width);
            return pSimpleLineSymbol;
        }

        #endregion

        #region 获得polygonSymbol
        /// <summary>
        /// 获得polygonSymbol
        /// </summary>
        /// <returns></returns>
        public static ISymbol GetPolygonSymbol(MarkerProperties.IFillProperty FillProp)
        {
            // A null FillProp is replaced by a default, and ShowOutLine false writes width 0 into
            // the caller's object, as getArrowLineSymbol does.
            if (FillProp == null) FillProp = new MarkerProperties.BaseFillProperty();
            if (!FillProp.ShowOutLine)
            {
                FillProp.OutLineWidth = 0;
            }

            // Style values are cast to int and the outline width is truncated: 1.6 becomes 1.
            SimpleFillSymbolClass simpleFillSym = GetFillSymbol(FillProp.Color, (int)FillProp.Style, FillProp.OutLineColor, (int)FillProp.OutLineStyle, (int)FillProp.OutLineWidth);
            return (ISymbol)simpleFillSym;
        }
        /// <summary>
        /// Builds a simple fill whose outline is a simple line from GetLineSymbol, using the same
        /// int style and width rules.
        /// </summary>
        public static SimpleFillSymbolClass GetFillSymbol(System.Drawing.Color color,int style,System.Drawing.Color outcolor,int outstyle,int outwidth)
        {
            SimpleFillSymbolClass FillSym = new SimpleFillSymbolClass();
            FillSym.Style = (esriSimpleFillStyle)(style);
            FillSym.Color = Converter.ToRGBColor(color);
            FillSym.Outline = GetLineSymbol(outcolor, outstyle, outwidth);
            return FillSym;
        }
        #endregion

        #region 生成线形符号
        public static ISymbol CreateMarkerLineSymbol()
        {
            // Only the red channel is set on the shared colour, and that colour is given to both
            // layers and to the character marker.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;

            IMultiLayerLineSymbol pMultiLayerLineSymbol = new MultiLayerLineSymbolClass();

            //创建简单线符号
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = pColor;
            pSimpleLineSymbol.Width = 2;

            //创建MarkerLineSymbol
            IMarkerLineSymbol pMarkerLineSymbol = new MarkerLineSymbolClass();
            pMarkerLineSymbol.Color = pColor;
            pMarkerLineSymbol.Width = 2;

            //生成MarkerSymbol
            ICharacterMarkerSymbol pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();
            pCharacterMarkerSymbol.CharacterIndex = 68;
            pCharacterMarkerSymbol.Color = pColor;
            pCharacterMarkerSymbol.Size = 15;
            pCharacterMarkerSymbol.Angle = 1245;
            pMarkerLineSymbol.MarkerSymbol = pCharacterMarkerSymbol;

            // The marker line is added first and the simple line second, so the simple line is on
            // top at layer 0.
            pMultiLayerLineSymbol.AddLayer(pMarkerLineSymbol);
            pMultiLayerLineSymbol.AddLayer(pSimpleLineSymbol);

            ILineProperties pLineProperties = pMarkerLineSymbol as ILineProperties;
            pLineProperties.Offset = 0;

            // The pattern is read in pairs, one AddPatternElement(mark, gap) call per pair:
            // (1,10), (10,10), (10,10). With Interval 1 the lengths are used as given.
            double[] pattern = new double[] { 1, 10, 10, 10, 10, 10 };
            ITemplate pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern[i], pattern[i + 1]);
            }
            pLineProperties.Template = pTemplate;

            ILineSymbol pLineSym = pMultiLayerLineSymbol;
            ISymbol pSymbol = pLineSym as ISymbol;
            return pSymbol;
        }
        #endregion

        #region 生成文本符号
        /// <summary>
        /// 生成文本符号
        /// </summary>
        /// <returns></returns>
        public static ISymbol CreateTextSymbol()
        {
            // Builds black 12-point sample text; the font name is set explicitly, and the font
            // size follows the text size.
            ISymbol pSymbol = null;

            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 0;
            pColor.Green = 0;
            pColor.Blue = 0;

            TextSymbolClass pTextSymbol = new TextSymbolClass();
            ISimpleTextSymbol pSimTxtSym = pTextSymbol;
            pSimTxtSym.Text = "文字";
            pSimTxtSym.Color = pColor;
            pSimTxtSym.Size = 12;

            //设置字体为宋体
            stdole.StdFontClass pfont = new stdole.StdFontClass();
            // The font is sized from the symbol's Size, so both are 12.
            pfont.Size = (decimal)pSimTxtSym.Size;
            pfont.Name = "宋体";
            pTextSymbol.Font = pfont as stdole.IFontDisp;

            pSymbol = (ISymbol)pSimTxtSym;
            return pSymbol;
        }
        #endregion

        #region 生成带背景的文本符号
        /// <summary>
        /// 生成带背景的文本符号
        /// </summary>
        /// <returns></returns>
        public static ISymbol CreateFormatTextSymbol()
        {
            // Builds left-aligned sample text on a rectangular balloon callout. The callout has a
            // light yellow fill (255,255,190) and a dotted orange-red outline of width 1, and its
            // anchor point is at (100,20).
            ISymbol pSymbol = null;

            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 0;
            pColor.Green = 255;
            pColor.Blue = 0;
            // TextSymbolClass is used through IFormattedTextSymbol, which exposes the Background
            // property set below.
            IFormattedTextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;

            IBalloonCallout pBalloonCallout = new BalloonCalloutClass();
            pBalloonCallout.Style = esriBalloonCalloutStyle.esriBCSRectangle;

            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pLineSymbol.Style = esriSimpleLineStyle.esriSLSDot;
            pLineSymbol.Width = 1;
            pLineSymbol.Color = Converter.ToRGBColor(System.Drawing.Color.OrangeRed);
            pFillSymbol.Outline = pLineSymbol as ILineSymbol;

            IRgbColor pColor2 = new RgbColorClass();
            pColor2.Red = 255;
            pColor2.Green = 255;
            pColor2.Blue = 190;
            pFillSymbol.Color = pColor2;

            // The callout draws the fill symbol as the box behind the text.
            pBalloonCallout.Symbol = pFillSymbol as IFillSymbol;
            pTextSymbol.Background = pBalloonCallout as ITextBackground;

            pTextSymbol.Text = "文字";

            IPoint pP = new PointClass();
            pP.PutCoords(100, 20);
            // The anchor is a fixed coordinate; callers that place the symbol elsewhere must move
            // it themselves.
            pBalloonCallout.AnchorPoint = pP;

            pSymbol = pTextSymbol as ISymbol;

            return pSymbol;
        }
        #endregion

        #region 生成单箭头线符号
        public static ILineSymbol CreateSingleSolidArrowSymbol()
        {
            // Loads ESRI.ServerStyle from the Data folder and takes the "Line Symbols" item named
            // "Arrow at End" in category "ArrowEnd", then sets its width to 1 and its red channel
            // to 255. It returns null if no item has that exact name, or after showing the error
            // in a message box.
            ILineSymbol pLineSymbol = null;

            try
            {
                IStyleGallery pStyleGallery;
                IStyleGalleryStorage pStyleGallaryStorage;
                IEnumStyleGalleryItem pEnumStyleGalleryItem;
                IStyleGalleryItem pStyleGalleryItem;

                pStyleGallery = new ServerStyleGalleryClass();
                pStyleGallaryStorage = pStyleGallery as IStyleGalleryStorage;
                pStyleGallery.Clear();
                pStyleGallaryStorage.AddFile(Application.StartupPath + "\\Data\\ESRI.ServerStyle");
                pEnumStyleGalleryItem = pStyleGallery.get_Items("Line Symbols", Application.StartupPath + "\\Data\\ESRI.ServerStyle", "ArrowEnd");
                pEnumStyleGalleryItem.Reset();
                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 255;
                // Only the first item with the exact name is used; the loop stops there.
                while (pStyleGalleryItem != null)
                {
                    if (pStyleGalleryItem.Name == "Arrow at End")
                    {
                        pLineSymbol = (ILineSymbol)pStyleGalleryItem.Item;
                        pLineSymbol.Width = 1;
                        pLineSymbol.Color = pColor;
                        break;
                    }
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace + ex.Message);
                return pLineSymbol;
            }
            return pLineSymbol;
        }
        #endregion

        #region 获得单一颜色的箭头符号
        /// <summary>
        /// 获得单一颜色的箭头符号
        /// </summary>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        public static ISymbol GetSingleSolidArrowSymbol(MarkerProperties.ILineProperty lineProp)
        {
            // The outline colour of lineProp colours both the line and the arrow, and the main
            // Width sets the line width, truncated to int. A null lineProp throws
            // NullReferenceException. GetSymbolProperty reads this cartographic line back with
            // both Color and OutLineColor set from that one colour.
            IRgbColor color = Converter.ToRGBColor(lineProp.OutLineColor);

            ISymbol pSymbol = null;

            CartographicLineSymbolClass pCartographicLineSymbol = new CartographicLineSymbolClass();

            // The cast truncates, so a width of 3.7 becomes 3.
            pCartographicLineSymbol.Width = (int)lineProp.Width;
            pCartographicLineSymbol.Color = color as IColor;
            pCartographicLineSymbol.Cap = esriLineCapStyle.esriLCSButt;
            pCartographicLineSymbol.Join = esriLineJoinStyle.esriLJSRound;
            pCartographicLineSymbol.MiterLimit = 1;

            //linedecoration
            SimpleLineDecorationElementClass pSimpleLineDecorationElement = new SimpleLineDecorationElementClass();
            // The decoration's marker is built by GetArrowMarkerSymbol in the line colour, so the
            // arrow always matches the line.
            pSimpleLineDecorationElement.MarkerSymbol = GetArrowMarkerSymbol(color as IRgbColor);
            // One decoration position, 1, is added; Rotate true turns the marker to follow the
            // line's direction at that position.
            pSimpleLineDecorationElement.AddPosition(1);
            pSimpleLineDecorationElement.Rotate = true;
            pSimpleLineDecorationElement.FlipAll = false;
            pSimpleLineDecorationElement.FlipFirst = true;

            LineDecorationClass pLineDecoration = new LineDecorationClass();
            pLineDecoration.AddElement(pSimpleLineDecorationElement);
            pCartographicLineSymbol.LineDecoration = pLineDecoration;

            pSymbol = pCartographicLineSymbol;
            pSymbol.ROP2 = esriRasterOpCode.esriROPCopyPen;
            return pSymbol;
        }

        #endregion

        #region 生成箭头符号
        /// <summary>
        /// 生成箭头符号
        /// </summary>
        /// <param name="color">指定颜色</param>
        /// <returns></returns>
        public static IMarkerSymbol GetArrowMarkerSymbol(IRgbColor color)
        {
            // The arrow has a fixed width of 12, length 20 and plain style; only its colour comes
            // from the argument.
            ArrowMarkerSymbolClass pArrowMarkerSymbol = new ArrowMarkerSymbolClass();
            pArrowMarkerSymbol.Width = 12;
            pArrowMarkerSymbol.Length = 20;
            pArrowMarkerSymbol.XOffset = 0;
            pArrowMarkerSymbol.Color = color as IColor;
            pArrowMarkerSymbol.Style = esriArrowMarkerStyle.esriAMSPlain;
            pArrowMarkerSymbol.ROP2 = esriRasterOpCode.esriROPCopyPen;
            return pArrowMarkerSymbol;
        }
        #endregion

        #region 生成固定间隔符号

        /// <summary>
        /// 生成箭头线符号
        /// </summary>
        /// <param name="view"></param>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public static ILineSymbol GetMarkerLineSymbol(IActiveView view, IGeometry geometry, IMarkerSymbol marker, int markerCount)
        {
            // Converts the geometry's length from map units to points with GetPointWidth and
            // splits it into markerCount equal gaps. Example: a length of 1000 with a point width
            // of 2 gives 500 points, and markerCount 5 gives an interval of 100. Any other
            // geometry gets length 0, so the interval is 0. markerCount 0 makes the double
            // division give infinity or NaN rather than throw.
            double width = GetPointWidth(view);
            double height = 0.0;

            if (geometry is IPolygon)
                height = (geometry as IPolygon).Length;
            else if (geometry is IPolyline)
                height = (geometry as IPolyline).Length;

            // This is the line length in points, the unit used by the template pattern.
            double pixelHeight = height / width;
            double interval = pixelHeight / markerCount;

            TemplateClass t = new TemplateClass();
            t.Interval = 1;
            // One pattern element per interval, with mark length interval and gap 0.
            t.AddPatternElement(interval, 0);

            MarkerLineSymbolClass ns = new MarkerLineSymbolClass();

            ns.MarkerSymbol = marker;
            ns.Template = t;

            ns.Color = (ESRI.ArcGIS.ADF.Converter.ToRGBColor(System.Drawing.Color.Blue));
            ns.ROP2 = (esriRasterOpCode.esriROPCopyPen);

            SimpleLineSymbolClass sl = new SimpleLineSymbolClass();
            sl.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(System.Drawing.Color.Orange);
            sl.Width = 2;

            // The orange simple line is added first and the blue marker line second, so the
            // markers draw on top at layer 0.
            MultiLayerLineSymbolClass muls = new MultiLayerLineSymbolClass();
            muls.AddLayer(sl);
            muls.AddLayer(ns);

            return muls;

        }

        public static ILineSymbol GetMarkerLineSymbol(IActiveView view, IGeometry geometry, string location, bool startPoint, bool endPoint, IMarkerSymbol marker)
        {
            double width = GetPointWidth(view);

            // Only polylines are accepted; any other geometry throws before the template is built.
            if (!(geometry is IPolyline))
            {
                throw (new Exception("Geometry类型必须是线（Polyline）"));
            }

            TemplateClass t = new TemplateClass();
            t.Interval = 1;

            // Each segment's length is converted to points, so the template can be built segment
            // by segment.
            ISegmentCollection psc = geometry as ISegmentCollection;
            int cout = psc.SegmentCount;
            double[] pixelHeight = new double[cout];
            ISegment psegment;
            for (int i = 0; i < cout; i++)
            {
                psegment = psc.get_Segment(i);
                pixelHeight[i] = psegment.Length / width;
            }

            // Places a 1-point mark at the vertices. Example: segments of 30, 40 and 50 points,
            // with both ends on, give the pairs (1,29), (1,39), (1,48) and (1,0). Each gap
            // subtracts the mark, so mark plus gap matches the segment; the last middle gap
            // subtracts 2.
            if (location == "节点")
            {
                if (startPoint)
                {
                    t.AddPatternElement(1, pixelHeight[0] - 1);
                }

                for (int i = 0; i < pixelHeight.Length - 1; i++)
                {
                    double offset = 1;
                    if (i == pixelHeight.Length - 2)
                    {
                        offset = 2;
                    }
                    t.AddPatternElement(1, pixelHeight[i + 1] - offset);
                }

                if (endPoint)
                {
                    t.AddPatternElement(1, 0);
                }
            }
            else if (location == "每段中点")
            {
                // Places marks at segment midpoints. Example: segments of 30, 40 and 50 points,
                // with both ends on, give the pairs (1,14), (1,34), (1,44) and (1,50). Each middle
                // gap is half of one segment plus half of the next, less the 1-point mark. A
                // polyline with no segments throws IndexOutOfRangeException at the pixelHeight[0]
                // read.
                if (startPoint)
                {
                    t.AddPatternElement(1, pixelHeight[0] / 2 - 1);
                }
                else
                {
                    t.AddPatternElement(0, pixelHeight[0] / 2 - 1);

                }

                for (int i = 1; i < pixelHeight.Length; i++)
                {
                    double offset = 1;
                    t.AddPatternElement(1, (pixelHeight[i - 1]) / 2 + (pixelHeight[i]) / 2 - offset);
                }

                if (endPoint)
                {
                    t.AddPatternElement(1, pixelHeight[pixelHeight.Length - 1]);
                }
            }


            // Any other location string reaches this point with no pattern elements added to the
            // template.
            MarkerLineSymbolClass ns = new MarkerLineSymbolClass();

            ns.MarkerSymbol = marker;
            ns.Template = t;

            ns.Color = (ESRI.ArcGIS.ADF.Converter.ToRGBColor(System.Drawing.Color.Blue));
            ns.ROP2 = (esriRasterOpCode.esriROPCopyPen);

            SimpleLineSymbolClass sl = new SimpleLineSymbolClass();
            sl.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(System.Drawing.Color.Orange);
            sl.Width = 2;

            // The layer order is the same as in the count overload: the orange simple line is at
            // the bottom and the blue marker line on top.
            MultiLayerLineSymbolClass muls = new MultiLayerLineSymbolClass();
            muls.AddLayer(sl);
            muls.AddLayer(ns);

            return muls;

        }


        #endregion

        #region 生成国道箭头符号
        /// <summary>
        /// 生成国道箭头符号
        /// </summary>
        /// <param name="color">指定颜色</param>
        /// <returns></returns>
        public static IMarkerSymbol GetArrowMarkerSymbol(System.Drawing.Color color)
        {
            // Converts the .NET colour and delegates, so the shape is the same as the IRgbColor
            // overload.
            return GetArrowMarkerSymbol(Converter.ToRGBColor(color));
        }
        #endregion

        #region 获取象素宽度(毫米大小)
        /// <summary>
        /// 获取象素宽度(毫米大小)
        /// </summary>
        /// <param name="view"></param>
        /// <returns>精度信息</returns>
        public static double GetPixelwidth(IActiveView view)
        {
            // Returns map units per device pixel. It converts the lower-left and lower-right
            // corners of the extent to device x and divides the extent width by that pixel span.
            // Example: an extent 1000 map units wide that spans 500 pixels gives 2. A zero pixel
            // span makes the double division give infinity.
            IDisplayTransformation disTrans = view.ScreenDisplay.DisplayTransformation;
            IPoint point = view.Extent.LowerLeft;
            IPoint lowerPoint = view.Extent.LowerRight;
            int pixelX, pixelY;
            disTrans.FromMapPoint(point, out pixelX, out pixelY);
            int x2, y2;
            disTrans.FromMapPoint(lowerPoint, out x2, out y2);
            double dMapWidth = view.Extent.XMax - view.Extent.XMin;
            // Only the x values are used; the y outputs of FromMapPoint are ignored.
            double dDeviceWidth = (double)(x2 - pixelX);
            double pixelWidth = dMapWidth / dDeviceWidth;
            return pixelWidth;
        }

        /// <summary>
        /// Scales the pixel width by 1.333, so a pixel width of 2 gives 2.666 map units per point;
        /// GetMarkerLineSymbol divides lengths by this.
        /// </summary>
        public static double GetPointWidth(IActiveView view)
        {
            return GetPixelwidth(view) * 1.333;
        }
        #endregion

        #region 生成铁路符号
        /// <summary>
        /// 生成铁路符号
        /// </summary>
        /// <returns></returns>
        public static ISymbol GetRailageSymbol()
        {
            // The marker line uses character 75 of the ESRI Elements font at size 36 and angle 90,
            // with the pattern (1,10), (10,10), (10,10). The red cartographic line has width 2,
            // butt caps, round joins and one arrow decoration at position 1. The cartographic line
            // is added last, so it is on top at layer 0.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            IMultiLayerLineSymbol pMultiLayerLineSymbol;
            pMultiLayerLineSymbol = new MultiLayerLineSymbolClass();
            ISymbol pSymbol = null;
            CartographicLineSymbolClass pCartographicLineSymbol = new CartographicLineSymbolClass();
            pCartographicLineSymbol.Width = 2;
            pCartographicLineSymbol.Color = pColor as IColor;
            pCartographicLineSymbol.Cap = esriLineCapStyle.esriLCSButt;
            pCartographicLineSymbol.Join = esriLineJoinStyle.esriLJSRound;
            pCartographicLineSymbol.MiterLimit = 1;
            SimpleLineDecorationElementClass pSimpleLineDecorationElement = new SimpleLineDecorationElementClass();
            pSimpleLineDecorationElement.MarkerSymbol = GetArrowMarkerSymbol(pColor);
            pSimpleLineDecorationElement.AddPosition(1);
            pSimpleLineDecorationElement.Rotate = true;
            pSimpleLineDecorationElement.FlipAll = false;
            pSimpleLineDecorationElement.FlipFirst = true;
            LineDecorationClass pLineDecoration = new LineDecorationClass();
            pLineDecoration.AddElement(pSimpleLineDecorationElement);
            pCartographicLineSymbol.LineDecoration = pLineDecoration;
            IMarkerLineSymbol pMarkerLineSymbol;
            pMarkerLineSymbol = new MarkerLineSymbolClass();
            pMarkerLineSymbol.Color = pColor;
            pMarkerLineSymbol.Width = 2;
            ICharacterMarkerSymbol pCharacterMarkerSymbol;
            pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();
            stdole.StdFontClass pFont = new stdole.StdFontClass();
            stdole.IFontDisp pIFontDisp = (stdole.IFontDisp)pFont;
            pIFontDisp.Name = "ESRI Elements";
            pIFontDisp.Size = 24;
            pCharacterMarkerSymbol.Font = pIFontDisp;
            pCharacterMarkerSymbol.CharacterIndex = 75;
            pCharacterMarkerSymbol.Color = pColor;
            pCharacterMarkerSymbol.Size = 36;
            pCharacterMarkerSymbol.Angle = 90;
            pMarkerLineSymbol.MarkerSymbol = pCharacterMarkerSymbol;
            ILineProperties pLineProperties = pMarkerLineSymbol as ILineProperties;
            pLineProperties.Offset = 0;
            // The pattern is read in pairs, one (mark, gap) element each, the same pattern as
            // CreateMarkerLineSymbol.
            double[] pattern = new double[] { 1, 10, 10, 10, 10, 10 };
            ITemplate pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern[i], pattern[i + 1]);
            }
            pLineProperties.Template = pTemplate;
            // The marker line is added before the cartographic line, so the arrowed line draws
            // above the markers.
            pMultiLayerLineSymbol.AddLayer(pMarkerLineSymbol);
            pMultiLayerLineSymbol.AddLayer(pCartographicLineSymbol);
            ILineSymbol pLineSym = pMultiLayerLineSymbol;
            pSymbol = pLineSym as ISymbol;
            return pSymbol;
        }
        #endregion

        #region 生成障碍符号
        public static ISymbol GetBarrierSymbol()
        {
            // The returned symbol holds the marker-line layer, which repeats character 75 of the
            // ESRI Elements font at size 36 and angle 90, in red.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            IMultiLayerLineSymbol pMultiLayerLineSymbol;
            pMultiLayerLineSymbol = new MultiLayerLineSymbolClass();
            ISymbol pSymbol = null;
            SimpleLineSymbolClass pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = pColor;
            pSimpleLineSymbol.Width = 2;
            MarkerLineSymbolClass pMarkerLineSymbol = new MarkerLineSymbolClass();
            pMarkerLineSymbol.Color = pColor;
            pMarkerLineSymbol.Width = 2;
            ICharacterMarkerSymbol pCharacterMarkerSymbol;
            pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();
            stdole.StdFontClass pFont = new stdole.StdFontClass();
            stdole.IFontDisp pIFontDisp = (stdole.IFontDisp)pFont;
            pIFontDisp.Name = "ESRI Elements";
            pIFontDisp.Size = 24;
            pCharacterMarkerSymbol.Font = pIFontDisp;
            pCharacterMarkerSymbol.CharacterIndex = 75;
            pCharacterMarkerSymbol.Color = pColor;
            pCharacterMarkerSymbol.Size = 36;
            pCharacterMarkerSymbol.Angle = 90;
            pMarkerLineSymbol.MarkerSymbol = pCharacterMarkerSymbol;
            pMultiLayerLineSymbol.AddLayer(pMarkerLineSymbol);
            ILineProperties pLineProperties = pMarkerLineSymbol as ILineProperties;
            pLineProperties.Offset = 0;
            // The pairs are (1,3), (3,3), (3,3), which gives a tighter repeat than the pattern
            // used in GetRailageSymbol.
            double[] pattern = new double[] { 1, 3, 3, 3, 3, 3 };
            ITemplate pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern[i], pattern[i + 1]);
            }
            pLineProperties.Template = pTemplate;

            ILineSymbol pLineSym = pMultiLayerLineSymbol;
            pSymbol = pLineSym as ISymbol;
            return pSymbol;
        }
        #endregion

        #region 生成下切符号
        public static ISymbol GetEntrenchmentSymbol()
        {
            // Layers two marker lines of the same red character and a red simple line of width 2.
            // The first marker line has size 15, Y offset -4 and pattern (0,3), (3,3), (3,3). The
            // second has size 30, Y offset -7 and pattern (6,6) three times. Both markers share
            // one font object.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            IMultiLayerLineSymbol pMultiLayerLineSymbol;
            pMultiLayerLineSymbol = new MultiLayerLineSymbolClass();
            ISymbol pSymbol = null;
            SimpleLineSymbolClass pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = pColor;
            pSimpleLineSymbol.Width = 2;
            MarkerLineSymbolClass pMarkerLineSymbol = new MarkerLineSymbolClass();
            pMarkerLineSymbol.Color = pColor;
            pMarkerLineSymbol.Width = 2;
            ICharacterMarkerSymbol pCharacterMarkerSymbol;
            pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();
            stdole.StdFontClass pFont = new stdole.StdFontClass();
            stdole.IFontDisp pIFontDisp = (stdole.IFontDisp)pFont;
            pIFontDisp.Name = "ESRI Elements";
            pIFontDisp.Size = 24;
            pCharacterMarkerSymbol.Font = pIFontDisp;
            pCharacterMarkerSymbol.CharacterIndex = 75;
            pCharacterMarkerSymbol.Color = pColor;
            pCharacterMarkerSymbol.Size = 15;
            pCharacterMarkerSymbol.YOffset = -4;
            pMarkerLineSymbol.MarkerSymbol = pCharacterMarkerSymbol;
            ILineProperties pLineProperties = pMarkerLineSymbol as ILineProperties;
            pLineProperties.Offset = 0;
            // The first mark has length 0, so this pattern starts with a 3-point gap.
            double[] pattern = new double[] { 0, 3, 3, 3, 3, 3 };
            ITemplate pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern[i], pattern[i + 1]);
            }
            pLineProperties.Template = pTemplate;
            MarkerLineSymbolClass pMarkerLineSymbol2 = new MarkerLineSymbolClass();
            pMarkerLineSymbol2.Color = pColor;
            pMarkerLineSymbol2.Width = 2;
            ICharacterMarkerSymbol pCharacterMarkerSymbol2;
            pCharacterMarkerSymbol2 = new CharacterMarkerSymbolClass();
            pCharacterMarkerSymbol2.Font = pIFontDisp;
            pCharacterMarkerSymbol2.CharacterIndex = 75;
            pCharacterMarkerSymbol2.Color = pColor;
            pCharacterMarkerSymbol2.Size = 30;
            pCharacterMarkerSymbol2.YOffset = -7;
            pMarkerLineSymbol2.MarkerSymbol = pCharacterMarkerSymbol2;
            ILineProperties pLineProperties2 = pMarkerLineSymbol2 as ILineProperties;
            pLineProperties2.Offset = 0;
            // A new template object is created, so the first marker line keeps its own pattern.
            double[] pattern2 = new double[] { 6, 6, 6, 6, 6, 6 };
            pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern2.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern2[i], pattern2[i + 1]);
            }
            pLineProperties2.Template = pTemplate;
            //多层符号中添加上述2个标记符号和一个simple线符号
            pMultiLayerLineSymbol.AddLayer(pMarkerLineSymbol);
            // The simple line is added after both marker lines, so it is on top at layer 0.
            pMultiLayerLineSymbol.AddLayer(pMarkerLineSymbol2);
            pMultiLayerLineSymbol.AddLayer(pSimpleLineSymbol);

            ILineSymbol pLineSym = pMultiLayerLineSymbol;
            pSymbol = pLineSym as ISymbol;
            return pSymbol;
        }
        #endregion

        #region 生成指定配置的標記線
        /// <summary>
        /// 生成指定配置的標記線
        /// </summary>
        /// <param name="sta"></param>
        /// <param name="pMarkerLineSymbol"></param>
        public static ILineProperties GetILineProperties(int sta, ref IMarkerLineSymbol pMarkerLineSymbol)
        {
            // Sets offset 0 and the template (sta,6), (6,6), (6,6) on the marker line passed in,
            // and returns that same object viewed as ILineProperties. The ref argument is never
            // reassigned. A marker line that does not implement ILineProperties makes the as-cast
            // null, and the next line throws.
            ILineProperties pLineProperties = pMarkerLineSymbol as ILineProperties;
            pLineProperties.Offset = 0;
            // sta sets only the first mark length; for example, sta 0 gives a leading 6-point gap,
            // like the second pattern of GetEntrenchmentSymbol.
            double[] pattern = new double[] { sta, 6, 6, 6, 6, 6 };
            ITemplate pTemplate = new TemplateClass();
            pTemplate.Interval = 1;
            for (int i = 0; i < pattern.Length; i = i + 2)
            {
                pTemplate.AddPatternElement(pattern[i], pattern[i + 1]);
            }

            pLineProperties.Template = pTemplate;

            return pLineProperties;

        }

        #endregion
        #region 获得国道符号
        /// <summary>
        /// Loads the item "DL19" from category "D" of "Line Symbols" in Data\BH.Style at width 20,
        /// or returns null when it is not found.
        /// </summary>
        public static ILineSymbol GetLine19Symbol()
        {
            ILineSymbol pLineSymbol = GetLineSymbolFromStyle("DL19", "D", "Line Symbols", 20);
            return pLineSymbol;
        }

        public static ILineSymbol GetLine16Symbol()
        {
            ILineSymbol pLineSymbol = GetLineSymbolFromStyle("DL16", "D", "Line Symbols", 20);
            return pLineSymbol;
        }

        /// <summary>
        /// Builds a fresh gallery from Data\BH.Style on every call and scans the category for an
        /// exact name match. The first match gets width size and red channel 255. If nothing
        /// matches the result is null; an error shows a message box and also returns null.
        /// </summary>
        public static ILineSymbol GetLineSymbolFromStyle(string SymbolName, string SymbolCategory, string SymbolType, int size)
        {
            ILineSymbol pLineSymbol = null;

            try
            {
                IStyleGallery pStyleGallery;
                IStyleGalleryStorage pStyleGallaryStorage;
                IEnumStyleGalleryItem pEnumStyleGalleryItem;
                IStyleGalleryItem pStyleGalleryItem;

                // Clear runs before AddFile, so only BH.Style is searched, whatever other code has
                // loaded.
                pStyleGallery = new ServerStyleGalleryClass();
                pStyleGallaryStorage = pStyleGallery as IStyleGalleryStorage;
                pStyleGallery.Clear();
                pStyleGallaryStorage.AddFile(Application.StartupPath + "\\Data\\BH.Style");
                pEnumStyleGalleryItem = pStyleGallery.get_Items(SymbolType, Application.StartupPath + "\\Data\\BH.Style", SymbolCategory);
                pEnumStyleGalleryItem.Reset();
                pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 255;
                // The loop stops at the first item with the exact name SymbolName, in the order
                // the gallery returns them.
                while (pStyleGalleryItem != null)
                {
                    if (pStyleGalleryItem.Name == SymbolName)
                    {
                        pLineSymbol = (ILineSymbol)pStyleGalleryItem.Item;
                        pLineSymbol.Width = size;
                        pLineSymbol.Color = pColor;
                        break;
                    }
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace + ex.Message);
                return pLineSymbol;
            }
            return pLineSymbol;

        }
        #endregion


        #region 获得点线面符号
        /// <summary>
        /// Always a solid line of width 1; only the colour varies.
        /// </summary>
        public static ILineSymbol GetSimpleLineSymbol(IColor color)
        {
            SimpleLineSymbolClass pLine = new SimpleLineSymbolClass();
            pLine.Width = 1;
            pLine.Style = esriSimpleLineStyle.esriSLSSolid;
            pLine.Color = color;
            return pLine;
        }

        /// <summary>
        /// Converts the .NET colour and delegates to the IColor overload.
        /// </summary>
        public static ILineSymbol GetSimpleLineSymbol(System.Drawing.Color color)
        {
            return GetSimpleLineSymbol(Converter.ToRGBColor(color));
        }

        #endregion






        #region 绘制系统缓冲区符号

        /// <summary>
        /// 获取范围线
        /// </summary>
        /// <param name="geo">几何点</param>
        /// <param name="pixelLength">转换后的长度</param>
        /// <param name="polygon">范围线</param>
        public static void GetPolygon(IGeometry geo, double pixelLength, ref IPolygon polygon)
        {
            // Adds a rectangle ring around the geometry's expanded envelope to the polygon passed
            // in. The polygon must already exist; the ring is appended to its existing segments,
            // so repeated calls add more rings. Errors are only written to the console, leaving
            // polygon as it was.
            try
            {
                IEnvelope pEnvelop = geo.Envelope;
                // Expand with asRatio=false moves each side out by the given amount. Example: a
                // pixelLength of 5 grows the width and height by 10 each, which is 5 on every
                // side.
                pEnvelop.Expand(pixelLength, pixelLength, false);

                // Type.Missing fills the optional before and after arguments of AddPoint, so each
                // point is appended at the end.
                object Missing = Type.Missing;

                PolygonClass pEnv = new PolygonClass();
                // The points run lower-left, lower-right, upper-right, upper-left and back to
                // lower-left; repeating the first point closes the ring.
                pEnv.AddPoint(pEnvelop.LowerLeft, ref Missing, ref Missing);
                pEnv.AddPoint(pEnvelop.LowerRight, ref Missing, ref Missing);
                pEnv.AddPoint(pEnvelop.UpperRight, ref Missing, ref Missing);
                pEnv.AddPoint(pEnvelop.UpperLeft, ref Missing, ref Missing);
                // The closing point repeats the start, so the segment collection holds four
                // segments.
                pEnv.AddPoint(pEnvelop.LowerLeft, ref Missing, ref Missing);

                (polygon as ISegmentCollection).AddSegmentCollection(pEnv as ISegmentCollection);
            }
            catch (Exception ex)
            {
                // Only the console gets the error; the caller has no return value to check.
                Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
                Console.WriteLine("线转换为面时发生异常。", "提示");
            }
        }

        /// <summary>
        /// 获取象素长度和毫米长度转换的比例值
        /// </summary>
        /// <param name="transform">转换对象</param>
        public static double GetMapLength(ITransformation transform)
        {
            // Converts device points (0,0) and (0,10) to map coordinates and returns map units per
            // device unit along y. Example: map y values of 500 and 480 give |(480 - 500) / 10| =
            // 2. transform must be an IDisplayTransformation; otherwise the as-cast is null and
            // the call throws.
            IPoint pMapStart = (transform as IDisplayTransformation).ToMapPoint(0, 0);

            IPoint pMapEnd = (transform as IDisplayTransformation).ToMapPoint(0, 10);

            // The absolute value keeps the result positive, since device y grows downward while
            // map y usually grows upward.
            return Math.Abs((pMapEnd.Y - pMapStart.Y) / 10);

        }
        #endregion

    }
}
