/*
 * Starts the analysis of the given service behind a modal window and waits for it to end. OnShown
 * subscribes to the service's two analysis events and then starts the analysis; progress events
 * move the bar and the text, and the end of the analysis sets the dialog result and closes the
 * window, after which OnFormClosed drops both subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The modal analysis window: once shown it starts the analysis of the caret clip, shows its progress,
	/// and closes itself when the analysis ends (OK) or was cancelled (Cancel).
	/// </summary>
	public class FormAnalyze : Form
	{
		private readonly ProgressBar mProgress = new ProgressBar();
		private readonly Label mText = new Label();
		/// <summary>
		/// Set by Cancel, so that the end of the analysis reports Cancel even when the service no
		/// longer needs one.
		/// </summary>
		private bool mCancelled;

		public FormAnalyze()
		{
			Text = "Analysis";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 100);
			mText.SetBounds(12, 12, 336, 20);
			mText.Text = "Analysing the video...";
			mProgress.SetBounds(12, 36, 336, 20);
			Button cancel = new Button { Text = "Cancel" };
			cancel.SetBounds(273, 66, 75, 24);
			cancel.Click += delegate
			{
				mCancelled = true;
				cancel.Enabled = false;
				if (Service != null)
					Service.CancelAnalyze();
			};
			Controls.AddRange(new Control[] { mText, mProgress, cancel });
		}

		/// <summary>
		/// The service whose caret clip is analysed.
		/// </summary>
		public MercalliMediaServiceComponent Service { get; set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (Service != null)
			{
				Service.AnalyzingProgressChanged += Service_AnalyzingProgressChanged;
				Service.AnalyzingChanged += Service_AnalyzingChanged;
				Service.StartAnalyze();
			}
			// Checked once by hand: with no service, or with an analysis that is not running after
			// the start, the window closes at once instead of waiting for an event.
			Service_AnalyzingChanged(this, EventArgs.Empty);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (Service != null)
			{
				Service.AnalyzingProgressChanged -= Service_AnalyzingProgressChanged;
				Service.AnalyzingChanged -= Service_AnalyzingChanged;
			}
			base.OnFormClosed(e);
		}

		private void Service_AnalyzingProgressChanged(object sender, EventArgs e)
		{
			// The progress is clamped to 0..1 and scaled to the bar's 0..100, e.g. 0.456 gives 46
			// and 1.2 gives 100.
			mProgress.Value = (int)Math.Round(100 * Math.Max(0, Math.Min(1, Service.AnalyzingProgress)));
			mText.Text = String.Format("Analysing the video... {0} %", mProgress.Value);
		}

		private void Service_AnalyzingChanged(object sender, EventArgs e)
		{
			if (Service == null || !Service.Analyzing)
			{
				// OK only when the analysis ran, was not cancelled and is no longer required.
				DialogResult = (Service == null || mCancelled || Service.AnalysisRequired) ? DialogResult.Cancel : DialogResult.OK;
				Close();
			}
		}
	}
}
