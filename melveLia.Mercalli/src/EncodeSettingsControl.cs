using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// Edits the encode settings of a <see cref="MediaTranscodeServiceComponent"/>, one row each: the container
	/// format, the frame size (the source's, or a width and height that may keep their aspect) and the pixel
	/// depth (24-bit colour or 8-bit grey). Each change is written to the service at once.
	/// </summary>
	public class EncodeSettingsControl : UserControl
	{
		private readonly TableLayoutPanel mTable = new TableLayoutPanel();
		private readonly ComboBox mContainer = new ComboBox();
		private readonly CheckBox mSourceSize = new CheckBox();
		private readonly NumericUpDown mWidth = new NumericUpDown();
		private readonly NumericUpDown mHeight = new NumericUpDown();
		private readonly CheckBox mKeepAspect = new CheckBox();
		private readonly ComboBox mPixelDepth = new ComboBox();
		private readonly Control[] mSizeRow, mDepthRow;
		private MediaTranscodeServiceComponent mTranscodeService;
		private double mAspect = 16.0 / 9.0;
		private bool mPixelDepthVisible = true, mPixelSizeVisible = true;
		private int mUpdating;

		public EncodeSettingsControl()
		{
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mTable.AutoSize = true;
			mTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mTable.ColumnCount = 2;
			mContainer.Name = "containerComboBox";
			mContainer.DropDownStyle = ComboBoxStyle.DropDownList;
			mContainer.Items.Add(".avi");
			mSourceSize.Name = "sourceSizeCheckBox";
			mSourceSize.Text = "Source";
			mKeepAspect.Name = "keepAspectCheckBox";
			mKeepAspect.Text = "Keep aspect";
			foreach (CheckBox box in new[] { mSourceSize, mKeepAspect })
				box.AutoSize = true;
			mWidth.Name = "widthUpDown";
			mHeight.Name = "heightUpDown";
			foreach (NumericUpDown box in new[] { mWidth, mHeight })
			{
				box.Minimum = 16;
				box.Maximum = 8192;
				box.Width = 60;
			}
			mWidth.Value = 1280;
			mHeight.Value = 720;
			mPixelDepth.Name = "pixelDepthComboBox";
			mPixelDepth.DropDownStyle = ComboBoxStyle.DropDownList;
			mPixelDepth.Items.AddRange(new object[] { "24 bit colour", "8 bit grey" });
			FlowLayoutPanel size = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
			size.Controls.AddRange(new Control[] { mSourceSize, mWidth, new Label { Text = "x", AutoSize = true }, mHeight, mKeepAspect });
			AddRow("Format", mContainer);
			mSizeRow = AddRow("Frame size", size);
			mDepthRow = AddRow("Pixel depth", mPixelDepth);
			Controls.Add(mTable);

			mContainer.SelectedIndexChanged += delegate
			{
				if (Writing)
					mTranscodeService.VideoContainerFormat = (string)mContainer.SelectedItem;
			};
			mSourceSize.CheckedChanged += delegate { WriteSize(); };
			mWidth.ValueChanged += delegate { KeepAspect(mHeight, (double)mWidth.Value / mAspect); };
			mHeight.ValueChanged += delegate { KeepAspect(mWidth, (double)mHeight.Value * mAspect); };
			mKeepAspect.CheckedChanged += delegate { WriteSize(); };
			mPixelDepth.SelectedIndexChanged += delegate
			{
				if (Writing)
					mTranscodeService.PixelDepth = (mPixelDepth.SelectedIndex == 1) ? 8 : 24;
			};
		}

		/// <summary>
		/// A menu that hosts the control hands it its font; the control then takes its new size.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Size = PreferredSize;
		}

		private Control[] AddRow(string text, Control editor)
		{
			Label label = new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
			mTable.Controls.Add(label, 0, mTable.RowCount);
			mTable.Controls.Add(editor, 1, mTable.RowCount);
			mTable.RowCount++;
			return new Control[] { label, editor };
		}

		/// <summary>
		/// The service whose settings are shown and written.
		/// </summary>
		public MediaTranscodeServiceComponent TranscodeService
		{
			get { return mTranscodeService; }
			set { mTranscodeService = value; UpdateFromService(); }
		}

		/// <summary>
		/// Shows the pixel depth row.
		/// </summary>
		public bool PixelDepthVisible
		{
			get { return mPixelDepthVisible; }
			set { mPixelDepthVisible = mDepthRow[0].Visible = mDepthRow[1].Visible = value; }
		}

		/// <summary>
		/// Shows the frame size row.
		/// </summary>
		public bool PixelSizeVisible
		{
			get { return mPixelSizeVisible; }
			set { mPixelSizeVisible = mSizeRow[0].Visible = mSizeRow[1].Visible = value; }
		}

		/// <summary>
		/// A change of width or height changes the other so that their ratio stays.
		/// </summary>
		public bool KeepPixelSizeAspect
		{
			get { return mKeepAspect.Checked; }
			set { mKeepAspect.Checked = value; }
		}

		private bool Writing
		{
			get { return mUpdating == 0 && mTranscodeService != null; }
		}

		/// <summary>
		/// Shows the service's current settings.
		/// </summary>
		public void UpdateFromService()
		{
			if (mTranscodeService == null)
				return;
			mUpdating++;
			try
			{
				string format = mTranscodeService.VideoContainerFormat ?? "";
				if (!mContainer.Items.Contains(format))
					mContainer.Items.Add(format);
				mContainer.SelectedItem = format;
				Size frameSize = mTranscodeService.FrameSize;
				mSourceSize.Checked = frameSize.IsEmpty;
				if (!frameSize.IsEmpty)
				{
					mWidth.Value = Math.Max(mWidth.Minimum, Math.Min(mWidth.Maximum, frameSize.Width));
					mHeight.Value = Math.Max(mHeight.Minimum, Math.Min(mHeight.Maximum, frameSize.Height));
				}
				mWidth.Enabled = mHeight.Enabled = mKeepAspect.Enabled = !frameSize.IsEmpty;
				mAspect = (double)mWidth.Value / (double)mHeight.Value;
				mPixelDepth.SelectedIndex = (mTranscodeService.PixelDepth == 8) ? 1 : 0;
			}
			finally
			{
				mUpdating--;
			}
		}

		private void KeepAspect(NumericUpDown other, double value)
		{
			if (mUpdating == 0 && mKeepAspect.Checked)
			{
				mUpdating++;
				other.Value = Math.Max(other.Minimum, Math.Min(other.Maximum, (decimal)Math.Round(value)));
				mUpdating--;
			}
			WriteSize();
		}

		/// <summary>
		/// Writes the frame size; while the aspect is not kept, the written ratio becomes the one to keep.
		/// </summary>
		private void WriteSize()
		{
			mWidth.Enabled = mHeight.Enabled = mKeepAspect.Enabled = !mSourceSize.Checked;
			if (!mKeepAspect.Checked)
				mAspect = (double)mWidth.Value / (double)mHeight.Value;
			if (Writing)
				mTranscodeService.FrameSize = mSourceSize.Checked ? Size.Empty : new Size((int)mWidth.Value, (int)mHeight.Value);
		}
	}
}
