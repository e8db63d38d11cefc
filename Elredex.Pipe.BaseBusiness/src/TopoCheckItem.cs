/*
 * Holds one topology-check result as five string properties, each backed by a plain field with no
 * validation. Each carries a DisplayName caption, which descriptor-based UI such as PropertyGrid
 * shows in place of the property name.
 */
namespace Elredex.Pipe.BaseBusiness
{
    public class TopoCheckItem
    {
        private string gdbh;
        [System.ComponentModel.DisplayName("管点编号")]
        public string GDBH
        {
            get { return gdbh; }
            set { gdbh = value; }
        }
        private string errorType;
        [System.ComponentModel.DisplayName("错误类型")]
        public string ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }
        private string layerName;
        [System.ComponentModel.DisplayName("图层名称")]
        public string LayerName
        {
            get { return layerName; }
            set { layerName = value; }
        }
        /// <summary>
        /// Coordinates are stored as text exactly as given, including null or non-numeric strings,
        /// so callers must parse them before any arithmetic.
        /// </summary>
        private string xzb;
        [System.ComponentModel.DisplayName("X坐标")]
        public string XZB
        {
            get { return xzb; }
            set { xzb = value; }
        }
        private string yzb;
        [System.ComponentModel.DisplayName("Y坐标")]
        public string YZB
        {
            get { return yzb; }
            set { yzb = value; }
        }
    }
}
