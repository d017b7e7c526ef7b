using System;
using System.Collections;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// Collection of uninstall actions, sortable by their uninstall sort id.
	/// </summary>
	public class CIUninstallActionCollection : CollectionBase, IComparer
	{
		public CIUninstallActionCollection()
		{
		}

		public IUninstallAction this[int index]
		{
			get
			{ 
				return((IUninstallAction)List[index]); 
			}
			set
			{ 
				List[index] = value; 
			}
		}

		public int	Add(IUninstallAction value) 
		{
			return(List.Add(value));
		}

		public bool Contains(IUninstallAction value)
		{
			return(List.Contains(value));
		}

		public int IndexOf(IUninstallAction value)
		{
			return(List.IndexOf(value));
		}

		public void Remove(IUninstallAction value)
		{
			List.Remove(value);
		}


		public void sort() 
		{
			this.InnerList.Sort(this);
		}

		public CIUninstallActionCollectionEnumerator GetEnumerator()
		{
			return(new CIUninstallActionCollectionEnumerator(this));
		}

		public void Insert(int index, IUninstallAction value)
		{
			List.Insert(index, value);
		}


		#region IComparer

		public int Compare(Object x, Object y)
		{
			return(((IUninstallAction)x).uninstallSortId.CompareTo(((IUninstallAction)y).uninstallSortId));
		}

		#endregion


		#region Enumerator

		public class CIUninstallActionCollectionEnumerator : System.Collections.IEnumerator
		{
			// Create a local index and currentElement object to enumerate
			int											_index;
			IUninstallAction							_currentElement;
			CIUninstallActionCollection	_collection;

			internal CIUninstallActionCollectionEnumerator(CIUninstallActionCollection collection)
			{
				// Set the index of the listEnumerator to -1
				// to indicate that it has not yet been started.
				_index = -1;
				_collection = collection;
			}

			public IUninstallAction Current 
			{
				get
				{
					// If the index is equal to -1, the enumerator has
					// not been started.

					if ((_index == -1) || _index >= _collection.Count)
					{
						throw new System.IndexOutOfRangeException("Enumerator not started.");
					}

					return(_currentElement); 
				}
			}

			object System.Collections.IEnumerator.Current 
			{
				get
				{
					// If the index is equal to -1, the enumerator has
					// not been started.
					if ((_index == -1) || _index >= _collection.Count)
					{
						throw new System.IndexOutOfRangeException("Enumerator not started.");
					}
					return(_currentElement); 
				}
			}

			

			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}

			public bool MoveNext()
			{
				// Move to the next element.
				if(_index < _collection.Count-1)
				{
					_index = _index+1;
					_currentElement = _collection[_index];
					return(true);
				}
				else
				{
					_index = _collection.Count;
					return(false);
				}
			}
		}
		#endregion
	}
}
