using System;
using System.Windows.Forms;

namespace ZenroZo.FrameWork.Snap
{
    /// <summary>
    /// Keyboard hook of the application: raises OnKeyDownEvent / OnKeyUpEvent for every key
    /// pressed or released in any window of this program, whichever control has the focus. It
    /// watches the keyboard messages of the program's message loop (an application message
    /// filter), which also works under Mono.
    /// </summary>
    public class KeyBordHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        public event KeyEventHandler OnKeyDownEvent;
        public event KeyEventHandler OnKeyUpEvent;

        public KeyBordHook()
        {
            Start();
        }

        /// <summary>Starts watching the keyboard.</summary>
        public void Start()
        {
            Application.AddMessageFilter(this);
        }

        /// <summary>Stops watching the keyboard.</summary>
        public void Stop()
        {
            Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN || m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
            {
                Keys key = (Keys)((int)(long)m.WParam & (int)Keys.KeyCode) | Control.ModifierKeys;
                KeyEventArgs e = new KeyEventArgs(key);
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                {
                    if (OnKeyDownEvent != null)
                        OnKeyDownEvent(this, e);
                }
                else if (OnKeyUpEvent != null)
                {
                    OnKeyUpEvent(this, e);
                }
            }
            // The message always goes on to its window.
            return false;
        }
    }
}
