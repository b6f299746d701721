// Stand-in for the DockingManagerExtender component and Crownwood.Magic's docking, which no
// package registry serves. Only the members JStudio calls: the designer's settings are stored per
// control, and on first use of DockingManager each control with docking enabled is placed in a
// titled pane (with a close button and a splitter) on its docking side around the inner control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Common
{
    public enum VisualStyle { IDE }
}

namespace DockingManagerExtender
{
    public class DockingManagerExtender : Component
    {
        private class Settings
        {
            public bool Enabled, CloseButton;
            public DockStyle Style = DockStyle.Left;
            public string Title = "";
        }

        private readonly List<Control> controls = new List<Control>();
        private readonly Dictionary<Control, Settings> settings = new Dictionary<Control, Settings>();
        private DockingManager manager;

        public DockingManagerExtender(IContainer container)
        {
            container.Add(this);
        }

        public bool AutomaticStatePersistence { get; set; }
        public ContainerControl ContainerControl { get; set; }
        public Control InnerControl { get; set; }
        public Control OuterControl { get; set; }
        public bool PlainTabBorder { get; set; }
        public Crownwood.Magic.Common.VisualStyle VisualStyle { get; set; }

        private Settings Of(Control c)
        {
            Settings s;
            if (!settings.TryGetValue(c, out s))
            {
                settings[c] = s = new Settings();
                controls.Add(c);
            }
            return s;
        }

        public void SetADockingEnable(Control c, bool value) { Of(c).Enabled = value; }
        public void SetCloseButton(Control c, bool value) { Of(c).CloseButton = value; }
        /// <summary>
        /// The close-on-hide, full-title, icon and tabbed-mode values are ignored here, and each of
        /// these calls only registers the control; the real extender applies them to the control's
        /// pane.
        /// </summary>
        public void SetCloseOnHide(Control c, bool value) { Of(c); }
        public void SetDockingStyle(Control c, DockStyle value) { Of(c).Style = value; }
        public void SetFullTitle(Control c, string value) { Of(c); }
        public void SetIcon(Control c, Icon value) { Of(c); }
        public void SetTabbedMode(Control c, bool value) { Of(c); }
        public void SetTitle(Control c, string value) { Of(c).Title = value; }

        /// <summary>Built on first use, once the container and its controls exist.</summary>
        public DockingManager DockingManager
        {
            get
            {
                if (manager == null)
                {
                    manager = new DockingManager();
                    if (OuterControl != null) OuterControl.BringToFront();
                    foreach (Control c in controls)
                    {
                        Settings s = settings[c];
                        if (s.Enabled) manager.Add(new Content(ContainerControl, c, s.Title, s.Style, s.CloseButton));
                    }
                    if (InnerControl != null) InnerControl.BringToFront();
                }
                return manager;
            }
        }
    }

    /// <summary>A dockable pane: the control under a title bar, and its splitter.</summary>
    public class Content
    {
        private readonly Panel panel = new Panel();
        private readonly Splitter splitter = new Splitter();

        /// <summary>
        /// Each pane is a fixed docked panel with a splitter and stays on the side it was given.
        /// Crownwood.Magic contents can also be dragged to another side, floated or tabbed
        /// together.
        /// </summary>
        internal Content(Control container, Control control, string title, DockStyle style, bool closeButton)
        {
            Title = title;
            Panel bar = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            bar.Controls.Add(new Label { Text = title, Dock = DockStyle.Fill, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft });
            if (closeButton)
            {
                Button close = new Button { Text = "x", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
                close.Click += delegate { Visible = false; };
                bar.Controls.Add(close);
            }
            if (control.Parent != null) control.Parent.Controls.Remove(control);
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
            panel.Controls.Add(bar);
            panel.Dock = splitter.Dock = style;
            if (style == DockStyle.Left || style == DockStyle.Right) panel.Width = 220; else panel.Height = 160;
            container.Controls.Add(panel);
            container.Controls.Add(splitter);
            panel.BringToFront();
            splitter.BringToFront();
        }

        public string Title { get; private set; }

        internal bool Visible
        {
            get { return panel.Visible; }
            set { panel.Visible = splitter.Visible = value; }
        }
    }

    public class ContentCollection
    {
        private readonly List<Content> list = new List<Content>();
        internal void Add(Content c) { list.Add(c); }
        internal IEnumerable<Content> All { get { return list; } }

        public Content this[string title]
        {
            get { return list.Find(c => c.Title == title); }
        }
    }

    public class DockingManager
    {
        public DockingManager() { Contents = new ContentCollection(); }

        public ContentCollection Contents { get; private set; }

        internal void Add(Content c) { Contents.Add(c); }

        public void ShowContent(Content c) { if (c != null) c.Visible = true; }

        public void HideContent(Content c) { if (c != null) c.Visible = false; }

        public void ShowAllContents() { foreach (Content c in Contents.All) c.Visible = true; }
    }
}
