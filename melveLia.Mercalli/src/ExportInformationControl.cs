using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// What an export start would do, in rows of name and value: target folder, one file per clip or one
	/// combined file, quality, container and how many of the source bin's clips need an export. Read twice a
	/// second (the quality has no change event); disabled while no clip needs an export.
	/// </summary>
	public class ExportInformationControl : Control, ISupportInitialize
	{
		private readonly Timer mTimer = new Timer();
		private string[] mRows = new string[0];

		public ExportInformationControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
					 ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Enabled = false;
			mTimer.Interval = 500;
			mTimer.Tick += delegate { UpdateRows(); };
		}

		void ISupportInitialize.BeginInit()
		{
			mTimer.Stop();
		}

		void ISupportInitialize.EndInit()
		{
			UpdateRows();
			mTimer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mTimer.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The export bin, whose source bin holds the clips.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
		public MediaExportBinServiceComponent MediaExportBinService { get; set; }

		/// <summary>
		/// The export service whose settings are shown.
		/// </summary>
		[Category("Linking"), DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
		public MediaTranscodeServiceComponent MediaTranscodeService { get; set; }

		/// <summary>
		/// Reads the rows again; redraws and lays out when they changed.
		/// </summary>
		private void UpdateRows()
		{
			MediaTranscodeServiceComponent s = MediaTranscodeService;
			string[] rows = { "Export:", "none" };
			if (s != null)
			{
				MediaBinComponent bin = (MediaExportBinService != null) ? MediaExportBinService.SourceMediaBin : null;
				int clips = (bin != null && bin.BinClips != null) ? bin.BinClips.Count : s.TranscodeRequiredClipCount;
				string folder = (s.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.IntoSingleDirectory) ? s.TargetDirectoryPath :
								(s.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.Temp) ? "temporary folder" : "beside each source";
				rows = new[] { "Target:", folder, "Files:", s.CreateSingleFiles ? "one per clip" : "all clips in one file",
							   "Quality:", s.Profile.ToString(), "Container:", s.VideoContainerFormat,
							   "To export:", String.Format("{0} of {1} clips", s.TranscodeRequiredClipCount, clips) };
			}
			Enabled = s != null && s.TranscodeRequiredClipCount > 0;
			if (String.Join("\n", rows) != String.Join("\n", mRows))
			{
				mRows = rows;
				Invalidate();
				if (AutoSize && Parent != null)
					Parent.PerformLayout();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return InformationControl.DrawRows(this, mRows, null);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			InformationControl.DrawRows(this, mRows, e.Graphics);
		}
	}
}
