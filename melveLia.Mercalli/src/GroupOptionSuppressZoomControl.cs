using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The check box that holds the zoom at 100 %, so that the border shows.
	/// </summary>
	public class GroupOptionSuppressZoomControl : OptionControlBase
	{
		readonly CheckBox mCheck = new CheckBox();

		public GroupOptionSuppressZoomControl()
		{
			mCheck.Dock = DockStyle.Fill;
			mCheck.BackColor = Color.Transparent;
			mCheck.TabStop = false;
			mCheck.Text = "Suppress Zoom";
			mCheck.CheckedChanged += delegate
			{
				if ( ! Showing && Service != null )
					Service.SuppressZoom = mCheck.Checked;
			};
			Controls.Add( mCheck );
		}

		/// <summary>
		/// The colour of the check box's text.
		/// </summary>
		public Color CheckboxTextColor
		{
			get { return mCheck.ForeColor; }
			set { mCheck.ForeColor = value; }
		}

		protected override int PreferredHeight
		{
			get { return 60; }
		}

		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			mCheck.Checked = service.SuppressZoom;
		}
	}
}
