using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A slider for one setting, titled by an inner label; two sliders of the same <see cref="Option"/> move together.
	/// </summary>
	public class OptionSliderControl : OptionSliderControlBase
	{
		SettingsOption mOption = SettingsOption.PanShotSmoothing;
		string mInnerLabelText = "";
		Color mInnerLabelColor = Color.DimGray;

		/// <summary>
		/// The setting shown and written.
		/// </summary>
		[ Category( "Linking" ) ]
		[ DefaultValue( typeof( SettingsOption ), "PanShotSmoothing" ) ]
		public SettingsOption Option
		{
			get { return mOption; }
			set { mOption = value; ShowService(); }
		}

		/// <summary>
		/// The title painted in the header row.
		/// </summary>
		[ DefaultValue( "" ) ]
		public string InnerLabelText
		{
			get { return mInnerLabelText; }
			set { mInnerLabelText = value ?? ""; Invalidate(); }
		}

		/// <summary>
		/// The colour of <see cref="InnerLabelText"/>.
		/// </summary>
		public Color InnerLabelColor
		{
			get { return mInnerLabelColor; }
			set { mInnerLabelColor = value; Invalidate(); }
		}

		protected override SettingsOption SliderOption
		{
			get { return mOption; }
		}

		protected override Color ValueColor
		{
			get { return mInnerLabelColor; }
		}

		protected override int PreferredHeight
		{
			get { return 58; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			TextRenderer.DrawText( e.Graphics, mInnerLabelText, Font, HeaderRow, Enabled ? mInnerLabelColor : SystemColors.GrayText,
								   TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis );
		}
	}
}
