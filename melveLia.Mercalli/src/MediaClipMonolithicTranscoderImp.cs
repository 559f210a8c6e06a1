using System;
using System.Drawing;
using System.IO;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Writes the combined file of a transcoding run as one Motion-JPEG AVI: the first frame fixes its frame
	/// size (the encode settings' one, else the first clip's) and frame rate; later clips are scaled to it.
	/// </summary>
	public class MediaClipMonolithicTranscoderImp : MediaClipMonolithicTranscoder
	{
		readonly string mFileName;
		readonly MediaTranscodeSettings mSettings;
		MotionJpegAviWriter mWriter;

		MediaClipMonolithicTranscoderImp( string fileName, MediaTranscodeSettings settings )
		{
			mFileName = fileName;
			mSettings = settings;
		}

		/// <summary>
		/// The writer of the combined file that the event names.
		/// </summary>
		public static MediaClipMonolithicTranscoder From( MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs e )
		{
			return new MediaClipMonolithicTranscoderImp( e.TargetFileName, e.Settings );
		}

		/// <summary>
		/// Appends a frame, creating the file at the first one.
		/// </summary>
		internal void Append( Bitmap frame, Rational frameRate )
		{
			if ( mWriter == null )
				mWriter = new MotionJpegAviWriter( mFileName, mSettings.FrameSize.IsEmpty ? frame.Size : mSettings.FrameSize, frameRate, MercalliClipTranscoder.QualityOf( mSettings.Profile ) );
			mWriter.WriteFrame( frame );
		}

		/// <summary>
		/// Completes the file after the last clip.
		/// </summary>
		public override void Finish()
		{
			Dispose();
		}

		/// <summary>
		/// Closes and deletes the unfinished file.
		/// </summary>
		public override void Abort()
		{
			if ( mWriter != null )
			{
				Dispose();
				File.Delete( mFileName );
			}
		}

		/// <inheritdoc/>
		public override void Dispose()
		{
			if ( mWriter != null )
				mWriter.Close();
			mWriter = null;
		}
	}
}
