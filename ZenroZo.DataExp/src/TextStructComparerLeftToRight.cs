/*
 * Orders TextStruct items by ascending TheX, so sorting with this comparer puts them from left to
 * right; items with equal TheX compare as 0.
 */
namespace ZenroZo.DataExp
{
    class TextStructComparerLeftToRight : System.Collections.Generic.IComparer<ExpFather.TextStruct>
    {
        //排序从左到右
        public int Compare(ExpFather.TextStruct first, ExpFather.TextStruct second)
        {
            if (first.TheX > second.TheX)
            {
                return 1;
            }
            else if (first.TheX < second.TheX)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
