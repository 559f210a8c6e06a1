using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// A band laid over the frame view: a comment and a button beside it. Pressing the button raises the
	/// band's own <see cref="Control.Click"/>.
	/// </summary>
	public class OverlayButtonControl : UserControl
	{
		private readonly Label mComment = new Label();
		private readonly Button mButton = new Button();

		public OverlayButtonControl()
		{
			BackColor = Color.FromArgb(48, 48, 48);
			ForeColor = Color.White;
			Padding = new Padding(8);
			Height = 56;
			mButton.Dock = DockStyle.Right;
			mButton.AutoSize = true;
			mButton.ForeColor = Color.Black;
			mButton.BackColor = SystemColors.Control;
			mButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			mButton.Click += delegate { OnClick(EventArgs.Empty); };
			mComment.Dock = DockStyle.Fill;
			mComment.TextAlign = ContentAlignment.MiddleLeft;
			mComment.UseMnemonic = false;
			Controls.Add(mComment);
			Controls.Add(mButton);
		}

		public string CommentText
		{
			get { return mComment.Text; }
			set { mComment.Text = value; }
		}

		public string ButtonText
		{
			get { return mButton.Text; }
			set { mButton.Text = value; }
		}

		public Image ButtonImage
		{
			get { return mButton.Image; }
			set { mButton.Image = value; }
		}
	}
}
