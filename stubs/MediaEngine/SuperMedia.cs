// Stand-in for the native media engine: opens still images, image-folder sequences and Motion-JPEG AVI files.
using System;
using System.IO;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// An opened media of the stand-in engine. Its frames are decoded on the thread that asks for
	/// them; the playback threads use decoders of their own.
	/// </summary>
	public class SuperMedia : ISuperMedia
	{
		private FrameSource mSource;
		private readonly FrameDecoder mDecoder;

		private SuperMedia( string path, FrameSource source )
		{
			Path = path;
			mSource = source;
			mDecoder = new FrameDecoder( source );
			VideoStreamInf = source.CreateStreamInfo();
		}

		/// <summary>
		/// Opens a still image (bmp, gif, jpeg, jpg, png, tif, tiff), a folder of such images as a
		/// sequence, or a Motion-JPEG AVI file (known by its RIFF header, whatever its name).
		/// Returns null for anything else and for content that cannot be read.
		/// </summary>
		public static ISuperMedia FromPath( string path )
		{
			if ( String.IsNullOrEmpty( path ) )
				return null;
			try
			{
				FrameSource source = null;
				if ( Directory.Exists( path ) )
					source = ImageFileSource.FromFolder( path );
				else if ( File.Exists( path ) )
				{
					if ( MotionJpegAviReader.IsAvi( path ) )
						source = MotionJpegAviReader.Open( path );
					else if ( ImageFileSource.IsImageFile( path ) )
						source = ImageFileSource.FromFile( path );
				}
				return ( source == null ) ? null : new SuperMedia( path, source );
			}
			catch ( Exception )
			{
				return null;
			}
		}

		public string Path { get; private set; }

		public VideoStreamInfo VideoStreamInf { get; private set; }

		public object Media
		{
			get { return mSource; }
		}

		public ISuperVidFrame GetDisplayVideoFrame( decimal seconds )
		{
			if ( mSource == null )
				return null;
			System.Drawing.Bitmap bitmap = mDecoder.CreateFrameBitmap( seconds );
			return ( bitmap == null ) ? null : new SuperVidFrame( bitmap, new Rational( 1, 1 ) );
		}

		public void Close()
		{
			mSource = null;
			mDecoder.Dispose();
		}
	}
}
