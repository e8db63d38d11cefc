namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 分析结果中要画的一段管线关系线：由 (X1,Y1) 到 (X2,Y2)
    /// </summary>
    public class DCIC_LineDraw
    {
        public string LineID;
        public double X1;
        public double Y1;
        public double X2;
        public double Y2;
    }
}
