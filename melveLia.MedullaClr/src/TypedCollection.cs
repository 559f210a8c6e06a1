using System;
using System.Collections.ObjectModel;

namespace melveLia.Util.Container
{
	/// <summary>
	/// A plain typed list that typed collections derive from.
	/// </summary>
	public class TypedCollection<T> : Collection<T>
	{
	}
}
