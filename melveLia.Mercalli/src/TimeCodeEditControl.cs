using System;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The time-code box of the player: the media form controls' <see cref="TCViewControl"/>, which shows the
	/// SMPTE code of the media time and seeks to a typed code, under the name and initialisation the application
	/// uses. The code is written in the control's font.
	/// </summary>
	public class TimeCodeEditControl : TCViewControl, ISupportInitialize
	{
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Controls[0].Font = Font;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
