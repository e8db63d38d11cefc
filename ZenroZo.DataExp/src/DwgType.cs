namespace ZenroZo.DataExp
{
    /// <summary>
    /// Which drawing of an export run a call writes (ExpFather.m_DwgType): the first, a middle or the
    /// last of several drawings into one file, one drawing on its own, or a sheet/pipe drawing; the
    /// rest are the names the database-management exports (023) give the same kinds: a single
    /// drawing (CURMAP, DEFAULT) or a run's first sheet (Total, Left) starts AutoCAD, the middle
    /// (First, Juanbiao) and last (Last, Right) sheets reuse it.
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
        CURMAP = FirstDwg,
        Total = FirstDwg,
        First = MidDwg,
        Last = LastDwg,
        DEFAULT = FirstDwg,
        Left = FirstDwg,
        Right = LastDwg,
        Juanbiao = MidDwg
    }
}
