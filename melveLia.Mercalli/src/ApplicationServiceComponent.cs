using System.ComponentModel;
using melveLia.MedullaClr;

namespace melveLia.pApplication
{
	/// <summary>
	/// The application's hub that the about and unlock dialogs ask for the licence service.
	/// </summary>
	public class ApplicationServiceComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public ApplicationServiceComponent()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public ApplicationServiceComponent( IContainer container )
		{
			container.Add( this );
		}

		/// <summary>
		/// The licence service that registered itself here; null until one has.
		/// </summary>
		internal PAV2ServiceComponentClr ActivationService { get; set; }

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
