/*
 * Six group-layer kinds, numbered 0 to 5, passed with each ILandGradeEvents notification.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumLandGradeGroupLayerType
    {
        系统图层集合,
        用户图层集合,
        定级因子图层集合,
        图层,
        作用分网格图层集合,
        定级线图层集合
    }
}
