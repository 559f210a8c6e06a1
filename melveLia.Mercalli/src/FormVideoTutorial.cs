/*
 * Plays a file in a player window with its own chain of media components: the media service opens
 * the file, the property component carries the media and its time to the frame view and the play
 * controls, and the playback component plays through the property component. All three belong to
 * one container, which Dispose disposes after playback stops and the media is closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A small player window: a <see cref="FrameViewControl"/> over a <see cref="PlayCtrlControl"/>, joined to
	/// its own media service, media property and playback components.
	/// </summary>
	public class FormVideoTutorial : Form
	{
		private readonly Container mComponents = new Container();
		private readonly MediaServiceComponent mMediaService;
		private readonly MediaPropertyComponent mMediaProperty;
		private readonly MediaPlaybackComponent mMediaPlayback;
		private readonly FrameViewControl mFrameView = new FrameViewControl();

		public FormVideoTutorial()
		{
			// Made with the container so that disposing the container disposes all three.
			mMediaService = new MediaServiceComponent(mComponents);
			mMediaProperty = new MediaPropertyComponent(mComponents);
			mMediaPlayback = new MediaPlaybackComponent(mComponents);
			mMediaProperty.MediaService = mMediaService;
			mMediaPlayback.MediaPropertyService = mMediaProperty;
			mFrameView.MediaProperty = mMediaProperty;
			mFrameView.Dock = DockStyle.Fill;
			PlayCtrlControl playCtrl = new PlayCtrlControl();
			playCtrl.MediaProperty = mMediaProperty;
			playCtrl.MediaPlaybackService = mMediaPlayback;
			playCtrl.ShowGotoCutIOButton = true;
			playCtrl.ShowRepeatingButton = true;
			playCtrl.Dock = DockStyle.Bottom;
			playCtrl.Height = 40;
			Controls.Add(mFrameView);
			Controls.Add(playCtrl);
			ClientSize = new Size(640, 400);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Opens the file and plays it from the start.
		/// </summary>
		public void PlayMediaFile(string fileName)
		{
			// Stopping first means the old file no longer plays while the new one opens, and none
			// plays if the open fails.
			mMediaPlayback.Stop();
			if (mMediaService.OpenFromPath(fileName))
			{
				// Rewinds to the start before playing.
				mMediaProperty.MediaTime = 0;
				mMediaPlayback.Play();
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Playback stops when the window closes, not only when it is disposed.
			mMediaPlayback.Stop();
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mMediaPlayback.Stop();
				// The view is detached before the media closes and the components are disposed.
				mFrameView.MediaProperty = null;
				mMediaService.Close();
				mComponents.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
