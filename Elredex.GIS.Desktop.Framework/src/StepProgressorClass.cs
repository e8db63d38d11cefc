/*
 * Shows a progress message in a frmProgress window. Show creates the window on its first call and
 * reuses it afterwards, Hide hides it, and Message reads and writes its text. Hide and Message act
 * on the window that Show creates, so Show must run before either of them.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public class StepProgressorClass : IStepProgressor
    {
        public void Hide()
        {
            m_frmProWin.Hide();
        }

        public int MaxRange
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public string Message
        {
            get 
            {
                return m_frmProWin.Messge;
            }
            set 
            {
                m_frmProWin.Messge = value;
            }
        }

        public int MinRange
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public int OffsetPosition(int offsetValue)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public int Position
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        public void Show()
        {
            // Repeated calls reuse one window rather than opening another.
            if (m_frmProWin == null)
            {
                m_frmProWin = new frmProgress();
            }
            m_frmProWin.Show();
        }

        public void Step()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public int StepValue
        {
            get
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Stays null until the first Show.
        /// </summary>
        private frmProgress m_frmProWin = null;
    }

}
