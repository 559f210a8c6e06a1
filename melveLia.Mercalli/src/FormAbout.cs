using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace melveLia.pApplication
{
	/// <summary>
	/// The about dialog: product, version and licence state, with the way to unlock. Its statics
	/// describe the program's main assembly.
	/// </summary>
	public class FormAbout : Form
	{
		private readonly ApplicationServiceComponent mApplicationService;
		private readonly Label mLicenceLabel;

		private FormAbout( ApplicationServiceComponent applicationService )
		{
			mApplicationService = applicationService;
			Text = "About " + AssemblyProduct;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size( 340, 150 );

			Label product = FormUnlock.Add( this, new Label { Text = AssemblyProduct }, 16, 16, 308, 30 );
			product.Font = new Font( Font.FontFamily, 14f, FontStyle.Bold );
			FormUnlock.Add( this, new Label { Text = "Version " + MainAssembly.GetName().Version }, 16, 50, 308, 20 );
			mLicenceLabel = FormUnlock.Add( this, new Label(), 16, 72, 308, 20 );
			ShowLicenceState();

			Button unlock = FormUnlock.Add( this, new Button { Text = "Unlock…" }, 144, 110, 90, 26 );
			unlock.Click += delegate
			{
				FormUnlock.AutoShowModalDialog( this, mApplicationService );
				ShowLicenceState();
			};
			Button ok = FormUnlock.Add( this, new Button { Text = "OK", DialogResult = DialogResult.OK }, 240, 110, 84, 26 );
			AcceptButton = ok;
			CancelButton = ok;
		}

		/// <summary>
		/// The main assembly: the entry assembly, else the one that asks.
		/// </summary>
		public static Assembly MainAssembly
		{
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly(); }
		}

		/// <summary>
		/// The product name of the main assembly; empty when it names none.
		/// </summary>
		public static string AssemblyProduct
		{
			get
			{
				AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute( MainAssembly, typeof( AssemblyProductAttribute ) );
				return product == null ? "" : product.Product;
			}
		}

		/// <summary>
		/// The title of the main assembly; its file name when it names none.
		/// </summary>
		public static string AssemblyTitle
		{
			get
			{
				AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute( MainAssembly, typeof( AssemblyTitleAttribute ) );
				return ( title == null || title.Title.Length == 0 ) ? Path.GetFileNameWithoutExtension( MainAssembly.Location ) : title.Title;
			}
		}

		/// <summary>
		/// Shows the about dialog modally.
		/// </summary>
		public static void ShowModalDialog( IWin32Window owner, ApplicationServiceComponent applicationService )
		{
			using ( FormAbout form = new FormAbout( applicationService ) )
			{
				form.ShowDialog( owner );
			}
		}

		private void ShowLicenceState()
		{
			mLicenceLabel.Text = "Licence: " + ( FormUnlock.IsUnlocked( mApplicationService ) ? "Unlocked" : "Tryout" );
		}
	}
}
