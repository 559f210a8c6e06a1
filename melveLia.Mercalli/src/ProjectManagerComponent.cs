using System.ComponentModel;

namespace melveLia.pProject
{
	/// <summary>
	/// Holds the project the application works on.
	/// </summary>
	public class ProjectManagerComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public ProjectManagerComponent()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public ProjectManagerComponent( IContainer container )
		{
			container.Add( this );
		}

		/// <summary>
		/// The open project; null until one is opened.
		/// </summary>
		[ Browsable( false ) ]
		public Project CurrentProject { get; private set; }

		/// <summary>
		/// Makes the project the current one.
		/// </summary>
		public void OpenProject( Project project )
		{
			CurrentProject = project;
		}

		/// <inheritdoc/>
		public void BeginInit()
		{
		}

		/// <inheritdoc/>
		public void EndInit()
		{
		}
	}
}
