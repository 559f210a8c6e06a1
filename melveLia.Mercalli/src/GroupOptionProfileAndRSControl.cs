/*
 * Shows and edits two settings of a MercalliMediaServiceComponent: a drop-down of camera profiles
 * and a rolling-shutter check box beside it. User edits go straight to the service's CameraProfile
 * and RollingShutterMode. ShowSettings copies the service's values back into the controls and
 * raises OptionChanged only when the pair shown differs from last time, so a host can then call
 * AdjustLayout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The camera profile (choosing one resets the settings to it) and the rolling-shutter compensation, side by side.
	/// </summary>
	public class GroupOptionProfileAndRSControl : OptionControlBase
	{
		/// <summary>
		/// Index i of this array is the profile of combo item i, so the two must stay in the same
		/// order.
		/// </summary>
		static readonly Guid[] Profiles = { MercalliParam.Profile_SmartUniversal };
		readonly Label mTitle = new Label();
		readonly ComboBox mProfile = new ComboBox();
		readonly CheckBox mRollingShutter = new CheckBox();
		/// <summary>
		/// The profile and mode last shown, as text; it is null until the first ShowSettings, so
		/// that first call always raises OptionChanged.
		/// </summary>
		string mShown;

		public GroupOptionProfileAndRSControl()
		{
			ForeColor = Color.Black;
			mTitle.Text = "Camera Profile";
			mTitle.AutoSize = true;
			mProfile.DropDownStyle = ComboBoxStyle.DropDownList;
			mProfile.Items.Add( "Smart Universal" );
			mProfile.Width = 160;
			mProfile.TabStop = false;
			// SelectionChangeCommitted fires only on a user's choice, not when ShowSettings sets
			// SelectedIndex, so no Showing check is needed here.
			mProfile.SelectionChangeCommitted += delegate
			{
				if ( Service != null && mProfile.SelectedIndex >= 0 )
					Service.CameraProfile = Profiles[ mProfile.SelectedIndex ];
			};
			mRollingShutter.Text = "Rolling Shutter Compensation";
			mRollingShutter.AutoSize = true;
			mRollingShutter.BackColor = Color.Transparent;
			mRollingShutter.TabStop = false;
			mRollingShutter.CheckedChanged += delegate
			{
				// CheckedChanged also fires when ShowSettings sets Checked, so the write to the
				// service is skipped while Showing is set.
				if ( ! Showing && Service != null )
					Service.RollingShutterMode = mRollingShutter.Checked ? MercalliParam.RollingShutter_RS : MercalliParam.RollingShutter_Off;
			};
			Controls.AddRange( new Control[] { mTitle, mProfile, mRollingShutter } );
		}

		/// <summary>
		/// The profile or the rolling-shutter mode shown changed; the size the control needs may differ (<see cref="AdjustLayout"/>).
		/// </summary>
		public event EventHandler OptionChanged;

		/// <summary>
		/// Sizes the control to what its content needs.
		/// </summary>
		/// <returns>True when the size changed.</returns>
		public bool AdjustLayout()
		{
			Size size = GetPreferredSize( Size.Empty );
			if ( size == Size )
				return false;
			Size = size;
			return true;
		}

		protected override int PreferredHeight
		{
			get { return Padding.Vertical + mTitle.Height + mProfile.Height + 4; }
		}

		public override Size GetPreferredSize( Size proposedSize )
		{
			// The title and combo share one column, and the check box follows 12 pixels to its
			// right: a title 90 wide, a combo 160 wide and a check box 180 wide give 160 + 12 +
			// 180 = 352, plus padding.
			int width = Math.Max( mTitle.PreferredWidth, mProfile.Width ) + 12 + mRollingShutter.PreferredSize.Width;
			return new Size( Padding.Horizontal + width, PreferredHeight );
		}

		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			Rectangle r = DisplayRectangle;
			mTitle.Location = r.Location;
			mProfile.Location = new Point( r.Left, mTitle.Bottom + 2 );
			// Centres the check box on the combo's row: a combo 21 high and a check box 17 high
			// put it 2 pixels below the combo's top.
			mRollingShutter.Location = new Point( Math.Max( mTitle.Right, mProfile.Right ) + 12, mProfile.Top + ( mProfile.Height - mRollingShutter.Height ) / 2 );
		}

		protected override void ShowSettings( MercalliMediaServiceComponent service )
		{
			string shown = service.CameraProfile + " " + service.RollingShutterMode;
			// A profile missing from Profiles gives -1, which clears the selection.
			mProfile.SelectedIndex = Array.IndexOf( Profiles, service.CameraProfile );
			mRollingShutter.Checked = service.RollingShutterMode == MercalliParam.RollingShutter_RS;
			if ( shown != mShown )
			{
				mShown = shown;
				if ( OptionChanged != null )
					OptionChanged( this, EventArgs.Empty );
			}
		}
	}
}
