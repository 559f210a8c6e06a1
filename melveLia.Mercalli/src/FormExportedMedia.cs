/*
 * Lists the clip files of a media bin, name and folder, and hands the selected file or its folder
 * to the shell. The MediaBin setter moves the BinClipsChanged subscription from the old bin to the
 * new one and fills the list again; every change of the bin's clips refills it, and Dispose sets
 * the bin to null, which drops the subscription and empties the list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// Lists the files of a media bin, the exported ones, with buttons that open the chosen file or its
	/// folder in the shell; a double click opens the file.
	/// </summary>
	public class FormExportedMedia : Form
	{
		private readonly ListView mList = new ListView();
		private MediaBinComponent mMediaBin;

		public FormExportedMedia()
		{
			Text = "Exported media";
			ClientSize = new Size(520, 240);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			mList.View = View.Details;
			mList.FullRowSelect = true;
			mList.MultiSelect = false;
			mList.Columns.Add("File", 180);
			mList.Columns.Add("Folder", 320);
			mList.Dock = DockStyle.Fill;
			mList.DoubleClick += delegate { Open(false); };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			Button close = new Button { Text = "Close", AutoSize = true };
			close.Click += delegate { Close(); };
			Button folder = new Button { Text = "Open folder", AutoSize = true };
			folder.Click += delegate { Open(true); };
			Button open = new Button { Text = "Open", AutoSize = true };
			open.Click += delegate { Open(false); };
			// The flow runs right to left, so Close sits rightmost and Open leftmost.
			buttons.Controls.AddRange(new Control[] { close, folder, open });
			CancelButton = close;
			Controls.Add(mList);
			Controls.Add(buttons);
		}

		/// <summary>
		/// The bin whose files are listed.
		/// </summary>
		public MediaBinComponent MediaBin
		{
			get { return mMediaBin; }
			set
			{
				// Without this the old bin would keep refilling this list after a new bin is set.
				if (mMediaBin != null)
					mMediaBin.BinClipsChanged -= new EventHandler(MediaBin_BinClipsChanged);
				mMediaBin = value;
				if (mMediaBin != null)
					mMediaBin.BinClipsChanged += new EventHandler(MediaBin_BinClipsChanged);
				FillList();
			}
		}

		private void MediaBin_BinClipsChanged(object sender, EventArgs e)
		{
			FillList();
		}

		private void FillList()
		{
			mList.Items.Clear();
			if (mMediaBin == null)
				return;
			foreach (MediaClip clip in mMediaBin.BinClips)
				mList.Items.Add(new ListViewItem(new[] { Path.GetFileName(clip.FileName), Path.GetDirectoryName(clip.FileName) }) { Tag = clip.FileName });
			if (mList.Items.Count > 0)
				mList.Items[0].Selected = true;
		}

		private void Open(bool folder)
		{
			if (mList.SelectedItems.Count == 0)
				return;
			string fileName = (string)mList.SelectedItems[0].Tag;
			try
			{
				// The shell opens the file with its associated program, or the folder in a file
				// browser.
				Process.Start(folder ? Path.GetDirectoryName(fileName) : fileName);
			}
			catch (Exception e)
			{
				// A failing start, such as a file that was moved away, is shown instead of
				// escaping the click handler.
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				MediaBin = null;
			base.Dispose(disposing);
		}
	}
}
