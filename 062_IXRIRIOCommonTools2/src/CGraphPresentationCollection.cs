/*
 * A typed list of CGraphPresentation objects on CollectionBase, with an enumerator. The enumerator
 * caches the current item at each MoveNext, so Current does not read the list again.
 */
using System;

namespace IXRIRIO.CommonTools2
{
	public class CGraphPresentationCollection : System.Collections.CollectionBase
	{

		public CGraphPresentationCollection()
		{
			
		}

		public CGraphPresentation this[int index]{
			get{
				return (CGraphPresentation)(this.List[index]);
			}
			set{
				this.List[index]=value;
			}
		}
    
		public int Add(CGraphPresentation value)
		{
			return (this.List.Add(value));
		}

		public bool Contains(CGraphPresentation value)
		{
			return (this.List.Contains(value));
		}

		public int IndexOf(CGraphPresentation value)
		{
			return(this.List.IndexOf(value));
		}
		

		public void Remove(CGraphPresentation value)
		{
			this.List.Remove(value);
		}

		public CGraphPresentationCollectionEnumerator GetEnumerator()
		{
			return new CGraphPresentationCollectionEnumerator(this);
		}

		public void Insert(int index, CGraphPresentation value)
		{
			this.List.Insert(index,value);
		}

		public class CGraphPresentationCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
			private CGraphPresentation _currentElement;
			private CGraphPresentationCollection _collection;

			internal CGraphPresentationCollectionEnumerator(CGraphPresentationCollection collection)
			{
				_index = -1;  
				_collection = collection;
			}

			public CGraphPresentation Current {
				get {
					// This throws both before the first MoveNext and after MoveNext has returned
					// false, because the end sets _index to Count.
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
                // Clearing the cached item drops the enumerator's reference to the last item it
                // returned.
                _currentElement = null;
            }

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
