namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// A switch that a clip of its own may override.
	/// </summary>
	public enum InheritBool
	{
		/// <summary>
		/// On unless the clip's own setting says otherwise.
		/// </summary>
		InheritTrue,
		/// <summary>
		/// Off unless the clip's own setting says otherwise.
		/// </summary>
		InheritFalse
	}
}
