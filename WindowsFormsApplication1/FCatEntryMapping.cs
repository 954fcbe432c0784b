/*
 * Holds the catalog entry list and the data and event argument types that the mapping rows use.
 * FCatEntryList keeps entries in order and raises events when one is added or deleted. Code inside
 * the assembly calls OnAliasChanged and OnPathChanged to report edits to an entry, passing the
 * previous value. DeviceMapping stores its chosen catalogs only as alias strings, so subscribers
 * must rewrite those strings when an alias changes.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public class FCatEntryChangedEventArgs : FCatEntryEventArgs
    {
        private readonly string oldValue;
        private readonly string newValue;

        /// <summary>
        /// The arguments come in the order entry, old, new; swapping the two strings would make
        /// subscribers search their boxes for the new alias.
        /// </summary>
        public FCatEntryChangedEventArgs(FCatEntry fcatEntry, string oldValue, string newValue)
            :base(fcatEntry)
        {
            this.newValue = newValue;
            this.oldValue = oldValue;
        }

        public string OldValue
        {
            get { return oldValue; }
        }

        public string NewValue
        {
            get { return newValue; }
        }
    }

    /// <summary>
    /// Catalogs are held by alias text rather than by FCatEntry reference, so a rename does not
    /// reach this object unless a handler sets INICFCat or DeviceFCat again.
    /// </summary>
    public class DeviceMapping
    {
        FCatEntry _fcatEntry;
        string _deviceFCat;
        string _INIC_FCat;
        string _info;



        public void ConnectionString()
        {

        }

        public FCatEntry FCatEntry
        {
            get { return _fcatEntry; }
            set { _fcatEntry = value; }
        }

        public string INICFCat
        {
            get { return _INIC_FCat; }
            set { _INIC_FCat = value; }
        }

        public string DeviceFCat
        {
            get { return _deviceFCat; }
            set { _deviceFCat = value; }
        }

        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }
    }

    public class FCatEntryList : IEnumerable<FCatEntry>
    {
        private List<FCatEntry> _innerList = new List<FCatEntry>();

        /// <summary>
        /// The entry is in the list before FCatEntryAdded fires, so handlers already see it in
        /// Count and when enumerating.
        /// </summary>
        public FCatEntry AddNew()
        {
            FCatEntry fcatEntry = new FCatEntry();

            _innerList.Add(fcatEntry);

            OnFCatEntryAdded(fcatEntry);

            return fcatEntry;
        }

        public event EventHandler<FCatEntryEventArgs> FCatEntryAdded;

        protected virtual void OnFCatEntryAdded(FCatEntry fcatEntry)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // invocation list, even if a handler unsubscribes in between.
            EventHandler<FCatEntryEventArgs> handler = FCatEntryAdded;

            if (handler != null)
            {
                handler(this, new FCatEntryEventArgs(fcatEntry));
            }
        }

        /// <summary>
        /// Remove takes only the first occurrence of a reference that was added twice. The
        /// FCatEntryRemoved event fires even when the entry was not in the list.
        /// </summary>
        public void Delete(FCatEntry fcatEntry)
        {
            _innerList.Remove(fcatEntry);
            EventHandler<FCatEntryEventArgs> handler = FCatEntryRemoved;
            if (handler != null)
            {
                handler(this, new FCatEntryEventArgs(fcatEntry));
            }
        }
        public event EventHandler<FCatEntryEventArgs> FCatEntryRemoved;

        public event EventHandler<FCatEntryChangedEventArgs> AliasChanged;
        /// <summary>
        /// NewValue is read from the entry at the moment of the call, so the caller must update
        /// Alias first and pass the value it replaced.
        /// </summary>
        internal void OnAliasChanged(FCatEntry fcatEntry, string oldAlias)
        {
            EventHandler<FCatEntryChangedEventArgs> handler = AliasChanged;
            if (handler != null)
            {
                // The caller passes the value before the change; the new one is the entry's own.
                handler(this, new FCatEntryChangedEventArgs(fcatEntry, oldAlias, fcatEntry.Alias));
            }
        }

        public event EventHandler<FCatEntryChangedEventArgs> PathChanged;
        internal void OnPathChanged(FCatEntry fcatEntry, string oldPath)
        {
            EventHandler<FCatEntryChangedEventArgs> handler = PathChanged;
            if (handler != null)
            {
                handler(this, new FCatEntryChangedEventArgs(fcatEntry, oldPath, fcatEntry.Path));
            }
        }
       
        public int Count
        {
            get { return _innerList.Count; }
        }

        /// <summary>
        /// Read-only by position; indexes outside 0 to Count-1 throw ArgumentOutOfRangeException
        /// from the inner List.
        /// </summary>
        public FCatEntry this[int index]
        {
            get { return _innerList[index]; }
        }

        #region IEnumerable<FCatEntry> Member

        /// <summary>
        /// Implemented explicitly, so foreach works, but GetEnumerator can be called only through
        /// an IEnumerable reference.
        /// </summary>
        IEnumerator<FCatEntry> IEnumerable<FCatEntry>.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Member

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        #endregion
    }

    public class DeviceMappingEventArgs : EventArgs
    {
        private readonly DeviceMapping deviceMapping;

        public DeviceMappingEventArgs(DeviceMapping deviceMapping)
        {
            this.deviceMapping = deviceMapping;
        }

        public DeviceMapping DeviceMapping
        {
            get { return deviceMapping; }
        }
    }
    }
