using System;
using melveLia.MedullaClr.MediaClr;
using melveLia.pVideoDeshake;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The stabilisation of one clip: its settings, camera profile, rolling-shutter mode and analysis.
	/// </summary>
	public class MercalliUnit
	{
		DeshakeAnalysis mAnalysis;
		DeshakeCorrection mCorrection;

		internal MercalliUnit( MediaClip clip, DeshakeSettings settings, Guid profile, Guid rollingShutterMode )
		{
			Clip = clip;
			Settings = settings;
			Profile = profile;
			RollingShutterMode = rollingShutterMode;
			Settings.CorrectRollingShutter = rollingShutterMode == MercalliParam.RollingShutter_RS;
		}

		/// <summary>
		/// The clip.
		/// </summary>
		public MediaClip Clip { get; private set; }

		/// <summary>
		/// The settings; change them through the service, which re-solves the correction.
		/// </summary>
		public DeshakeSettings Settings { get; internal set; }

		/// <summary>
		/// The camera profile the settings started from.
		/// </summary>
		public Guid Profile { get; internal set; }

		/// <summary>
		/// <see cref="MercalliParam.RollingShutter_RS"/> or <see cref="MercalliParam.RollingShutter_Off"/>.
		/// </summary>
		public Guid RollingShutterMode { get; internal set; }

		/// <summary>
		/// The measured motion; null while the clip was never analysed.
		/// </summary>
		public DeshakeAnalysis Analysis
		{
			get
			{
				return mAnalysis;
			}

			internal set
			{
				mAnalysis = value;
				mCorrection = null;
			}
		}

		/// <summary>
		/// The correction the settings make of the analysis, solved when first asked for; null without analysis.
		/// </summary>
		public DeshakeCorrection Correction
		{
			get
			{
				if ( mCorrection == null && mAnalysis != null )
					mCorrection = DeshakeCorrection.Solve( mAnalysis, Settings );
				return mCorrection;
			}
		}

		/// <summary>
		/// True once the correction is solved, or when there is nothing to solve.
		/// </summary>
		internal bool CorrectionSolved
		{
			get
			{
				return mCorrection != null || mAnalysis == null;
			}
		}

		/// <summary>
		/// How long the last analysis took.
		/// </summary>
		public TimeSpan AnalyzeTime { get; internal set; }

		/// <summary>
		/// The video stream the analysis was made on.
		/// </summary>
		internal VideoStreamInfo StreamInfo;

		/// <summary>
		/// An analysis of the clip runs; <see cref="AnalyzingProgress"/> is its part done, 0..1.
		/// </summary>
		internal bool Analyzing;
		internal double AnalyzingProgress;

		/// <summary>
		/// The project service told of each change, which tells the media service.
		/// </summary>
		internal MercalliProjectServiceComponent Owner;

		/// <summary>
		/// Drops the solved correction after a settings change.
		/// </summary>
		internal void SettingsModified()
		{
			mCorrection = null;
		}

		/// <summary>
		/// Tells the services that the unit's analysis state changed.
		/// </summary>
		internal void Notify()
		{
			if ( Owner != null )
				Owner.OnUnitChanged( this );
		}

		/// <summary>
		/// The frames of the clip's cut range, <paramref name="first"/> up to <paramref name="end"/> (exclusive);
		/// the whole stream where no cut point is set.
		/// </summary>
		internal static void FrameRange( MediaClip clip, VideoStreamInfo info, out int first, out int end )
		{
			first = ( clip.CutInTimeCode == TimeCode.Disabled ) ? 0 : FrameOf( clip.CutInTimeCode.Time, info.FrameRate );
			int total = (int)info.Duration.FrameNumber;
			end = ( clip.CutOutTimeCode == TimeCode.Disabled ) ? total : FrameOf( clip.CutOutTimeCode.Time, info.FrameRate );
			first = Math.Max( 0, Math.Min( first, total ) );
			end = Math.Max( first, Math.Min( end, total ) );
		}

		/// <summary>
		/// The frame nearest to a time.
		/// </summary>
		internal static int FrameOf( decimal seconds, Rational rate )
		{
			return (int)Math.Round( seconds * rate.Num / rate.Den );
		}

		/// <summary>
		/// The start time of a frame.
		/// </summary>
		internal static decimal TimeOf( int frame, Rational rate )
		{
			return (decimal)frame * rate.Den / rate.Num;
		}
	}
}
