/*
 * Five status message kinds; only the first is set to 0 explicitly, so the rest run from 1 to 4.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumMessageType
    {
        地图鼠标位置=0,
        视图鼠标位置,
        工具提示,
        进度信息,
        其他
    }
}
