namespace ZenroZo.DataExp
{
    class TextStructComparerUpToDown : System.Collections.Generic.IComparer<ExpFather.TextStruct>
    {
        //排序从上到下
        public int Compare(ExpFather.TextStruct obj1, ExpFather.TextStruct obj2)
        {
            // Larger Y sorts first, so labels run from the top of the map down; equal Y keeps no
            // defined order under List.Sort.
            if (obj1.TheY > obj2.TheY)
            {
                return -1;
            }
            else if (obj1.TheY < obj2.TheY)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
