using System;
using System.ComponentModel;
using melveLia.pApplication;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The product-activation service: identifies the product to the activation server and hands
	/// it the user's key or offline codes. No activation is ever stored.
	/// </summary>
	public class PAV2ServiceComponentClr : Component, ISupportInitialize
	{
		private ApplicationServiceComponent mApplicationService;

		/// <summary>
		/// Creates the component without a container.
		/// </summary>
		public PAV2ServiceComponentClr()
		{
		}

		/// <summary>
		/// Creates the component and adds it to the container, as the designer does.
		/// </summary>
		public PAV2ServiceComponentClr( IContainer container )
		{
			container.Add( this );
		}

		/// <summary>
		/// The application hub; the service registers itself there for the unlock dialog.
		/// </summary>
		public ApplicationServiceComponent ApplicationService
		{
			get { return mApplicationService; }
			set
			{
				mApplicationService = value;
				if ( value != null )
					value.ActivationService = this;
			}
		}

		/// <summary>
		/// Whether an activation may be given back.
		/// </summary>
		public bool Deactivateable { get; set; }

		/// <summary>
		/// Id of the key scheme.
		/// </summary>
		public int IvKeyID { get; set; }

		/// <summary>
		/// Id of the product at the activation server.
		/// </summary>
		public int ProductID { get; set; }

		/// <summary>
		/// Name of the product at the activation server.
		/// </summary>
		public string ProductName { get; set; }

		/// <summary>
		/// Product version times 1000 (4.0 is 4000).
		/// </summary>
		public int ProductVersion1000 { get; set; }

		/// <summary>
		/// Registry key of the product's licence data.
		/// </summary>
		public string RegistryPath { get; set; }

		/// <summary>
		/// The code the user hands to the maker to obtain an offline answer code: the product and
		/// this machine.
		/// </summary>
		internal string OfflineRequestCode
		{
			get
			{
				uint machine = (uint)( Environment.MachineName + "/" + IvKeyID ).GetHashCode();
				return String.Format( "{0:D2}{1:D4}-{2:X4}-{3:X4}", ProductID, ProductVersion1000, machine >> 16, machine & 0xFFFF );
			}
		}

		/// <summary>
		/// Sends a key to the activation server; the answer is for the user.
		/// </summary>
		internal bool Activate( string key, out string answer )
		{
			return PaActivationServer.Activate( ProductName, ProductID, ProductVersion1000, key, out answer );
		}

		/// <summary>
		/// Sends the request code and the user's answer code to the activation server.
		/// </summary>
		internal bool ActivateOffline( string answerCode, out string answer )
		{
			return PaActivationServer.ActivateOffline( OfflineRequestCode, answerCode, out answer );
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
