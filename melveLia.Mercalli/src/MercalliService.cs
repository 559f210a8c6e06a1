namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// Facts of the stabilisation engine.
	/// </summary>
	public static class MercalliService
	{
		/// <summary>
		/// True when the engine computes on the graphics card; the engine uses none, so false.
		/// </summary>
		public static bool GPUAvalable
		{
			get
			{
				return false;
			}
		}
	}
}
