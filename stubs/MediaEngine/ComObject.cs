// Stand-in for the native media engine: a handle to an engine object (media, decoder or frame).
using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A handle to an object of the media engine: a media, a decoder or a decoded frame.
	/// </summary>
	public class ComObject : IDisposable
	{
		private readonly bool mOwned;

		internal ComObject( object target, bool owned )
		{
			Target = target;
			mOwned = owned;
			PixelAspectRatio = new Rational( 1, 1 );
		}

		/// <summary>
		/// The wrapped object; null once disposed.
		/// </summary>
		internal object Target { get; private set; }

		/// <summary>
		/// The pixel aspect ratio of a wrapped frame.
		/// </summary>
		internal Rational PixelAspectRatio { get; set; }

		/// <summary>
		/// Wraps a media handle (<see cref="ISuperMedia.Media"/>); null for a null handle. The
		/// handle is referenced, not owned.
		/// </summary>
		public static ComObject FromIUnknown( object unk, Guid iid )
		{
			return ( unk == null ) ? null : new ComObject( unk, false );
		}

		/// <summary>
		/// Releases the reference, and frees a decoder or frame bitmap that this handle owns.
		/// Calling it again does nothing.
		/// </summary>
		public void Dispose()
		{
			object target = Target;
			Target = null;
			if ( mOwned && target is IDisposable )
				( (IDisposable)target ).Dispose();
		}
	}
}
