using System;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// Runs code on the thread that owns a control; directly when no marshalling is needed
    /// (already on that thread). A control without a handle yet (e.g. still hidden) is marshalled
    /// through its nearest parent that has one, so its handle is never made on a worker thread.
    /// </summary>
    public class ControlInvoker
    {
        private readonly Control _control;

        public ControlInvoker(Control control)
        {
            _control = control;
        }

        private Control Owner
        {
            get
            {
                var control = _control;
                while (!control.IsHandleCreated && control.Parent != null)
                {
                    control = control.Parent;
                }

                return control;
            }
        }

        /// <summary>
        /// Blocks until the control's thread has run the action.
        /// </summary>
        public void RunInControlsThread(Action action)
        {
            if (Owner.InvokeRequired)
            {
                Owner.Invoke(action);
                return;
            }

            action();
        }

        public T RunAndReturnInControlsThread<T>(Func<T> function)
        {
            if (Owner.InvokeRequired)
            {
                return (T)Owner.Invoke(function);
            }

            return function();
        }
    }
}
