/*
 * Keeps an ordered list of PipePoint objects read from one point table, with a lookup by point
 * number and a duplicate test by number or plane position. Fill reads every row once through an
 * OleDb adapter, taking the number and X/Y column names from the parameter configuration, and
 * appends points in row order. Find and Contains then scan that list from the start and stop at
 * the first match.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管点集合
    /// </summary>
    public class PipePointColl : CollectionBase
    {
        public PipePointColl()
        {
        }

        public void Add(PipePoint p)
        {
            this.InnerList.Add(p);
        }

        public PipePoint this[int Index]
        {
            get { return this.InnerList[Index] as PipePoint; }
        }

        /// <summary>
        /// 读取管点表的所有管点；点号、坐标字段名取自特殊参数对照表
        /// </summary>
        public void Fill(string TableName, OleDbConnection Conn)
        {
            // The number and coordinate column names are looked up at run time rather than fixed,
            // so the table read must contain whatever names the configuration returns.
            string fldExpNO = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
            string fldX = PipeParamConfig.GetInstance.GetBaseIDName("管点X字段名", "管点X字段名");
            string fldY = PipeParamConfig.GetInstance.GetBaseIDName("管点Y字段名", "管点Y字段名");

            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter("Select * from " + TableName, Conn);
            da.Fill(dt);
            da.Dispose();
            foreach (DataRow dr in dt.Rows)
            {
                PipePoint p = new PipePoint();
                p.ExpNO = dr[fldExpNO].ToString();
                p.x = ReadDouble(dr, fldX);
                p.y = ReadDouble(dr, fldY);
                // Elevation and ExpWt are optional: a missing elevation column gives z = 0, and
                // ExpWt stays empty when its column is absent.
                p.z = ReadDouble(dr, "地面高程");
                if (dt.Columns.Contains("物探点号")) p.ExpWt = dr["物探点号"].ToString();
                this.Add(p);
            }
        }

        /// <summary>
        /// Returns 0 both when the column is missing and when the text does not parse. For example,
        /// an empty cell or "abc" gives 0, and "12.5" gives 12.5.
        /// </summary>
        private static double ReadDouble(DataRow dr, string field)
        {
            double d = 0;
            if (dr.Table.Columns.Contains(field))
                double.TryParse(dr[field].ToString(), out d);
            return d;
        }

        /// <summary>
        /// Returns the first point with exactly this number, or null when there is none; a later
        /// point with the same number is never reached.
        /// </summary>
        public PipePoint Find(string ExpNO)
        {
            foreach (PipePoint p in this)
            {
                if (p.ExpNO == ExpNO)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// 同一点号或同一平面位置的管点已在集合中时返回true，Info为已有管点的点号
        /// </summary>
        public bool Contains(PipePoint Point, out string Info)
        {
            Info = "";
            foreach (PipePoint p in this)
            {
                // Either an equal number or an identical x/y pair counts as a match, and z is
                // ignored, so two points at the same plane position with different elevations are
                // reported as duplicates.
                if (p.ExpNO == Point.ExpNO || p.Distance2DTo(Point) == 0)
                {
                    Info = p.ExpNO;
                    return true;
                }
            }
            return false;
        }
    }
}
