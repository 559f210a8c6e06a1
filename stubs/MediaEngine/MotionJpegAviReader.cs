// Stand-in for the native media engine: reads the frames of a Motion-JPEG AVI file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The frames of a Motion-JPEG AVI file: the <c>00dc</c>/<c>00db</c> chunks of stream 0, found
	/// through <c>idx1</c> or, without an index, by walking <c>movi</c>. The file is opened only
	/// while a frame is read.
	/// </summary>
	internal class MotionJpegAviReader : FrameSource
	{
		private readonly string mPath;
		private readonly List<long> mOffsets = new List<long>();
		private readonly List<int> mSizes = new List<int>();

		private MotionJpegAviReader( string path )
		{
			mPath = path;
		}

		/// <summary>
		/// True when the file starts with a RIFF <c>AVI </c> header.
		/// </summary>
		public static bool IsAvi( string path )
		{
			byte[] head = new byte[ 12 ];
			using ( FileStream stream = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
			{
				if ( stream.Read( head, 0, 12 ) != 12 )
					return false;
			}
			return Encoding.ASCII.GetString( head, 0, 4 ) == "RIFF" && Encoding.ASCII.GetString( head, 8, 4 ) == "AVI ";
		}

		/// <summary>
		/// Reads the headers and the frame index; null when stream 0 is no Motion-JPEG video or
		/// holds no frame.
		/// </summary>
		public static MotionJpegAviReader Open( string path )
		{
			MotionJpegAviReader reader = new MotionJpegAviReader( path );
			using ( FileStream stream = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
			using ( BinaryReader br = new BinaryReader( stream ) )
			{
				if ( !reader.ReadRiff( br ) )
					return null;
			}
			return ( reader.FrameCount > 0 ) ? reader : null;
		}

		private bool ReadRiff( BinaryReader br )
		{
			long end = Math.Min( br.BaseStream.Length, 8 + ReadSize( br, 4 ) );
			br.BaseStream.Position = 12;
			bool video = false;
			long moviStart = -1, moviEnd = -1;
			bool indexed = false;
			while ( br.BaseStream.Position + 8 <= end )
			{
				string id = FourCC( br );
				long size = br.ReadUInt32();
				long data = br.BaseStream.Position;
				if ( id == "LIST" )
				{
					string type = FourCC( br );
					if ( type == "hdrl" )
						video = ReadHeaders( br, data + size );
					else if ( type == "movi" )
					{
						moviStart = data;
						moviEnd = data + size;
					}
				}
				else if ( id == "idx1" && moviStart >= 0 )
				{
					ReadIndex( br, size, moviStart );
					indexed = mOffsets.Count > 0;
				}
				br.BaseStream.Position = data + size + ( size & 1 );
			}
			if ( !video || moviStart < 0 )
				return false;
			if ( !indexed )
				ScanMovi( br, moviStart + 4, Math.Min( moviEnd, end ) );
			FrameCount = mOffsets.Count;
			return true;
		}

		/// <summary>
		/// Reads rate and size from the first stream's <c>strh</c> and <c>strf</c>; true when it
		/// is Motion-JPEG video with a rate.
		/// </summary>
		private bool ReadHeaders( BinaryReader br, long end )
		{
			while ( br.BaseStream.Position + 8 <= end )
			{
				string id = FourCC( br );
				long size = br.ReadUInt32();
				long data = br.BaseStream.Position;
				if ( id == "LIST" && FourCC( br ) == "strl" )
				{
					string type = "", handler = "", compression = "";
					long scale = 0, rate = 0;
					while ( br.BaseStream.Position + 8 <= data + size )
					{
						string sid = FourCC( br );
						long ssize = br.ReadUInt32();
						long sdata = br.BaseStream.Position;
						if ( sid == "strh" )
						{
							type = FourCC( br );
							handler = FourCC( br );
							br.BaseStream.Position = sdata + 20;
							scale = br.ReadUInt32();
							rate = br.ReadUInt32();
						}
						else if ( sid == "strf" )
						{
							br.ReadUInt32();
							int width = br.ReadInt32();
							int height = br.ReadInt32();
							br.BaseStream.Position = sdata + 16;
							compression = FourCC( br );
							Size = new Size( width, Math.Abs( height ) );
						}
						br.BaseStream.Position = sdata + ssize + ( ssize & 1 );
					}
					bool mjpeg = String.Equals( handler, "MJPG", StringComparison.OrdinalIgnoreCase ) ||
					             String.Equals( compression, "MJPG", StringComparison.OrdinalIgnoreCase );
					if ( type != "vids" || !mjpeg || scale == 0 || rate == 0 || Size.Width <= 0 || Size.Height <= 0 )
						return false;
					long gcd = Gcd( rate, scale );
					FrameRate = new Rational( rate / gcd, scale / gcd );
					return true;
				}
				br.BaseStream.Position = data + size + ( size & 1 );
			}
			return false;
		}

		/// <summary>
		/// Takes the stream-0 video entries of <c>idx1</c>. Offsets count from the <c>movi</c>
		/// fourcc, or from the file start in files that write them so.
		/// </summary>
		private void ReadIndex( BinaryReader br, long size, long moviStart )
		{
			long count = size / 16;
			long origin = -1;
			for ( long i = 0; i < count; i++ )
			{
				string id = FourCC( br );
				br.ReadUInt32();
				long offset = br.ReadUInt32();
				int length = (int)br.ReadUInt32();
				if ( origin < 0 )
					origin = ( offset < moviStart ) ? moviStart : 0;
				if ( id == "00dc" || id == "00db" )
					AddFrame( origin + offset + 8, length );
			}
		}

		/// <summary>
		/// Collects the stream-0 video chunks of <c>movi</c>, descending into <c>rec </c> lists.
		/// </summary>
		private void ScanMovi( BinaryReader br, long start, long end )
		{
			br.BaseStream.Position = start;
			while ( br.BaseStream.Position + 8 <= end )
			{
				string id = FourCC( br );
				long size = br.ReadUInt32();
				long data = br.BaseStream.Position;
				if ( id == "LIST" )
				{
					ScanMovi( br, data + 4, data + size );
				}
				else if ( id == "00dc" || id == "00db" )
				{
					AddFrame( data, (int)size );
				}
				br.BaseStream.Position = data + size + ( size & 1 );
			}
		}

		/// <summary>
		/// Adds a frame; an empty chunk repeats the previous frame.
		/// </summary>
		private void AddFrame( long offset, int size )
		{
			if ( size == 0 && mOffsets.Count > 0 )
			{
				offset = mOffsets[ mOffsets.Count - 1 ];
				size = mSizes[ mSizes.Count - 1 ];
			}
			if ( size > 0 )
			{
				mOffsets.Add( offset );
				mSizes.Add( size );
			}
		}

		protected override byte[] ReadFrameData( int index )
		{
			byte[] data = new byte[ mSizes[ index ] ];
			using ( FileStream stream = new FileStream( mPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
			{
				stream.Position = mOffsets[ index ];
				int read = 0;
				while ( read < data.Length )
				{
					int n = stream.Read( data, read, data.Length - read );
					if ( n <= 0 )
						throw new EndOfStreamException();
					read += n;
				}
			}
			return data;
		}

		private static string FourCC( BinaryReader br )
		{
			return Encoding.ASCII.GetString( br.ReadBytes( 4 ) );
		}

		private static long ReadSize( BinaryReader br, long position )
		{
			br.BaseStream.Position = position;
			return br.ReadUInt32();
		}

		private static long Gcd( long a, long b )
		{
			while ( b != 0 )
			{
				long t = a % b;
				a = b;
				b = t;
			}
			return a;
		}
	}
}
