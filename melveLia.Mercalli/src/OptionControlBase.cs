using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Base of the option controls: shows settings of <see cref="Service"/> and writes the user's changes back
	/// through its option API. It shows them again on every <c>SettingsChanged</c> (a change made by another
	/// control, a preset or a profile) and on <c>ProcessingEnabledChanged</c>, and is enabled while a clip is loaded.
	/// </summary>
	[ ToolboxItem( false ) ]
	public abstract class OptionControlBase : UserControl, ISupportInitialize
	{
		bool Initialized = true;
		MercalliMediaServiceComponent mService;

		/// <summary>
		/// True while the settings are being shown, so that the inner controls' change events write nothing back.
		/// </summary>
		protected bool Showing { get; private set; }

		/// <summary>
		/// Creates the control, light on dark, disabled until a loaded clip gives it settings to show.
		/// </summary>
		protected OptionControlBase()
		{
			ForeColor = Color.WhiteSmoke;
			Enabled = false;
		}

		/// <inheritdoc/>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				Service = null;
			base.Dispose( disposing );
		}

		/// <inheritdoc/>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <inheritdoc/>
		public void EndInit()
		{
			Initialized = true;
			ShowService();
		}

		/// <summary>
		/// The stabilisation service whose settings this control shows and writes.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( MercalliMediaServiceComponent ), "null" ) ]
		public MercalliMediaServiceComponent Service
		{
			get
			{
				return mService;
			}

			set
			{
				if ( mService == value )
					return;
				if ( mService != null )
				{
					mService.SettingsChanged -= new EventHandler( Service_Changed );
					mService.ProcessingEnabledChanged -= new EventHandler( Service_Changed );
				}
				mService = value;
				if ( mService != null )
				{
					mService.SettingsChanged += new EventHandler( Service_Changed );
					mService.ProcessingEnabledChanged += new EventHandler( Service_Changed );
				}
				ShowService();
			}
		}

		void Service_Changed( object sender, EventArgs e )
		{
			ShowService();
		}

		/// <summary>
		/// Enables the control while a clip is loaded and shows the service's settings.
		/// </summary>
		protected void ShowService()
		{
			if ( ! Initialized || DesignMode || IsDisposed )
				return;
			Enabled = mService != null && mService.ProcessingEnabled;
			if ( mService == null )
				return;
			Showing = true;
			try
			{
				ShowSettings( mService );
			}
			finally
			{
				Showing = false;
			}
		}

		/// <summary>
		/// Sets the inner controls from the service's current settings.
		/// </summary>
		protected abstract void ShowSettings( MercalliMediaServiceComponent service );

		/// <summary>
		/// Writes an option unless the settings are only being shown.
		/// </summary>
		protected void WriteOption( SettingsOption option, double value )
		{
			if ( ! Showing && mService != null )
				mService.SetOption( option, value );
		}

		/// <summary>
		/// The height the control asks for when it sizes itself.
		/// </summary>
		protected abstract int PreferredHeight { get; }

		/// <inheritdoc/>
		public override Size GetPreferredSize( Size proposedSize )
		{
			return new Size( Math.Max( 200, MinimumSize.Width ), Math.Max( PreferredHeight, MinimumSize.Height ) );
		}

		/// <summary>
		/// The label font a <see cref="ComponentFactory.Krypton.Toolkit.LabelStyle"/> stands for.
		/// </summary>
		protected Font StyleFont( LabelStyle style )
		{
			return new Font( Font, ( style == LabelStyle.ItalicControl ) ? FontStyle.Italic : FontStyle.Regular );
		}

		/// <summary>
		/// The caption of an option's check box or slider.
		/// </summary>
		protected static string Caption( SettingsOption option )
		{
			switch ( option )
			{
				case SettingsOption.PanShotSmoothing:			return "Pan Shot Smoothing";
				case SettingsOption.AlignmentRotationEnabled:	return "Z-Rotation (Roll)";
				case SettingsOption.DynamicEnabled:				return "Dynamic Camera";
				case SettingsOption.DynamicScale:				return "Dynamic Scale-Rate";
				case SettingsOption.ClipAdjustments:			return "Denoise - Sharp";
				case SettingsOption.ZAxisTranslateEnabled:		return "Z-Translation (Zoom)";
				case SettingsOption.XAxisRotationEnabled:		return "X-Rotation (Tilt)";
				case SettingsOption.YAxisRotationEnabled:		return "Y-Rotation (Pan)";
				default:										return option.ToString();
			}
		}
	}
}
