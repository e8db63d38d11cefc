using System.Collections;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 查询统计结果控件：表格结果直接显示；按几何体查询的结果（图层→记录）按管线种类
    /// （图层名去掉“管线”“管点”）分组后显示在树中
    /// </summary>
    public class ResultControl : ResultControl3
    {
        public void RefreshReturnResult(Hashtable layerRows)
        {
            Hashtable kinds = new Hashtable();
            foreach (DictionaryEntry entry in layerRows)
            {
                ILayer layer = entry.Key as ILayer;
                string kind = layer == null ? "" : layer.Name.Replace("管线", "").Replace("管点", "");
                if (!kinds.ContainsKey(kind))
                    kinds.Add(kind, new Hashtable());
                ((Hashtable)kinds[kind]).Add(entry.Key, entry.Value);
            }
            base.RefreshReturnResult(kinds);
        }
    }
}
