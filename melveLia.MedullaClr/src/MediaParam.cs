/*
 * Gives fixed Guid ids, as static readonly fields set once when the class is first used, for one
 * frame format and for eight split-screen views.
 */
using System;

namespace melveLia
{
	/// <summary>
	/// Fixed ids of media formats and of the split-screen views.
	/// </summary>
	public static class MediaParam
	{
		/// <summary>
		/// Frames as 8-bit BGR pixels, three bytes each.
		/// </summary>
		public static readonly Guid MediaFormat_BGR_UNIT8 = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D01" );

		/// <summary>
		/// The eight split-screen ids differ from one another, so each names one view; they are
		/// readonly fields rather than constants because C# allows no Guid constant.
		/// </summary>
		public static readonly Guid MediaSplitscreenValue_OnlySource = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D10" );
		public static readonly Guid MediaSplitscreenValue_OnlyTarget = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D11" );
		public static readonly Guid MediaSplitscreenValue_TopToBottom = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D12" );
		public static readonly Guid MediaSplitscreenValue_LeftToRight = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D13" );
		public static readonly Guid MediaSplitscreenValue_LeftPart = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D14" );
		public static readonly Guid MediaSplitscreenValue_RightPart = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D15" );
		public static readonly Guid MediaSplitscreenValue_TopPart = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D16" );
		public static readonly Guid MediaSplitscreenValue_BottomPart = new Guid( "8A3F6C21-0D4E-4B7A-9C15-2E6F1A7B3D17" );
	}
}
