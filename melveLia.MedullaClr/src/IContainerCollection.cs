using System;
using System.Collections.Generic;

namespace melveLia.pSystemClr.ContainerClr
{
	/// <summary>
	/// An ordered list that tells its listeners of every change. Items are compared by reference
	/// and may occur more than once. All events are raised synchronously with the collection as
	/// sender.
	/// </summary>
	public interface IContainerCollection<T> : IEnumerable<T>
	{
		/// <summary>
		/// Raised once after the count or order changed.
		/// </summary>
		event EventHandler Modifiled;
		/// <summary>
		/// Raised after an item was stored, before <see cref="Modifiled"/>.
		/// </summary>
		event ContainerCollectionItemHandler<T> ItemInserted;
		/// <summary>
		/// Raised before an item is removed, while it is still present.
		/// </summary>
		event ContainerCollectionItemHandler<T> ItemRemoving;
		/// <summary>
		/// Raised after an item was removed, before <see cref="Modifiled"/>.
		/// </summary>
		event ContainerCollectionItemHandler<T> ItemRemoved;

		int Count { get; }
		T this[ int index ] { get; }

		void Add( T item );
		/// <summary>
		/// Removes the first occurrence; returns false and raises nothing when the item is absent.
		/// </summary>
		bool Remove( T item );
		/// <summary>
		/// Removes each given item that is present, with its item events, then raises one
		/// <see cref="Modifiled"/>.
		/// </summary>
		void RemoveRange( IEnumerable<T> items );
		/// <summary>
		/// Removes every item, with its item events, then raises one <see cref="Modifiled"/>.
		/// </summary>
		void Clear();
		bool Contains( T item );
		int IndexOf( T item );
		void ForEach( Action<T> action );
		/// <summary>
		/// Replaces the whole content and raises only one <see cref="Modifiled"/>, with no item events.
		/// </summary>
		void Exchange( IEnumerable<T> items );
	}
}
