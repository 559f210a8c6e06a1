using System;

namespace melveLia.pSystemClr.ContainerClr
{
	/// <summary>
	/// Handles an item event of a <see cref="IContainerCollection{T}"/>.
	/// </summary>
	public delegate void ContainerCollectionItemHandler<T>( object sender, ContainerCollectionItemEventArgs<T> e );
}
