// Stand-in for the FarsiLibrary.Win tab strip (FATabStrip / FATabStripItem), which no package
// registry serves. Built on the WinForms TabControl, with only the members JStudio calls: each tab
// shows its title and a close mark; clicking the mark raises TabStripItemClosing, which may cancel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);
    public delegate void TabStripItemClosingHandler(TabStripItemClosingEventArgs e);

    public class TabStripItemChangedEventArgs : EventArgs
    {
        public TabStripItemChangedEventArgs(FATabStripItem item) { Item = item; }
        public FATabStripItem Item { get; private set; }
    }

    public class TabStripItemClosingEventArgs : EventArgs
    {
        public TabStripItemClosingEventArgs(FATabStripItem item) { Item = item; }
        public FATabStripItem Item { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>One tab; the control it shows fills it and is its Controls[0].</summary>
    public class FATabStripItem : TabPage
    {
        // Room after the title for the close mark.
        internal const string Pad = "      ";
        private string strTitle;

        public FATabStripItem(string title, Control control)
        {
            Title = title;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        public string Title
        {
            get { return strTitle; }
            set { strTitle = value; Text = value + Pad; }
        }
    }

    public class FATabStripItemCollection : IEnumerable<FATabStripItem>
    {
        private readonly FATabStrip owner;
        internal FATabStripItemCollection(FATabStrip owner) { this.owner = owner; }

        public int Count { get { return owner.TabPages.Count; } }

        public void Add(FATabStripItem item) { owner.TabPages.Add(item); }

        public IEnumerator<FATabStripItem> GetEnumerator()
        {
            List<FATabStripItem> items = new List<FATabStripItem>();
            foreach (TabPage page in owner.TabPages) items.Add((FATabStripItem)page);
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class FATabStrip : TabControl, ISupportInitialize
    {
        private bool blnSelecting;

        public FATabStrip()
        {
            Items = new FATabStripItemCollection(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public event TabStripItemChangedHandler TabStripItemSelectionChanged;
        public event TabStripItemClosingHandler TabStripItemClosing;

        public FATabStripItemCollection Items { get; private set; }

        public FATabStripItem SelectedItem
        {
            get { return SelectedTab as FATabStripItem; }
            set
            {
                blnSelecting = true;
                SelectedTab = value;
                blnSelecting = false;
                OnItemSelected();
            }
        }

        public FATabStripItem GetTabItemByPoint(Point pt)
        {
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(pt)) return (FATabStripItem)TabPages[i];
            return null;
        }

        /// <summary>Removes a tab without asking: TabStripItemClosing is not raised.</summary>
        public void RemoveTab(FATabStripItem item)
        {
            // Mono neither moves the selection off a removed selected page nor shows the next
            // one, so its neighbour (the left one for the last tab) is selected first.
            int index = TabPages.IndexOf(item);
            if (item == SelectedTab && TabCount > 1) SelectedIndex = index == TabCount - 1 ? index - 1 : index + 1;
            TabPages.Remove(item);
            OnItemSelected();
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void OnItemSelected()
        {
            if (TabStripItemSelectionChanged != null)
                TabStripItemSelectionChanged(new TabStripItemChangedEventArgs(SelectedItem));
        }

        // Mono's TabControl reads the selected page on Enter, which fails once the last page is
        // gone (removing a focused page moves the focus to the strip itself).
        protected override void OnEnter(EventArgs e)
        {
            if (TabCount > 0) base.OnEnter(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!blnSelecting) OnItemSelected();
        }

        private Rectangle CloseRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - 16, r.Top + (r.Height - 12) / 2, 12, 12);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            FATabStripItem item = (FATabStripItem)TabPages[e.Index];
            Rectangle r = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, item.Title, Font, new Point(r.Left + 4, r.Top + 3), ForeColor);
            Rectangle c = CloseRect(e.Index);
            using (Pen pen = new Pen(ForeColor))
            {
                e.Graphics.DrawLine(pen, c.Left + 2, c.Top + 2, c.Right - 2, c.Bottom - 2);
                e.Graphics.DrawLine(pen, c.Right - 2, c.Top + 2, c.Left + 2, c.Bottom - 2);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; e.Button == MouseButtons.Left && i < TabCount; i++)
            {
                if (CloseRect(i).Contains(e.Location))
                {
                    FATabStripItem item = (FATabStripItem)TabPages[i];
                    TabStripItemClosingEventArgs args = new TabStripItemClosingEventArgs(item);
                    if (TabStripItemClosing != null) TabStripItemClosing(args);
                    if (!args.Cancel) RemoveTab(item);
                    return;
                }
            }
        }
    }
}
