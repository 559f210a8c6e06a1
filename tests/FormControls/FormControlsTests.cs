/*
 * Runs the media-bin WinForms controls on a Form that is actually shown, with the list wired to
 * the services of a Rig from the services' tests. User input is simulated by calling the controls'
 * protected handlers, such as OnKeyUp, OnDragDrop and OnAfterLabelEdit, by reflection through
 * Raise. The results are read back from the bin's clips, from files on disk and from the inner
 * ListView. Media files come from the rig's Avi and Png in rig.Dir, and the tests then drop,
 * delete or rename them by path. Dispose closes the form before the rig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using tests.MediaServices;
using Xunit;
using Service = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent;

namespace tests.FormControls {
	/// <summary>
	/// The transcode progress window, the media-bin list, its buttons and the drops on list and frame view,
	/// on real controls over the media components of the services' tests.
	/// </summary>
	public class FormControlsTests : IDisposable {
		readonly Rig rig = new Rig();
		readonly Form form = new Form();
		readonly MediaBinListViewControl list = new MediaBinListViewControl();

		/// <summary>
		/// Sets the list's services and style between BeginInit and EndInit as one
		/// ISupportInitialize batch, then adds the list to form and shows the form so the controls
		/// get their handles.
		/// </summary>
		public FormControlsTests() {
			((System.ComponentModel.ISupportInitialize)list).BeginInit();
			list.Dock = DockStyle.Fill;
			list.ExportBinService = rig.ExportBin;
			list.MediaBinService = rig.Source;
			list.MediaPlayback = rig.Playback;
			list.AllowRename = true;
			list.Selecting = MediaBinListViewSelecting.Checkbox;
			list.Style = MediaBinListViewStyle.TranscodeSource;
			((System.ComponentModel.ISupportInitialize)list).EndInit();
			form.Controls.Add(list);
			form.Show();
		}

		public void Dispose() {
			form.Dispose();
			rig.Dispose();
		}

		ListView Inner {
			// The tests take the control's first child to be its ListView, which holds the rows
			// and receives the raised events.
			get { return (ListView)list.Controls[0]; }
		}

		static void Raise(Control control, string method, EventArgs e) {
			// Looks up the non-public instance method whose single parameter has e's exact runtime
			// type, so KeyEventArgs, DragEventArgs and the rest each reach their own overload.
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		static DragEventArgs Drag(IDataObject data) {
			// Copy is the allowed effect and None the starting one, so a handler that accepts the
			// data shows up as Effect becoming Copy.
			return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
		}

		static DataObject Files(params string[] files) {
			DataObject data = new DataObject();
			System.Collections.Specialized.StringCollection list = new System.Collections.Specialized.StringCollection();
			list.AddRange(files);
			data.SetFileDropList(list);
			return data;
		}

		[Fact]
		public void ProgressFormShowsForTheRunAndCancelStopsIt() {
			using (MediaTranscodeProgressComponent progress = new MediaTranscodeProgressComponent()) {
				progress.MediaTranscodeService = rig.Export;
				progress.ParentForm = form;
				MediaClip clip = new MediaClip(Path.Combine(rig.Dir, "b.avi")) { Selected = true };
				clip.SetCutInOut(new TimeCode(0, 1, 25), new TimeCode(100, 1, 25));
				rig.Source.BinClips.Add(clip);
				rig.Export.TargetPathMode = Service.TargetPathModeType.IntoSingleDirectory;
				rig.Export.TargetDirectoryPath = rig.Dir;
				List<string> log = new List<string>();
				Form shown = null;
				int bar = 0;
				rig.Export.FinishedClipTranscoder += (s, e) => log.Add("Finished");
				// Each clip gets a CancelAt50 whose callback runs during the 50th frame: it grabs
				// the progress window owned by form, logs its type and whether form is enabled,
				// reads the bar and clicks Cancel.
				rig.Export.CreateClipTranscoder += (s, e) => e.Transcoder = new CancelAt50(e, log, () => {
					shown = form.OwnedForms[0];
					log.Add(shown.GetType().Name + " " + form.Enabled);
					bar = ((ProgressBar)shown.Controls.Find("progressBar", true)[0]).Value;
					((Button)shown.Controls.Find("cancelButton", true)[0]).PerformClick();
				});
				rig.Export.Start();

				// The log shows that the window was up with its owner disabled, and that Cancel
				// led to Abort with neither Finish nor FinishedClipTranscoder.
				Assert.Equal(new[] { "Begin", "FormTranscodeProgress False", "Abort" }, log);
				// At frame 50 CancelAt50 reports Progress 2.0 of the 4.0 it reaches at frame 100,
				// and the bar read at that moment is expected between 480 and 500.
				Assert.InRange(bar, 480, 500);
				// After the cancel the service is idle, the window is disposed and no longer
				// owned, and form is enabled again.
				Assert.Equal(Service.ProcessStatus.Idle, rig.Export.CurrentStatus);
				Assert.True(shown.IsDisposed);
				Assert.Empty(form.OwnedForms);
				Assert.True(form.Enabled);
			}
		}

		[Fact]
		public void ListShowsTheBinsClipsAndAMissingOneInItalics() {
			string x = rig.Avi("x.avi", 50);
			string gone = rig.Avi("gone.avi", 5);
			rig.Source.AddMediaRange(new[] { x, gone });
			// Deleting gone.avi after it was added leaves a clip whose file is missing, and its
			// row is the one drawn in italics.
			File.Delete(gone);
			rig.Source.CaretClip = rig.Source.BinClips[1];
			rig.Source.CaretClip = rig.Source.BinClips[0];

			ListViewItem row = Inner.Items[0];
			// Avi's second argument is the frame count, so 50 frames at 25.000 read as
			// 00:00:02:00.
			Assert.Equal(new[] { "x.avi", rig.Dir, "32x24p", "00:00:02:00", "25.000", "1.000" }, Texts(row));
			Assert.False(row.Font.Italic);
			Assert.Equal(list.ExportTextColor, row.ForeColor);
			Assert.True(row.Checked);
			Assert.True(Inner.Items[1].Font.Italic);
			Assert.Equal("gone.avi", Inner.Items[1].Text);
		}

		static string[] Texts(ListViewItem row) {
			List<string> texts = new List<string>();
			foreach (ListViewItem.ListViewSubItem sub in row.SubItems) texts.Add(sub.Text);
			return texts.ToArray();
		}

		[Fact]
		public void DeleteKeyRemovesTheSelectedRowAndLabelEditRenamesTheFile() {
			rig.Source.AddMediaRange(new[] { rig.Avi("x.avi", 3), rig.Avi("y.avi", 3), rig.Avi("w.avi", 3) });
			rig.Source.CaretClip = rig.Source.BinClips[1];
			// Delete removes y.avi, the caret clip; the caret passes to w.avi, now at index 1, and
			// row 1 stays selected.
			Raise(Inner, "OnKeyUp", new KeyEventArgs(Keys.Delete));
			Assert.Equal(new[] { "x.avi", "w.avi" }, Names());
			Assert.Same(rig.Source.BinClips[1], rig.Source.CaretClip);
			Assert.Equal(new[] { 1 }, Selected());

			// With ReadOnly set, the same key leaves both clips in place.
			list.ReadOnly = true;
			Raise(Inner, "OnKeyUp", new KeyEventArgs(Keys.Delete));
			Assert.Equal(2, rig.Source.BinClips.Count);
			list.ReadOnly = false;

			MediaClip clip = rig.Source.BinClips[0];
			// Editing the label of row 0 renames x.avi to z.avi both on disk and in the clip.
			Raise(Inner, "OnAfterLabelEdit", new LabelEditEventArgs(0, "z.avi"));
			Assert.Equal(Path.Combine(rig.Dir, "z.avi"), clip.FileName);
			Assert.True(File.Exists(clip.FileName));
			Assert.False(File.Exists(Path.Combine(rig.Dir, "x.avi")));
			// w.avi already exists, so this edit leaves the clip and z.avi as they were.
			Raise(Inner, "OnAfterLabelEdit", new LabelEditEventArgs(0, "w.avi"));
			Assert.Equal(Path.Combine(rig.Dir, "z.avi"), clip.FileName);
			Assert.True(File.Exists(clip.FileName));
		}

		string[] Names() {
			List<string> names = new List<string>();
			foreach (MediaClip clip in rig.Source.BinClips) names.Add(Path.GetFileName(clip.FileName));
			return names.ToArray();
		}

		int[] Selected() {
			List<int> rows = new List<int>();
			foreach (int i in Inner.SelectedIndices) rows.Add(i);
			return rows.ToArray();
		}

		[Fact]
		public void BinToolsMoveTheCaretClipAndRemoveIt() {
			using (MediaBinTools tools = new MediaBinTools()) {
				tools.ListView = list;
				tools.MediaClipBin = rig.Source;
				tools.ShowMoveUpDown = tools.ShowRemove = true;
				form.Controls.Add(tools);
				rig.Source.AddMediaRange(new[] { rig.Png("a.png"), rig.Png("b.png"), rig.Png("c.png") });
				rig.Source.CaretClip = rig.Source.BinClips[2];
				// Buttons are reached by position: clicking 2 moves the caret clip one place up
				// and keeps it as caret and selection, and clicking 1 removes it. Button 3 stays
				// disabled both before and after.
				ToolStripItemCollection buttons = ((ToolStrip)tools.Controls[0]).Items;
				Assert.False(buttons[3].Enabled);

				buttons[2].PerformClick();
				Assert.Equal(new[] { "a.png", "c.png", "b.png" }, Names());
				Assert.Equal("c.png", Path.GetFileName(rig.Source.CaretClip.FileName));
				Assert.Equal(new[] { 1 }, Selected());
				Assert.Equal("c.png", Inner.Items[1].Text);

				buttons[1].PerformClick();
				Assert.Equal(new[] { "a.png", "b.png" }, Names());
				Assert.False(buttons[3].Enabled);
			}
		}

		[Fact]
		public void DroppedMediaFilesLandInTheBinAndAValueDropReachesTheFrameView() {
			string notes = Path.Combine(rig.Dir, "notes.txt");
			File.WriteAllText(notes, "");
			using (FrameViewControl view = new FrameViewControl()) {
				view.MediaBinService = rig.Source;
				DragEventArgs over = Drag(Files(notes));
				Raise(view, "OnDragOver", over);
				// A drop that holds nothing but a text file is refused.
				Assert.Equal(DragDropEffects.None, over.Effect);

				DataObject files = Files(rig.Avi("a.avi", 3), notes);
				over = Drag(files);
				Raise(view, "OnDragOver", over);
				// One media file is enough for a mixed drop to be accepted. The drop on the view
				// and the drop on the inner list each add their .avi, and notes.txt enters the bin
				// neither time.
				Assert.Equal(DragDropEffects.Copy, over.Effect);
				Raise(view, "OnDragDrop", Drag(files));
				Raise(Inner, "OnDragDrop", Drag(Files(rig.Avi("b.avi", 3), notes)));
				Assert.Equal(new[] { "a.avi", "b.avi" }, Names());

				// The view passes a DragValueSetData to ExtraDragOver, whose handler here sets
				// Copy, and hands the very same instance to ExtraDragDrop as e.Data.
				DragValueSetData value = new DragValueSetData(new[] { Guid.NewGuid() }, "preset");
				List<object> seen = new List<object>();
				view.ExtraDragOver += (s, e) => e.Effect = DragDropEffects.Copy;
				view.ExtraDragDrop += (s, e) => seen.Add(e.Data);
				over = Drag(new DataObject(value));
				Raise(view, "OnDragOver", over);
				Assert.Equal(DragDropEffects.Copy, over.Effect);
				Raise(view, "OnDragDrop", Drag(new DataObject(value)));
				Assert.Same(value, Assert.Single(seen));
			}
		}

		[Fact]
		public void ViewWithoutServiceShowsTheFrameSetOnIt() {
			string red = Path.Combine(rig.Dir, "red.png");
			// A 32×24 red PNG serves as the frame source.
			using (Bitmap image = new Bitmap(32, 24)) {
				using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.Red);
				image.Save(red);
			}
			ISuperMedia media = SuperMedia.FromPath(red);
			using (FrameViewControl view = new FrameViewControl { Size = new Size(64, 48) })
			using (Bitmap shot = new Bitmap(64, 48)) {
				form.Controls.Add(view);
				// The view has no MediaBinService, so the frame is set directly on it.
				view.DisplayFrame = media.GetDisplayVideoFrame(0m);
				// Pumping messages for 300 ms lets the view handle pending UI-thread work,
				// painting included, before it is captured.
				for (System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew(); watch.ElapsedMilliseconds < 300; ) Application.DoEvents();
				view.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
				// The centre pixel of the 64×48 capture must be red, so the set frame covers the
				// middle of the view.
				Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(32, 24).ToArgb());
			}
			media.Close();
		}

		[Fact]
		public void OptionMenuFlipsTheViewsOptionAndGivesBackItsMenu() {
			using (FrameViewControl view = new FrameViewControl())
			using (ContextMenuStrip earlier = new ContextMenuStrip())
			using (FrameViewOptionMenuComponent menu = new FrameViewOptionMenuComponent()) {
				view.ContextMenuStrip = earlier;
				menu.FrameView = view;
				// Attaching the component replaces the view's menu, and one click on its first
				// item turns PlayThreadEnabled off.
				ToolStripMenuItem playThread = (ToolStripMenuItem)view.ContextMenuStrip.Items[0];
				playThread.PerformClick();
				Assert.False(view.PlayThreadEnabled);
				// Opening the menu refreshes the item's check mark from the view, so it shows
				// unchecked.
				Raise(view.ContextMenuStrip, "OnOpening", new System.ComponentModel.CancelEventArgs());
				Assert.False(playThread.Checked);

				// Detaching puts back the menu the view had before.
				menu.FrameView = null;
				Assert.Same(earlier, view.ContextMenuStrip);
			}
		}

		/// <summary>
		/// 100 frames over 4 s; at frame 50 it runs the given action, which presses Cancel.
		/// </summary>
		class CancelAt50 : melveLia.MedullaClr.MediaClr.Service.MediaClipTranscoder {
			readonly List<string> log;
			readonly Action atFifty;
			int frame;

			public CancelAt50(Service.CreateClipTranscoderEventArgs e, List<string> log, Action atFifty) : base(e.SourceClip, e.TargetClip) {
				this.log = log;
				this.atFifty = atFifty;
			}

			/// <summary>
			/// Progress grows by 0.04 per frame and reaches 4.0 at frame 100, matching 100 frames
			/// over 4 s.
			/// </summary>
			public override float Progress {
				get { return frame * 0.04f; }
			}

			public override void Begin() { log.Add("Begin"); }
			public override void Finish() { log.Add("Finish"); }
			public override void Abort() { log.Add("Abort"); }

			/// <summary>
			/// frame is raised before the checks, so atFifty runs once, on the 50th call. The calls
			/// return true through the 100th and false from the 101st.
			/// </summary>
			public override bool NextFrame() {
				if (++frame == 50) atFifty();
				return frame <= 100;
			}
		}
	}
}
