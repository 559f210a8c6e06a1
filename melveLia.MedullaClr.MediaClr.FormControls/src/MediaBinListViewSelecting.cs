namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// Whether a <see cref="MediaBinListViewControl"/> shows check boxes bound to each clip's <c>Selected</c>.
	/// </summary>
	public enum MediaBinListViewSelecting
	{
		None,
		Checkbox
	}
}
