/*
 * Declares two flag classes whose boolean properties XmlSerializer reads from and writes to XML
 * elements. Each property carries an XmlElement attribute naming an element spelled exactly like
 * the property, so stored XML keeps those element names even if a C# property is renamed, as long
 * as the attribute string stays the same. Neither class holds logic or shared state. A caller
 * deserializes XML into an instance, reads or changes the flags, and may serialize it back. Any
 * flag whose element is absent from the input keeps the bool default of false.
 */
using System.Xml.Serialization;

namespace ZenroZo.FrameWork
{
    /// <summary>
    /// No constructor is declared, so the compiler supplies the public parameterless one that
    /// XmlSerializer needs to create instances. Adding a constructor with parameters without
    /// keeping a parameterless one would make creating a serializer for this type fail.
    /// </summary>
    public class TCItem
    {
        /// <summary>
        /// Each bool maps to an element whose text is read as an xs:boolean. On reading, "true" or
        /// "1" gives true, and "false" or "0" gives false. Other text, such as "True" or "yes",
        /// makes deserialization throw. On writing, the value comes out as lowercase "true" or
        /// "false".
        /// </summary>
        [System.Xml.Serialization.XmlElement("DCPOINT_QDGX")]
        public bool DCPOINT_QDGX { get; set; }
        /// <summary>
        /// From DCPOINT_QDGX down to ZHLINE_QDGX, every two-letter prefix appears exactly twice:
        /// once ending POINT_QDGX and once ending LINE_QDGX. The two members of a pair are
        /// independent properties, so setting one never changes the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DCLINE_QDGX")]
        public bool DCLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GDPOINT_QDGX")]
        public bool GDPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GDLINE_QDGX")]
        public bool GDLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GGPOINT_QDGX")]
        public bool GGPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GGLINE_QDGX")]
        public bool GGLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("LDPOINT_QDGX")]
        public bool LDPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("LDLINE_QDGX")]
        public bool LDLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("XHPOINT_QDGX")]
        public bool XHPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("XHLINE_QDGX")]
        public bool XHLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("BMPOINT_QDGX")]
        public bool BMPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("BMLINE_QDGX")]
        public bool BMLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("EXPOINT_QDGX")]
        public bool EXPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("EXLINE_QDGX")]
        public bool EXLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GBPOINT_QDGX")]
        public bool GBPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GBLINE_QDGX")]
        public bool GBLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("JKPOINT_QDGX")]
        public bool JKPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("JKLINE_QDGX")]
        public bool JKLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("JYPOINT_QDGX")]
        public bool JYPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("JYLINE_QDGX")]
        public bool JYLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TVPOINT_QDGX")]
        public bool TVPOINT_QDGX { get; set; }
        /// <summary>
        /// Element matching is case-sensitive. An input element spelled TVline_QDGX would not bind
        /// here; by default XmlSerializer skips it as unknown and this flag stays false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TVLINE_QDGX")]
        public bool TVLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TXPOINT_QDGX")]
        public bool TXPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TXLINE_QDGX")]
        public bool TXLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GTPOINT_QDGX")]
        public bool GTPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("GTLINE_QDGX")]
        public bool GTLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("PZPOINT_QDGX")]
        public bool PZPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("PZLINE_QDGX")]
        public bool PZLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("SYPOINT_QDGX")]
        public bool SYPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("SYLINE_QDGX")]
        public bool SYLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TQPOINT_QDGX")]
        public bool TQPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TQLINE_QDGX")]
        public bool TQLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TYPOINT_QDGX")]
        public bool TYPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TYLINE_QDGX")]
        public bool TYLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YQPOINT_QDGX")]
        public bool YQPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YQLINE_QDGX")]
        public bool YQLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ASPOINT_QDGX")]
        public bool ASPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ASLINE_QDGX")]
        public bool ASLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("DSPOINT_QDGX")]
        public bool DSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("DSLINE_QDGX")]
        public bool DSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("FSPOINT_QDGX")]
        public bool FSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("FSLINE_QDGX")]
        public bool FSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("LSPOINT_QDGX")]
        public bool LSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("LSLINE_QDGX")]
        public bool LSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("SSPOINT_QDGX")]
        public bool SSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("SSLINE_QDGX")]
        public bool SSLINE_QDGX { get; set; }
        /// <summary>
        /// Because each flag is a separate element rather than a packed value, a file that lists
        /// only a few elements is valid. For example, input containing just XSPOINT_QDGX set to
        /// true yields an object with that single flag on and every other TCItem flag off.
        /// </summary>
        [System.Xml.Serialization.XmlElement("XSPOINT_QDGX")]
        public bool XSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("XSLINE_QDGX")]
        public bool XSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZSPOINT_QDGX")]
        public bool ZSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZSLINE_QDGX")]
        public bool ZSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("AQPOINT_QDGX")]
        public bool AQPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("AQLINE_QDGX")]
        public bool AQLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("HSPOINT_QDGX")]
        public bool HSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("HSLINE_QDGX")]
        public bool HSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("WSPOINT_QDGX")]
        public bool WSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("WSLINE_QDGX")]
        public bool WSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YSPOINT_QDGX")]
        public bool YSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YSLINE_QDGX")]
        public bool YSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("RSPOINT_QDGX")]
        public bool RSPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("RSLINE_QDGX")]
        public bool RSLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZQPOINT_QDGX")]
        public bool ZQPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZQLINE_QDGX")]
        public bool ZQLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("MQPOINT_QDGX")]
        public bool MQPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("MQLINE_QDGX")]
        public bool MQLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TRPOINT_QDGX")]
        public bool TRPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("TRLINE_QDGX")]
        public bool TRLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YHPOINT_QDGX")]
        public bool YHPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("YHLINE_QDGX")]
        public bool YHLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("WZPOINT_QDGX")]
        public bool WZPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("WZLINE_QDGX")]
        public bool WZLINE_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZHPOINT_QDGX")]
        public bool ZHPOINT_QDGX { get; set; }
        [System.Xml.Serialization.XmlElement("ZHLINE_QDGX")]
        public bool ZHLINE_QDGX { get; set; }
        /// <summary>
        /// The last five TCItem flags break the prefix pairing. INDEX500, LRCL and RANP have no
        /// partner and no QDGX suffix.
        /// </summary>
        [System.Xml.Serialization.XmlElement("INDEX500")]
        public bool INDEX500 { get; set; }
        [System.Xml.Serialization.XmlElement("LRCL")]
        public bool LRCL { get; set; }
        [System.Xml.Serialization.XmlElement("RANP")]
        public bool RANP { get; set; }

        /// <summary>
        /// UPDATEAREA_QDGX and XFZ_QDGX keep the QDGX suffix but have no POINT or LINE form. Like
        /// the rest, they default to false, so XML that lacks their elements still loads.
        /// </summary>
        [System.Xml.Serialization.XmlElement("UPDATEAREA_QDGX")]
        public bool UPDATEAREA_QDGX { get; set; }

        [System.Xml.Serialization.XmlElement("XFZ_QDGX")]
        public bool XFZ_QDGX { get; set; }
    }


    /// <summary>
    /// A second, separate flag set of three booleans, each mapped to a same-named element in the
    /// same way as TCItem. Nothing here limits how many may be true, so any combination, including
    /// all false or all true, is stored and read back unchanged.
    /// </summary>
    public class LXItem
    {
        /// <summary>
        /// A value of true here is independent of the other two LXItem flags. Code that reads these
        /// flags must decide for itself what to do when several are set at once.
        /// </summary>
        [System.Xml.Serialization.XmlElement("GDB")]
        public bool GDB { get; set; }
        [System.Xml.Serialization.XmlElement("MDB")]
        public bool MDB { get; set; }
        /// <summary>
        /// Serializing a freshly created LXItem writes all three elements with the value false,
        /// because a bool property is always written, even when it holds its default.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SHP")]
        public bool SHP { get; set; }

    }


}
