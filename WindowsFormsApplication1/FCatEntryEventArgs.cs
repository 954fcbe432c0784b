/*
 * Event data carrying one FCatEntry to handlers; the entry is fixed at construction and exposed
 * read-only.
 */
using System;

namespace WindowsFormsApplication1
{
    public class FCatEntryEventArgs : EventArgs
    {
        private readonly FCatEntry fcatEntry;

        public FCatEntryEventArgs(FCatEntry fcatEntry)
            : base()
        {
            // Stored as given, with no null check.
            this.fcatEntry = fcatEntry;
        }

        public FCatEntry FCatEntry
        {
            get { return fcatEntry; }
        }
    }
}
