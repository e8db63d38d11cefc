namespace ZenroZo.DataExp
{
    /// <summary>
    /// Which drawing of an export run a call writes (ExpFather.m_DwgType): the first, a middle or the
    /// last of several drawings into one file, one drawing on its own, or a sheet/pipe drawing; the
    /// rest are the kinds the database-management exports set.
    /// </summary>
    public enum DwgType
    {
        FirstDwg,
        MidDwg,
        LastDwg,
        AllDwg,
        OneDwg,
        TF,
        PipeDwg,
        CURMAP,
        Total,
        First,
        Last,
        DEFAULT,
        Left,
        Right,
        Juanbiao
    }
}
