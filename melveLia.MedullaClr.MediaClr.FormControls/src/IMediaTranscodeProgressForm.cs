using System.Windows.Forms;

using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// A window that shows the progress of a transcode service's run, as
	/// <see cref="MediaTranscodeProgressComponent"/> opens and closes it.
	/// </summary>
	public interface IMediaTranscodeProgressForm
	{
		/// <summary>
		/// The service whose status and progress the window follows.
		/// </summary>
		MediaTranscodeServiceComponent MediaTranscodeService { get; set; }

		void Show (Form parentForm);

		void Close ();
	}
}
