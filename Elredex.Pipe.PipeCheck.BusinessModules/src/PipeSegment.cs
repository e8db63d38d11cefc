/*
 * Represents one pipe segment of a PipeCatalog between two PipePoint objects. Built from the two
 * points, it records their ExpNO values and their 2D and 3D distances. Built from ExpNO strings
 * alone, the points stay null and both lengths stay 0. Equal matches segments by their end ExpNO
 * values in either direction.
 */
using System;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// Define Pipe component
    /// </summary>
    public class PipeSegment
    {
        private string m_EndExpNO;
        private PipePoint m_EndPoint;
        private double m_Length2D;
        private double m_Length3D;
        private PipeCatalog m_Pipe;
        private string m_StartExpNO;
        private PipePoint m_StartPoint;

        public PipeSegment()
        {
            Init();
        }

        public PipeSegment(PipeCatalog p, PipePoint Start, PipePoint End)
        {
            this.SetValues(p, Start, End);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">PipeCatalog</param>
        /// <param name="StartExpNO">String</param>
        /// <param name="EndExpNO">String</param>
        public PipeSegment(PipeCatalog p, string StartExpNO, string EndExpNO)
        {
            // In this form the points stay null and both lengths stay 0.
            Init();
            this.m_Pipe = p;
            this.m_StartExpNO = StartExpNO;
            this.m_EndExpNO = EndExpNO;
        }

        /// <summary>
        /// Direction is ignored, so a segment from A to B equals one from B to A. PipeSeg must not
        /// be null.
        /// </summary>
        public bool Equal(PipeSegment PipeSeg)
        {
            return ((this.m_StartExpNO == PipeSeg.StartExpNO) && (this.m_EndExpNO == PipeSeg.EndExpNO)) || ((this.m_StartExpNO == PipeSeg.EndExpNO) && (this.m_EndExpNO == PipeSeg.StartExpNO));
        }

        private void Init()
        {
            this.m_Pipe = null;
            this.m_StartPoint = null;
            this.m_EndPoint = null;
            this.m_StartExpNO = "";
            this.m_EndExpNO = "";
            this.m_Length3D = 0;
            this.m_Length2D = 0;
        }

        /// <summary>
        /// Init runs first so nothing from an earlier call survives. Start and End must not be
        /// null; the lengths come from PipePoint.DistanceTo and Distance2DTo.
        /// </summary>
        public void SetValues(PipeCatalog p, PipePoint Start, PipePoint End)
        {
            this.Init();
            this.m_Pipe = p;
            this.m_StartPoint = Start;
            this.m_EndPoint = End;
            this.m_StartExpNO = this.m_StartPoint.ExpNO;
            this.m_EndExpNO = this.m_EndPoint.ExpNO;
            this.m_Length3D = this.m_StartPoint.DistanceTo(this.m_EndPoint);
            this.m_Length2D = this.m_StartPoint.Distance2DTo(this.m_EndPoint);
        }

        public string EndExpNO
        {
            get { return this.m_EndExpNO; }
        }

        public PipePoint EndPoint
        {
            get { return this.m_EndPoint; }
        }

        public double Length2D
        {
            get { return this.m_Length2D; }
        }

        public double Length3D
        {
            get { return this.m_Length3D; }
        }

        public PipeCatalog PipeType
        {
            get { return this.m_Pipe; }
        }


        public string StartExpNO
        {
            get { return this.m_StartExpNO; }
        }

        public PipePoint StartPoint
        {
            get { return this.m_StartPoint; }
        }
    }
}
