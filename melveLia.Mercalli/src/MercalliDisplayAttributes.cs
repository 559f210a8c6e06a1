using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// How the viewer shows a clip, kept so that an export renders what the viewer shows: the split-screen
	/// view and the extra rotation of the result.
	/// </summary>
	public class MercalliDisplayAttributes
	{
		/// <summary>
		/// Creates the attributes.
		/// </summary>
		/// <param name="splitscreenMode">One of the <c>MediaParam.MediaSplitscreenValue_*</c> ids.</param>
		/// <param name="zAxisRotationOffset">Rotation of the result about the picture centre, radians, clockwise.</param>
		public MercalliDisplayAttributes( Guid splitscreenMode, float zAxisRotationOffset )
		{
			SplitscreenMode = splitscreenMode;
			ZAxisRotationOffset = zAxisRotationOffset;
		}

		/// <summary>
		/// One of the <c>MediaParam.MediaSplitscreenValue_*</c> ids.
		/// </summary>
		public Guid SplitscreenMode { get; private set; }

		/// <summary>
		/// Rotation of the result about the picture centre, radians, clockwise on screen.
		/// </summary>
		public float ZAxisRotationOffset { get; private set; }

		/// <summary>
		/// The view of one source frame: the result (corrected by the unit, then turned by the rotation offset),
		/// the source, or both in halves. Horizontal and vertical compare show the source's left (top) half and
		/// the result's right (bottom) half; Left, Right, Top and Bottom show that half of the source beside
		/// (above) the same half of the result. A split view carries the badges in the top-left corner of
		/// each half.
		/// </summary>
		/// <returns>A new bitmap of the source's size.</returns>
		internal Bitmap Render( Bitmap source, int frame, MercalliUnit unit, Image sourceDeco, Image targetDeco )
		{
			Guid mode = SplitscreenMode;
			if ( mode == MediaParam.MediaSplitscreenValue_OnlySource )
				return new Bitmap( source );
			int w = source.Width, h = source.Height;
			Bitmap result = ( unit != null && unit.Correction != null ) ? DeshakeRenderer.Render( source, frame, unit.Correction, unit.Settings ) : new Bitmap( source );
			if ( ZAxisRotationOffset != 0 )
			{
				Bitmap turned = new Bitmap( w, h, PixelFormat.Format32bppArgb );
				using ( Graphics g = Graphics.FromImage( turned ) )
				{
					g.Clear( Color.Black );
					g.InterpolationMode = InterpolationMode.Bilinear;
					g.TranslateTransform( w / 2f, h / 2f );
					g.RotateTransform( (float)( ZAxisRotationOffset * 180 / Math.PI ) );
					g.DrawImage( result, -w / 2f, -h / 2f, w, h );
				}
				result.Dispose();
				result = turned;
			}
			if ( mode == MediaParam.MediaSplitscreenValue_OnlyTarget )
				return result;

			bool vertical = mode == MediaParam.MediaSplitscreenValue_TopToBottom || mode == MediaParam.MediaSplitscreenValue_TopPart || mode == MediaParam.MediaSplitscreenValue_BottomPart;
			bool sourceSecond = mode == MediaParam.MediaSplitscreenValue_RightPart || mode == MediaParam.MediaSplitscreenValue_BottomPart;
			bool resultSecond = sourceSecond || mode == MediaParam.MediaSplitscreenValue_LeftToRight || mode == MediaParam.MediaSplitscreenValue_TopToBottom;
			Bitmap view = new Bitmap( w, h, PixelFormat.Format32bppArgb );
			using ( Graphics g = Graphics.FromImage( view ) )
			{
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				Rectangle first = Half( vertical, false, view.Size ), second = Half( vertical, true, view.Size );
				g.DrawImage( source, first, Half( vertical, sourceSecond, view.Size ), GraphicsUnit.Pixel );
				g.DrawImage( result, second, Half( vertical, resultSecond, view.Size ), GraphicsUnit.Pixel );
				DrawDeco( g, sourceDeco, first );
				DrawDeco( g, targetDeco, second );
			}
			result.Dispose();
			return view;
		}

		/// <summary>
		/// The first (left or top) or second half of a picture.
		/// </summary>
		static Rectangle Half( bool vertical, bool second, Size size )
		{
			int n = vertical ? size.Height : size.Width, half = n / 2;
			int start = second ? half : 0, length = second ? n - half : half;
			return vertical ? new Rectangle( 0, start, size.Width, length ) : new Rectangle( start, 0, length, size.Height );
		}

		/// <summary>
		/// Draws a badge in the top-left corner of a half, no larger than a quarter of the half's shorter side.
		/// </summary>
		static void DrawDeco( Graphics g, Image deco, Rectangle half )
		{
			if ( deco == null )
				return;
			float scale = Math.Min( 1f, Math.Min( half.Width, half.Height ) / 4f / Math.Max( deco.Width, deco.Height ) );
			g.DrawImage( deco, half.X, half.Y, deco.Width * scale, deco.Height * scale );
		}
	}
}
