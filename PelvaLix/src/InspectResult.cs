namespace PelvaLix
{
    /// <summary>How the data is imported (set in GXDataSet / DXDataSet).</summary>
    public enum ImpKind
    {
        /// <summary>First import into an empty area.</summary>
        FirstTimeImp,
        /// <summary>Update by survey state (更新状态 修改/新增/删除).</summary>
        YSUpdate,
        /// <summary>Contractor update inside an update range.</summary>
        ConsumerUpdate,
        /// <summary>Update by map sheet (terrain).</summary>
        TFUpdate
    }

    /// <summary>Kind of a problem found while importing; its name is shown in the error grid.</summary>
    public enum InspectResultKind
    {
        不可定位,
        在更新范围外,
        形状为空,
        更新范围,
        管点编号重复,
        长度为0
    }

    /// <summary>How NewDataInspectGX compares a surveyed feature with the stored one.</summary>
    public enum CheckType
    {
        Equal,
        Property,
        Geometry,
        All
    }

    /// <summary>One problem found while importing a file.</summary>
    public class InspectResultItem
    {
        public InspectResultKind mResultKind;
        public string CadFileName;
        public string CadLayerName;
        public string SdeLayerName;
        public string KeyID;
        public string describe;
        public string LayerType;
        public object mGeometry;
        /// <summary>A repeat of an earlier item: left out of the grid and the log.</summary>
        public bool Invalid;
    }
}
