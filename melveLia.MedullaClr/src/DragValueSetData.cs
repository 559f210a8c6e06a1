using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A value being dragged, with the data types it offers.
	/// </summary>
	public class DragValueSetData
	{
		private readonly object mData;

		public DragValueSetData( Guid[] types, object data )
		{
			Types = types ?? new Guid[ 0 ];
			mData = data;
		}

		/// <summary>
		/// The data types offered, first the preferred one; never null.
		/// </summary>
		public Guid[] Types { get; private set; }

		/// <summary>
		/// The dragged value itself.
		/// </summary>
		public object CreateClipboardData()
		{
			return mData;
		}
	}
}
