namespace melveLia.pProject
{
	/// <summary>
	/// A document that the <see cref="ProjectManagerComponent"/> holds open; the application's project
	/// types derive from it.
	/// </summary>
	public class Project
	{
	}
}
