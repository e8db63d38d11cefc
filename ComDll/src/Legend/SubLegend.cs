/*
 * Static helpers for legend layout. They estimate text size from a font size, test an item count
 * against a column count, and look up a style item's name in a server style file. The size
 * estimates grow linearly with the font size.
 */
using System;
using  ESRI.ArcGIS.Display;
using System.Runtime.InteropServices;


namespace ComDll.Legend
{
    public static class SubLegend
    {

        /// <summary>
        //根据内容计算文本宽度
        /// </summary>
        public static double CalcTextWidth(string s, double d)
        {
            int spacenumber = 0;
            for (int i = 0; i < s.Length; i++)
			{
                if (s[i] == ' ')
                    spacenumber++;
			}
            // Each non-space character counts as one text height wide, and each space as
            // 0.4569/0.7997 (about 0.571) of that. For example, "ab c" at size 24 gives 3 × 0.855
            // + 0.571 × 0.855 ≈ 3.05.
            double width1 = (s.Length - spacenumber) * CalcTextHeight(d);
            double width2 = spacenumber * 0.4569/0.7997 * CalcTextHeight(d);
            return width1 + width2;
        }
        //计算文本高度
        public static double CalcTextHeight(double d)
        {
            // Size 24 gives 0.855, and other sizes scale in proportion.
            return (d * 0.855 / 24);
        }
        /// <summary>
        //判断是否超过页边界
        /// </summary>
        public static bool CheckDivided(int sum, int col)
        {

            // Uses integer division. When col is below half of sum, the result is false only if
            // the remainder is nonzero and below col − 1. For example, sum 10 with col 4 leaves
            // remainder 2, so it is false. Sum 11 with col 4 leaves remainder 3, so it is true.
            if (col < (sum + 1) / 2)
            {
                return !(sum % col < col - 1 && sum % col != 0);
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// 通过图标ID获取图标名称
        /// </summary>
        /// <param name="sServerStylePath">图库路径</param>
        /// <param name="sGalleryClassName">图库类名称</param>
        /// <param name="symbolID">图库ID</param>
        /// <returns>图标名称</returns>
        public static string GetNameBySymbolID(string sServerStylePath, string sGalleryClassName, string symbolID)
        {
            try
            {
                string symbolName = symbolID;
                // An empty ID returns null before any style file is opened.
                if (symbolID == "")
                    return null;
                IStyleGallery pStyleGallery = new ServerStyleGalleryClass();

                IStyleGalleryStorage pStyleGalleryStorage = pStyleGallery as IStyleGalleryStorage;
                IEnumStyleGalleryItem pEnumStyleGalleryItem = null;
                IStyleGalleryItem pStyleGalleryItem = null;
                IStyleGalleryClass pStyleGalleryClass = null;

                // Loads the style file into a fresh gallery so its classes and items can be
                // enumerated.
                pStyleGalleryStorage.AddFile(sServerStylePath);

                for (int i = 0; i < pStyleGallery.ClassCount; i++)
                {
                    pStyleGalleryClass = pStyleGallery.get_Class(i);
                    // Only the class whose name matches is enumerated. Items from the loaded file
                    // are then compared by Category.
                    if (pStyleGalleryClass.Name != sGalleryClassName)
                        continue;
                    pEnumStyleGalleryItem = pStyleGallery.get_Items(sGalleryClassName, sServerStylePath, "");

                    pEnumStyleGalleryItem.Reset();
                    pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                    while (pStyleGalleryItem != null)
                    {
                        // If several items match, the last one wins. If none match, the ID itself
                        // is returned as the name.
                        if (pStyleGalleryItem.Category == symbolID)
                        {
                            symbolName = pStyleGalleryItem.Name;
                        }
                        pStyleGalleryItem = pEnumStyleGalleryItem.Next();
                    }
                }

                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pEnumStyleGalleryItem);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pStyleGalleryClass);

                return symbolName;
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
                // After logging, any failure falls back to returning the ID unchanged.
                return symbolID;
            }
        }


    }
}
