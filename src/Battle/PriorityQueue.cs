/*
 * Keeps entries in a list laid out as an implicit binary heap. Push appends an entry and sifts it
 * up. Pop moves the last entry to the root and sifts it down. Every comparison goes through
 * Compare, which falls back to a push counter when the comparer returns zero.
 */
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// A binary heap: Pop returns the item the comparer orders first; items that compare equal come
    /// out in the order they were pushed.
    /// </summary>
    public class PriorityQueue<T>
    {
        private class Entry
        {
            public T item;
            /// <summary>
            /// Push sequence number: lower means pushed earlier.
            /// </summary>
            public long order;
        }

        private IComparer<T> mComparer;
        private List<Entry> mHeap = new List<Entry>();
        private long mNextOrder;

        public PriorityQueue(IComparer<T> comparer)
        {
            mComparer = comparer;
        }

        public int Count
        {
            get { return mHeap.Count; }
        }

        public void Push(T item)
        {
            Entry entry = new Entry();
            entry.item = item;
            entry.order = mNextOrder++;
            mHeap.Add(entry);
            int i = mHeap.Count - 1;
            while (i > 0)
            {
                // Parent of index i is (i-1)/2, so index 5 and index 6 both have parent 2.
                int parent = (i - 1) / 2;
                // Stops once the entry is not ordered before its parent, so an equal item pushed
                // later stays below.
                if (Compare(mHeap[i], mHeap[parent]) >= 0)
                {
                    break;
                }
                Swap(i, parent);
                i = parent;
            }
        }

        public T Pop()
        {
            // Reading mHeap[0] on an empty list throws, so callers must check Count before calling
            // Pop.
            T top = mHeap[0].item;
            int last = mHeap.Count - 1;
            // With one entry the root is overwritten by itself, then removed, and the loop ends at
            // once.
            mHeap[0] = mHeap[last];
            mHeap.RemoveAt(last);
            int i = 0;
            while (true)
            {
                // The children of index i are at 2i+1 and 2i+2; the sift-down swaps with whichever
                // child comes first.
                int left = i * 2 + 1;
                int right = left + 1;
                int smallest = i;
                if (left < mHeap.Count && Compare(mHeap[left], mHeap[smallest]) < 0)
                {
                    smallest = left;
                }
                if (right < mHeap.Count && Compare(mHeap[right], mHeap[smallest]) < 0)
                {
                    smallest = right;
                }
                if (smallest == i)
                {
                    break;
                }
                Swap(i, smallest);
                i = smallest;
            }
            return top;
        }

        private int Compare(Entry a, Entry b)
        {
            int c = mComparer.Compare(a.item, b.item);
            // A negative result means a comes first; ties go to the lower push order, which makes
            // equal items come out first-in, first-out.
            return c != 0 ? c : a.order.CompareTo(b.order);
        }

        private void Swap(int a, int b)
        {
            Entry tmp = mHeap[a];
            mHeap[a] = mHeap[b];
            mHeap[b] = tmp;
        }
    }
}
