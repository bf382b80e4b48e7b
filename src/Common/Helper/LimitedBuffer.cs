using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Common.Helper
{
    /// <summary>
    /// Keyed by insertion time, and expired or trimmed on every access. Expiration takes
    /// precedence: while it is positive, the max count is never enforced.
    /// </summary>
    public class LimitedBuffer<T>
    {
        public TimeSpan Expiration { get; set; }
        private object _lock;
        private DateTime _lastKey;
        private ConcurrentDictionary<DateTime, T> _buffer;
        private int _maxBufferElement;
        private Func<T, object> _cancellationOrderLogic = null;
        public bool IsEmpty
        {
            get { return _buffer.IsEmpty; }
        }

        public LimitedBuffer() : this(TimeSpan.Zero, 0, null) { }
        public LimitedBuffer(Func<T, object> cancellationOrderLogic) : this(TimeSpan.Zero, 0, cancellationOrderLogic) { }
        public LimitedBuffer(int maxBufferElement, Func<T, object> cancellationOrderLogic) : this(TimeSpan.Zero, maxBufferElement, cancellationOrderLogic) { }
        public LimitedBuffer(TimeSpan expirationTime) : this(expirationTime, 0, null) { }
        public LimitedBuffer(TimeSpan expirationTime, int maxBufferElement) : this(expirationTime, maxBufferElement, null) { }

        public LimitedBuffer(TimeSpan expirationTime, int maxBufferElement, Func<T, object> cancellationOrderLogic)
        {
            Expiration = expirationTime;
            _maxBufferElement = maxBufferElement;
            _lock = new object();
            _buffer = new ConcurrentDictionary<DateTime, T>();
            _cancellationOrderLogic = cancellationOrderLogic;   // utilizzato come default
        }

        /// <summary>
        /// Funzione di Add di un nuovo Oggetto all'interno del Buffer
        /// </summary>
        /// <param name="element">Oggetto da inserire nel buffer</param>
        /// <param name="cancellationOrderLogic">
        /// Funzione di Ordinamento che determina l'ordine di cancellazione degli elementi da Buffer qualora sia previsto un Numero Massimo di elementi all'interno del Buffer (la proprietà MaxBufferElement della classe deve essere settata a un valore superiore a 0 e il Metodo non può restituire il tipo Void)
        /// </param>
        /// <returns></returns>
        public LimitedBuffer<T> Add(T element, Func<T, object> cancellationOrderLogic = null)
        {
            AddOrUpdate(element, cancellationOrderLogic);
            return this;
        }

        /// <summary>
        /// Funzione di Add di un nuovo Oggetto all'interno del Buffer
        /// </summary>
        /// <param name="element">Oggetto da inserire nel buffer</param>
        /// <param name="cancellationOrderLogic">
        /// Funzione di Ordinamento che determina l'ordine di cancellazione degli elementi da Buffer qualora sia previsto un Numero Massimo di elementi all'interno del Buffer (la proprietà MaxBufferElement della classe deve essere settata a un valore superiore a 0 e il Metodo non può restituire il tipo Void)
        /// </param>
        /// <returns></returns>
        public LimitedBuffer<T> AddOrUpdate(T element, Func<T, object> cancellationOrderLogic = null)
        {
            lock (_lock)
            {
                var now = DateTime.Now;
                _lastKey = now > _lastKey ? now : _lastKey.AddTicks(1);
                _buffer.TryAdd(_lastKey, element);
            }
            check(cancellationOrderLogic);
            return this;
        }

        public void Clear()
        {
            _buffer.Clear();
        }

        public void Remove(T element, Func<T, object> cancellationOrderLogic = null)
        {
            try
            {
                // If the element is absent, the key is default(DateTime) and not null, so the
                // TryRemove just fails. Only the first matching entry is removed.
                DateTime? item = _buffer.FirstOrDefault(b => b.Value.Equals(element)).Key;
                if (item != null)
                {
                    T val;
                    val = default(T);
                    _buffer.TryRemove((DateTime)item, out val);
                }
            }
            finally
            {
                check(cancellationOrderLogic);
            }
        }

        public bool Exist(T element, Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            return _buffer.Values.Contains(element);
        }

        public bool Exist(Func<T, bool> predicate, Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            return _buffer.Values.Any(predicate);
        }

        public T[] ToArray(Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            return _buffer.Values.ToArray();
        }

        public int Count(Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            return _buffer.Count;
        }

        /// <summary>
        /// Cambia Tempo di Cache Elementi inseriti in Code di Cancellazione
        /// </summary>
        /// <param name="expirationTime"></param>
        public void ChangeExpiration(TimeSpan expirationTime)
        {
            Expiration = expirationTime;
        }

        /// <summary>
        /// Cambia il numero di Elementi di Cache Massimi
        /// </summary>
        /// <param name="maxBufferElement"></param>
        public void MaxBufferElementChange(int maxBufferElement)
        {
            _maxBufferElement = maxBufferElement;
        }

        /// <summary>
        /// Cambia il Metodo di Ordinamento qualora i CacheElement siano in Numero Maggiore rispetto alla Proprietà MaxBufferElement
        /// </summary>
        /// <param name="cancellationLogic"></param>
        public void CancellationLogicChange(Func<T, object> cancellationLogic)
        {
            _cancellationOrderLogic = cancellationLogic;
        }

        public T PopFirst(Func<T, object> cancellationOrderLogic = null)
        { return getFirst(true, cancellationOrderLogic); }

        public T PopLast(Func<T, object> cancellationOrderLogic = null)
        { return getLast(true, cancellationOrderLogic); }

        public T First(Func<T, object> cancellationOrderLogic = null)
        { return getFirst(false, cancellationOrderLogic); }

        public T Last(Func<T, object> cancellationOrderLogic = null)
        { return getLast(false, cancellationOrderLogic); }

        private T getFirst(bool remove, Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            // On an empty buffer this yields default(T). For a value type, the remove path runs
            // even then.
            T parcel = _buffer.OrderBy(b => b.Key).FirstOrDefault().Value;
            if (parcel != null && remove)
                Remove(parcel);
            return parcel;
        }

        private T getLast(bool remove, Func<T, object> cancellationOrderLogic = null)
        {
            check(cancellationOrderLogic);
            T parcel = _buffer.OrderByDescending(b => b.Key).FirstOrDefault().Value;
            if (parcel != null && remove)
                Remove(parcel);
            return parcel;
        }

        /// <summary>
        /// Control Cache di Sistema (Tempo di Scadenza Elementi o Max Elementi in Memoria).
        /// Il Valore Expiration Time su LimitedBuffer ha priorità sulla proprietà MaxBufferElement (nel caso in cui fossero preimpostate).
        /// La Funzione sarà richiamati ad ogni inserimento di nuovi oggetti in Cache.
        /// </summary>
        private void check(Func<T, object> cancellationOrderLogic = null)
        {
            lock (_lock)
            {
                // Pulisce gli items con creationTime obsoleto
                if (Expiration.TotalSeconds > 0)
                {
                    DateTime exp = DateTime.Now.Add(-Expiration);

                    // This query is lazy and enumerates the ConcurrentDictionary while removing
                    // from it. That is allowed for ConcurrentDictionary.
                    var expired = _buffer.Where(b => b.Key < exp).Select(b => b.Key);
                    foreach (var key in expired)
                    {
                        T parcel;
                        _buffer.TryRemove(key, out parcel);
                    }
                }
                // Riduce il numero di item
                else if (_maxBufferElement > 0)
                {
                    if (_buffer.Count > _maxBufferElement)
                    {
                        if (cancellationOrderLogic != null)
                        {
                            cancelWorstElement(cancellationOrderLogic);
                        }
                        else if (_cancellationOrderLogic != null)
                        {
                            cancelWorstElement(_cancellationOrderLogic);
                        }
                        else
                        {
                            // Without an ordering function, the oldest keys are removed first.
                            while (_buffer.Count > _maxBufferElement)
                            {
                                DateTime datetime = _buffer.Keys.Min();
                                T parcelToRemove;
                                _buffer.TryRemove(datetime, out parcelToRemove);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancella elementi eccedenti in LimitedBuffer (qualora previsto un Numero Massimo) secondo determinata logica di Cancellazione
        /// </summary>
        /// <param name="cancellationOrderLogic"></param>
        private void cancelWorstElement(Func<T, object> cancellationOrderLogic)
        {
            // Ascending order, so the items with the largest key from cancellationOrderLogic are
            // removed first. Duplicate values map to the first equal entry, one per pass.
            var items = _buffer.Select(a => a.Value).OrderBy(cancellationOrderLogic).ToList();

            while (items.Count > _maxBufferElement)
            {
                var idx = items.Count;
                var worst = items[idx - 1];
                var datetime = _buffer.FirstOrDefault(b => EqualityComparer<T>.Default.Equals(b.Value, worst)).Key;

                T parcelToRemove;
                _buffer.TryRemove(datetime, out parcelToRemove);
                items.RemoveAt(idx - 1);
            }
        }

        /// <summary>
        /// Classe BufferElement per salvataggio elementi in Memoria
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        private class BufferElements<T1>
        {
            public DateTime CreationTime { get; set; }
            public T1 Value { get; set; }

            public BufferElements(DateTime creationTime, T1 value)
            {
                CreationTime = creationTime;
                Value = value;
            }
        }
    }
}
