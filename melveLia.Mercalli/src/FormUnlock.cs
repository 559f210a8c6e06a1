using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace melveLia.pApplication
{
	/// <summary>
	/// The unlock dialog: activation by serial key or by offline request and answer codes, or
	/// going on in tryout mode. Every request goes to the activation server and its answer is shown.
	/// </summary>
	public class FormUnlock : Form
	{
		private readonly PAV2ServiceComponentClr mActivationService;
		private readonly Label mAnswerLabel;

		private FormUnlock( ApplicationServiceComponent applicationService )
		{
			mActivationService = applicationService.ActivationService;
			Text = "Unlock " + FormAbout.AssemblyProduct;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size( 440, 250 );

			Add( this, new Label { Text = FormAbout.AssemblyProduct + " runs in tryout mode: exports and previews carry a watermark. Enter your serial key to unlock it." }, 12, 12, 416, 32 );
			Add( this, new Label { Text = "Serial key:" }, 12, 55, 90, 20 );
			TextBox key = Add( this, new TextBox(), 104, 52, 220, 22 );
			Button activate = Add( this, new Button { Text = "Activate" }, 332, 50, 96, 26 );
			activate.Click += delegate
			{
				string answer;
				mActivationService.Activate( key.Text, out answer );
				mAnswerLabel.Text = answer;
			};

			GroupBox offline = Add( this, new GroupBox { Text = "Offline activation of " + OfflineProductName, Visible = OfflineSupported }, 12, 86, 416, 84 );
			Add( offline, new Label { Text = "Request code:" }, 10, 24, 90, 20 );
			Add( offline, new TextBox { Text = mActivationService.OfflineRequestCode, ReadOnly = true }, 102, 21, 200, 22 );
			Add( offline, new Label { Text = "Answer code:" }, 10, 53, 90, 20 );
			TextBox answerCode = Add( offline, new TextBox(), 102, 50, 200, 22 );
			Button activateOffline = Add( offline, new Button { Text = "Activate" }, 310, 48, 96, 26 );
			activateOffline.Click += delegate
			{
				string answer;
				mActivationService.ActivateOffline( answerCode.Text, out answer );
				mAnswerLabel.Text = answer;
			};

			mAnswerLabel = Add( this, new Label { ForeColor = Color.DarkRed }, 12, 180, 416, 20 );
			Button tryout = Add( this, new Button { Text = "Continue tryout", DialogResult = DialogResult.Cancel }, 308, 212, 120, 26 );
			AcceptButton = activate;
			CancelButton = tryout;
		}

		/// <summary>
		/// The product name shown with the offline activation.
		/// </summary>
		public static string OfflineProductName { get; set; }

		/// <summary>
		/// Whether the dialog offers offline activation.
		/// </summary>
		public static bool OfflineSupported { get; set; }

		/// <summary>
		/// Whether the program is unlocked. The activation server refuses every request and no
		/// activation is stored, so it never is.
		/// </summary>
		public static bool IsUnlocked( ApplicationServiceComponent applicationService )
		{
			return false;
		}

		/// <summary>
		/// Whether the unlock dialog must be shown: while the program is not unlocked.
		/// </summary>
		public static bool ShowDialogNeeded( ApplicationServiceComponent applicationService )
		{
			return !IsUnlocked( applicationService );
		}

		/// <summary>
		/// Shows the unlock dialog modally when <see cref="ShowDialogNeeded"/> says so.
		/// </summary>
		public static void AutoShowModalDialog( IWin32Window owner, ApplicationServiceComponent applicationService )
		{
			if ( !ShowDialogNeeded( applicationService ) )
				return;
			using ( FormUnlock form = new FormUnlock( applicationService ) )
			{
				form.ShowDialog( owner );
			}
		}

		/// <summary>
		/// Places a control in its parent and returns it.
		/// </summary>
		internal static T Add<T>( Control parent, T control, int left, int top, int width, int height ) where T : Control
		{
			control.Bounds = new Rectangle( left, top, width, height );
			parent.Controls.Add( control );
			return control;
		}
	}
}
