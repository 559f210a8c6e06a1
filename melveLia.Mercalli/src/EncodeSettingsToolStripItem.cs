using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A context-menu entry that hosts an <see cref="EncodeSettingsControl"/> for the encode settings of
	/// <see cref="TranscodeService"/>. Each opening of the menu shows the same control with the service's
	/// current settings.
	/// </summary>
	public class EncodeSettingsToolStripItem : KryptonContextMenuItem
	{
		private readonly EncodeSettingsControl mControl = new EncodeSettingsControl();
		private ToolStripControlHost mHost;

		/// <summary>
		/// The hosted settings control.
		/// </summary>
		public EncodeSettingsControl Control
		{
			get { return mControl; }
		}

		public MediaTranscodeServiceComponent TranscodeService
		{
			get { return mControl.TranscodeService; }
			set { mControl.TranscodeService = value; }
		}

		/// <summary>
		/// Layout A: the rows of the control with only the container format shown; frame size and pixel
		/// depth show once their Visible flags are set, and the aspect is free until kept.
		/// </summary>
		public void ConfigTypeA()
		{
			mControl.PixelSizeVisible = false;
			mControl.PixelDepthVisible = false;
			mControl.KeepPixelSizeAspect = false;
		}

		/// <summary>
		/// The one host of the control, handed to the menu on each opening.
		/// </summary>
		public override ToolStripItem CreateToolStripItem()
		{
			if (mHost == null)
				mHost = new ToolStripControlHost(mControl);
			mControl.UpdateFromService();
			mControl.Size = mControl.PreferredSize;
			return mHost;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mHost != null)
					mHost.Dispose();
				mControl.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
