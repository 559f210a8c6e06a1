namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// How a <see cref="MediaBinListViewControl"/> colours its rows.
	/// </summary>
	public enum MediaBinListViewStyle
	{
		/// <summary>Plain rows.</summary>
		Standard,
		/// <summary>Source clips that still need a transcode show in <c>ExportTextColor</c>.</summary>
		TranscodeSource,
		/// <summary>Target clips whose source needs a new transcode show in <c>GrayTextColor</c>.</summary>
		TranscodeTarget
	}
}
