using System.Collections.Generic;
using melveLia.MedullaClr.MediaClr;
using melveLia.pProject;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The stabilisation project: one <see cref="MercalliUnit"/> per bin clip.
	/// </summary>
	public class MercalliProject : Project
	{
		/// <summary>
		/// The units, keyed by the clip itself, since a bin may hold one file twice.
		/// </summary>
		internal readonly Dictionary<MediaClip, MercalliUnit> Units = new Dictionary<MediaClip, MercalliUnit>();
	}
}
