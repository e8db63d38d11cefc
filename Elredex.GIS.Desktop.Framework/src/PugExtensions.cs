/*
 * Extension methods that run a delegate on a control's UI thread. Each checks InvokeRequired and
 * then either marshals the call with Invoke, which blocks until it finishes, or with BeginInvoke,
 * which queues it and returns at once, or calls the delegate directly when already on that thread.
 * Overloads cover one, two and four arguments, results through Func, and child forms shown with
 * their owner. DrawImage paints an image stretched to the control's current size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Elredex.GIS.Desktop.Framework
{
    public static class PugExtensions
    {
        public static void DrawImage(this Control control, Image image)
        {
            using (var gpi = control.CreateGraphics())
            {
                // Drawing goes through a temporary Graphics, so the image is not kept once the
                // control next repaints.
                gpi.DrawImage(image, 0, 0, control.Width, control.Height);
            }
        }

        public static void BeginInvokeIfRequired<T>(this Control control, System.Action<T> action, T argument)
        {
            // Off the UI thread the action runs later, so the caller must not count on its effects
            // on return; on the UI thread it runs at once.
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action, argument);
            }
            else
            {
                action(argument);
            }
        }

        public static void InvokeIfRequired<T>(this Control control, System.Action<T> action, T argument)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action, argument);
            }
            else
            {
                action(argument);
            }
        }

        public static T InvokeIfRequired<T>(this Control control, System.Func<T> action, T argument)
        {
            if (control.InvokeRequired)
            {
                // Invoke returns object, which is cast back to T.
                return (T)control.Invoke(action);
            }
            else
            {
                return action();
            }
        }

        public static T InvokeIfRequired<T>(this Control control, System.Func<T> action)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(action);
            }
            else
            {
                return action();
            }
        }

        public static DialogResult InvokeFormShowDialogIfRequired(this Form owner, Func<IWin32Window, DialogResult> childShowDialog)
        {
            if (owner.InvokeRequired)
            {
                // The owner is passed to the delegate so that the child can be shown modally over
                // it, and the DialogResult is unboxed from Invoke's object result.
                return (DialogResult)owner.Invoke(childShowDialog, owner);
            }
            else
            {
                return childShowDialog(owner);
            }
        }

        public static void InvokeFormShowIfRequired(this Form owner, Action<IWin32Window> childShow)
        {
            if (owner.InvokeRequired)
            {
                owner.Invoke(childShow, owner);
            }
            else
            {
                childShow(owner);
            }
        }


        public static void BeginInvokeIfRequired<T1, T2>(this Control control, System.Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action, arg1, arg2);
            }
            else
            {
                action(arg1, arg2);
            }
        }

        public static void InvokeIfRequired<T1, T2>(this Control control, System.Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action, arg1, arg2);
            }
            else
            {
                action(arg1, arg2);
            }
        }

        public static void BeginInvokeIfRequired<T1, T2, T3, T4>(this Control control, System.Action<T1, T2, T3, T4> action, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action, arg1, arg2, arg3, arg4);
            }
            else
            {
                action(arg1, arg2, arg3, arg4);
            }
        }

        public static void BeginInvokeIfRequired(this Control control, System.Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public static void InvokeIfRequired(this Control control, System.Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
