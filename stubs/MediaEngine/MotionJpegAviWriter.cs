// Stand-in for the native media engine: writes Motion-JPEG AVI files, JPEG-coded through System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Writes frames as a Motion-JPEG AVI file (one video stream, an <c>idx1</c> index). Sizes and
	/// counts are patched on <see cref="Close"/>, so a file closed after any number of frames is
	/// valid.
	/// </summary>
	public class MotionJpegAviWriter : IDisposable
	{
		private const int AVIF_HASINDEX = 0x10;
		private const int AVIIF_KEYFRAME = 0x10;

		private readonly Size mFrameSize;
		private readonly ImageCodecInfo mCodec;
		private readonly EncoderParameters mParameters;
		private FileStream mStream;
		private BinaryWriter mWriter;
		private readonly List<long> mOffsets = new List<long>();
		private readonly List<int> mSizes = new List<int>();
		private long mTotalFramesPos, mLengthPos, mMoviSizePos;

		/// <summary>
		/// Creates or overwrites the file. <paramref name="quality"/> is the JPEG quality, 1..100.
		/// </summary>
		public MotionJpegAviWriter( string path, Size frameSize, Rational frameRate, int quality )
		{
			mFrameSize = frameSize;
			foreach ( ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders() )
			{
				if ( codec.FormatID == ImageFormat.Jpeg.Guid )
					mCodec = codec;
			}
			mParameters = new EncoderParameters( 1 );
			mParameters.Param[ 0 ] = new EncoderParameter( System.Drawing.Imaging.Encoder.Quality, (long)quality );
			mStream = new FileStream( path, FileMode.Create, FileAccess.Write );
			mWriter = new BinaryWriter( mStream );
			WriteHeaders( frameRate );
		}

		private void WriteHeaders( Rational frameRate )
		{
			BinaryWriter w = mWriter;
			w.Write( FourCC( "RIFF" ) ); w.Write( 0 ); w.Write( FourCC( "AVI " ) );
			w.Write( FourCC( "LIST" ) ); w.Write( 192 ); w.Write( FourCC( "hdrl" ) );
			w.Write( FourCC( "avih" ) ); w.Write( 56 );
			w.Write( (int)Math.Round( 1000000m * frameRate.Den / frameRate.Num, MidpointRounding.AwayFromZero ) );
			w.Write( 0 ); w.Write( 0 ); w.Write( AVIF_HASINDEX );
			mTotalFramesPos = mStream.Position;
			w.Write( 0 ); w.Write( 0 ); w.Write( 1 ); w.Write( 0 );
			w.Write( mFrameSize.Width ); w.Write( mFrameSize.Height );
			w.Write( new byte[ 16 ] );
			w.Write( FourCC( "LIST" ) ); w.Write( 116 ); w.Write( FourCC( "strl" ) );
			w.Write( FourCC( "strh" ) ); w.Write( 56 );
			w.Write( FourCC( "vids" ) ); w.Write( FourCC( "MJPG" ) );
			w.Write( 0 ); w.Write( 0 ); w.Write( 0 );
			w.Write( (int)frameRate.Den ); w.Write( (int)frameRate.Num ); w.Write( 0 );
			mLengthPos = mStream.Position;
			w.Write( 0 ); w.Write( 0 ); w.Write( -1 ); w.Write( 0 );
			w.Write( (short)0 ); w.Write( (short)0 ); w.Write( (short)mFrameSize.Width ); w.Write( (short)mFrameSize.Height );
			w.Write( FourCC( "strf" ) ); w.Write( 40 );
			w.Write( 40 ); w.Write( mFrameSize.Width ); w.Write( mFrameSize.Height );
			w.Write( (short)1 ); w.Write( (short)24 ); w.Write( FourCC( "MJPG" ) );
			w.Write( mFrameSize.Width * mFrameSize.Height * 3 );
			w.Write( new byte[ 16 ] );
			w.Write( FourCC( "LIST" ) );
			mMoviSizePos = mStream.Position;
			w.Write( 0 ); w.Write( FourCC( "movi" ) );
		}

		/// <summary>
		/// JPEG-codes a frame and appends it; a bitmap of another size is drawn scaled to the
		/// frame size.
		/// </summary>
		public void WriteFrame( Bitmap frame )
		{
			byte[] data;
			using ( MemoryStream jpeg = new MemoryStream() )
			{
				if ( frame.Size == mFrameSize )
					frame.Save( jpeg, mCodec, mParameters );
				else
				{
					using ( Bitmap scaled = FrameSource.ToBitmap( frame, mFrameSize ) )
						scaled.Save( jpeg, mCodec, mParameters );
				}
				data = jpeg.ToArray();
			}
			long padded = data.Length + ( data.Length & 1 );
			long riffSize = mStream.Position + 8 + padded + 8 + 16L * ( mOffsets.Count + 1 ) - 8;
			if ( riffSize > int.MaxValue )
				throw new IOException( "The AVI file would pass 2 GB." );
			mOffsets.Add( mStream.Position - ( mMoviSizePos + 4 ) );
			mSizes.Add( data.Length );
			mWriter.Write( FourCC( "00dc" ) );
			mWriter.Write( data.Length );
			mWriter.Write( data );
			if ( padded != data.Length )
				mWriter.Write( (byte)0 );
		}

		/// <summary>
		/// Writes the index, patches sizes and counts and closes the file. Calling it again does
		/// nothing.
		/// </summary>
		public void Close()
		{
			if ( mStream == null )
				return;
			BinaryWriter w = mWriter;
			long indexPos = mStream.Position;
			w.Write( FourCC( "idx1" ) ); w.Write( 16 * mOffsets.Count );
			for ( int i = 0; i < mOffsets.Count; i++ )
			{
				w.Write( FourCC( "00dc" ) ); w.Write( AVIIF_KEYFRAME ); w.Write( (int)mOffsets[ i ] ); w.Write( mSizes[ i ] );
			}
			long end = mStream.Position;
			Patch( 4, end - 8 );
			Patch( mMoviSizePos, indexPos - mMoviSizePos - 4 );
			Patch( mTotalFramesPos, mOffsets.Count );
			Patch( mLengthPos, mOffsets.Count );
			w.Close();
			mStream = null;
			mWriter = null;
		}

		public void Dispose()
		{
			Close();
		}

		private void Patch( long position, long value )
		{
			mStream.Position = position;
			mWriter.Write( (int)value );
		}

		private static byte[] FourCC( string id )
		{
			return Encoding.ASCII.GetBytes( id );
		}
	}
}
