using System;
using System.Collections;
using System.Collections.Generic;


namespace WindowsFormsApplication1
{
    public class FCatEntryList : IEnumerable<FCatEntry>
    {
        #region Events

        public EventHandler<FCatEntryEventArgs> FCatEntryAdded;
        public EventHandler<FCatEntryEventArgs> FCatEntryRemoved;

        #endregion

        #region Private fields

        private List<FCatEntry> _innerList = new List<FCatEntry>();

        #endregion

        #region Methods

        public FCatEntry AddNew()
        {
            var newFCatEntry = new FCatEntry();
            // The entry is stored before listeners run, so handlers already see it in Count and
            // the indexer.
            _innerList.Add(newFCatEntry);
            // Copying the delegate first keeps it from turning null between the check and the
            // call.
            var handler = FCatEntryAdded;
            if (handler != null)
            {
                handler(this, new FCatEntryEventArgs(newFCatEntry));
            }
            return newFCatEntry;
        }

        public void Delete(FCatEntry fcatEntry)
        {
            _innerList.Remove(fcatEntry);
            var handler = FCatEntryRemoved;
            if (handler != null)
            {
                handler(this, new FCatEntryEventArgs(fcatEntry));
            }
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return _innerList.Count; }
        }

        public FCatEntry this[int index]
        {
            get { return _innerList[index]; }
        }

        #endregion

        #region IEnumerable implimentation

        /// <summary>
        /// Deleting an entry while walking the list makes List throw InvalidOperationException on
        /// the next step.
        /// </summary>
        IEnumerator<FCatEntry> IEnumerable<FCatEntry>.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        #endregion
    }
}
