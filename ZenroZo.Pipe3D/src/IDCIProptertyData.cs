/*
 * Contract for a property list that collects Row entries and exposes them as an ArrayList.
 */
using ZenroZo.FrameWork;
using ComStructEnumLib;
using System.Collections;

namespace ZenroZo.Pipe3D
{
    /// <summary>
    /// 属性列表接口
    /// </summary>
    public interface IDCIProptertyData
    {
        void AddRow(Row row);
        void Clear();
        ArrayList Data
        {
            get;
        }
    }
}
