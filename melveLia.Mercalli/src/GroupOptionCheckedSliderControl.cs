using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A check box that switches a correction on (<see cref="OptionEnabled"/>) above the slider of its strength
	/// (<see cref="OptionValue"/>); the slider works only while the box is ticked, and both take the select colours then.
	/// </summary>
	public class GroupOptionCheckedSliderControl : OptionSliderControlBase
	{
		readonly CheckBox mCheck = new CheckBox();
		SettingsOption mOptionEnabled = SettingsOption.AlignmentRotationEnabled, mOptionValue = SettingsOption.AlignmentRotation;
		LabelStyle mLabelStyle;
		Color mBackColorSelect = Color.DimGray, mSliderBackColor = Color.DimGray, mSliderBackColorSelect = Color.DimGray;

		public GroupOptionCheckedSliderControl()
		{
			mCheck.BackColor = Color.Transparent;
			mCheck.TabStop = false;
			mCheck.Text = Caption( mOptionEnabled );
			mCheck.CheckedChanged += delegate { WriteOption( mOptionEnabled, mCheck.Checked ? 1 : 0 ); ShowChecked(); };
			Controls.Add( mCheck );
		}

		/// <summary>
		/// The on/off setting of the check box.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( SettingsOption ), "AlignmentRotationEnabled" ) ]
		public SettingsOption OptionEnabled
		{
			get { return mOptionEnabled; }
			set { mOptionEnabled = value; mCheck.Text = Caption( value ); ShowService(); }
		}

		/// <summary>
		/// The strength setting of the slider.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( SettingsOption ), "AlignmentRotation" ) ]
		public SettingsOption OptionValue
		{
			get { return mOptionValue; }
			set { mOptionValue = value; ShowService(); }
		}

		/// <summary>
		/// The background while the box is ticked (<c>BackColor</c> while it is not).
		/// </summary>
		public Color BackColorSelect
		{
			get { return mBackColorSelect; }
			set { mBackColorSelect = value; ShowChecked(); }
		}

		/// <summary>
		/// The slider's background while the box is not ticked.
		/// </summary>
		public Color SliderBackColor
		{
			get { return mSliderBackColor; }
			set { mSliderBackColor = value; ShowChecked(); }
		}

		/// <summary>
		/// The slider's background while the box is ticked.
		/// </summary>
		public Color SliderBackColorSelect
		{
			get { return mSliderBackColorSelect; }
			set { mSliderBackColorSelect = value; ShowChecked(); }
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

		protected override SettingsOption SliderOption
		{
			get { return mOptionValue; }
		}

		protected override int PreferredHeight
		{
			get { return 78; }
		}

		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			mCheck.Checked = service.GetOption( mOptionEnabled ) != 0;
			base.ShowSettings( service );
			ShowChecked();
		}

		void ShowChecked()
		{
			Slider.Enabled = mCheck.Checked;
			Slider.BackColor = mCheck.Checked ? mSliderBackColorSelect : mSliderBackColor;
			Invalidate();
		}

		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			mCheck.Bounds = HeaderRow;
		}

		protected override void OnPaintBackground( PaintEventArgs e )
		{
			using ( Brush brush = new SolidBrush( mCheck.Checked ? mBackColorSelect : BackColor ) )
				e.Graphics.FillRectangle( brush, ClientRectangle );
		}
	}
}
