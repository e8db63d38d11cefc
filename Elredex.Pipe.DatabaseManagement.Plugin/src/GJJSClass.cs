/*
 * Parses a pipe size string into a height and a width. GJJS checks for a separator in a fixed
 * order: "+", then "X", then "*", and otherwise treats the text as a single number. It returns
 * both values through out parameters and sets both to 0 when the string is blank or fails to
 * convert.
 */
using System;
using System.Collections.Generic;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public class GJJSClass
    {
        /// <summary>
        /// 跨径计算
        /// </summary>
        /// <param name="PipeGJ">根据规格计算</param>
        /// <param name="pHigth">高</param>
        /// <param name="pWidth">宽</param>
        public void GJJS(string PipeGJ, out double pHigth, out double pWidth)
        {
            try
            {
                if (PipeGJ.Trim() == "")
                {
                    pHigth = 0;
                    pWidth = 0;
                }
                else
                {
                    // With "+", only the text before the plus is read, and that text is then split
                    // on "X"; for example "300X200+50" gives pGJ "300X200", height 200 and width
                    // 300, scaled to 0.2 and 0.3.
                    if (PipeGJ.Contains("+"))
                    {
                        //从长*宽*高和长+宽*高中截取宽和高.
                        string pGJ = PipeGJ.Remove(PipeGJ.IndexOf("+"));
                        //判断高*长和高*宽
                        pHigth = Convert.ToDouble(pGJ.Remove(0, pGJ.IndexOf("X") + 1));
                        // Any value above 10 is divided by 1000, while values up to 10 are kept as
                        // given, so 200 becomes 0.2 but 8 stays 8.
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }

                        // When pGJ has no "X", the height step above removed nothing, because
                        // IndexOf gives -1 and the count is 0, so height and width both come from
                        // the whole number; "500+100" gives 0.5 by 0.5.
                        if (pGJ.Contains("X"))
                        {
                            pWidth = Convert.ToDouble(pGJ.Substring(0, pGJ.IndexOf("X")));
                        }
                        else //规格中不含宽则就与高相同
                        {
                            pWidth = Convert.ToDouble(pGJ);
                        }

                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                    else if (PipeGJ.Contains("X")) //如果包含X则以X为界截取
                    {
                        //判断高*长和高*宽
                        pHigth = Convert.ToDouble(PipeGJ.Remove(0, PipeGJ.IndexOf("X") + 1));
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }

                        pWidth = Convert.ToDouble(PipeGJ.Substring(0, PipeGJ.IndexOf("X")));

                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                    else if (PipeGJ.Contains("*"))
                    {
                        //判断高*长和高*宽
                        pHigth = Convert.ToDouble(PipeGJ.Remove(0, PipeGJ.IndexOf("*") + 1));
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }

                        pWidth = Convert.ToDouble(PipeGJ.Substring(0, PipeGJ.IndexOf("*")));
                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                    else
                    {
                        // A plain number sets both values; "800" gives 0.8 by 0.8. A lowercase "x"
                        // also reaches here, fails to convert and ends as 0 by 0.
                        pHigth = Convert.ToDouble(PipeGJ);
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }

                        pWidth = Convert.ToDouble(PipeGJ);
                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                }
            }
            catch
            {
                // Any conversion error, including a null PipeGJ failing at Trim, lands here and
                // returns 0 for both values.
                pHigth = 0;
                pWidth = 0;
            }
        }
    }
}
