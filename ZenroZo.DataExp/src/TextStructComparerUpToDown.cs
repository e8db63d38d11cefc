/*
 * Orders TextStruct items by descending TheY, so an item with TheY 10 sorts before one with TheY
 * 5; items with equal TheY compare as 0.
 */
namespace ZenroZo.DataExp
{
    class TextStructComparerUpToDown : System.Collections.Generic.IComparer<ExpFather.TextStruct>
    {
        //排序从上到下
        public int Compare(ExpFather.TextStruct first, ExpFather.TextStruct second)
        {
            if (first.TheY > second.TheY)
            {
                return -1;
            }
            else if (first.TheY < second.TheY)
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
