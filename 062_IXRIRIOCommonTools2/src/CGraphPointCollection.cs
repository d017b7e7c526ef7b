/*
 * A typed list of CGraphPoint values on CollectionBase, with its own enumerator. Each point is
 * stored boxed, so reads and writes copy the struct.
 */
using System;

namespace IXRIRIO.CommonTools2
{
	public class CGraphPointCollection : System.Collections.CollectionBase
	{

		public CGraphPointCollection()
		{
			
		}

		/// <summary>
		/// Changing a field of a point read from here does not change the stored point; assign the
		/// whole point back.
		/// </summary>
		public CGraphPoint this[int index]{
			get{
				return (CGraphPoint)(this.List[index]);
			}
			set{
				this.List[index]=value;
			}
		}
    
		public int Add(CGraphPoint value)
		{
			return (this.List.Add(value));
		}

		/// <summary>
		/// Struct equality compares the fields, so any point with the same X, Y and flag matches.
		/// </summary>
		public bool Contains(CGraphPoint value)
		{
			return (this.List.Contains(value));
		}

		public int IndexOf(CGraphPoint value)
		{
			return(this.List.IndexOf(value));
		}
		

		public void Remove(CGraphPoint value)
		{
			this.List.Remove(value);
		}

		public CGraphPointCollectionEnumerator GetEnumerator()
		{
			return new CGraphPointCollectionEnumerator(this);
		}

		public void Insert(int index, CGraphPoint value)
		{
			this.List.Insert(index,value);
		}

		public class CGraphPointCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
			private CGraphPoint _currentElement;
			private CGraphPointCollection _collection;

			internal CGraphPointCollectionEnumerator(CGraphPointCollection collection)
			{
				_index = -1;  
				_collection = collection;
			}

			public CGraphPoint Current {
				get {
					if (_index == -1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement;
				}
			}

			object System.Collections.IEnumerator.Current {
				get {
					if (_index == -1  || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement;
				}
			}

			public void Reset() {
				_index = -1;
			}

			/// <summary>
			/// With two points, _index goes from -1 to 0 to 1, and then it is set to 2 so that
			/// Current throws.
			/// </summary>
			public bool MoveNext(){
				//1st time..
				if (_index < _collection.Count -1){
					_index = _index + 1;
					_currentElement=_collection[_index]; 
					return true;
				}
				_index = _collection.Count;
				return false;
			}
		}
	}
}
