/*
 * Typed list of CDataNode built on CollectionBase, holding the named values of one frame. Besides
 * typed indexing, add, insert, remove and lookup, it sums the nodes' sizes. It also concatenates
 * their bytes in list order into a CByteArray, which the read thread hashes. A nested enumerator
 * lets foreach walk the nodes as CDataNode.
 */
using System;
using System.Collections.Generic;

namespace IXRIRIO.allSbcModules
{
    public class CDataNodeCollection : System.Collections.CollectionBase
    {
        public CDataNodeCollection() : base()
        {
        }

        public CDataNode this[int index]
        {
            get { return (CDataNode)(List[index]); }
            set { List[index] = value; }
        }


        // Adds an item to the collection.
        public int Add(CDataNode value)
        {
            // Returns the index where the node was placed, as IList.Add does.
            return (List.Add(value));
        }

        public bool Contains(CDataNode value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(CDataNode value)
        {
            return (List.IndexOf(value));
        }

        // Removes an item from the collection.
        public void Remove(CDataNode value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Sum of each node's getSize; 0 for an empty collection.
        /// </summary>
        public int getCompleteSize()
        {
            int i = 0;
            foreach (CDataNode node in List)
            {
                i += node.getSize();
            }
            return i;
        }

        /// <summary>
        /// Byte order follows list order, so a hash computed over the result depends on node order.
        /// </summary>
        internal CByteArray getByteArray()
        {
            CByteArray arr = new CByteArray();
            foreach (CDataNode node in List)
            {
                arr.add(node.getBytes());
            }
            return arr;
        }

        public CDataNodeCollectionEnumerator GetEnumerator()
        {
            return new CDataNodeCollectionEnumerator(this);
        }


        /// <summary>
        /// Reads by index on each step, so it follows the collection's current Count rather than a
        /// snapshot.
        /// </summary>
        public class CDataNodeCollectionEnumerator : System.Collections.IEnumerator
        {
            private int _index;
            private CDataNode _currentElement;
            private CDataNodeCollection _collection;
            internal CDataNodeCollectionEnumerator(CDataNodeCollection collection)
            {
                this._index = -1;
                this._collection = collection;
            }
            public CDataNode Current
            {
                get
                {
                    // Throws both before the first MoveNext and after MoveNext has returned false.
                    if (this._index == -1 || this._index >= this._collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }
                    return this._currentElement;
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    if (this._index == -1 || this._index >= this._collection.Count)
                    {
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    }
                    return this._currentElement;
                }
            }
            public void Reset()
            {
                this._index = -1;
                this._currentElement = null;
            }
            public bool MoveNext()
            {
                // Example: with 3 nodes, indexes 0, 1 and 2 are returned; the fourth call finds 2
                // < 2 false.
                if (this._index < (this._collection.Count - 1))
                {
                    this._index++;
                    this._currentElement = this._collection[this._index];
                    return true;
                }
                else
                {
                    // Parks the index at Count so that Current keeps throwing after the end.
                    this._index = this._collection.Count;
                    return false;
                }
            }
        }


        // Inserts an item into the collection at the specified index.
        public void Insert(int index, CDataNode value)
        {
            List.Insert(index, value);
        }


    }


}
