using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace MarkerLib
{
    /// <summary>
    /// 图形构件类
    /// </summary>
    public class GraphPart
    {
        /// <summary>
        /// 图形路径
        /// </summary>
        private GraphicsPath m_GPath ;
        /// <summary>
        /// 图形路径
        /// </summary>
        public GraphicsPath GPath
        {
            get { return m_GPath ; }
            set { m_GPath = value; }
        }
        /// <summary>
        /// 图形元素类型
        /// </summary>
        private enumGraphType m_GType ;
        /// <summary>
        /// 图形元素类型
        /// </summary>
        public enumGraphType GType
        {
            get { return m_GType ; }
            set { m_GType = value; }
        }
        /// <summary>
        /// 文字显示位置
        /// </summary>
        private Point m_Location;
        /// <summary>
        /// 文字显示位置
        /// </summary>
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        /// <summary>
        /// 文字
        /// </summary>
        private string m_Text;
        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

    }
    /// <summary>
    /// 图形构件集合
    /// </summary>
    public class GraphPartCollections : List<GraphPart>
    {
        
        /// <summary>
        /// Appends every part of another collection in order, so duplicates are kept.
        /// </summary>
        public  void Add(GraphPartCollections parts)
        {
            for(int i=0;i<parts.Count ;i++)
            {
                this.Add(parts[i]); 
            }
        }
     }
}
