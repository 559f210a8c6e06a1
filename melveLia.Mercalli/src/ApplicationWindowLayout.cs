using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace melveLia.pProject
{
	/// <summary>
	/// Keeps the main window's bounds and state in the key <c>form</c> under <c>Application.UserAppDataRegistry</c>.
	/// </summary>
	public static class ApplicationWindowLayout
	{
		const string KeyName = "form";

		/// <summary>
		/// Puts the window where it was last saved, kept on the visible screens; nothing happens when
		/// nothing was saved or the bounds lie off every screen.
		/// </summary>
		public static void AutoLoadMainFormBounds( Form form )
		{
			using ( RegistryKey key = Application.UserAppDataRegistry.OpenSubKey( KeyName ) )
			{
				if ( key == null )
					return;
				Rectangle bounds = new Rectangle( (int)key.GetValue( "X", 0 ), (int)key.GetValue( "Y", 0 ), (int)key.GetValue( "Width", 0 ), (int)key.GetValue( "Height", 0 ) );
				FormWindowState state = (FormWindowState)(int)key.GetValue( "WindowState", (int)FormWindowState.Normal );
				if ( bounds.Width <= 0 || bounds.Height <= 0 )
					return;
				Screen screen = Array.Find( Screen.AllScreens, s => s.WorkingArea.IntersectsWith( bounds ) );
				if ( screen == null )
					return;
				Rectangle area = screen.WorkingArea;
				bounds.Width = Math.Min( bounds.Width, area.Width );
				bounds.Height = Math.Min( bounds.Height, area.Height );
				bounds.X = Math.Max( area.Left, Math.Min( bounds.X, area.Right - bounds.Width ) );
				bounds.Y = Math.Max( area.Top, Math.Min( bounds.Y, area.Bottom - bounds.Height ) );
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = bounds;
				form.WindowState = ( state == FormWindowState.Maximized ) ? FormWindowState.Maximized : FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Saves the window's normal bounds and whether it is maximized.
		/// </summary>
		public static void AutoSaveMainFormBounds( Form form )
		{
			Rectangle bounds = ( form.WindowState == FormWindowState.Normal ) ? form.Bounds : form.RestoreBounds;
			using ( RegistryKey key = Application.UserAppDataRegistry.CreateSubKey( KeyName ) )
			{
				key.SetValue( "X", bounds.X );
				key.SetValue( "Y", bounds.Y );
				key.SetValue( "Width", bounds.Width );
				key.SetValue( "Height", bounds.Height );
				key.SetValue( "WindowState", (int)form.WindowState );
			}
		}
	}
}
