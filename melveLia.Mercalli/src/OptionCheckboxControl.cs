using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A check box for one on/off setting; with <see cref="UseExtraSelectColors"/> its background takes
	/// <see cref="BackColorSelect"/> while it is ticked.
	/// </summary>
	public class OptionCheckboxControl : OptionControlBase
	{
		readonly CheckBox mCheck = new CheckBox();
		SettingsOption mOption = SettingsOption.DynamicEnabled;
		LabelStyle mLabelStyle;
		Color mBackColorSelect = Color.DimGray;
		bool mUseExtraSelectColors;

		public OptionCheckboxControl()
		{
			mCheck.Dock = DockStyle.Fill;
			mCheck.BackColor = Color.Transparent;
			mCheck.TabStop = false;
			mCheck.Text = Caption( mOption );
			mCheck.CheckedChanged += delegate { WriteOption( mOption, mCheck.Checked ? 1 : 0 ); Invalidate(); };
			Controls.Add( mCheck );
		}

		/// <summary>
		/// The on/off setting shown and written.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( SettingsOption ), "DynamicEnabled" ) ]
		public SettingsOption Option
		{
			get { return mOption; }
			set { mOption = value; mCheck.Text = Caption( value ); ShowService(); }
		}

		/// <summary>
		/// The background while ticked, when <see cref="UseExtraSelectColors"/> is set.
		/// </summary>
		public Color BackColorSelect
		{
			get { return mBackColorSelect; }
			set { mBackColorSelect = value; Invalidate(); }
		}

		/// <summary>
		/// The background follows the box: <see cref="BackColorSelect"/> while ticked, <c>BackColor</c> otherwise.
		/// </summary>
		[ DefaultValue( false ) ]
		public bool UseExtraSelectColors
		{
			get { return mUseExtraSelectColors; }
			set { mUseExtraSelectColors = value; Invalidate(); }
		}

		/// <summary>
		/// The check box's font style.
		/// </summary>
		[ DefaultValue( typeof( LabelStyle ), "NormalControl" ) ]
		public LabelStyle LabelStyle
		{
			get { return mLabelStyle; }
			set { mLabelStyle = value; mCheck.Font = StyleFont( value ); }
		}

		protected override int PreferredHeight
		{
			get { return 23; }
		}

		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			mCheck.Checked = service.GetOption( mOption ) != 0;
		}

		protected override void OnPaintBackground( PaintEventArgs e )
		{
			using ( Brush brush = new SolidBrush( mUseExtraSelectColors && mCheck.Checked ? mBackColorSelect : BackColor ) )
				e.Graphics.FillRectangle( brush, ClientRectangle );
		}
	}
}
