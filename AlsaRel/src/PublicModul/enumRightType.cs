namespace AlsaRel.PublicModul
{
    /// <summary>
    /// SECURITY_RIGHT.RIGHT_TYPE values: the layer rights are the literals 2-5 that
    /// FormRightManage queries (读/写/输出/打印).
    /// </summary>
    public enum enumRightType
    {
        Command = 1,
        Layer_Read = 2,
        Layer_Write = 3,
        Layer_Export = 4,
        Layer_Print = 5,
        Region = 6
    }
}
