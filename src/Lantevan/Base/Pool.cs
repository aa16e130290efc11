using System;
using System.Collections.Generic;

namespace Lantevan.Base
{
    /// <summary>
    /// Reuses elements: a free one is taken before a new one is created.
    /// </summary>
    public class Pool<T>
    {
        private readonly Func<T> _create;
        private readonly List<T> _freeList = new List<T>();
        private readonly List<T> _busyList = new List<T>();

        /// <summary>
        /// Called on an element when it is given back.
        /// </summary>
        public Action<T> WhenFree;

        /// <summary>
        /// Called on an element when it is taken.
        /// </summary>
        public Action<T> WhenBusy;

        public Pool(Func<T> create)
        {
            _create = create;
        }

        public List<T> BusyList
        {
            get { return _busyList; }
        }

        public T GetFreeElement()
        {
            T element;
            if (_freeList.Count > 0)
            {
                element = _freeList[_freeList.Count - 1];
                _freeList.RemoveAt(_freeList.Count - 1);
            }
            else
            {
                element = _create();
            }
            _busyList.Add(element);
            if (WhenBusy != null)
                WhenBusy(element);
            return element;
        }

        public void FreeElement(T element)
        {
            if (!_busyList.Remove(element))
                return;
            _freeList.Add(element);
            if (WhenFree != null)
                WhenFree(element);
        }

        /// <summary>
        /// Creates n elements ahead of need and puts them in the free list.
        /// </summary>
        public void IncreaseFreeElement(int n)
        {
            for (int i = 0; i < n; i++)
            {
                T element = _create();
                _freeList.Add(element);
                if (WhenFree != null)
                    WhenFree(element);
            }
        }
    }
}
