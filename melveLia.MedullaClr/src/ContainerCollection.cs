using System;
using System.Collections;
using System.Collections.Generic;

namespace melveLia.pSystemClr.ContainerClr
{
	/// <summary>
	/// The list behind <see cref="IContainerCollection{T}"/>: inserting raises ItemInserted then
	/// Modifiled; removing raises ItemRemoving, removes, raises ItemRemoved, and Modifiled follows
	/// once per call.
	/// </summary>
	public class ContainerCollection<T> : IContainerCollection<T>
	{
		private readonly List<T> mItems = new List<T>();

		public event EventHandler Modifiled;
		public event ContainerCollectionItemHandler<T> ItemInserted;
		public event ContainerCollectionItemHandler<T> ItemRemoving;
		public event ContainerCollectionItemHandler<T> ItemRemoved;

		public int Count
		{
			get { return mItems.Count; }
		}

		public T this[ int index ]
		{
			get { return mItems[ index ]; }
		}

		public void Add( T item )
		{
			mItems.Add( item );
			if ( ItemInserted != null )
				ItemInserted( this, new ContainerCollectionItemEventArgs<T>( item ) );
			OnModifiled();
		}

		public bool Remove( T item )
		{
			if ( !RemoveItem( item ) )
				return false;
			OnModifiled();
			return true;
		}

		public void RemoveRange( IEnumerable<T> items )
		{
			bool removed = false;
			foreach ( T item in new List<T>( items ) )
				removed |= RemoveItem( item );
			if ( removed )
				OnModifiled();
		}

		public void Clear()
		{
			bool removed = false;
			while ( mItems.Count > 0 )
				removed |= RemoveItem( mItems[ 0 ] );
			if ( removed )
				OnModifiled();
		}

		public bool Contains( T item )
		{
			return IndexOf( item ) >= 0;
		}

		public int IndexOf( T item )
		{
			for ( int i = 0; i < mItems.Count; i++ )
			{
				if ( ReferenceEquals( mItems[ i ], item ) )
					return i;
			}
			return -1;
		}

		public void ForEach( Action<T> action )
		{
			mItems.ForEach( action );
		}

		public void Exchange( IEnumerable<T> items )
		{
			List<T> newItems = new List<T>( items );
			mItems.Clear();
			mItems.AddRange( newItems );
			OnModifiled();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return mItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Removes the first occurrence of the item with its two item events; false when absent.
		/// </summary>
		private bool RemoveItem( T item )
		{
			if ( IndexOf( item ) < 0 )
				return false;
			ContainerCollectionItemEventArgs<T> e = new ContainerCollectionItemEventArgs<T>( item );
			if ( ItemRemoving != null )
				ItemRemoving( this, e );
			// A handler may have changed the list, so the index is looked up again.
			int index = IndexOf( item );
			if ( index < 0 )
				return false;
			mItems.RemoveAt( index );
			if ( ItemRemoved != null )
				ItemRemoved( this, e );
			return true;
		}

		private void OnModifiled()
		{
			if ( Modifiled != null )
				Modifiled( this, EventArgs.Empty );
		}
	}
}
