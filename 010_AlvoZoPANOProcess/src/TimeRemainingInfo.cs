/*
 * Estimates remaining time from progress readings. Derived classes report progress as a fraction
 * where 1 means done. GetProgressString turns that into percent text and, once a rate is known,
 * adds a remaining-time text. The rate is kept as ticks per whole unit of progress, smoothed
 * across calls and stored in a record that is replaced as a whole under a lock. One subclass takes
 * a fraction directly; the other counts increments against a fixed total.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess
{
    public abstract class TimeRemainingInfo : ITimeRemainingInfo
    {
        private class LastStep
        {
            public DateTime Time { get; private set; }
            public double Percent { get; private set; }
            public double TimePerPercent { get; private set; }

            public LastStep(DateTime time, double percent, double timePerPercent)
            {
                Time = time;
                Percent = percent;
                TimePerPercent = timePerPercent;
            }
        }

        private volatile LastStep _lastStep;

        protected TimeRemainingInfo()
        {
            // The clock starts at construction, so the first rate sample is measured from here.
            _lastStep = new LastStep(DateTime.Now, 0, 0);
        }

        public abstract double GetProgress();
        
        public virtual string GetProgressString()
        {
            double dPercent = GetProgress();

            var now = DateTime.Now;
            LastStep lastRec;

            lock (this)
            {
                var dPercentTicks = dPercent - _lastStep.Percent;
                // Changes under 0.0001 are ignored so that frequent calls do not produce tiny,
                // noisy samples; a backward move, or one with no elapsed time, keeps the old
                // record.
                if (Math.Abs(dPercentTicks) > 0.0001)
                {
                    var timeDiff = now.Subtract(_lastStep.Time);
                    if (dPercentTicks > 0.0 && timeDiff.Ticks > 0)
                    {
                        var dTimeRemainingPerPercent = (double)timeDiff.Ticks / dPercentTicks;
                        if (dTimeRemainingPerPercent > 0.0)
                        {
                            if (_lastStep.TimePerPercent > 0.0)
                                dTimeRemainingPerPercent = dTimeRemainingPerPercent / 25.0 + _lastStep.TimePerPercent*24.0/25.0;
                            _lastStep = new LastStep(now, dPercent, dTimeRemainingPerPercent);
                        }
                    }
                }
                lastRec = _lastStep;
            }
            string estTime = null;

            if (lastRec.TimePerPercent > 0)
            {
                // Example: reaching 10% ten seconds after construction gives 1e9 ticks per unit,
                // so 1e9 × 0.9 ticks remain, which is 90 s.
                var toEnd = TimeSpan.FromTicks((long)(lastRec.TimePerPercent * (1 - dPercent)));
                estTime = Localization.Literals.PANOProcess.TimeRemainingInfo_GetProgressString_RemainingTime + ProgressForm.ToReadableString(toEnd);
            }

            return string.Format(Localization.Literals.PANOProcess.TimeRemainingInfo_GetProgressString_NoRemainingTime, dPercent*100) + (string.IsNullOrWhiteSpace(estTime) ? "" : estTime);
        }
    }

    public class TimeRemainingInfoPercent :TimeRemainingInfo
    {
        private double _dPercent;


        public override double GetProgress()
        {
            return _dPercent;
        }

        /// <summary>
        /// Takes a fraction, 0.5 for half done, because the base class multiplies by 100 for
        /// display and subtracts from 1 to get the remaining time.
        /// </summary>
        public void SetProgress(double dProgress)
        {
            _dPercent = dProgress;
        }
    }

    public class TimeRemainingInfoTotal : TimeRemainingInfo
    {
        private long _iCurrent;
        private readonly long _iTotal;

        public TimeRemainingInfoTotal(long iTotal)
        {
            _iCurrent = 0;
            _iTotal = iTotal;
        }

        public void Increment()
        {
            // Atomic, so several worker threads can count finished items.
            Interlocked.Increment(ref _iCurrent);
        }

        public override double GetProgress()
        {
            // A zero total reports no progress instead of dividing by zero; otherwise 3 of 12
            // gives 0.25.
            if (_iTotal == 0) return 0;
            return _iCurrent / (double) _iTotal;
        }
    }
}
