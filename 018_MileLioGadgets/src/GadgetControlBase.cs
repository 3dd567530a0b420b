/*
 * User control base that refreshes its gadget on a DispatcherTimer tick. The gadget constructor
 * wires the tick to RefreshGadget; the interval setters start or stop the timer, RestartTimer
 * starts it again only when an interval is set, and OnClosed stops and drops it.
 */
using MileLio.Commons.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL;


namespace MileLio.Gadgets
{
    public class GadgetControlBase : UserControl
    {
        protected DispatcherTimer UpdateTimer;
        protected GadgetBase Gadget;

        /// <summary>
        /// Leaves Gadget and UpdateTimer unset, so the timer members rely on the other constructor.
        /// </summary>
        public GadgetControlBase()
        {
        }

        public GadgetControlBase(GadgetBase gadget)
        {
            this.Gadget = gadget;
            this.UpdateTimer = new DispatcherTimer();
            this.UpdateTimer.Tick += new EventHandler(this.UpdateTimer_Tick);
        }

        public virtual void SettingsSetted()
        {
            this.RestartTimer();
        }

        public void UpdateTimerInterval(int seconds)
        {
            this.UpdateTimer.Stop();
            // Zero or negative stops refreshing; the interval is set to zero so RestartTimer will
            // not start it again.
            if (seconds > 0)
            {
                this.UpdateTimer.Interval = TimeSpan.FromSeconds((double)seconds);
                this.UpdateTimer.Start();
            }
            else
                this.UpdateTimer.Interval = TimeSpan.Zero;
        }

        public void UpdateTimerInterval(string seconds)
        {
            int secs = 0;

            // A null value means 600 seconds; a non-numeric string makes Convert.ToInt32 throw
            // FormatException.
            if (seconds != null)
                secs = Convert.ToInt32(seconds);
            else
                secs = 600;

            this.UpdateTimerInterval(secs);
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A tick only asks for a refresh; RefreshGadget itself drops it when busy or when
                // the grid is hidden.
                this.Gadget.RefreshGadget();
            }
            catch (Exception exc)
            {
                ExceptionHandler.HandleException(exc, this);
            }
        }
        public void RestartTimer()
        {
            if (this.UpdateTimer.IsEnabled)
                this.UpdateTimer.Stop();

            var timespan = this.UpdateTimer.Interval;
            var secs = timespan.TotalSeconds;

            if (secs != 0)
                this.UpdateTimer.Start();
        }

        public void OnClosed()
        {
            if (this.UpdateTimer != null)
            {
                this.UpdateTimer.Stop();
                this.UpdateTimer.IsEnabled = false;
                this.UpdateTimer = null;
            }
        }
    }
}
