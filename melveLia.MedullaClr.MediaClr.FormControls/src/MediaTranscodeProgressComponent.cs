using System;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// Shows a progress window from the <c>BeginTranscoding</c> to the <c>EndTranscoding</c> of its service:
	/// the window a <see cref="CreateProgressForm"/> handler supplies, else a <see cref="FormTranscodeProgress"/>.
	/// The run pumps messages, so <see cref="ParentForm"/> is disabled while the window is up; its Cancel
	/// stops the service.
	/// </summary>
	[ToolboxItem (true)]
	public class MediaTranscodeProgressComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// Lets a handler hand in its own progress window.
		/// </summary>
		public class CreateProgressFormEventArgs : EventArgs
		{
			public IMediaTranscodeProgressForm ProgressForm { get; set; }
		}

		public MediaTranscodeProgressComponent () : base ()
		{
		}

		public MediaTranscodeProgressComponent (IContainer container) : this ()
		{
			container.Add (this);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				CloseProgressForm ();
				MediaTranscodeService = null;
			}

			base.Dispose (disposing);
		}

		public void BeginInit ()
		{
		}

		public void EndInit ()
		{
		}

		public event EventHandler<CreateProgressFormEventArgs> CreateProgressForm;

		[DefaultValue (typeof (MediaTranscodeServiceComponent), "null")]
		[Category ("Linking")]
		public MediaTranscodeServiceComponent MediaTranscodeService
		{
			get
			{
				return mMediaTranscodeService;
			}
			set
			{
				if (mMediaTranscodeService != value)
				{
					if (mMediaTranscodeService != null)
					{
						mMediaTranscodeService.BeginTranscoding -= new EventHandler (mMediaTranscodeService_BeginTranscoding);
						mMediaTranscodeService.EndTranscoding -= new EventHandler (mMediaTranscodeService_EndTranscoding);
					}

					mMediaTranscodeService = value;

					if (mMediaTranscodeService != null)
					{
						mMediaTranscodeService.BeginTranscoding += new EventHandler (mMediaTranscodeService_BeginTranscoding);
						mMediaTranscodeService.EndTranscoding += new EventHandler (mMediaTranscodeService_EndTranscoding);
					}
				}
			}
		}

		MediaTranscodeServiceComponent mMediaTranscodeService;

		/// <summary>
		/// Owner of the progress window; disabled while it is up.
		/// </summary>
		[DefaultValue (typeof (Form), "null")]
		[Category ("Linking")]
		public Form ParentForm { get; set; }

		IMediaTranscodeProgressForm mProgressForm;

		/// <summary>
		/// The form this component disabled, enabled again when the window closes.
		/// </summary>
		Form mDisabledForm;

		void mMediaTranscodeService_BeginTranscoding (object sender, EventArgs e)
		{
			CloseProgressForm ();

			CreateProgressFormEventArgs args = new CreateProgressFormEventArgs ();
			if (CreateProgressForm != null)
			{
				CreateProgressForm (this, args);
			}

			mProgressForm = args.ProgressForm ?? new FormTranscodeProgress ();
			mProgressForm.MediaTranscodeService = MediaTranscodeService;
			mProgressForm.Show (ParentForm);

			if (ParentForm != null && ParentForm.Enabled)
			{
				mDisabledForm = ParentForm;
				mDisabledForm.Enabled = false;
			}
		}

		void mMediaTranscodeService_EndTranscoding (object sender, EventArgs e)
		{
			CloseProgressForm ();
		}

		/// <summary>
		/// The service is no longer processing here, so the window accepts the close.
		/// </summary>
		void CloseProgressForm ()
		{
			if (mDisabledForm != null)
			{
				mDisabledForm.Enabled = true;
				mDisabledForm = null;
			}

			if (mProgressForm != null)
			{
				IMediaTranscodeProgressForm form = mProgressForm;
				mProgressForm = null;
				form.Close ();

				IDisposable disposable = form as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose ();
				}
			}
		}
	}
}
