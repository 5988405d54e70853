/*
 * Base for UI helpers that run an action synchronously on the application's dispatcher thread.
 */
using System;
using System.Windows;

namespace Launcher
{
    public abstract class AsyncUIElement
    {
        #region function
        protected virtual void updateUI(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
        #endregion
    }
}
