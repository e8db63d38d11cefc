/*
 * Builds the pipe segments of one pipe category. It first loads that category's point table into a
 * PipePointColl, then resolves each line row's start and end point numbers against those points.
 * Table names are the category code followed by POINT or LINE. The filled collection can then be
 * searched for an equal segment and summed into a total plane length.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管线段集合
    /// </summary>
    public class PipeSegmentColl : CollectionBase
    {
        public PipeSegmentColl()
        {
        }

        public void Add(PipeSegment Item)
        {
            this.InnerList.Add(Item);
        }

        public PipeSegment this[int Index]
        {
            get { return this.InnerList[Index] as PipeSegment; }
        }

        /// <summary>
        /// 读取管线表（代码+LINE）的管线段，两端管点取自管点表（代码+POINT）；端点不在管点表中的管线段不计
        /// </summary>
        public void Fill(PipeCatalog p, OleDbConnection Conn)
        {
            string fldSPoint = PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号");
            string fldEPoint = PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号");

            PipePointColl points = new PipePointColl();
            // The points must be loaded before the line rows are read, because every segment is
            // built from PipePoint objects found in this collection.
            points.Fill(p.Code + "POINT", Conn);

            DataTable dt = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter("Select * from " + p.Code + "LINE", Conn);
            da.Fill(dt);
            da.Dispose();
            foreach (DataRow dr in dt.Rows)
            {
                // A row whose start or end number is not in the point table is dropped without
                // notice, so the segment count can be lower than the line table's row count.
                PipePoint start = points.Find(dr[fldSPoint].ToString());
                PipePoint end = points.Find(dr[fldEPoint].ToString());
                if (start != null && end != null)
                    this.Add(new PipeSegment(p, start, end));
            }
        }

        public bool Contains(PipeSegment Item)
        {
            foreach (PipeSegment seg in this)
            {
                if (seg.Equal(Item))
                    return true;
            }
            return false;
        }

        //管线总长（平面长度）
        public double CalculateTotalLength()
        {
            double total = 0;
            foreach (PipeSegment seg in this)
            {
                total += seg.Length2D;
            }
            return total;
        }
    }
}
