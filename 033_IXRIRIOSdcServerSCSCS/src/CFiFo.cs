/*
 * A thread-safe FIFO of CItem objects that refuses duplicates. Each queued item is also kept in a
 * hashtable under its ToString() text, so an item whose text is already waiting is silently
 * dropped. Producers call addItem or addItems, which signal the shared event after releasing the
 * lock. A consumer waits on fifoEvent and then takes items one at a time with getNextItem or all
 * at once with getElements. Every method locks on the instance, so the queue and the key table
 * always change together.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
namespace IXRIRIO.Sdc_Server.SCS_CS
{
    public class CFiFo
    {
        private Queue m_Data;
        /// <summary>
        /// Holds the ToString() key of every item now in m_Data and is kept in step with it, so the
        /// duplicate check needs no scan of the queue.
        /// </summary>
        private Hashtable m_Data_Hash;
        /// <summary>
        /// Static, so one AutoResetEvent is shared by every CFiFo instance: a Set from any queue
        /// releases one waiting thread and then resets itself.
        /// </summary>
        private static AutoResetEvent m_FifoEvent = new AutoResetEvent(false);

        public static AutoResetEvent fifoEvent
        {
            get
            {
                return m_FifoEvent;
            }
        }
        public CFiFo()
        {
            this.m_Data = new Queue(512);
            this.m_Data_Hash = new Hashtable(512);
        }
        public void addItem(CItem a_Item)
        {
            object obj;
            Monitor.Enter(obj = this);
            try
            {
                // Duplicates are judged by text, so two different CItem objects with equal
                // ToString() count as one entry and the later one is dropped.
                if (!this.m_Data_Hash.ContainsKey(a_Item.ToString()))
                {
                    this.m_Data.Enqueue(a_Item);
                    this.m_Data_Hash.Add(a_Item.ToString(), a_Item);
                }
            }
            finally
            {
                Monitor.Exit(obj);
            }
            // Set even when every item was a duplicate, so a woken consumer may find nothing new.
            m_FifoEvent.Set();
        }
        public void addItems(CItem[] a_Items)
        {
            int i;
            object obj;
            Monitor.Enter(obj = this);
            try
            {
                for (i = 0; i < a_Items.Length; i++)
                {
                    if (!this.m_Data_Hash.ContainsKey(a_Items[i].ToString()))
                    {
                        this.m_Data.Enqueue(a_Items[i]);
                        this.m_Data_Hash.Add(a_Items[i].ToString(), a_Items[i]);
                    }
                }
            }
            finally
            {
                Monitor.Exit(obj);
            }
            m_FifoEvent.Set();
        }
        public int getSize()
        {
            int size;
            object obj;
            Monitor.Enter(obj = this);
            try
            {
                size = this.m_Data.Count;
            }
            finally
            {
                Monitor.Exit(obj);
            }
            return size;
        }
        public CItem getNextItem()
        {
            CItem item;
            object obj;
            Monitor.Enter(obj = this);
            CItem result;
            try
            {
                // An empty queue gives null rather than an exception, so callers must test for
                // null.
                if (this.m_Data.Count == 0)
                {
                    result = null;
                }
                else
                {
                    item = (CItem)this.m_Data.Dequeue();
                    // Dropping the key lets the same item be queued again after it has been taken.
                    this.m_Data_Hash.Remove(item.ToString());
                    result = item;
                }
            }
            finally
            {
                Monitor.Exit(obj);
            }
            return result;
        }
        public CItem[] getElements()
        {
            CItem[] items;
            int i;
            object obj;
            Monitor.Enter(obj = this);
            CItem[] result;
            try
            {
                items = new CItem[this.m_Data.Count];
                for (i = 0; i < items.Length; i++)
                {
                    items[i] = (CItem)this.m_Data.Dequeue();
                }
                // Every queued item was dequeued above, so clearing the whole key table keeps it
                // matching the now empty queue.
                this.m_Data_Hash.Clear();
                result = items;
            }
            finally
            {
                Monitor.Exit(obj);
            }
            return result;
        }
        public void Clear()
        {
            object obj;
            Monitor.Enter(obj = this);
            try
            {
                this.m_Data.Clear();
                this.m_Data_Hash.Clear();
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }
    }
}
