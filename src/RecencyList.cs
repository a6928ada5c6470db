using System.Collections.Generic;

namespace WindowSwitcher
{
    /// <summary>
    /// Items in order of use, the most recent first; each item is held once.
    /// </summary>
    public class RecencyList<T>
    {
        private List<T> m_Items = new List<T>();

        /// <summary>Appends the item as the least recent, unless it is already held.</summary>
        public void Add(T item)
        {
            if (!m_Items.Contains(item))
            {
                m_Items.Add(item);
            }
        }

        public void Remove(T item)
        {
            m_Items.Remove(item);
        }

        /// <summary>Makes the item the most recent, adding it when absent.</summary>
        public void Hit(T item)
        {
            m_Items.Remove(item);
            m_Items.Insert(0, item);
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public T First
        {
            get { return m_Items.Count > 0 ? m_Items[0] : default(T); }
        }

        public T Last
        {
            get { return m_Items.Count > 0 ? m_Items[m_Items.Count - 1] : default(T); }
        }

        /// <summary>The next less recent item, wrapping to First; First when item is absent.</summary>
        public T GetNext(T item)
        {
            int index = m_Items.IndexOf(item);
            if (index < 0 || index == m_Items.Count - 1)
            {
                return First;
            }
            return m_Items[index + 1];
        }

        /// <summary>The next more recent item, wrapping to Last; Last when item is absent.</summary>
        public T GetPrevious(T item)
        {
            int index = m_Items.IndexOf(item);
            if (index <= 0)
            {
                return Last;
            }
            return m_Items[index - 1];
        }
    }
}
