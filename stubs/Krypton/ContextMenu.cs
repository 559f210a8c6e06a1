// Stand-in for the Krypton toolkit's context menus (ComponentFactory.Krypton.Toolkit): each time a
// menu opens, a plain ContextMenuStrip is filled anew from its items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// A menu of items, separators and headings, opened by ribbon buttons and button specs.
	/// </summary>
	public class KryptonContextMenu : Component
	{
		internal ContextMenuStrip Strip;

		public KryptonContextMenu()
		{
			Items = new KryptonItemCollection<KryptonContextMenuItemBase>(delegate { });
		}

		public KryptonContextMenu(IContainer container) : this()
		{
			container.Add(this);
		}

		public KryptonItemCollection<KryptonContextMenuItemBase> Items { get; }

		/// <summary>
		/// Fills the strip with the items as they are now and opens it at a point of a control.
		/// Strip items that the menu items do not hand out again are disposed; those handed out
		/// again stay in the strip, so a hosted control keeps its place in it.
		/// </summary>
		internal ContextMenuStrip Show(Control control, Point location)
		{
			if (Strip == null)
				Strip = new ContextMenuStrip();
			List<ToolStripItem> items = new List<ToolStripItem>();
			foreach (KryptonContextMenuItemBase item in Items)
				item.AddTo(items);
			ToolStripItem[] old = new ToolStripItem[Strip.Items.Count];
			Strip.Items.CopyTo(old, 0);
			foreach (ToolStripItem item in old)
				if (!items.Contains(item))
				{
					Strip.Items.Remove(item);
					item.Dispose();
				}
			for (int i = 0; i < items.Count; i++)
				if (!Strip.Items.Contains(items[i]))
					Strip.Items.Insert(i, items[i]);
			Strip.Show(control, location);
			return Strip;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && Strip != null)
				Strip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// One entry of a <see cref="KryptonContextMenu"/>.
	/// </summary>
	public abstract class KryptonContextMenuItemBase : Component
	{
		/// <summary>
		/// Makes the strip item that shows this entry; called each time the menu opens. A strip
		/// item not returned again at the next opening is disposed, so an item hosting a lasting
		/// control returns the same strip item each time.
		/// </summary>
		public virtual ToolStripItem CreateToolStripItem()
		{
			return null;
		}

		internal virtual void AddTo(List<ToolStripItem> items)
		{
			ToolStripItem item = CreateToolStripItem();
			if (item != null)
				items.Add(item);
		}
	}

	/// <summary>
	/// A block of entries, shown in place inside the menu.
	/// </summary>
	public class KryptonContextMenuItems : KryptonContextMenuItemBase
	{
		public KryptonContextMenuItems()
		{
			Items = new KryptonItemCollection<KryptonContextMenuItemBase>(delegate { });
		}

		public bool ImageColumn { get; set; } = true;

		public KryptonItemCollection<KryptonContextMenuItemBase> Items { get; }

		internal override void AddTo(List<ToolStripItem> items)
		{
			foreach (KryptonContextMenuItemBase item in Items)
				item.AddTo(items);
		}
	}

	/// <summary>
	/// A clickable entry with text, image and a check mark that only code sets.
	/// </summary>
	public class KryptonContextMenuItem : KryptonContextMenuItemBase
	{
		public KryptonContextMenuItem() { }

		public KryptonContextMenuItem(string text)
		{
			Text = text;
		}

		public event EventHandler Click;

		public string Text { get; set; }
		public Image Image { get; set; }
		public bool Checked { get; set; }
		public object Tag { get; set; }

		public override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Text, Image);
			item.Checked = Checked;
			item.Click += delegate { OnClick(EventArgs.Empty); };
			return item;
		}

		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}
	}

	public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
	{
		public override ToolStripItem CreateToolStripItem()
		{
			return new ToolStripSeparator();
		}
	}

	/// <summary>
	/// A title line that cannot be clicked.
	/// </summary>
	public class KryptonContextMenuHeading : KryptonContextMenuItemBase
	{
		public KryptonContextMenuHeading(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public override ToolStripItem CreateToolStripItem()
		{
			ToolStripLabel label = new ToolStripLabel(Text);
			label.Font = new Font(label.Font, FontStyle.Bold);
			return label;
		}
	}
}
