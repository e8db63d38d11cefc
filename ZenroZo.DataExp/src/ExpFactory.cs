/*
 * Maps the type string "CAD" to a new Exp2DwgClass1; any other string, including "DGN", returns
 * null.
 */
namespace ZenroZo.DataExp
{
    public class ExpFactory
    {
        public ExpFather CreateExp(string type)
        {
            ExpFather e=null;
            switch (type)
            { 
                case "CAD":
                    { 
                        e = new Exp2DwgClass1();
                    }break;
                case "DGN":
                    { }break;
            }
            return e;
        }
    }
}
