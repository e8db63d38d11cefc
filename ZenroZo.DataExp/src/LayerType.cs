namespace ZenroZo.DataExp
{
    /// <summary>
    /// The kind of a map layer, as DCIC_Exp2SHP.GetMapLayerType tells it.
    /// </summary>
    public enum LayerType
    {
        SdeFeatureLayer,
        LocalFeatureLayer,
        SdeAnnoLayer,
        IndexLayer,
        RasterLayer,
        CadLayer
    }
}
