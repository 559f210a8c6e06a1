// Stand-in for the native media engine: a still image or a folder of numbered images as frames.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// One still image, or a folder's images sorted by name as a sequence, at 25 fps. The size is
	/// the first image's; other sizes are drawn scaled to it.
	/// </summary>
	internal class ImageFileSource : FrameSource
	{
		private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

		private readonly string[] mFiles;

		private ImageFileSource( string[] files )
		{
			mFiles = files;
			FrameCount = files.Length;
			FrameRate = new Rational( 25, 1 );
			using ( MemoryStream stream = new MemoryStream( File.ReadAllBytes( files[ 0 ] ) ) )
			using ( Image image = Image.FromStream( stream ) )
			{
				Size = image.Size;
			}
		}

		public static bool IsImageFile( string path )
		{
			return Array.IndexOf( ImageExtensions, Path.GetExtension( path ).ToLowerInvariant() ) >= 0;
		}

		public static ImageFileSource FromFile( string path )
		{
			return new ImageFileSource( new[] { path } );
		}

		/// <summary>
		/// The folder's image files (not its subfolders) in name order; null when it holds none.
		/// </summary>
		public static ImageFileSource FromFolder( string path )
		{
			List<string> files = new List<string>();
			foreach ( string file in Directory.GetFiles( path ) )
			{
				if ( IsImageFile( file ) )
					files.Add( file );
			}
			if ( files.Count == 0 )
				return null;
			files.Sort( CompareNames );
			return new ImageFileSource( files.ToArray() );
		}

		protected override byte[] ReadFrameData( int index )
		{
			return File.ReadAllBytes( mFiles[ index ] );
		}

		/// <summary>
		/// Orders names ignoring case, with runs of digits compared as numbers ("f2" before "f10").
		/// </summary>
		private static int CompareNames( string a, string b )
		{
			int i = 0, j = 0;
			while ( i < a.Length && j < b.Length )
			{
				if ( Char.IsDigit( a[ i ] ) && Char.IsDigit( b[ j ] ) )
				{
					int si = i, sj = j;
					while ( i < a.Length && Char.IsDigit( a[ i ] ) ) i++;
					while ( j < b.Length && Char.IsDigit( b[ j ] ) ) j++;
					string na = a.Substring( si, i - si ).TrimStart( '0' );
					string nb = b.Substring( sj, j - sj ).TrimStart( '0' );
					int c = ( na.Length != nb.Length ) ? na.Length.CompareTo( nb.Length ) : String.CompareOrdinal( na, nb );
					if ( c != 0 )
						return c;
				}
				else
				{
					int c = Char.ToUpperInvariant( a[ i ] ).CompareTo( Char.ToUpperInvariant( b[ j ] ) );
					if ( c != 0 )
						return c;
					i++;
					j++;
				}
			}
			return ( a.Length - i ).CompareTo( b.Length - j );
		}
	}
}
