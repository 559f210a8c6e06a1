using System;

namespace melveLia.pSystemClr.ContainerClr
{
	/// <summary>
	/// Names the item that an item event of a <see cref="IContainerCollection{T}"/> is about.
	/// </summary>
	public class ContainerCollectionItemEventArgs<T> : EventArgs
	{
		public ContainerCollectionItemEventArgs( T item )
		{
			Item = item;
		}

		/// <summary>
		/// The item inserted or removed.
		/// </summary>
		public T Item { get; private set; }
	}
}
