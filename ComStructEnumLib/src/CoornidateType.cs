namespace ComStructEnumLib
{
    /// <summary>
    /// Coordinate system of the X/Y values (ComClass.XYCoornidateType).
    /// </summary>
    public enum CoornidateType
    {
        独立坐标系
    }
}
