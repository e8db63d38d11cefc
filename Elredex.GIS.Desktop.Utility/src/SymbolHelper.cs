/*
 * Assigns drawing symbols to ArcObjects feature layers: a single symbol through a simple renderer,
 * a default symbol picked by geometry type, or one symbol per attribute value through a
 * unique-value renderer. GetNativeSymbol is the shared base: the native and unique-value methods
 * draw unmatched features with its symbol. Per-value symbols come either from a style file,
 * matched by item name against the field's distinct values, or from a caller-built Hashtable keyed
 * by value. GetTransparentSymbol builds invisible symbols with the same geometry-type switch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.GIS.Desktop.Utility
{
    public class SymbolHelper
    {
        /// <summary>
        /// 设定图层渲染符状
        /// </summary>
        public static void SymbolizeLayer(IFeatureLayer pFeatLayer, ISymbol pSymbol)
        {
            IGeoFeatureLayer pGeoLayer = pFeatLayer as IGeoFeatureLayer;

            if (pGeoLayer == null)
                return;

            // An existing simple renderer is kept and only its symbol changes; any other renderer
            // type, such as a unique-value one, is replaced by a new simple renderer.
            ISimpleRenderer pSimpleRenderer = pGeoLayer.Renderer as ISimpleRenderer;
            if (pSimpleRenderer == null)
            {
                pSimpleRenderer = new SimpleRendererClass();
                pGeoLayer.Renderer = pSimpleRenderer as IFeatureRenderer;
            }

            pSimpleRenderer.Symbol = pSymbol;
        }

        /// <summary>
        /// 使用默认符状渲染图层
        /// </summary>
        public static void SymbolizeLayerNative(IFeatureLayer pFeatLyr)
        {
            ISimpleRenderer pSimRend = new SimpleRendererClass();
            // The symbol can be null when the shape type is not point, multipoint, polyline or
            // polygon; the renderer is then assigned with a null symbol.
            pSimRend.Symbol = GetNativeSymbol(pFeatLyr);

            IGeoFeatureLayer pGeoLayer = pFeatLyr as IGeoFeatureLayer;
            // Layers that are not IGeoFeatureLayer are left untouched, so the new renderer is
            // simply dropped.
            if (pGeoLayer != null)
                pGeoLayer.Renderer = pSimRend as IFeatureRenderer;
        }

        /// <summary>
        /// 获取默认符状
        /// </summary>
        public static ISymbol GetNativeSymbol(IFeatureLayer pFeatLyr)
        {
            IGeoFeatureLayer pGeoLayer = pFeatLyr as IGeoFeatureLayer;

            if (pGeoLayer == null)
                return null;

            ISymbol pSym = null;
            // The geometry type comes from the layer's feature class, so a layer without a feature
            // class fails here rather than returning null.
            esriGeometryType pGeoType = pFeatLyr.FeatureClass.ShapeType;

            // Point and multipoint share a marker of size 2; any shape type outside the three
            // branches leaves pSym null, and null is returned.
            if (pGeoType == esriGeometryType.esriGeometryMultipoint ||
                pGeoType == esriGeometryType.esriGeometryPoint)
            {
                ISimpleMarkerSymbol pSimMarSym = new SimpleMarkerSymbolClass();
                if (pSimMarSym != null)
                {
                    pSimMarSym.Size = 2;
                    pSym = pSimMarSym as ISymbol;
                }
            }

            else if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
                ISimpleLineSymbol pSimLinSym = new SimpleLineSymbolClass();
                if (pSimLinSym != null)
                {
                    pSimLinSym.Width = 0.28;
                    pSym = pSimLinSym as ISymbol;
                }
            }

            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
                ISimpleFillSymbol pSimFilSym = new SimpleFillSymbolClass();
                if (pSimFilSym != null)
                {
                    ISimpleLineSymbol pSimLinSym = new SimpleLineSymbolClass();
                    pSimLinSym.Width = 0.28;
                    pSimFilSym.Outline = pSimLinSym;

                    // A null colour makes the fill hollow, so polygons draw as 0.28-wide outlines
                    // only.
                    IRgbColor pRGBColor = new RgbColorClass();
                    pRGBColor.NullColor = true;
                    pSimFilSym.Color = pRGBColor;

                    pSym = pSimFilSym as ISymbol;
                }
            }

            return pSym;
        }

        /// <summary>
        /// 使用默认符状渲染图层
        /// </summary>
        public static void SymbolizeMapLayersNative(IMap pMap)
        {
            // Each feature layer the helper returns is re-rendered in turn with its own default
            // symbol.
            List<IFeatureLayer> pFeatLyrList = LayerHelper.GetAllFeatureLayerList(pMap);

            foreach (IFeatureLayer pFeatLyr in pFeatLyrList)
                SymbolizeLayerNative(pFeatLyr);
        }

        /// <summary>
        /// 根据属性赋予图层样式--使用ESRI样式
        /// </summary>
        /// <param name="pFeatLyr">要素图层</param>
        /// <param name="strField">字段</param>
        /// <param name="strStylePath">Style路径</param>
        /// <param name="strCategory">表示Style里面的分类</param>
        public static void SymbolizeLayerByStyle(IFeatureLayer pFeatLyr, string strField, string strCategory, string strStylePath)
        {
            // Passes a null fixed table, so every symbol comes from the style file itself.
            SymbolizeLayerByStyle(pFeatLyr, strField, strCategory, strStylePath, null);
        }

        /// <summary>
        /// 根据属性赋予图层样式--使用ESRI样式
        /// </summary>
        /// <param name="pFeatLyr">要素图层</param>
        /// <param name="strField">字段</param>
        /// <param name="strStylePath">Style路径</param>
        /// <param name="strCategory">表示Style里面的分类</param>
        /// <param name="pFixedStyleHash">固定图元的哈希表--如果不为空则按照固定的哈希表风格显示，可以提高性能</param>
        public static void SymbolizeLayerByStyle(IFeatureLayer pFeatLyr, string strField, string strCategory, string strStylePath, Hashtable pFixedStyleHash)
        {
            IStyleGallery pStyleGallery = new ServerStyleGalleryClass();
            IStyleGalleryStorage pStyleStorage = pStyleGallery as IStyleGalleryStorage;

            // The style file must be registered before get_Items, which looks items up by this
            // same path.
            pStyleStorage.AddFile(strStylePath);
            ISymbol pDefaultSym = GetNativeSymbol(pFeatLyr);
            // The gallery class follows the layer's shape type, for example a polyline layer reads
            // only "Line Symbols" from the given category.
            string strClassName = GetStyleClassName(pFeatLyr.FeatureClass.ShapeType);
            IEnumStyleGalleryItem pStyleEnumItem = pStyleGallery.get_Items(strClassName, strStylePath, strCategory);
            IDataStatistics pDataStatistics = new DataStatisticsClass();
            pDataStatistics.Field = strField;
            // Unique values are gathered over every feature, because the null filter selects all
            // rows.
            IFeatureCursor pFeatCursor = pFeatLyr.Search(null, false);
            pDataStatistics.Cursor = pFeatCursor as ICursor;

            IEnumerator pEnum = pDataStatistics.UniqueValues;
            Hashtable pStyleHash = new Hashtable();
            IStyleGalleryItem pStyleGalleryItem = pStyleEnumItem.Next();
            string strLook;
            // Builds a name-to-symbol table from the gallery items; when two items share a name,
            // the first one seen is kept and later ones are ignored.
            while (pStyleGalleryItem != null)
            {
                strLook = pStyleGalleryItem.Name;

                if (pStyleHash.Contains(strLook))
                {                    
                }
                else if (pFixedStyleHash != null && pFixedStyleHash.Contains(strLook))
                    pStyleHash.Add(strLook, pFixedStyleHash[strLook]);
                else
                    pStyleHash.Add(strLook, pStyleGalleryItem.Item);
                pStyleGalleryItem = pStyleEnumItem.Next();
            }

            ComReleaser.ReleaseCOMObject(pStyleEnumItem);

            IUniqueValueRenderer pUniqueValueRenderer = new UniqueValueRendererClass();
            pUniqueValueRenderer.FieldCount = 1;
            pUniqueValueRenderer.set_Field(0, strField);
            pUniqueValueRenderer.DefaultSymbol = pDefaultSym;
            // Features whose value has no matching symbol are still drawn, with the default
            // symbol, under the label "Default".
            pUniqueValueRenderer.UseDefaultSymbol = true;
            pUniqueValueRenderer.DefaultLabel = "Default";

            string strValue;
            ISymbol pTempSym;
            // Each distinct field value is matched by its string form: a value 12 looks up the
            // item named "12". A missing name gives null from the Hashtable, as does an item that
            // is not an ISymbol, so that value is skipped and falls to the default symbol.
            while (pEnum.MoveNext())
            {
                strValue = pEnum.Current.ToString();
                pTempSym = pStyleHash[strValue] as ISymbol;
                if (pTempSym != null)
                    pUniqueValueRenderer.AddValue(strValue, "", pTempSym);
            }

            IGeoFeatureLayer pGeoFtLyr = pFeatLyr as IGeoFeatureLayer;
            if (pGeoFtLyr != null)
                pGeoFtLyr.Renderer = pUniqueValueRenderer as IFeatureRenderer;
        }

        /// <summary>
        /// 根据哈希符状表渲染图层符状
        /// </summary>
        public static void SymbolizeLayerByHashtable(IFeatureLayer pFeatLyr, string strField, Hashtable pStyleHash)
        {
            // Same renderer setup as the style version, but the values come from the table's keys,
            // not from the data, so keys absent from the layer add classes that match no features.
            ISymbol pDefaultSym = GetNativeSymbol(pFeatLyr);

            IUniqueValueRenderer pUniqueValueRenderer = new UniqueValueRendererClass();
            pUniqueValueRenderer.FieldCount = 1;
            pUniqueValueRenderer.set_Field(0, strField);
            pUniqueValueRenderer.DefaultSymbol = pDefaultSym;
            pUniqueValueRenderer.UseDefaultSymbol = true;
            pUniqueValueRenderer.DefaultLabel = "Default";

            IDictionaryEnumerator pEnum = pStyleHash.GetEnumerator();

            string strValue;
            ISymbol pTempSym;
            while (pEnum.MoveNext())
            {
                // Keys are compared as strings, so a key 3 and a key "3" both add the value "3".
                strValue = pEnum.Key.ToString();
                pTempSym = pEnum.Value as ISymbol;

                if (pTempSym != null)
                    pUniqueValueRenderer.AddValue(strValue, "", pTempSym);
            }

            IGeoFeatureLayer pGeoFtLyr = pFeatLyr as IGeoFeatureLayer;
            if (pGeoFtLyr != null)
                pGeoFtLyr.Renderer = pUniqueValueRenderer as IFeatureRenderer;
        }


        /// <summary>
        /// 获取图层符状类型
        /// </summary>
        /// <param name="pGeoType">图层要素类型</param>
        private static string GetStyleClassName(esriGeometryType pGeoType)
        {
            // Any shape type other than point, multipoint, polyline or polygon falls back to
            // "Marker Symbols".
            if (pGeoType == esriGeometryType.esriGeometryPoint || pGeoType == esriGeometryType.esriGeometryMultipoint)
                return "Marker Symbols";
            else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                return "Line Symbols";
            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
                return "Fill Symbols";
            else
                return "Marker Symbols";
        }

        /// <summary>
        /// 获取透明符号
        /// </summary>
        public static ISymbol GetTransparentSymbol(esriGeometryType pGeoType)
        {
            // One null colour object is shared by every part of the returned symbol, making fill,
            // line and marker all invisible.
            IRgbColor pRGBColor = new RgbColorClass();
            pRGBColor.NullColor = true;
            ISymbol pSym = null;

            if (pGeoType == esriGeometryType.esriGeometryMultipoint ||
                pGeoType == esriGeometryType.esriGeometryPoint)
            {
                ISimpleMarkerSymbol pSimMarSym = new SimpleMarkerSymbolClass();
                if (pSimMarSym != null)
                {
                    // The marker outline is turned off as well, since an outline would still draw
                    // around a null-coloured marker.
                    pSimMarSym.Outline = false;
                    pSimMarSym.Color = pRGBColor;
                    pSym = pSimMarSym as ISymbol;
                }
            }

            else if (pGeoType == esriGeometryType.esriGeometryPolyline)
            {
                ISimpleLineSymbol pSimLinSym = new SimpleLineSymbolClass();
                if (pSimLinSym != null)
                {
                    pSimLinSym.Color = pRGBColor;
                    pSym = pSimLinSym as ISymbol;
                }
            }

            else if (pGeoType == esriGeometryType.esriGeometryPolygon)
            {
                ISimpleFillSymbol pSimFilSym = new SimpleFillSymbolClass();
                if (pSimFilSym != null)
                {
                    // The polygon outline also gets the null colour, so neither the fill nor the
                    // edge draws.
                    ISimpleLineSymbol pSimLinSym = new SimpleLineSymbolClass();
                    pSimLinSym.Color = pRGBColor;
                    pSimFilSym.Outline = pSimLinSym;
                    pSimFilSym.Color = pRGBColor;

                    pSym = pSimFilSym as ISymbol;
                }
            }

            // Returns null for shape types outside the three branches, as GetNativeSymbol does.
            return pSym;
        }
    }
}
