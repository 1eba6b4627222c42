/*
 * Tracks bootstrap progress as a percentage and forwards it to the notifyAction callback supplied
 * at construction. IncrementProgress records the time elapsed since the previous step together
 * with its description, then adds a fixed step of 4. AddProgress adds any amount, and Complete
 * jumps to 100. All three go through NotifyProgressChanged, which ignores moves backwards and
 * reports the final value only once.
 */
namespace Lanrabex.Browser
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;

    [Obfuscation(Exclude = true, Feature = "renaming")]
    internal class BootstrapperProgressMonitor
    {
        private readonly Action<int> notifyAction;
        private readonly Action<string> descriptionAction;
        private int progress;
        private int progressIncrementedTo;
        private bool ended;
        private readonly int progressMax = 100;
        private int progressIncrement = 4;
        private bool debuggerAttached = Debugger.IsAttached;

        public int Progress
        {
            get
            {
                return this.progress;
            }
        }

        public BootstrapperProgressMonitor(Action<int> notifyAction, Action<string> descriptionAction)
        {
            this.notifyAction = notifyAction;
            this.descriptionAction = descriptionAction;
        }

        private DateTime lastTime = DateTime.UtcNow;
        private DateTime startTime = DateTime.UtcNow;
        private readonly List<Tuple<TimeSpan, string>> times = new List<Tuple<TimeSpan, string>>();

        private void NotifyProgressChanged(int percentComplete)
        {
            // Lower values are dropped, so progress never decreases and a negative AddProgress has
            // no effect.
            if (percentComplete < this.progress)
            {
                return;
            }

            if (percentComplete < this.progressMax)
            {
                this.progress = percentComplete;

                // Throttles callbacks to values whose remainder modulo 30 is at most the step
                // size. With steps of 4, the value 28 (remainder 28) is skipped, while 32
                // (remainder 2) and 60 (remainder 0) are reported.
                if (percentComplete % 30 <= this.progressIncrement)
                {
                    this.notifyAction(this.progress);
                }
            }
            else if (this.ended)
            {
                return;
            }
            else
            {
                // The flag makes the completion branch run once, even if Complete is called again
                // or later increments push past 100.
                this.ended = true;
                this.progress = percentComplete;
                this.notifyAction(this.progress);
                this.DisplayTimes();
            }
        }

        public void Complete()
        {
            this.NotifyProgressChanged(this.progressMax);
        }

        public void AddProgress(int addProgress)
        {
            this.NotifyProgressChanged(this.progress + addProgress);
        }

        public void IncrementProgress(string description)
        {
            this.UpdateTimes(description);
            this.AddProgress(this.progressIncrement);
            this.progressIncrementedTo++;
        }

        private void UpdateTimes(string description)
        {
            var now = DateTime.UtcNow;
            var elapsed = now - this.lastTime;
            this.times.Add(new Tuple<TimeSpan, string>(elapsed, description));
            this.lastTime = now;
        }

        private void DisplayTimes()
        {
        }

        public void IncrementProgressDebug(string description)
        {
        }
    }
}
