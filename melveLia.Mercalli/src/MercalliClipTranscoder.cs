using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Writes the stabilised frames of the target clip's range as the viewer shows them (split view, rotation,
	/// badges), with the tryout watermark in tryout mode, into a Motion-JPEG AVI file of its own or the
	/// combined file of the run.
	/// </summary>
	public class MercalliClipTranscoder : MediaClipTranscoder
	{
		readonly MediaTranscodeSettings mSettings;
		readonly bool mTryoutMode;
		readonly Image mSourceDeco, mTargetDeco;
		readonly MercalliDisplayAttributes mDisplay;
		readonly MercalliUnit mUnit;
		readonly MediaClipMonolithicTranscoderImp mMonolithic;
		ISuperMedia mMedia;
		MotionJpegAviWriter mWriter;
		Rational mRate;
		int mFirst, mEnd, mFrame;

		/// <summary>
		/// Creates the transcoder.
		/// </summary>
		/// <param name="settings">Quality profile, frame size (empty: the source's) and pixel depth (8: grey).</param>
		/// <param name="tryoutMode">Draw the tryout watermark on every frame.</param>
		/// <param name="sourceDeco">Badge of the source half of split views; may be null.</param>
		/// <param name="targetDeco">Badge of the result half of split views; may be null.</param>
		/// <param name="display">Split view and rotation offset.</param>
		/// <param name="identity">The clip's unit (<see cref="MercalliProjectServiceComponent.MercalliUnitFor"/>).</param>
		/// <param name="monolithic">The combined file's writer, or null for a file of the clip's own.</param>
		public MercalliClipTranscoder( MediaClip sourceClip, MediaClip targetClip, MediaTranscodeSettings settings, bool tryoutMode,
									   Image sourceDeco, Image targetDeco, MercalliDisplayAttributes display, object identity, MediaClipMonolithicTranscoder monolithic )
			: base( sourceClip, targetClip )
		{
			mSettings = settings;
			mTryoutMode = tryoutMode;
			mSourceDeco = sourceDeco;
			mTargetDeco = targetDeco;
			mDisplay = display;
			mUnit = identity as MercalliUnit;
			mMonolithic = monolithic as MediaClipMonolithicTranscoderImp;
		}

		/// <summary>
		/// The JPEG quality of a profile: High 95, Medium 80, Low 50.
		/// </summary>
		internal static int QualityOf( MediaTranscodeProfile profile )
		{
			switch ( profile )
			{
				case MediaTranscodeProfile.High:	return 95;
				case MediaTranscodeProfile.Low:		return 50;
				default:							return 80;
			}
		}

		/// <summary>
		/// Seconds written.
		/// </summary>
		public override float Progress
		{
			get
			{
				return ( mMedia == null ) ? 0f : (float)( ( mFrame - mFirst ) / mRate.RateDouble );
			}
		}

		/// <summary>
		/// Opens the source and, without a combined file, creates the target file.
		/// </summary>
		public override void Begin()
		{
			mMedia = SuperMedia.FromPath( SourceClip.FileName );
			if ( mMedia == null || mMedia.VideoStreamInf == null )
				throw new IOException( "Cannot read " + SourceClip.FileName );
			VideoStreamInfo info = mMedia.VideoStreamInf;
			mRate = info.FrameRate;
			MercalliUnit.FrameRange( TargetClip, info, out mFirst, out mEnd );
			mFrame = mFirst;
			if ( mMonolithic == null )
				mWriter = new MotionJpegAviWriter( TargetClip.FileName, mSettings.FrameSize.IsEmpty ? info.Size : mSettings.FrameSize, mRate, QualityOf( mSettings.Profile ) );
		}

		/// <summary>
		/// Renders and writes the next frame; false when the range is done.
		/// </summary>
		public override Boolean NextFrame()
		{
			if ( mFrame >= mEnd )
				return false;
			ISuperVidFrame frame = mMedia.GetDisplayVideoFrame( MercalliUnit.TimeOf( mFrame, mRate ) );
			if ( frame == null )
				throw new IOException( "Cannot read frame " + mFrame + " of " + SourceClip.FileName );
			using ( Bitmap source = frame.CreateBitmap( MedullaMedia.DeinterlaceModeType.BothFields ) )
			using ( Bitmap view = mDisplay.Render( source, mFrame, mUnit, mSourceDeco, mTargetDeco ) )
			{
				frame.Close();
				if ( mTryoutMode )
					DeshakeRenderer.DrawTryoutMark( view );
				using ( Bitmap written = ( mSettings.PixelDepth == 8 ) ? Grey( view ) : null )
				{
					if ( mMonolithic != null )
						mMonolithic.Append( written ?? view, mRate );
					else
						mWriter.WriteFrame( written ?? view );
				}
			}
			mFrame++;
			return true;
		}

		/// <summary>
		/// The frame in grey.
		/// </summary>
		static Bitmap Grey( Bitmap frame )
		{
			Bitmap grey = new Bitmap( frame.Width, frame.Height, PixelFormat.Format32bppArgb );
			float r = 0.299f, g = 0.587f, b = 0.114f;
			ColorMatrix matrix = new ColorMatrix( new float[][]
			{
				new float[] { r, r, r, 0, 0 }, new float[] { g, g, g, 0, 0 }, new float[] { b, b, b, 0, 0 },
				new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 }
			} );
			using ( ImageAttributes attributes = new ImageAttributes() )
			using ( Graphics graphics = Graphics.FromImage( grey ) )
			{
				attributes.SetColorMatrix( matrix );
				graphics.DrawImage( frame, new Rectangle( Point.Empty, frame.Size ), 0, 0, frame.Width, frame.Height, GraphicsUnit.Pixel, attributes );
			}
			return grey;
		}

		/// <summary>
		/// Completes the target file.
		/// </summary>
		public override void Finish()
		{
			PrvDispose();
		}

		/// <summary>
		/// Closes and deletes the partial target file.
		/// </summary>
		public override void Abort()
		{
			bool own = mWriter != null;
			PrvDispose();
			if ( own )
				File.Delete( TargetClip.FileName );
		}

		/// <inheritdoc/>
		public override void PrvDispose()
		{
			if ( mWriter != null )
				mWriter.Close();
			mWriter = null;
			if ( mMedia != null )
				mMedia.Close();
			mMedia = null;
		}
	}
}
