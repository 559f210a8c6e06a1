using System;
using System.Diagnostics;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Analyses the source clip's range on a media instance of its own, one frame per <see cref="MoveNext"/>,
	/// and stores the analysis in the clip's unit at <see cref="Finish"/>.
	/// </summary>
	public class MercalliClipTranscoderAnalyzeAction : MediaClipTranscoderExtraAction
	{
		readonly MercalliUnit mUnit;
		readonly Stopwatch mWatch = new Stopwatch();
		ISuperMedia mMedia;
		DeshakeAnalyzer mAnalyzer;
		Rational mRate;
		int mFirst, mEnd, mFrame;

		/// <summary>
		/// Creates the action.
		/// </summary>
		/// <param name="identity">The clip's unit (<see cref="MercalliProjectServiceComponent.MercalliUnitFor"/>).</param>
		/// <param name="mode">The frames analysed.</param>
		public MercalliClipTranscoderAnalyzeAction( MediaClip sourceClip, MediaClip targetClip, object identity, MercalliAnalyzeRangeMode mode )
			: base( sourceClip, targetClip )
		{
			mUnit = identity as MercalliUnit;
		}

		/// <summary>
		/// False while a worker thread runs the action: the unit is then told of the progress on the UI thread.
		/// </summary>
		internal bool NotifyProgress = true;

		/// <inheritdoc/>
		public override String Text
		{
			get
			{
				return "Analysis";
			}
		}

		/// <summary>
		/// Seconds of the analysed range.
		/// </summary>
		public override float Duration
		{
			get
			{
				return ( mAnalyzer == null ) ? base.Duration : (float)( ( mEnd - mFirst ) / mRate.RateDouble );
			}
		}

		/// <summary>
		/// Seconds analysed.
		/// </summary>
		public override float Progress
		{
			get
			{
				return ( mAnalyzer == null ) ? 0f : (float)( ( mFrame - mFirst ) / mRate.RateDouble );
			}
		}

		/// <summary>
		/// Opens the source and marks the unit as analysing; a source that cannot be read gives no frames.
		/// </summary>
		public override void Begin()
		{
			mWatch.Start();
			mMedia = SuperMedia.FromPath( SourceClip.FileName );
			if ( mMedia != null && mMedia.VideoStreamInf != null )
			{
				VideoStreamInfo info = mMedia.VideoStreamInf;
				mRate = info.FrameRate;
				MercalliUnit.FrameRange( SourceClip, info, out mFirst, out mEnd );
				mFrame = mFirst;
				mAnalyzer = new DeshakeAnalyzer( info.Size, mUnit != null && mUnit.RollingShutterMode == MercalliParam.RollingShutter_RS );
			}
			if ( mUnit != null )
			{
				mUnit.Analyzing = true;
				mUnit.AnalyzingProgress = 0;
				mUnit.Notify();
			}
		}

		/// <summary>
		/// Analyses the next frame; false when the range is done or a frame cannot be read.
		/// </summary>
		public override Boolean MoveNext()
		{
			if ( mAnalyzer == null || mFrame >= mEnd )
				return false;
			ISuperVidFrame frame = mMedia.GetDisplayVideoFrame( MercalliUnit.TimeOf( mFrame, mRate ) );
			if ( frame == null )
				return false;
			using ( Bitmap bitmap = frame.CreateBitmap( MedullaMedia.DeinterlaceModeType.BothFields ) )
				mAnalyzer.AddFrame( bitmap );
			frame.Close();
			mFrame++;
			if ( mUnit != null )
			{
				mUnit.AnalyzingProgress = ( mFrame - mFirst ) / (double)( mEnd - mFirst );
				if ( NotifyProgress )
					mUnit.Notify();
			}
			return true;
		}

		/// <summary>
		/// Stores the analysis of the frames read in the unit.
		/// </summary>
		public override void Finish()
		{
			if ( mUnit != null && mAnalyzer != null && mFrame > mFirst )
			{
				mUnit.StreamInfo = mMedia.VideoStreamInf;
				mUnit.Analysis = mAnalyzer.Finish( mFirst, mRate.RateDouble );
				mUnit.AnalyzeTime = mWatch.Elapsed;
			}
			End();
		}

		/// <summary>
		/// Ends without storing anything; the unit keeps its earlier analysis.
		/// </summary>
		public override void Abort()
		{
			End();
		}

		/// <inheritdoc/>
		public override void Dispose()
		{
			if ( mMedia != null )
				mMedia.Close();
			mMedia = null;
		}

		void End()
		{
			Dispose();
			if ( mUnit != null && mUnit.Analyzing )
			{
				mUnit.Analyzing = false;
				mUnit.Notify();
			}
		}
	}
}
