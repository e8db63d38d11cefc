/*
 * Defines the object tree that XmlSerializer maps to and from a check-settings XML document. The
 * root holds one settings object per check, each under its own element name. All five item classes
 * carry a free-text range string and a TCITEM holding layer names, and three of them also carry
 * distance thresholds as doubles. The classes only store values and have no behaviour.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZenroZo.FrameWork
{
    [XmlRootAttribute("检查设置")]
    public class JCSZClass
    {
        /// <summary>
        /// An unset member stays null and XmlSerializer omits its element when writing; a missing
        /// element on reading leaves the member null.
        /// </summary>
        private JBJCITEM _jbjcitem;
        private GDBHJCITEM _gdbhjcitem;
        private CFGDJCITEM _cfgdjcitem;
        private CFGXJCITEM _cfgxjcitem;
        private TPYZXJCITEM _tpyzxjcitem; 
     
        [XmlElementAttribute("接边检查")]
        public JBJCITEM JBJCITEM
        {
            get { return _jbjcitem; }
            set { _jbjcitem = value; }
        }
        [XmlElementAttribute("管点编号检查")]
        public GDBHJCITEM GDBHJCITEM
        {
            get { return _gdbhjcitem; }
            set { _gdbhjcitem = value; }
        }

        [XmlElementAttribute("重复管点检查")]
        public CFGDJCITEM CFGDJCITEM
        {
            get { return _cfgdjcitem; }
            set { _cfgdjcitem = value; }
        }

        [XmlElementAttribute("重复管线检查")]
        public CFGXJCITEM CFGXJCITEM
        {
            get { return _cfgxjcitem; }
            set { _cfgxjcitem = value; }
        }

        [XmlElementAttribute("拓扑一致性检查")]
        public TPYZXJCITEM TPYZXJCITEM
        {
            get { return _tpyzxjcitem; }
            set { _tpyzxjcitem = value; }
        }  
    }
    public class JBJCITEM
    {
        /// <summary>
        /// Doubles have no null state, so a missing element reads back as 0 and the element is
        /// always written.
        /// </summary>
        private double _spjj;
        private double _czjj;
        private string _fw;
        private TCITEM _ltcitem;

        [XmlElementAttribute("水平净距")]
        public double SPJJ
        {
            get { return _spjj; }
            set { _spjj = value; }
        }

        [XmlElementAttribute("垂直净距")]
        public double CZJJ
        {
            get { return _czjj; }
            set { _czjj = value; }
        }

        [XmlElementAttribute("范围")]
        public string FW
        {
            get { return _fw; }
            set { _fw = value; }
        }

        [XmlElementAttribute("图层")]
        public TCITEM TCITEM
        {
            get { return _ltcitem; }
            set { _ltcitem = value; }
        } 
    }
    /// <summary>
    /// Same shape as the other items but without any distance threshold.
    /// </summary>
    public class GDBHJCITEM
    {
        private string _fw;
        private TCITEM _ltcitem;
 
        [XmlElementAttribute("范围")]
        public string FW
        {
            get { return _fw; }
            set { _fw = value; }
        }

        [XmlElementAttribute("图层")]
        public TCITEM TCITEM
        {
            get { return _ltcitem; }
            set { _ltcitem = value; }
        } 
    } 

    public class CFGDJCITEM
    {
        private double _spjj;     
        private string _fw;
        private TCITEM _ltcitem;

        [XmlElementAttribute("水平净距")]
        public double SPJJ
        {
            get { return _spjj; }
            set { _spjj = value; }
        }       

        [XmlElementAttribute("范围")]
        public string FW
        {
            get { return _fw; }
            set { _fw = value; }
        }

        [XmlElementAttribute("图层")]
        public TCITEM TCITEM
        {
            get { return _ltcitem; }
            set { _ltcitem = value; }
        } 
    }

    /// <summary>
    /// Identical in shape to CFGDJCITEM; the two differ only in the element name the root stores
    /// them under.
    /// </summary>
    public class CFGXJCITEM
    {
        private double _spjj;    
        private string _fw;
        private TCITEM _ltcitem;

        [XmlElementAttribute("水平净距")]
        public double SPJJ
        {
            get { return _spjj; }
            set { _spjj = value; }
        }

        [XmlElementAttribute("范围")]
        public string FW
        {
            get { return _fw; }
            set { _fw = value; }
        }

        [XmlElementAttribute("图层")]
        public TCITEM TCITEM
        {
            get { return _ltcitem; }
            set { _ltcitem = value; }
        } 
    }

    /// <summary>
    /// Like GDBHJCITEM, it holds only a range and layers, with no distance threshold.
    /// </summary>
    public class TPYZXJCITEM
    {        
        private string _fw;
        private TCITEM _ltcitem;        

        [XmlElementAttribute("范围")]
        public string FW
        {
            get { return _fw; }
            set { _fw = value; }
        }

        [XmlElementAttribute("图层")]
        public TCITEM TCITEM
        {
            get { return _ltcitem; }
            set { _ltcitem = value; }
        }   
    }

    public class TCITEM
    { 
        /// <summary>
        /// With XmlElement on a list, each name is written as its own repeated element with no
        /// wrapping element, and reading gathers those repeated elements back into the list.
        /// </summary>
        private List<string> _tclist;      

        [XmlElementAttribute("图层名称")]
        public List<string> TCMCLIST
        {
            get { return _tclist; }
            set { _tclist = value; }
        } 
    } 
}
