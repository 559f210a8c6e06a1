/*
 * Builds a strip of four buttons, each hidden by default, and keeps their Enabled state in step
 * with a linked bin component and list control. The bin's caret and clip-list change events, the
 * property setters and EndInit all feed UpdateButtons, which works the enabling out from the caret
 * clip's index and the list's ReadOnly flag. Add hands the chosen files to the bin, Remove
 * delegates to the list, and the move buttons rebuild the clip order and exchange it into the bin
 * before refreshing the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls.Properties;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// The Add, Remove, Move up and Move down buttons above a media-bin list. Add opens media files (numbered
	/// images of one folder become one sequence clip), Remove deletes what the list has selected, the move
	/// buttons move the caret clip one place.
	/// </summary>
	public class MediaBinTools : UserControl, ISupportInitialize
	{
		ToolStrip toolStrip;
		ToolStripButton addButton;
		ToolStripButton removeButton;
		ToolStripButton moveUpButton;
		ToolStripButton moveDownButton;

		/// <summary>
		/// Starts true so the constructor's UpdateButtons runs; BeginInit clears it so designer
		/// property sets skip button updates until EndInit recomputes them once.
		/// </summary>
		bool Initialized = true;

		void InitializeComponent ()
		{
			toolStrip = new ToolStrip ();
			addButton = new ToolStripButton (Localize.Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4, Resources.add16, new EventHandler (addButton_Click));
			removeButton = new ToolStripButton (Localize.Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78, Resources.delete16, new EventHandler (removeButton_Click));
			moveUpButton = new ToolStripButton (Localize.Txt_Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C, Resources.arrow_up16, new EventHandler (moveUpButton_Click));
			moveDownButton = new ToolStripButton (Localize.Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D, Resources.arrow_down16, new EventHandler (moveDownButton_Click));
			SuspendLayout ();
			// toolStrip
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip.Items.AddRange (new ToolStripItem[] { addButton, removeButton, moveUpButton, moveDownButton });
			// Every button starts unavailable, matching the false DefaultValue on ShowAdd,
			// ShowRemove and ShowMoveUpDown, which turn them on.
			addButton.Available = false;
			removeButton.Available = false;
			moveUpButton.Available = false;
			moveUpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			moveDownButton.Available = false;
			moveDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			// MediaBinTools
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add (toolStrip);
			Name = "MediaBinTools";
			Size = new System.Drawing.Size (279, 25);
			ResumeLayout (false);
			PerformLayout ();
		}

		public MediaBinTools () : base ()
		{
			InitializeComponent ();
			UpdateButtons ();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// Assigning null through the properties detaches this control's handlers from the
				// bin's events.
				ListView = null;
				MediaClipBin = null;
			}

			base.Dispose (disposing);
		}

		public void BeginInit ()
		{
			Initialized = false;
		}

		public void EndInit ()
		{
			Initialized = true;
			UpdateButtons ();
		}

		/// <summary>
		/// The list the buttons act on.
		/// </summary>
		[DefaultValue (typeof (MediaBinListViewControl), "null")]
		[Category ("Linking")]
		public MediaBinListViewControl ListView
		{
			get
			{
				return mListView;
			}
			set
			{
				mListView = value;
				UpdateButtons ();
			}
		}

		MediaBinListViewControl mListView;

		[DefaultValue (typeof (MediaBinComponent), "null")]
		[Category ("Linking")]
		public MediaBinComponent MediaClipBin
		{
			get
			{
				return mMediaClipBin;
			}
			set
			{
				// Skipping an equal value avoids a second subscription; removal with a new
				// delegate works because delegates compare equal by target and method.
				if (mMediaClipBin != value)
				{
					if (mMediaClipBin != null)
					{
						mMediaClipBin.CaretClipChanged -= new EventHandler (mMediaClipBin_Changed);
						mMediaClipBin.BinClipsChanged -= new EventHandler (mMediaClipBin_Changed);
					}

					mMediaClipBin = value;

					if (mMediaClipBin != null)
					{
						mMediaClipBin.CaretClipChanged += new EventHandler (mMediaClipBin_Changed);
						mMediaClipBin.BinClipsChanged += new EventHandler (mMediaClipBin_Changed);
					}

					UpdateButtons ();
				}
			}
		}

		MediaBinComponent mMediaClipBin;

		[DefaultValue (typeof (bool), "false")]
		[Category ("PStyle")]
		public bool ShowAdd
		{
			get
			{
				return addButton.Available;
			}
			set
			{
				addButton.Available = value;
			}
		}

		[DefaultValue (typeof (bool), "false")]
		[Category ("PStyle")]
		public bool ShowRemove
		{
			get
			{
				return removeButton.Available;
			}
			set
			{
				removeButton.Available = value;
			}
		}

		[DefaultValue (typeof (bool), "false")]
		[Category ("PStyle")]
		public bool ShowMoveUpDown
		{
			get
			{
				return moveUpButton.Available;
			}
			set
			{
				moveUpButton.Available = value;
				moveDownButton.Available = value;
			}
		}

		void mMediaClipBin_Changed (object sender, EventArgs e)
		{
			UpdateButtons ();
		}

		/// <summary>
		/// Index of the caret clip in the bin, -1 without one.
		/// </summary>
		int CaretIndex
		{
			get
			{
				if (MediaClipBin == null || MediaClipBin.BinClips == null || MediaClipBin.CaretClip == null)
				{
					return -1;
				}

				// IndexOf also gives -1 when the caret clip is not in BinClips, so every button
				// test treats that like having no caret.
				return MediaClipBin.BinClips.IndexOf (MediaClipBin.CaretClip);
			}
		}

		void UpdateButtons ()
		{
			if (!Initialized)
			{
				return;
			}

			int caretIndex = CaretIndex;
			// Remove and the move buttons need an editable list, while Add only needs a bin to
			// receive the files.
			bool editable = ListView != null && !ListView.ReadOnly;

			addButton.Enabled = MediaClipBin != null;
			removeButton.Enabled = editable && caretIndex >= 0;
			moveUpButton.Enabled = editable && caretIndex > 0;
			// For three clips, a caret at index 2 gives 2 < 2, so the button is disabled; at index
			// 1 it is enabled. A caret index of 0 or more implies a bin, so MediaClipBin is not
			// read when it is null.
			moveDownButton.Enabled = editable && caretIndex >= 0 && caretIndex < MediaClipBin.BinClips.Count - 1;
		}

		void addButton_Click (object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog ())
			{
				dialog.Multiselect = true;
				dialog.Filter = MedullaMedia.MediaFileSuffixPattern;

				if (dialog.ShowDialog (this) == DialogResult.OK)
				{
					// The dialog allows several files, and the converted names go to the bin in a
					// single AddMediaRange call.
					MediaClipBin.AddMediaRange (MediaServiceComponent.ConvertImageSequenceFileNames (dialog.FileNames, true));
				}
			}
		}

		/// <summary>
		/// Does what the Delete key does in the list.
		/// </summary>
		void removeButton_Click (object sender, EventArgs e)
		{
			ListView.PerformDelete ();
			// The delete can change the bin's clips and caret, so the button states are recomputed
			// right away.
			UpdateButtons ();
		}

		void moveUpButton_Click (object sender, EventArgs e)
		{
			MoveCaretClip (-1);
		}

		void moveDownButton_Click (object sender, EventArgs e)
		{
			MoveCaretClip (1);
		}

		/// <summary>
		/// Moves the caret clip by <paramref name="offset"/> places; the list keeps it selected.
		/// </summary>
		void MoveCaretClip (int offset)
		{
			int caretIndex = CaretIndex;
			MediaClip caretClip = MediaClipBin.CaretClip;
			// The reordering is done on a copy and then put into the bin with one Exchange call.
			// With A, B, C and the caret on B (index 1), an offset of -1 removes B to give A, C,
			// then inserts it at 0 to give B, A, C.
			List<MediaClip> clips = new List<MediaClip> (MediaClipBin.BinClips);

			clips.RemoveAt (caretIndex);
			clips.Insert (caretIndex + offset, caretClip);
			MediaClipBin.BinClips.Exchange (clips);

			// The list is redrawn and its caret brought in line with the new position, then the
			// buttons follow the caret's new index.
			ListView.RedrawItems ();
			ListView.UpdateListViewCaret ();
			UpdateButtons ();
		}
	}
}
