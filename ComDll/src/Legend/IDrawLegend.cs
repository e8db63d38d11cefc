/*
 * Single Draw contract that PageLayoutLegend implements and calls on each stored element.
 */
using CustomLegendClassByTorrario.Legend;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace ComDll.Legend
{
    #region 核心接口 IDraw
    public interface IDrawLegend
    {
        void Draw();
    }
    #endregion
}
