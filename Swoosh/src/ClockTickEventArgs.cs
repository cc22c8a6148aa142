/*
 * Carries the seconds left in a period to handlers of the court's ClockTick event.
 */
using System;

namespace Swoosh
{
	public class ClockTickEventArgs:EventArgs
	{
        public ClockTickEventArgs(int timeLeft)
        {
            this.mTimeLeft = timeLeft;
        }
        private int mTimeLeft;

        public int TimeLeft
        {
            get { return this.mTimeLeft; }
        }
     }
}
