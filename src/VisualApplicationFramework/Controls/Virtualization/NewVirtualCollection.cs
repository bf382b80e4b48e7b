/*
 * Pages rows from an IItemsProvider into a list that data-bound views can read through IList and
 * change notifications. The indexer maps an absolute index to a page and an offset and requests
 * that page, and also the next page when the read is near the end of its page. While a page is
 * absent or still null, the indexer returns default(T). requestPage marks the page with a null
 * entry, counts the pending load and runs loadPage on a worker task, waiting a bounded time;
 * loadPage then either stores the rows through populatePage or forgets the page. populatePage
 * indexes the rows by absolute index in _dictionary on another task, and IsLoading is cleared when
 * the last pending load ends. Refresh and RefreshAll drop cached pages, reload the count, raise a
 * Reset and request a page again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace VisualApplicationFramework.Controls.Virtualization
{
    /// <summary>
    /// Represents a virtual collection of objects which loads "pages" on demand.
    /// </summary>
    /// <typeparam name="T">Type of the objects in the collection.</typeparam>
    public class NewVirtualCollection<T> : IDisposable, IList<T>, IList, INotifyCollectionChanged, INotifyPropertyChanged where T : Common.Model.Models, new()
    {
        /// <summary>
        /// Rows per page, replaced by the constructor argument; absolute index i lives in page i /
        /// _pageSize at offset i % _pageSize.
        /// </summary>
        private readonly int _pageSize = 500;
        /// <summary>
        /// Milliseconds requestPage blocks its caller for a page; the load keeps running after the
        /// wait gives up.
        /// </summary>
        private readonly int _pageTimeout = 10000;
        /// <summary>
        /// Page number to rows; a null value means the page was requested and its rows have not
        /// arrived.
        /// </summary>
        private Dictionary<int, IList<T>> _pages = new Dictionary<int, IList<T>>();
        /// <summary>
        /// _count is the provider's row total, with -1 meaning it must be fetched again; it starts
        /// at 0, so Count reports 0 until Refresh or RefreshAll marks it stale. _totalVirtual is
        /// the number of rows indexed in _dictionary.
        /// </summary>
        private int _count, _currentIndex, _currIndexEnumerator = 0,_totalVirtual;
        private bool _isLoading;
        /// <summary>
        /// Page loads started and not yet finished; IsLoading turns false when a decrement brings
        /// it to zero or below.
        /// </summary>
        private int _loadingCount = 0; //== 0 means not loading other will loading , 1 is Loading
        /// <summary>
        /// Rows of populated pages keyed by absolute index; also the object locked around changes
        /// to the shared caches.
        /// </summary>
        Dictionary<int, T> _dictionary = new Dictionary<int, T>();
        /// <summary>
        /// IDs of rows added to _dictionary; Clear(int) removes them together with their rows.
        /// </summary>
        List<long> _loadedIds;

        #region Count Change Event
        public delegate void OnTotalVirtualChangedEvent(object sender, EventArgs e);
        /// <summary>
        /// Raised by loadCount after every count fetch, whether or not the count changed.
        /// </summary>
        public event OnTotalVirtualChangedEvent OnTotalVirtualChanged;

        public delegate void OnIsLoadStartEvent(object sender, EventArgs e);
        /// <summary>
        /// Raised on every set of IsLoading to true, even while already loading.
        /// </summary>
        public event OnIsLoadStartEvent OnIsLoadStart;

        public delegate void OnIsLoadStopEvent(object sender, EventArgs e);
        public event OnIsLoadStopEvent OnIsLoadStop;
        #endregion

        #region CollectionChanged Event

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// The handler is copied first so that one removed on another thread between the check and
        /// the call is not invoked as null.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var evt = CollectionChanged;
            if (evt != null)
            {
                evt(this, e);
            }
        }

        /// <summary>
        /// Reset tells bound views to drop what they know about the list and read it again.
        /// </summary>
        private void FireCollectionReset()
        {
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(e);
        }
        #endregion

        #region Property changed event
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            var evt = PropertyChanged;

            if (evt != null) evt(this, e);
        }

        private void FirePropertyChanged(string propertyName)
        {
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(eventArgs);
        }
        #endregion

        /// <summary>
        /// No count or page is fetched here; IsLoading starts true and stays so until a page load
        /// finishes or loadCount sees zero rows.
        /// </summary>
        public NewVirtualCollection(IItemsProvider<T> itemsProvider, int pageSize)
        {
            ItemsProvider = itemsProvider;
            _pageSize = pageSize;
            IsLoading = true;
            _loadedIds = new List<long>();
        }

        public bool IsLoading
        {
            get => _isLoading;
            // Raises the start or stop event and PropertyChanged on every set, without comparing
            // to the old value; it can run on a worker task from populatePage.
            set
            {
                _isLoading = value;
                if (_isLoading)
                    OnIsLoadStart?.Invoke(this, new EventArgs());
                else
                    OnIsLoadStop?.Invoke(this, new EventArgs());
                FirePropertyChanged("IsLoading");
            }
        }

        public IItemsProvider<T> ItemsProvider { get; set; }
        public int PageSize
        {
            get
            {
                return _pageSize;
            }
        }
        public T this[int index]
        {
            get
            {
                try
                {
                    // With PageSize 500, index 1234 gives page 2 and offset 234.
                    int pageIndex = index / PageSize;
                    int pageOffset = index % PageSize;
                    requestPage(pageIndex);

                    // Prefetch: index 480 has offset 480 > 450, so page 1 is also requested once
                    // at least 500 rows are indexed (500 / 500 = 1 > 0).
                    if (pageOffset > (PageSize - 50) && pageIndex < _totalVirtual / PageSize)
                        requestPage(pageIndex + 1);

                    // A page that is pending or timed out reads as default(T); an offset past the
                    // end of a short last page throws, and the catch logs it and returns
                    // default(T).
                    if (!_pages.ContainsKey(pageIndex) || _pages[pageIndex] == null)
                        return default(T);
                    return _pages[pageIndex][pageOffset];
                }
                catch (Exception ex)
                {
                    Common.Helper.Logger.Error(ex);
                    return default(T);
                }
            }
            // Writes reach only a page that has arrived and is long enough at that offset;
            // otherwise nothing is stored.
            set
            {
                try
                {
                    int pageIndex = index / PageSize;
                    int pageOffset = index % PageSize;

                    if (!_pages.ContainsKey(pageIndex))
                        return;
                    if (_pages[pageIndex].Count > pageOffset)
                        _pages[pageIndex][pageOffset] = value;
                }
                catch (Exception ex)
                {
                    Common.Helper.Logger.Error(ex);
                }
            }
        }

        #region ICollection<T> Members
        public int Count
        {
            get
            {
                // -1 triggers a synchronous count fetch from the provider on the calling thread.
                if (_count == -1)
                {
                    loadCount();
                }
                return _count;
            }
            protected set
            {
                _count = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        public object Current
        {
            get
            {
                try
                {
                    // Returns null unless the row at _currentIndex is already indexed in
                    // _dictionary.
                    if (_dictionary.ContainsKey(_currentIndex))
                        return this[_currentIndex];
                    return null;
                }
                catch (Exception ex)
                {
                    Common.Helper.Logger.Error(ex);
                    return null;
                }
            }

            set
            {
                this[_currentIndex] = (T)value;
            }
        }

        #endregion
        #region IList<T> Members
        public bool IsFixedSize { get; set; }
        public object SyncRoot { get; set; }
        public bool IsSynchronized { get; set; }

        /// <summary>
        /// Non-generic indexer: a missing row comes back as a new T() placeholder instead of null,
        /// so a bound view always receives an item.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                try
                {
                    T result = this[index];
                    if (result == null)
                        result = new T();
                    return result;
                }
                catch (Exception ex)
                {
                    Common.Helper.Logger.Error(ex);
                    return null;
                }
            }
            set
            {
                try
                {
                    this[index] = (T)value;
                }
                catch (Exception ex)
                {
                    Common.Helper.Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Runs on the calling thread and blocks it for up to _pageTimeout; the ContainsKey check
        /// means each page is fetched once until it is removed by a failure or a Clear.
        /// </summary>
        void requestPage(int pageIndex)
        {
            try
            {
                if (!_pages.ContainsKey(pageIndex))
                {
                    // The null entry marks the page as requested before the fetch runs, so the
                    // indexer returns default(T) until the rows arrive and a second read does not
                    // request it again.
                    lock (_dictionary) _pages.Add(pageIndex, null);
                    Interlocked.Increment(ref _loadingCount);
                    IsLoading = true;
                    var task = Task.Run(() =>
                    {
                        loadPage(pageIndex);
                    });
                    // If the wait times out it returns false and the caller goes on; the indexer
                    // then sees the null entry and returns default(T).
                    task.Wait(_pageTimeout);
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }
        /// <summary>
        /// Each path ends the pending load once: the failure branch here, or populatePage on
        /// success.
        /// </summary>
        void loadPage(int pageIndex)
        {
            try
            {
                var page = fetchPage(pageIndex);
                if (page != null)
                    populatePage(pageIndex, page);
                else
                {
                    // A failed page is forgotten, so the next read asks the provider again.
                    lock (_dictionary) _pages.Remove(pageIndex);
                    if (Interlocked.Decrement(ref _loadingCount) <= 0)
                        IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// No provider gives an empty list, stored as an empty page; a provider exception gives
        /// null, which loadPage treats as a failed page.
        /// </summary>
        IList<T> fetchPage(int pageIndex)
        {
            try
            {
                if (ItemsProvider == null)
                    return new List<T>();
                // Page 3 with PageSize 500 asks the provider for 500 rows starting at 1500.
                int start = pageIndex * PageSize;
                int count = PageSize;

                return ItemsProvider.FetchRange(start, count);
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// The rows are indexed on a further task that is not awaited, so the page can appear in
        /// _pages before its rows are in _dictionary and before IsLoading drops.
        /// </summary>
        void populatePage(int pageIndex, IList<T> page)
        {
            try
            {
                if (_pages.ContainsKey(pageIndex))
                {
                    // Page 2 with size 500 indexes its rows at keys 1000, 1001 and onward.
                    int currIndex = pageIndex * _pageSize;
                    Task.Run(() =>
                    {
                        // Pages are indexed by tasks that can run at once, so they take turns.
                        lock (_dictionary)
                        foreach (var row in page)
                        {
                            // An index already present gets the new row, but its ID is not added
                            // again, so _loadedIds keeps the ID recorded when the key was first
                            // added.
                            if (this._dictionary.ContainsKey(currIndex))
                            {
                                this._dictionary[currIndex] = row;
                            }
                            else
                            {
                                this._dictionary.Add(currIndex, row);
                                _loadedIds.Add(row.ID);
                            }
                            currIndex++;
                        }
                        // Counts indexed rows across all pages; the indexer's prefetch uses it as
                        // its bound.
                        _totalVirtual = _dictionary.Count;
                        if (Interlocked.Decrement(ref _loadingCount) <= 0)
                        {
                            IsLoading = false;
                        }
                    });
                    lock (_dictionary) _pages[pageIndex] = page;
                }
                // A page cleared while it loaded is dropped, and its load is over.
                else if (Interlocked.Decrement(ref _loadingCount) <= 0)
                    IsLoading = false;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        void loadCount()
        {
            try
            {
                _count = fetchCount();
                // A source with no rows ends the loading state at once.
                if (_count == 0)
                    IsLoading = false;
                OnTotalVirtualChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }
        /// <summary>
        /// No provider or a provider exception yields 0.
        /// </summary>
        int fetchCount()
        {
            try
            {
                if (ItemsProvider == null)
                    return 0;
                return ItemsProvider.FetchCount();
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Same page mapping as the indexer: index / PageSize.
        /// </summary>
        int getCurrentPage(int index)
        {
            return index / PageSize;
        }

        /// <summary>
        /// Only the page holding index is reloaded, for example index 1234 with size 500 reloads
        /// page 2; other cached pages stay.
        /// </summary>
        public void Refresh(int index = 0)
        {
            try
            {
                int pageIndex = index / _pageSize;
                Clear(pageIndex);
                // Marks the count stale before reloading it, so a count that changed at the source
                // is picked up, and tells bound views to read the rows again.
                Count = -1;
                loadCount();
                FireCollectionReset();
                requestPage(pageIndex);
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Drops every cached page and indexed row, then reloads the count and starts again from
        /// page 0.
        /// </summary>
        public void RefreshAll()
        {
            try
            {
                Clear();
                Count = -1;
                loadCount();
                FireCollectionReset();
                requestPage(0);
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Selects each row of pages that have arrived, calling DataChanged on each; pending or
        /// never-requested pages are untouched.
        /// </summary>
        public void CheckedLoaded()
        {
            try
            {
                lock (_dictionary)
                foreach (var page in _pages.Where(p => p.Value != null))
                {
                    foreach (var item in page.Value)
                    {
                        if (item != null)
                        {
                            item.Selected = true;
                            item.DataChanged();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Clears selection on arrived rows in the same way CheckedLoaded sets it.
        /// </summary>
        public void UnCheckedLoaded()
        {
            try
            {
                lock (_dictionary)
                foreach (var page in _pages.Where(p => p.Value != null))
                {
                    foreach (var item in page.Value)
                    {
                        if (item != null)
                        {
                            item.Selected = false;
                            item.DataChanged();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Applies only to an index already indexed, and writes both the page slot and _dictionary
        /// so the two agree.
        /// </summary>
        public void Update(int index, T obj)
        {
            lock (_dictionary)
            if (_dictionary.ContainsKey(index))
            {
                this[index] = obj;
                _dictionary[index] = obj;
            }
        }

        /// <summary>
        /// Compares indexed rows with Equals; pages not yet loaded are not searched, and with
        /// several matches the first in dictionary order wins.
        /// </summary>
        public int IndexOf(T item)
        {
            try
            {
                // The key is the absolute index; -1 when no row matches.
                lock (_dictionary)
                return _dictionary?.Where(v => v.Value.Equals(item))
                        .Select(s => s.Key)
                        .DefaultIfEmpty(-1).First() ?? -1;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Empties the caches but leaves _count and _totalVirtual and raises no event; RefreshAll
        /// follows it with a count reload and a Reset.
        /// </summary>
        public void Clear()
        {
            try
            {
                lock (_dictionary)
                {
                    _dictionary.Clear();
                    _pages.Clear();
                    _loadedIds.Clear();
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }
        /// <summary>
        /// Removes the page and its indexed rows with their IDs, for example page 1 with size 500
        /// covers keys 500 to 999.
        /// </summary>
        public void Clear(int page)
        {
            try
            {
                lock (_dictionary)
                {
                    _pages.Remove(page);
                    for (int i = 0; i < _pageSize; i++)
                    {
                        int index = i + page * this.PageSize;
                        if (_dictionary.ContainsKey(index))
                        {
                            _loadedIds.Remove(_dictionary[index].ID);
                            _dictionary.Remove(index);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }
        public void Insert(int index, T item)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region ICollection<T> Members
        public void Add(T item)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Searches indexed rows only, so rows of pages not yet loaded are not found.
        /// </summary>
        public bool Contains(T item)
        {
            lock (_dictionary)
            return _dictionary?.ContainsValue(item) ?? false;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public bool Remove(T item)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IEnumerator<T> members
        /// <summary>
        /// Goes through the indexer, so enumerating requests each page in turn, blocking per page,
        /// and yields default(T) for rows that do not arrive in time; Count is read again on each
        /// step.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; ++i)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IEnumerator members
        /// <summary>
        /// Advances _currIndexEnumerator up to _count; GetEnumerator and Current do not read this
        /// counter.
        /// </summary>
        public bool MoveNext()
        {
            if (_currIndexEnumerator < _count)
            {
                _currIndexEnumerator++;
                return true;
            }
            else return false;
        }

        public void Reset()
        {
            _currIndexEnumerator = 0;
        }
        #endregion

        #region IList
        public int Add(object value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The non-generic Contains and IndexOf report not found whatever rows are cached.
        /// </summary>
        public bool Contains(object value)
        {
            return false;
        }

        public int IndexOf(object value)
        {
            return -1;
        }

        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }

        public void Remove(object value)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }
        #endregion


        #region IDisposable
        /// <summary>
        /// true comes from Dispose and runs OnDispose; false runs OnFinalize.
        /// </summary>
        private void dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public void Dispose()
        {
            dispose(true);

            // Finalization is suppressed after an explicit Dispose, so OnFinalize is not reached
            // through it.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region - Safe and secure from the outside of Dispose pattern -
        /// <summary>
        /// Empties the three caches and then sets them to null, so members that use them afterwards
        /// throw, or log the failure in their catch blocks.
        /// </summary>
        protected void OnDispose()
        {
            // free resources
            _pages.Clear();
            _pages = null;
            _dictionary.Clear();
            _dictionary = null;
            _loadedIds.Clear();
            _loadedIds = null;
        }

        protected void OnFinalize()
        {
            //should not reach this code ever
        }
        #endregion
    }
}
