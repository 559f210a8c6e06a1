using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.pVideoDeshake;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The border mode: one radio button per fill of the border that correction uncovers and zoom does not hide.
	/// </summary>
	public class GroupOptionBorderModeControl : OptionControlBase
	{
		readonly Label mTitle = new Label();
		readonly RadioButton[] mModes = { new RadioButton(), new RadioButton() };
		LabelStyle mLabelStyle;

		public GroupOptionBorderModeControl()
		{
			mModes[ 0 ].Text = "Black border";
			mModes[ 1 ].Text = "Extend the picture's edges";
			for ( int i = mModes.Length - 1; i >= 0; i-- )
			{
				DeshakeBorderMode mode = (DeshakeBorderMode)i;
				mModes[ i ].Dock = DockStyle.Top;
				mModes[ i ].TabStop = false;
				mModes[ i ].CheckedChanged += delegate( object sender, System.EventArgs e )
				{
					if ( ! Showing && Service != null && ( (RadioButton)sender ).Checked )
						Service.BorderMode = mode;
				};
				Controls.Add( mModes[ i ] );
			}
			mTitle.Text = "Border";
			mTitle.Dock = DockStyle.Top;
			Controls.Add( mTitle );
		}

		/// <summary>
		/// The font style of the title and the buttons.
		/// </summary>
		[ DefaultValue( typeof( LabelStyle ), "NormalControl" ) ]
		public LabelStyle LabelStyle
		{
			get { return mLabelStyle; }
			set { mLabelStyle = value; Font = StyleFont( value ); }
		}

		protected override int PreferredHeight
		{
			get { return Padding.Vertical + mTitle.Height + mModes.Length * mModes[ 0 ].Height; }
		}

		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			mModes[ (int)service.BorderMode ].Checked = true;
		}
	}
}
