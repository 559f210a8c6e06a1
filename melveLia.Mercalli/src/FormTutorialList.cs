using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The list of tutorials. Choosing one raises <see cref="SelectionChanged"/>; the "show at start" box is
	/// kept in the user's application registry and read back by <see cref="AlwaysOpen"/>.
	/// </summary>
	public class FormTutorialList : Form
	{
		private const string AlwaysOpenValueName = "TutorialListAlwaysOpen";
		private readonly ListBox mList = new ListBox();
		private readonly List<string> mFileNames = new List<string>();

		public FormTutorialList()
		{
			ClientSize = new Size(300, 240);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			mList.Dock = DockStyle.Fill;
			mList.IntegralHeight = false;
			mList.Click += delegate { OnSelectionChanged(); };
			mList.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					OnSelectionChanged();
			};
			CheckBox showAtStart = new CheckBox { Name = "showAtStartCheckBox", Text = "Show at start", Dock = DockStyle.Bottom, Checked = AlwaysOpen };
			showAtStart.CheckedChanged += delegate { AlwaysOpen = showAtStart.Checked; };
			Controls.Add(mList);
			Controls.Add(showAtStart);
		}

		/// <summary>
		/// Raised when the user chooses a tutorial.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Whether the list opens when the program starts; off until the user ticks "show at start".
		/// </summary>
		public static bool AlwaysOpen
		{
			get
			{
				using (RegistryKey key = Application.UserAppDataRegistry)
					return Convert.ToInt32(key.GetValue(AlwaysOpenValueName, 0)) != 0;
			}
			private set
			{
				using (RegistryKey key = Application.UserAppDataRegistry)
					key.SetValue(AlwaysOpenValueName, value ? 1 : 0);
			}
		}

		/// <summary>
		/// The title of the chosen tutorial; null when none is chosen.
		/// </summary>
		public string SelectedName
		{
			get { return (string)mList.SelectedItem; }
		}

		/// <summary>
		/// The file or address of the chosen tutorial; null when none is chosen.
		/// </summary>
		public string SelectedFileName
		{
			get { return (mList.SelectedIndex < 0) ? null : mFileNames[mList.SelectedIndex]; }
		}

		public void AddTutorial(string title, string fileOrUrl)
		{
			mList.Items.Add(title);
			mFileNames.Add(fileOrUrl);
		}

		private void OnSelectionChanged()
		{
			if (mList.SelectedIndex >= 0 && SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}
	}
}
