using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The progress window of an export: the media form controls' <see cref="FormTranscodeProgress"/> (file
	/// name of the clip in work, a bar from the total progress, Cancel stops the service), under the name the
	/// application uses.
	/// </summary>
	public class FormTranscode : FormTranscodeProgress
	{
	}
}
