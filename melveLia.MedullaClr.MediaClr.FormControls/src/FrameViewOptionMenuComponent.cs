/*
 * Lends this component's menu to one FrameViewControl at a time. The FrameView setter is the only
 * place the strips are swapped: it puts the saved strip back on the old view, then saves the new
 * view's own strip in mPreviousContextMenuStrip before installing this one. Item checks are not
 * kept in step with the view; they are copied from it each time the menu opens, and each click
 * changes the view directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	/// <summary>
	/// Hangs a context menu on a <see cref="FrameViewControl"/> with its display options: playback with an
	/// extra thread, asynchronous refresh and the play details. The checks are read when the menu opens; a
	/// click flips the option. The view's earlier menu comes back when the view is unset or this is disposed.
	/// </summary>
	[ToolboxItem (true)]
	public class FrameViewOptionMenuComponent : Component, ISupportInitialize
	{
		ContextMenuStrip contextMenuStrip;
		ToolStripMenuItem playThreadItem;
		ToolStripMenuItem asynRefreshItem;
		ToolStripMenuItem playDetailsItem;

		void InitializeComponent ()
		{
			contextMenuStrip = new ContextMenuStrip ();
			playThreadItem = new ToolStripMenuItem ("Playback with an extra thread", null, new EventHandler (playThreadItem_Click));
			asynRefreshItem = new ToolStripMenuItem ("Asynchronous refresh", null, new EventHandler (asynRefreshItem_Click));
			playDetailsItem = new ToolStripMenuItem ("Play details", null, new EventHandler (playDetailsItem_Click));
			contextMenuStrip.Items.AddRange (new ToolStripItem[] { playThreadItem, asynRefreshItem, playDetailsItem });
			// Opening fires before the menu is shown, so the checks pick up values that were
			// changed elsewhere since the last time it opened.
			contextMenuStrip.Opening += new CancelEventHandler (contextMenuStrip_Opening);
		}

		public FrameViewOptionMenuComponent () : base ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Adding itself to the container lets that container dispose this component along with the
		/// other components it holds.
		/// </summary>
		public FrameViewOptionMenuComponent (IContainer container) : this ()
		{
			container.Add (this);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// The view is unlinked before the strip is disposed, so the view gets its earlier
				// menu back and does not keep a disposed strip.
				FrameView = null;
				contextMenuStrip.Dispose ();
			}

			base.Dispose (disposing);
		}

		public void BeginInit ()
		{
		}

		public void EndInit ()
		{
		}

		[DefaultValue (typeof (FrameViewControl), "null")]
		[Category ("Linking")]
		public FrameViewControl FrameView
		{
			get
			{
				return mFrameView;
			}
			set
			{
				if (mFrameView != value)
				{
					if (mFrameView != null)
					{
						// The saved strip may be null, and restoring null leaves the old view with
						// no context menu, as it had before.
						mFrameView.ContextMenuStrip = mPreviousContextMenuStrip;
						mPreviousContextMenuStrip = null;
					}

					mFrameView = value;

					if (mFrameView != null)
					{
						// The view's own strip is saved before being replaced, so it can be put
						// back later.
						mPreviousContextMenuStrip = mFrameView.ContextMenuStrip;
						mFrameView.ContextMenuStrip = contextMenuStrip;
					}
				}
			}
		}

		FrameViewControl mFrameView;

		ContextMenuStrip mPreviousContextMenuStrip;

		void contextMenuStrip_Opening (object sender, CancelEventArgs e)
		{
			// Without a linked view the checks are left as they were.
			if (FrameView != null)
			{
				playThreadItem.Checked = FrameView.PlayThreadEnabled;
				asynRefreshItem.Checked = FrameView.AsynRefresh;
				playDetailsItem.Checked = FrameView.PlayDetailsViewVisible;
			}
		}

		void playThreadItem_Click (object sender, EventArgs e)
		{
			// Each click reads the view's current value and sets the opposite, so the result stays
			// correct even if the check shown was out of date.
			FrameView.PlayThreadEnabled = !FrameView.PlayThreadEnabled;
		}

		void asynRefreshItem_Click (object sender, EventArgs e)
		{
			FrameView.AsynRefresh = !FrameView.AsynRefresh;
		}

		void playDetailsItem_Click (object sender, EventArgs e)
		{
			FrameView.PlayDetailsViewVisible = !FrameView.PlayDetailsViewVisible;
		}
	}
}
