/*
 * Describes, for XmlSerializer, the XML layout of a set of output settings. The root class holds
 * one integer setting and five lists of group items. Each group item holds one list of option
 * items. Every option item carries a string, a selected flag and a list of TCItem. ZYSJXXITEM,
 * FBSJXXITEM and GISXXITEM also carry a list of LXItem. The classes keep no logic or shared state:
 * every property just reads or writes its backing field, so all meaning comes from the XML element
 * names in the attributes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml.Serialization;
namespace ZenroZo.FrameWork
{
    /// <summary>
    /// The XmlRoot string is the name of the document's root element. Changing it, or any
    /// XmlElement string below, changes the file format, so files written earlier would no longer
    /// load into these properties.
    /// </summary>
    [XmlRoot("输出设置")]
    public class SCSZClass
    {
        /// <summary>
        /// None of these fields has an initializer, so the lists are null on a freshly constructed
        /// instance until something assigns them or deserialization fills them. Code reading them
        /// should expect null.
        /// </summary>
        private int m_SCFBL;
        private List<ZenroZo.FrameWork.BZDXBITEM> m_BZDXBLIST;
        private List<ZenroZo.FrameWork.CADITEM> m_CADLIST;
        private List<ZenroZo.FrameWork.ZYSJITEM> m_ZYSJLIST;
        private List<ZenroZo.FrameWork.FBSJITEM> m_FBSJLIST;
        private List<ZenroZo.FrameWork.GISITEM> m_GISLIST;

        /// <summary>
        /// Stored as the text of a single element. If that text is not a valid integer,
        /// XmlSerializer throws during deserialization.
        /// </summary>
        [XmlElement("图片分辨率")]
        public int SCFBL
        {
            get
            {
                return m_SCFBL;
            }
            set
            {
                m_SCFBL = value;
            }
        }

        /// <summary>
        /// With XmlElement on a List, each item is written as a repeated sibling element with this
        /// name and no wrapping element. The group items of all five lists therefore sit directly
        /// under the root, and the element name alone tells them apart.
        /// </summary>
        [XmlElement("输出标准点线表设置")]
        public List<BZDXBITEM> BZDXBLIST
        {
            get
            {
                return m_BZDXBLIST;
            }
            set
            {
                m_BZDXBLIST = value;

            }
        }

        [XmlElement("输出CAD设置")]
        public List<CADITEM> CADLIST
        {
            get
            {
                return m_CADLIST;
            }
            set
            {
                m_CADLIST = value;

            }
        }

        [XmlElement("输出专业管线数据库设置")]
        public List<ZYSJITEM> ZYSJLIST
        {
            get
            {
                return m_ZYSJLIST;
            }
            set
            {
                m_ZYSJLIST = value;

            }
        }

        [XmlElement("输出发布数据设置")]
        public List<FBSJITEM> FBSJLIST
        {
            get
            {
                return m_FBSJLIST;
            }
            set
            {
                m_FBSJLIST = value;

            }
        }

        [XmlElement("输出GIS数据设置")]
        public List<GISITEM> GISLIST
        {
            get
            {
                return m_GISLIST;
            }
            set
            {
                m_GISLIST = value;

            }
        }
    }

    /// <summary>
    /// Each group class needs a public parameterless constructor for XmlSerializer, and the
    /// implicit one serves. The group holds only its list of options, each written as a repeated
    /// child element.
    /// </summary>
    public class BZDXBITEM
    {
        private List<BZDXBXXITEM> m_BZDXBXX;

        [XmlElement("选项")]
        public List<BZDXBXXITEM> BZDXBXX
        {
            get => m_BZDXBXX;
            set => m_BZDXBXX = value;
        }
    }

    /// <summary>
    /// The same three fields appear, with the same element names, in CADXXITEM, so a change to one
    /// shape is usually needed in the other as well.
    /// </summary>
    public class BZDXBXXITEM
    {
        private string m_GCM;
        private bool m_SFXZ;
        private List<TCItem> m_TCLIST;

        [XmlElement("工程名")]
        public string GCM
        {
            get => m_GCM;
            set => m_GCM = value;
        }

        /// <summary>
        /// Written as an XML boolean. If the element is missing, the value stays false.
        /// </summary>
        [XmlElement("是否选中")]
        public bool SFXZ
        {
            get => m_SFXZ;
            set => m_SFXZ = value;
        }

        [XmlElement("图层")]
        public List<TCItem> TCLIST
        {
            get => m_TCLIST;
            set => m_TCLIST = value;
        }
    }

    public class CADITEM
    {
        private List<CADXXITEM> m_CADXX;

        [XmlElement("选项")]
        public List<CADXXITEM> CADXX
        {
            get => m_CADXX;
            set => m_CADXX = value;
        }
    }

    public class CADXXITEM
    {
        private string m_GCM;
        private bool m_SFXZ;
        private List<TCItem> m_TCLIST;

        [XmlElement("工程名")]
        public string GCM
        {
            get => m_GCM;
            set => m_GCM = value;
        }

        [XmlElement("是否选中")]
        public bool SFXZ
        {
            get => m_SFXZ;
            set => m_SFXZ = value;
        }

        [XmlElement("图层")]
        public List<TCItem> TCLIST
        {
            get => m_TCLIST;
            set => m_TCLIST = value;
        }
    }

    public class ZYSJITEM
    {
        private List<ZYSJXXITEM> m_ZYSJXX;

        [XmlElement("选项")]
        public List<ZYSJXXITEM> ZYSJXX
        {
            get => m_ZYSJXX;
            set => m_ZYSJXX = value;
        }
    }

    /// <summary>
    /// Unlike the point-line and CAD options, this shape and the two below add the LX list, written
    /// as repeated elements like TCLIST.
    /// </summary>
    public class ZYSJXXITEM
    {
        private string m_GCM;
        private bool m_SFXZ;
        private List<LXItem> m_LX;
        private List<TCItem> m_TCLIST;

        [XmlElement("工程名")]
        public string GCM
        {
            get => m_GCM;
            set => m_GCM = value;
        }

        [XmlElement("是否选中")]
        public bool SFXZ
        {
            get => m_SFXZ;
            set => m_SFXZ = value;
        }

        [XmlElement("类型")]
        public List<LXItem> LX
        {
            get => m_LX;
            set => m_LX = value;
        }

        [XmlElement("图层")]
        public List<TCItem> TCLIST
        {
            get => m_TCLIST;
            set => m_TCLIST = value;
        }
    }

    /// <summary>
    /// Has the same nesting as the other group classes: one list of options under a shared element
    /// name.
    /// </summary>
    public class FBSJITEM
    {
        private List<FBSJXXITEM> m_FBSJXX;

        [XmlElement("选项")]
        public List<FBSJXXITEM> FBSJXX
        {
            get => m_FBSJXX;
            set => m_FBSJXX = value;
        }
    }

    public class FBSJXXITEM
    {
        private string m_GCM;
        private bool m_SFXZ;
        private List<LXItem> m_LX;
        private List<TCItem> m_TCLIST;

        [XmlElement("工程名")]
        public string GCM
        {
            get => m_GCM;
            set => m_GCM = value;
        }

        [XmlElement("是否选中")]
        public bool SFXZ
        {
            get => m_SFXZ;
            set => m_SFXZ = value;
        }

        [XmlElement("类型")]
        public List<LXItem> LX
        {
            get => m_LX;
            set => m_LX = value;
        }

        [XmlElement("图层")]
        public List<TCItem> TCLIST
        {
            get => m_TCLIST;
            set => m_TCLIST = value;
        }
    }

    /// <summary>
    /// This is the last of the five group shapes. Its options use the four-field layout.
    /// </summary>
    public class GISITEM
    {
        private List<GISXXITEM> m_GISXX;

        [XmlElement("选项")]
        public List<GISXXITEM> GISXX
        {
            get => m_GISXX;
            set => m_GISXX = value;
        }
    }

    public class GISXXITEM
    {
        private string m_GCM;
        private bool m_SFXZ;
        private List<LXItem> m_LX;
        private List<TCItem> m_TCLIST;

        [XmlElement("工程名")]
        public string GCM
        {
            get => m_GCM;
            set => m_GCM = value;
        }

        [XmlElement("是否选中")]
        public bool SFXZ
        {
            get => m_SFXZ;
            set => m_SFXZ = value;
        }

        [XmlElement("类型")]
        public List<LXItem> LX
        {
            get => m_LX;
            set => m_LX = value;
        }

        [XmlElement("图层")]
        public List<TCItem> TCLIST
        {
            get => m_TCLIST;
            set => m_TCLIST = value;
        }
    }
}
