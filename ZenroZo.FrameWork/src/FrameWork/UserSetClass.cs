/*
 * User setting with a single boolean flag, mapped by XmlSerializer to the root and element names
 * in its attributes.
 */
using System.Xml.Serialization;

namespace FrameWork
{
    [XmlRootAttribute("用户设置")]
    public class UserSetClass
    {
        private bool m_IsChecked;

        [XmlElement("是否弹出属性编辑框")]
        public bool IsChecked
        {
            get { return m_IsChecked; }
            set { m_IsChecked = value; }
        }
    }
}
