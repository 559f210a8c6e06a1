// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): the form, panels, group,
// split container, button, palette store, button specs and the wait cursor, on plain WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;

[assembly: InternalsVisibleTo("tests")]

namespace ComponentFactory.Krypton.Toolkit
{
	public enum PaletteModeManager { ProfessionalSystem, Custom }
	public enum PaletteMode { Global, Office2010Black }
	[Flags]
	public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = Top | Bottom | Left | Right }
	public enum InheritBool { Inherit, True, False }
	public enum PaletteRelativeAlign { Inherit, Near, Center, Far }
	public enum PaletteBackStyle { PanelClient }
	public enum PaletteBorderStyle { HeaderPrimary, HeaderSecondary }
	public enum ButtonStyle { Standalone, ButtonSpec }
	public enum LabelStyle { NormalControl, ItalicControl }
	public enum PaletteButtonStyle { Inherit, ButtonSpec }
	public enum PaletteButtonSpecStyle { Generic, ArrowDown }
	public enum ButtonEnabled { Container, True, False }

	/// <summary>
	/// A list that tells its owner about every change, so the owner can lay out its view again.
	/// </summary>
	public class KryptonItemCollection<T> : Collection<T>
	{
		readonly Action mChanged;

		internal KryptonItemCollection(Action changed)
		{
			mChanged = changed;
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
				Add(item);
		}

		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); mChanged(); }
		protected override void SetItem(int index, T item) { base.SetItem(index, item); mChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); mChanged(); }
		protected override void ClearItems() { base.ClearItems(); mChanged(); }
	}

	/// <summary>
	/// One node of the palette tree. It only stores what is written, keyed by property name; child
	/// nodes are made on first use and a leaf never written reads as its type's default.
	/// </summary>
	public sealed class PaletteNode
	{
		readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

		PaletteNode N([CallerMemberName] string name = null)
		{
			object node;
			if (!mValues.TryGetValue(name, out node))
				mValues[name] = node = new PaletteNode();
			return (PaletteNode)node;
		}

		T G<T>([CallerMemberName] string name = null)
		{
			object value;
			return mValues.TryGetValue(name, out value) ? (T)value : default(T);
		}

		void S(object value, [CallerMemberName] string name = null)
		{
			mValues[name] = value;
		}

		public PaletteNode ButtonStandalone => N();
		public PaletteNode StateDisabled => N();
		public PaletteNode StateCommon => N();
		public PaletteNode StateNormal => N();
		public PaletteNode StateHighlight => N();
		public PaletteNode Back => N();
		public PaletteNode Border => N();
		public PaletteNode Content => N();
		public PaletteNode ShortText => N();
		public PaletteNode LongText => N();
		public PaletteNode ControlInner => N();
		public PaletteNode ControlOuter => N();
		public PaletteNode Heading => N();
		public PaletteNode ItemImageColumn => N();
		public PaletteNode ItemSplit => N();
		public PaletteNode Separator => N();
		public PaletteNode ItemHighlight => N();
		public PaletteNode ItemTextAlternate => N();
		public PaletteNode ItemTextStandard => N();
		public PaletteNode FormCommon => N();
		public PaletteNode LabelCaptionPanel => N();
		public PaletteNode LabelCustom1 => N();
		public PaletteNode LabelNormalPanel => N();
		public PaletteNode RibbonGroupArea => N();
		public PaletteNode StatusStrip => N();

		public Color Color1 { get => G<Color>(); set => S(value); }
		public Color BackColor3 { get => G<Color>(); set => S(value); }
		public Color BackColor4 { get => G<Color>(); set => S(value); }
		public Color BackColor5 { get => G<Color>(); set => S(value); }
		public Color StatusStripText { get => G<Color>(); set => S(value); }
		public PaletteDrawBorders DrawBorders { get => G<PaletteDrawBorders>(); set => S(value); }
		public InheritBool Draw { get => G<InheritBool>(); set => S(value); }
		public PaletteRelativeAlign TextH { get => G<PaletteRelativeAlign>(); set => S(value); }
		public Font Font { get => G<Font>(); set => S(value); }
		public int Rounding { get => G<int>(); set => S(value); }
		public Padding Padding { get => G<Padding>(); set => S(value); }
		public ButtonDisplay CloseButtonDisplay { get => G<ButtonDisplay>(); set => S(value); }
		public ButtonDisplay ContextButtonDisplay { get => G<ButtonDisplay>(); set => S(value); }
		public ButtonDisplay NextButtonDisplay { get => G<ButtonDisplay>(); set => S(value); }
		public ButtonDisplay PreviousButtonDisplay { get => G<ButtonDisplay>(); set => S(value); }
		public bool ShowContextMenu { get => G<bool>(); set => S(value); }
		public bool AppButtonVisible { get => G<bool>(); set => S(value); }
	}

	/// <summary>
	/// Holds the look of the application. The values are stored; only the ribbon's group area
	/// colour is read back.
	/// </summary>
	public class KryptonPalette : Component
	{
		public KryptonPalette() { }
		public KryptonPalette(IContainer container) { container.Add(this); }

		public PaletteMode BasePaletteMode { get; set; }
		public PaletteNode ButtonStyles { get; } = new PaletteNode();
		public PaletteNode Common { get; } = new PaletteNode();
		public PaletteNode ContextMenu { get; } = new PaletteNode();
		public PaletteNode FormStyles { get; } = new PaletteNode();
		public PaletteNode LabelStyles { get; } = new PaletteNode();
		public PaletteNode Ribbon { get; } = new PaletteNode();
		public PaletteNode ToolMenuStatus { get; } = new PaletteNode();
	}

	/// <summary>
	/// Makes a palette the one all controls of the application share.
	/// </summary>
	public class KryptonManager : Component
	{
		internal static KryptonPalette CurrentPalette;
		KryptonPalette mGlobalPalette;

		public KryptonManager() { }
		public KryptonManager(IContainer container) { container.Add(this); }

		public PaletteModeManager GlobalPaletteMode { get; set; }

		public KryptonPalette GlobalPalette
		{
			get { return mGlobalPalette; }
			set { mGlobalPalette = value; CurrentPalette = value; }
		}

		/// <summary>
		/// The back colour of the ribbon's group area: the palette's value, else a mid grey.
		/// </summary>
		internal static Color GroupAreaColor
		{
			get
			{
				Color color = CurrentPalette != null ? CurrentPalette.Ribbon.RibbonGroupArea.StateCommon.BackColor3 : Color.Empty;
				return color.IsEmpty ? Color.FromArgb(189, 189, 189) : color;
			}
		}
	}

	/// <summary>
	/// A form whose command keys also reach the quick-access buttons of its ribbons.
	/// </summary>
	public class KryptonForm : Form
	{
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			foreach (Control control in Controls)
			{
				KryptonRibbon ribbon = control as KryptonRibbon;
				if (ribbon != null && ribbon.ProcessShortcut(keyData))
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}

	public class KryptonPanel : Panel, ISupportInitialize
	{
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	public class KryptonSplitterPanel : Panel, ISupportInitialize
	{
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>
	/// The inner panel of a <see cref="KryptonGroup"/>, filling the frame.
	/// </summary>
	public class KryptonGroupPanel : Panel, ISupportInitialize
	{
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		/// <summary>
		/// The size the docked children ask for: Top and Bottom children stack, Fill and other
		/// children take the largest of their preferred sizes.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			int width = 0, stacked = 0, rest = 0;
			foreach (Control child in Controls)
			{
				Size size = child.GetPreferredSize(proposedSize);
				size = new Size(Math.Max(size.Width, child.MinimumSize.Width), Math.Max(size.Height, child.MinimumSize.Height));
				width = Math.Max(width, size.Width);
				if (child.Dock == DockStyle.Top || child.Dock == DockStyle.Bottom)
					stacked += size.Height;
				else
					rest = Math.Max(rest, size.Height);
			}
			return new Size(width + Padding.Horizontal, stacked + rest + Padding.Vertical);
		}
	}

	/// <summary>
	/// A framed box around an inner panel. With AutoSize it asks for its content's height plus the
	/// frame.
	/// </summary>
	public class KryptonGroup : Panel, ISupportInitialize
	{
		readonly KryptonGroupPanel mPanel = new KryptonGroupPanel();

		public KryptonGroup()
		{
			base.Padding = new Padding(1);
			mPanel.Dock = DockStyle.Fill;
			Controls.Add(mPanel);
		}

		public PaletteBackStyle GroupBackStyle { get; set; }

		public KryptonGroupPanel Panel => mPanel;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		public override Size GetPreferredSize(Size proposedSize)
		{
			Size inner = mPanel.GetPreferredSize(Size.Empty);
			return new Size(inner.Width + Padding.Horizontal, inner.Height + Padding.Vertical);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
		}
	}

	/// <summary>
	/// A split container whose two panels are Krypton panels and whose splitter distance is kept
	/// inside the valid range instead of throwing.
	/// </summary>
	public class KryptonSplitContainer : SplitContainer, ISupportInitialize
	{
		readonly KryptonSplitterPanel mPanel1 = new KryptonSplitterPanel();
		readonly KryptonSplitterPanel mPanel2 = new KryptonSplitterPanel();

		public KryptonSplitContainer()
		{
			mPanel1.Dock = DockStyle.Fill;
			mPanel2.Dock = DockStyle.Fill;
			base.Panel1.Controls.Add(mPanel1);
			base.Panel2.Controls.Add(mPanel2);
		}

		public new KryptonSplitterPanel Panel1 => mPanel1;
		public new KryptonSplitterPanel Panel2 => mPanel2;

		public new int SplitterDistance
		{
			get { return base.SplitterDistance; }
			set
			{
				int length = Orientation == Orientation.Horizontal ? Height : Width;
				int max = length - SplitterWidth - Panel2MinSize;
				if (max >= Panel1MinSize)
					base.SplitterDistance = Math.Max(Panel1MinSize, Math.Min(max, value));
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>
	/// The image and text a <see cref="KryptonButton"/> shows.
	/// </summary>
	public class KryptonButtonValues
	{
		readonly Button mOwner;

		internal KryptonButtonValues(Button owner)
		{
			mOwner = owner;
		}

		public Image Image { get => mOwner.Image; set => mOwner.Image = value; }
		public string Text { get => mOwner.Text; set => mOwner.Text = value; }
	}

	public class KryptonButton : Button
	{
		public KryptonButton()
		{
			Values = new KryptonButtonValues(this);
		}

		public ButtonStyle ButtonStyle { get; set; }
		public PaletteNode StateCommon { get; } = new PaletteNode();
		public KryptonButtonValues Values { get; }
	}

	/// <summary>
	/// A combo box that is its own inner <see cref="ComboBox"/>.
	/// </summary>
	public class KryptonComboBox : ComboBox
	{
		public ComboBox ComboBox => this;
	}

	/// <summary>
	/// A small button beside a ribbon's tabs or a combo box. A click raises Click, then opens the
	/// Krypton menu, or else the context menu strip, when one is set.
	/// </summary>
	public class ButtonSpecAny
	{
		Image mImage;
		string mText;
		bool mVisible = true;
		internal Action Changed;

		public event EventHandler Click;

		public Image Image { get => mImage; set { mImage = value; OnChanged(); } }
		public string Text { get => mText; set { mText = value; OnChanged(); } }
		public bool Visible { get => mVisible; set { mVisible = value; OnChanged(); } }
		public KryptonContextMenu KryptonContextMenu { get; set; }
		public ContextMenuStrip ContextMenuStrip { get; set; }
		public PaletteButtonStyle Style { get; set; }
		public PaletteButtonSpecStyle Type { get; set; }
		public ButtonEnabled Enabled { get; set; }

		void OnChanged()
		{
			if (Changed != null)
				Changed();
		}

		/// <summary>
		/// Runs a click on the button that shows this spec.
		/// </summary>
		internal void PerformClick(Control view)
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
			if (KryptonContextMenu != null)
				KryptonContextMenu.Show(view, new Point(0, view.Height));
			else if (ContextMenuStrip != null)
				ContextMenuStrip.Show(view, new Point(0, view.Height));
		}

		/// <summary>
		/// Makes or refreshes the button that shows this spec.
		/// </summary>
		internal KryptonButtonView UpdateView(KryptonButtonView view)
		{
			if (view == null)
			{
				view = new KryptonButtonView();
				view.MainClick += delegate { PerformClick(view); };
			}
			view.Image = Image;
			view.Line1 = Text;
			view.Invalidate();
			return view;
		}
	}

	/// <summary>
	/// Shows the wait cursor from the first open span until the last one is disposed.
	/// </summary>
	public sealed class WaitCursorSpan : IDisposable
	{
		static int sCount;
		int mDisposed;

		public WaitCursorSpan()
		{
			if (Interlocked.Increment(ref sCount) == 1)
				Show(true);
		}

		public void Dispose()
		{
			if (Interlocked.Exchange(ref mDisposed, 1) == 0 && Interlocked.Decrement(ref sCount) == 0)
				Show(false);
		}

		/// <summary>
		/// Sets the wait cursor of the application and of each open form.
		/// </summary>
		static void Show(bool wait)
		{
			Application.UseWaitCursor = wait;
			foreach (Form form in Application.OpenForms)
				form.UseWaitCursor = wait;
			Cursor.Current = wait ? Cursors.WaitCursor : Cursors.Default;
		}
	}

	internal enum KryptonArrowMode { None, Split, DropDown }

	/// <summary>
	/// The flat button drawn for ribbon items, tabs, quick-access buttons and button specs. A split
	/// button has an arrow part that raises ArrowClick; a drop-down button is all arrow. Clicks
	/// come only while the button is enabled.
	/// </summary>
	internal sealed class KryptonButtonView : Control
	{
		const int ArrowWidth = 12;
		const int LargeImagePart = 37;
		internal Image Image;
		internal string Line1, Line2;
		internal bool Large, Pressed, ImageOnly;
		internal KryptonArrowMode Arrow;
		internal event EventHandler MainClick, ArrowClick;
		bool mHot, mDown;

		public KryptonButtonView()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			BackColor = Color.Transparent;
		}

		string SmallText => ImageOnly && Image != null ? "" : ((Line1 ?? "") + " " + (Line2 ?? "")).Trim();

		/// <summary>
		/// The width wanted, and for small buttons the height; large buttons take the height they
		/// are given.
		/// </summary>
		internal Size Measure()
		{
			int arrow = Arrow != KryptonArrowMode.None ? ArrowWidth : 0;
			if (Large)
			{
				int text = Math.Max(TextRenderer.MeasureText(Line1 ?? "", Font).Width, TextRenderer.MeasureText(Line2 ?? "", Font).Width + arrow);
				return new Size(Math.Max(Image != null ? Image.Width : 32, text) + 8, 0);
			}
			string small = SmallText;
			int width = 6 + (Image != null ? 16 : 0) + arrow;
			if (small.Length > 0)
				width += TextRenderer.MeasureText(small, Font).Width + (Image != null ? 2 : 0);
			return new Size(width, 22);
		}

		bool InArrow(Point point)
		{
			if (Arrow == KryptonArrowMode.DropDown)
				return true;
			if (Arrow == KryptonArrowMode.None)
				return false;
			return Large ? point.Y >= LargeImagePart : point.X >= Width - ArrowWidth;
		}

		internal void PerformClick(bool arrow)
		{
			if (!Enabled)
				return;
			EventHandler handler = arrow ? ArrowClick : MainClick;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override void OnMouseEnter(EventArgs e) { mHot = true; Invalidate(); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { mHot = mDown = false; Invalidate(); base.OnMouseLeave(e); }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			mDown = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			bool click = mDown && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
			mDown = false;
			Invalidate();
			base.OnMouseUp(e);
			if (click)
				PerformClick(InArrow(e.Location));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
			if (BackColor.A > 0)
				using (Brush back = new SolidBrush(BackColor))
					g.FillRectangle(back, ClientRectangle);
			if (Enabled && (Pressed || mHot))
			{
				Color fill = mDown || Pressed ? Color.FromArgb(255, 206, 120) : Color.FromArgb(255, 232, 166);
				using (Brush brush = new SolidBrush(fill))
					g.FillRectangle(brush, bounds);
				g.DrawRectangle(Pens.DarkGoldenrod, bounds);
			}
			Color text = Enabled ? ForeColor : SystemColors.GrayText;
			int arrow = Arrow != KryptonArrowMode.None ? ArrowWidth : 0;
			if (Large)
			{
				if (Image != null)
					DrawImage(g, Image, (Width - Image.Width) / 2, 3);
				Rectangle line = new Rectangle(0, LargeImagePart, Width, 13);
				TextRenderer.DrawText(g, Line1 ?? "", Font, line, text, TextFormatFlags.HorizontalCenter);
				line.Offset(-arrow / 2, 13);
				TextRenderer.DrawText(g, Line2 ?? "", Font, line, text, TextFormatFlags.HorizontalCenter);
				if (arrow > 0)
					DrawArrow(g, text, (Width + TextRenderer.MeasureText(Line2 ?? "", Font).Width) / 2, line.Y + 6);
				return;
			}
			int x = 3;
			if (Image != null)
			{
				DrawImage(g, Image, x, (Height - 16) / 2);
				x += 18;
			}
			Rectangle label = new Rectangle(x, 0, Width - x - arrow, Height);
			TextRenderer.DrawText(g, SmallText, Font, label, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			if (arrow > 0)
				DrawArrow(g, text, Width - ArrowWidth + 3, Height / 2 - 1);
		}

		void DrawImage(Graphics g, Image image, int x, int y)
		{
			if (Enabled)
				g.DrawImage(image, x, y, image.Width, image.Height);
			else
				ControlPaint.DrawImageDisabled(g, image, x, y, Color.Transparent);
		}

		static void DrawArrow(Graphics g, Color color, int x, int y)
		{
			using (Brush brush = new SolidBrush(color))
				g.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 6, y), new Point(x + 3, y + 3) });
		}
	}
}
