/*
 * Loads graphic elements saved in a .blb file and adds them to the map's graphics. The file is
 * read into a memory blob stream, restored into a property set, and each stored property is added
 * as an element.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 读取标注
    /// </summary>
   public class ReadElementCommand:BaseCommand
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
                m_MapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// 地图控件
        /// </summary>
        private IMapControlDefault m_MapControl = null;

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "读取blb文件中的标注信息");
            // Any failure, such as an unreadable file, is swallowed without a message; elements
            // added before the failure stay on the map.
            try
            {
                System.Windows.Forms.OpenFileDialog ofg = new System.Windows.Forms.OpenFileDialog();
                ofg.Filter = "(*.blb)|*.blb";
                ofg.Title = "加载标注";

                if (ofg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string file = ofg.FileName;
                    IGraphicsContainer gc = m_MapControl.ActiveView as IGraphicsContainer; //图形元素容器
                    MemoryBlobStream pMemBS = new MemoryBlobStreamClass();
                    pMemBS.LoadFromFile(file); //读入元素标注
                    PropertySet pSet = new PropertySetClass(); //属性集
                    (pSet as IPersistStream).Load(pMemBS);//标注读入通过内存文件形式写入属性
                    object property = null;
                    // Properties are looked up as key0, key1 and so on up to Count-1, so the file
                    // must store them under consecutive names from 0.
                    for (int i = 0; i < pSet.Count; i++)
                    {
                        //从属性中读取IElement,并添加
                        property = pSet.GetProperty("key" + i.ToString());
                        IElement ele = property as IElement;
                        gc.AddElement(ele, 0);
                    }

                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pMemBS);
                    // Refreshes the graphics phase over the full extent, so restored elements
                    // outside the current view are covered as well.
                    m_MapControl.Refresh(esriViewDrawPhase.esriViewGraphics, null, m_MapControl.ActiveView.FullExtent);
                }
            }
            catch
            {
            }

        }
    }
}
