namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Which frames of a clip the analysis covers.
	/// </summary>
	public enum MercalliAnalyzeRangeMode
	{
		/// <summary>
		/// The clip's cut-in..cut-out range, the whole clip where no cut point is set; a range that leaves
		/// the analysed frames needs a new analysis.
		/// </summary>
		OnlyLeadingRange
	}
}
