using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// One media file (or image-sequence folder) in a bin, with its selection, status, cut points
	/// and stream facts. Each change event is raised after the new value is stored, and only when
	/// the value really changed; the sender is the clip.
	/// </summary>
	public class MediaClip
	{
		/// <summary>
		/// How far opening the clip's media got.
		/// </summary>
		public enum StatusType
		{
			/// <summary>Not opened yet.</summary>
			Unknown,
			/// <summary>Being opened.</summary>
			Pending,
			/// <summary>Opened.</summary>
			Ready,
			/// <summary>The path does not exist.</summary>
			Offline,
			/// <summary>The path could not be decoded.</summary>
			Error
		}

		private string mFileName;
		private bool mSelected;
		private StatusType mStatus = StatusType.Unknown;
		private TimeCode mCutInTimeCode = TimeCode.Disabled;
		private TimeCode mCutOutTimeCode = TimeCode.Disabled;
		private VideoStreamInfo mVideoStreamInf;

		public event EventHandler FileNameChanged;
		public event EventHandler SelectedChanged;
		public event EventHandler StatusChanged;
		public event EventHandler TimeRangeChanged;
		public event EventHandler VideoStreamChanged;

		public MediaClip( string fileName )
		{
			mFileName = fileName;
			GID = Guid.NewGuid();
		}

		/// <summary>
		/// The path exactly as given; it may name a folder of images.
		/// </summary>
		public string FileName
		{
			get { return mFileName; }
			set
			{
				if ( mFileName != value )
				{
					mFileName = value;
					Raise( FileNameChanged );
				}
			}
		}

		/// <summary>
		/// The clip's own id, made new for every clip.
		/// </summary>
		public Guid GID { get; private set; }

		public bool Selected
		{
			get { return mSelected; }
			set
			{
				if ( mSelected != value )
				{
					mSelected = value;
					Raise( SelectedChanged );
				}
			}
		}

		public StatusType Status
		{
			get { return mStatus; }
			set
			{
				if ( mStatus != value )
				{
					mStatus = value;
					Raise( StatusChanged );
				}
			}
		}

		/// <summary>
		/// The first frame of the used range, or <see cref="TimeCode.Disabled"/> for the media start.
		/// </summary>
		public TimeCode CutInTimeCode
		{
			get { return mCutInTimeCode; }
		}

		/// <summary>
		/// The end of the used range, or <see cref="TimeCode.Disabled"/> for the media end.
		/// </summary>
		public TimeCode CutOutTimeCode
		{
			get { return mCutOutTimeCode; }
		}

		/// <summary>
		/// Stores both cut points and raises <see cref="TimeRangeChanged"/> once when either differs.
		/// </summary>
		public void SetCutInOut( TimeCode cutIn, TimeCode cutOut )
		{
			if ( mCutInTimeCode != cutIn || mCutOutTimeCode != cutOut )
			{
				mCutInTimeCode = cutIn;
				mCutOutTimeCode = cutOut;
				Raise( TimeRangeChanged );
			}
		}

		/// <summary>
		/// The facts of the video stream; null while not known.
		/// </summary>
		public VideoStreamInfo VideoStreamInf
		{
			get { return mVideoStreamInf; }
			set
			{
				if ( !ReferenceEquals( mVideoStreamInf, value ) )
				{
					mVideoStreamInf = value;
					Raise( VideoStreamChanged );
				}
			}
		}

		private void Raise( EventHandler handler )
		{
			if ( handler != null )
				handler( this, EventArgs.Empty );
		}
	}
}
