using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace JStudio
{
    partial class frmJStudio
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJStudio));
            this.ofdProject = new System.Windows.Forms.OpenFileDialog();
            this.cmsTabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.closeallButThisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProjectViewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.newPHPFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newHTMLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newCSSFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTextFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newINIFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newXMLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newJavascriptFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSQLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProjectViewItemMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteItemToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockingManagerExtender = new DockingManagerExtender.DockingManagerExtender(this.components);
            this.fatFiles = new FarsiLibrary.Win.FATabStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateCommentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addControllerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addStringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateBackendManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCategoriesMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findInFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewProjectExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSearchResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trvOutput = new System.Windows.Forms.TreeView();
            this.trvProject = new System.Windows.Forms.TreeView();
            this.imlProject = new System.Windows.Forms.ImageList(this.components);
            this.cmsEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTableMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.lockTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateBackendManagementToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generateFrontendManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTableRootMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTableToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmsTabMenu.SuspendLayout();
            this.cmsProjectViewMenu.SuspendLayout();
            this.cmsProjectViewItemMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fatFiles)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.cmsEdit.SuspendLayout();
            this.cmsTableMenu.SuspendLayout();
            this.cmsTableRootMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ofdProject
            // 
            this.ofdProject.DefaultExt = "xml";
            this.ofdProject.Filter = "Joomla Project Files|*.jpr|All files|*.*";
            // 
            // cmsTabMenu
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsTabMenu, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsTabMenu, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsTabMenu, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsTabMenu, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsTabMenu, "contextMenuStrip1");
            this.dockingManagerExtender.SetIcon(this.cmsTabMenu, null);
            this.cmsTabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmClose,
            this.closeallButThisToolStripMenuItem,
            this.closeAllToolStripMenuItem});
            this.cmsTabMenu.Name = "contextMenuStrip1";
            this.cmsTabMenu.Size = new System.Drawing.Size(162, 70);
            this.dockingManagerExtender.SetTabbedMode(this.cmsTabMenu, true);
            this.dockingManagerExtender.SetTitle(this.cmsTabMenu, "contextMenuStrip1");
            // 
            // tsmClose
            // 
            this.tsmClose.Name = "tsmClose";
            this.tsmClose.Size = new System.Drawing.Size(161, 22);
            this.tsmClose.Text = "&Close";
            this.tsmClose.Click += new System.EventHandler(this.tsmClose_Click);
            // 
            // closeallButThisToolStripMenuItem
            // 
            this.closeallButThisToolStripMenuItem.Name = "closeallButThisToolStripMenuItem";
            this.closeallButThisToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.closeallButThisToolStripMenuItem.Text = "Close &all but this";
            this.closeallButThisToolStripMenuItem.Click += new System.EventHandler(this.closeallButThisToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.closeAllToolStripMenuItem.Text = "Clo&se all";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // cmsProjectViewMenu
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsProjectViewMenu, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsProjectViewMenu, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsProjectViewMenu, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsProjectViewMenu, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsProjectViewMenu, "cmsProjectViewMenu");
            this.dockingManagerExtender.SetIcon(this.cmsProjectViewMenu, null);
            this.cmsProjectViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem10,
            this.toolStripMenuItem7,
            this.toolStripMenuItem9,
            this.deleteItemToolStripMenuItem});
            this.cmsProjectViewMenu.Name = "cmsProjectViewMenu";
            this.cmsProjectViewMenu.Size = new System.Drawing.Size(167, 98);
            this.dockingManagerExtender.SetTabbedMode(this.cmsProjectViewMenu, true);
            this.dockingManagerExtender.SetTitle(this.cmsProjectViewMenu, "cmsProjectViewMenu");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newPHPFileToolStripMenuItem,
            this.newHTMLFileToolStripMenuItem,
            this.newCSSFileToolStripMenuItem,
            this.newTextFileToolStripMenuItem,
            this.newINIFileToolStripMenuItem,
            this.newXMLFileToolStripMenuItem,
            this.newJavascriptFileToolStripMenuItem,
            this.newSQLFileToolStripMenuItem});
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem8.Text = "Add &New Item";
            // 
            // newPHPFileToolStripMenuItem
            // 
            this.newPHPFileToolStripMenuItem.Name = "newPHPFileToolStripMenuItem";
            this.newPHPFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newPHPFileToolStripMenuItem.Text = "New &PHP File";
            this.newPHPFileToolStripMenuItem.Click += new System.EventHandler(this.newPHPFileToolStripMenuItem_Click);
            // 
            // newHTMLFileToolStripMenuItem
            // 
            this.newHTMLFileToolStripMenuItem.Name = "newHTMLFileToolStripMenuItem";
            this.newHTMLFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newHTMLFileToolStripMenuItem.Text = "New &HTML File";
            this.newHTMLFileToolStripMenuItem.Click += new System.EventHandler(this.newHTMLFileToolStripMenuItem_Click);
            // 
            // newCSSFileToolStripMenuItem
            // 
            this.newCSSFileToolStripMenuItem.Name = "newCSSFileToolStripMenuItem";
            this.newCSSFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newCSSFileToolStripMenuItem.Text = "New &CSS File";
            this.newCSSFileToolStripMenuItem.Click += new System.EventHandler(this.newCSSFileToolStripMenuItem_Click);
            // 
            // newTextFileToolStripMenuItem
            // 
            this.newTextFileToolStripMenuItem.Name = "newTextFileToolStripMenuItem";
            this.newTextFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newTextFileToolStripMenuItem.Text = "New &Text File";
            this.newTextFileToolStripMenuItem.Click += new System.EventHandler(this.newTextFileToolStripMenuItem_Click);
            // 
            // newINIFileToolStripMenuItem
            // 
            this.newINIFileToolStripMenuItem.Name = "newINIFileToolStripMenuItem";
            this.newINIFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newINIFileToolStripMenuItem.Text = "New &INI File";
            this.newINIFileToolStripMenuItem.Click += new System.EventHandler(this.newINIFileToolStripMenuItem_Click);
            // 
            // newXMLFileToolStripMenuItem
            // 
            this.newXMLFileToolStripMenuItem.Name = "newXMLFileToolStripMenuItem";
            this.newXMLFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newXMLFileToolStripMenuItem.Text = "New &XML File";
            this.newXMLFileToolStripMenuItem.Click += new System.EventHandler(this.newXMLFileToolStripMenuItem_Click);
            // 
            // newJavascriptFileToolStripMenuItem
            // 
            this.newJavascriptFileToolStripMenuItem.Name = "newJavascriptFileToolStripMenuItem";
            this.newJavascriptFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newJavascriptFileToolStripMenuItem.Text = "New &Javascript File";
            this.newJavascriptFileToolStripMenuItem.Click += new System.EventHandler(this.newJavascriptFileToolStripMenuItem_Click);
            // 
            // newSQLFileToolStripMenuItem
            // 
            this.newSQLFileToolStripMenuItem.Name = "newSQLFileToolStripMenuItem";
            this.newSQLFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newSQLFileToolStripMenuItem.Text = "New &SQL File";
            this.newSQLFileToolStripMenuItem.Click += new System.EventHandler(this.newSQLFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem10.Text = "&Add Existing Item";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem7.Text = "Add New &Folder";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(163, 6);
            // 
            // deleteItemToolStripMenuItem
            // 
            this.deleteItemToolStripMenuItem.Name = "deleteItemToolStripMenuItem";
            this.deleteItemToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.deleteItemToolStripMenuItem.Text = "&Delete Folder";
            this.deleteItemToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // cmsProjectViewItemMenu
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsProjectViewItemMenu, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsProjectViewItemMenu, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsProjectViewItemMenu, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsProjectViewItemMenu, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsProjectViewItemMenu, "cmsProjectViewItemMenu");
            this.dockingManagerExtender.SetIcon(this.cmsProjectViewItemMenu, null);
            this.cmsProjectViewItemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteItemToolStripMenuItem1,
            this.openContainingFolderToolStripMenuItem});
            this.cmsProjectViewItemMenu.Name = "cmsProjectViewItemMenu";
            this.cmsProjectViewItemMenu.Size = new System.Drawing.Size(202, 48);
            this.dockingManagerExtender.SetTabbedMode(this.cmsProjectViewItemMenu, true);
            this.dockingManagerExtender.SetTitle(this.cmsProjectViewItemMenu, "cmsProjectViewItemMenu");
            // 
            // deleteItemToolStripMenuItem1
            // 
            this.deleteItemToolStripMenuItem1.Name = "deleteItemToolStripMenuItem1";
            this.deleteItemToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.deleteItemToolStripMenuItem1.Text = "&Delete Item";
            this.deleteItemToolStripMenuItem1.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // openContainingFolderToolStripMenuItem
            // 
            this.openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
            this.openContainingFolderToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.openContainingFolderToolStripMenuItem.Text = "Open Containing &Folder";
            this.openContainingFolderToolStripMenuItem.Click += new System.EventHandler(this.openContainingFolderToolStripMenuItem_Click);
            // 
            // dockingManagerExtender
            // 
            this.dockingManagerExtender.AutomaticStatePersistence = true;
            this.dockingManagerExtender.ContainerControl = this;
            this.dockingManagerExtender.InnerControl = this.fatFiles;
            this.dockingManagerExtender.OuterControl = this.menuStrip1;
            this.dockingManagerExtender.PlainTabBorder = false;
            this.dockingManagerExtender.VisualStyle = Crownwood.Magic.Common.VisualStyle.IDE;

            // fatFiles
            // 
            this.dockingManagerExtender.SetADockingEnable(this.fatFiles, false);
            this.dockingManagerExtender.SetCloseButton(this.fatFiles, false);
            this.dockingManagerExtender.SetCloseOnHide(this.fatFiles, false);
            this.fatFiles.Cursor = System.Windows.Forms.Cursors.Default;
            this.fatFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockingManagerExtender.SetDockingStyle(this.fatFiles, System.Windows.Forms.DockStyle.Left);
            this.fatFiles.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dockingManagerExtender.SetFullTitle(this.fatFiles, "fatFiles");
            this.dockingManagerExtender.SetIcon(this.fatFiles, null);
            this.fatFiles.Location = new System.Drawing.Point(0, 24);
            this.fatFiles.Name = "fatFiles";
            this.fatFiles.Size = new System.Drawing.Size(602, 326);
            this.dockingManagerExtender.SetTabbedMode(this.fatFiles, true);
            this.fatFiles.TabIndex = 18;
            this.fatFiles.Text = "faTabStrip1";
            this.dockingManagerExtender.SetTitle(this.fatFiles, "fatFiles");
            this.fatFiles.TabStripItemSelectionChanged += new FarsiLibrary.Win.TabStripItemChangedHandler(this.fatFiles_TabStripItemSelectionChanged);
            this.fatFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fatFiles_MouseClick);
            this.fatFiles.TabStripItemClosing += new FarsiLibrary.Win.TabStripItemClosingHandler(this.fatFiles_TabStripItemClosing);
            // 
            // menuStrip1
            // 
            this.dockingManagerExtender.SetADockingEnable(this.menuStrip1, false);
            this.dockingManagerExtender.SetCloseButton(this.menuStrip1, false);
            this.dockingManagerExtender.SetCloseOnHide(this.menuStrip1, false);
            this.dockingManagerExtender.SetDockingStyle(this.menuStrip1, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.menuStrip1, "menuStrip1");
            this.dockingManagerExtender.SetIcon(this.menuStrip1, null);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.editToolStripMenuItem,
            this.ProjectToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.PluginsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(602, 24);
            this.dockingManagerExtender.SetTabbedMode(this.menuStrip1, true);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            this.dockingManagerExtender.SetTitle(this.menuStrip1, "menuStrip1");
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.openProjectToolStripMenuItem1,
            this.menRecent,
            this.toolStripMenuItem6,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.openProjectToolStripMenuItem.Text = "&File";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem1.Text = "&New Component";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // openProjectToolStripMenuItem1
            // 
            this.openProjectToolStripMenuItem1.Name = "openProjectToolStripMenuItem1";
            this.openProjectToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openProjectToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            this.openProjectToolStripMenuItem1.Text = "&Open Project";
            this.openProjectToolStripMenuItem1.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // menRecent
            // 
            this.menRecent.Name = "menRecent";
            this.menRecent.Size = new System.Drawing.Size(203, 22);
            this.menRecent.Text = "Open &Recent";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem6.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItem6.Text = "&Save";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.tsmSave_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(200, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.toolStripMenuItem12,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem2.Text = "&Undo";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.Undo_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.toolStripMenuItem4.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem4.Text = "&Redo";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.Redo_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(161, 6);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(161, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllToolStripMenuItem.Text = "&Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // ProjectToolStripMenuItem
            // 
            this.ProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectSettingsToolStripMenuItem,
            this.updateCommentsToolStripMenuItem,
            this.wizardToolStripMenuItem,
            this.createPackageToolStripMenuItem});
            this.ProjectToolStripMenuItem.Name = "ProjectToolStripMenuItem";
            this.ProjectToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.ProjectToolStripMenuItem.Text = "&Project";
            // 
            // projectSettingsToolStripMenuItem
            // 
            this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
            this.projectSettingsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.projectSettingsToolStripMenuItem.Text = "Project &Settings";
            this.projectSettingsToolStripMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
            // 
            // updateCommentsToolStripMenuItem
            // 
            this.updateCommentsToolStripMenuItem.Name = "updateCommentsToolStripMenuItem";
            this.updateCommentsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.updateCommentsToolStripMenuItem.Text = "&Update Comments";
            this.updateCommentsToolStripMenuItem.Click += new System.EventHandler(this.updateCommentsToolStripMenuItem_Click);
            // 
            // wizardToolStripMenuItem
            // 
            this.wizardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addViewToolStripMenuItem,
            this.addModelToolStripMenuItem,
            this.addControllerToolStripMenuItem,
            this.addStringToolStripMenuItem,
            this.addTableToolStripMenuItem,
            this.generateBackendManagementToolStripMenuItem,
            this.addCategoriesMenuToolStripMenuItem});
            this.wizardToolStripMenuItem.Name = "wizardToolStripMenuItem";
            this.wizardToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.wizardToolStripMenuItem.Text = "&Wizard";
            // 
            // addViewToolStripMenuItem
            // 
            this.addViewToolStripMenuItem.Name = "addViewToolStripMenuItem";
            this.addViewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.addViewToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addViewToolStripMenuItem.Text = "Add &View";
            this.addViewToolStripMenuItem.Click += new System.EventHandler(this.addViewToolStripMenuItem_Click);
            // 
            // addModelToolStripMenuItem
            // 
            this.addModelToolStripMenuItem.Name = "addModelToolStripMenuItem";
            this.addModelToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.addModelToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addModelToolStripMenuItem.Text = "Add &Model";
            this.addModelToolStripMenuItem.Click += new System.EventHandler(this.addModelToolStripMenuItem_Click);
            // 
            // addControllerToolStripMenuItem
            // 
            this.addControllerToolStripMenuItem.Name = "addControllerToolStripMenuItem";
            this.addControllerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.addControllerToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addControllerToolStripMenuItem.Text = "Add &Controller";
            this.addControllerToolStripMenuItem.Click += new System.EventHandler(this.addControllerToolStripMenuItem_Click);
            // 
            // addStringToolStripMenuItem
            // 
            this.addStringToolStripMenuItem.Name = "addStringToolStripMenuItem";
            this.addStringToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.addStringToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addStringToolStripMenuItem.Text = "Add &String";
            this.addStringToolStripMenuItem.Click += new System.EventHandler(this.addStringToolStripMenuItem_Click);
            // 
            // addTableToolStripMenuItem
            // 
            this.addTableToolStripMenuItem.Name = "addTableToolStripMenuItem";
            this.addTableToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addTableToolStripMenuItem.Text = "Add &Table";
            this.addTableToolStripMenuItem.Click += new System.EventHandler(this.addTableToolStripMenuItem_Click);
            // 
            // generateBackendManagementToolStripMenuItem
            // 
            this.generateBackendManagementToolStripMenuItem.Name = "generateBackendManagementToolStripMenuItem";
            this.generateBackendManagementToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.generateBackendManagementToolStripMenuItem.Text = "&Generate Back-end Management for all tables";
            this.generateBackendManagementToolStripMenuItem.Click += new System.EventHandler(this.generateBackendManagementToolStripMenuItem_Click);
            // 
            // addCategoriesMenuToolStripMenuItem
            // 
            this.addCategoriesMenuToolStripMenuItem.Name = "addCategoriesMenuToolStripMenuItem";
            this.addCategoriesMenuToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.addCategoriesMenuToolStripMenuItem.Text = "&Add Joomla Categories Menu";
            this.addCategoriesMenuToolStripMenuItem.Click += new System.EventHandler(this.addCategoriesMenuToolStripMenuItem_Click);
            // 
            // createPackageToolStripMenuItem
            // 
            this.createPackageToolStripMenuItem.Name = "createPackageToolStripMenuItem";
            this.createPackageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7)));
            this.createPackageToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.createPackageToolStripMenuItem.Text = "Create &Package";
            this.createPackageToolStripMenuItem.Click += new System.EventHandler(this.createPackageToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.findInFilesToolStripMenuItem,
            this.goToToolStripMenuItem});
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.searchToolStripMenuItem.Text = "&Search";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.findToolStripMenuItem.Text = "&Find";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.Find_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.replaceToolStripMenuItem.Text = "&Replace";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.Replace_Click);
            // 
            // findInFilesToolStripMenuItem
            // 
            this.findInFilesToolStripMenuItem.Name = "findInFilesToolStripMenuItem";
            this.findInFilesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.F)));
            this.findInFilesToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.findInFilesToolStripMenuItem.Text = "Fi&nd in files";
            this.findInFilesToolStripMenuItem.Click += new System.EventHandler(this.findInFilesToolStripMenuItem_Click);
            // 
            // goToToolStripMenuItem
            // 
            this.goToToolStripMenuItem.Name = "goToToolStripMenuItem";
            this.goToToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.goToToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.goToToolStripMenuItem.Text = "&Go to";
            this.goToToolStripMenuItem.Click += new System.EventHandler(this.goToToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewProjectExplorerToolStripMenuItem,
            this.viewSearchResultsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // viewProjectExplorerToolStripMenuItem
            // 
            this.viewProjectExplorerToolStripMenuItem.Name = "viewProjectExplorerToolStripMenuItem";
            this.viewProjectExplorerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2)));
            this.viewProjectExplorerToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.viewProjectExplorerToolStripMenuItem.Text = "View &Project Explorer";
            this.viewProjectExplorerToolStripMenuItem.Click += new System.EventHandler(this.viewProjectExplorerToolStripMenuItem_Click);
            // 
            // viewSearchResultsToolStripMenuItem
            // 
            this.viewSearchResultsToolStripMenuItem.Name = "viewSearchResultsToolStripMenuItem";
            this.viewSearchResultsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6)));
            this.viewSearchResultsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.viewSearchResultsToolStripMenuItem.Text = "View &Search results";
            this.viewSearchResultsToolStripMenuItem.Click += new System.EventHandler(this.viewSearchResultsToolStripMenuItem_Click);
            // 
            // PluginsToolStripMenuItem
            // 
            this.PluginsToolStripMenuItem.Name = "PluginsToolStripMenuItem";
            this.PluginsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.PluginsToolStripMenuItem.Text = "P&lugins";
            this.PluginsToolStripMenuItem.Click += new System.EventHandler(this.PluginsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // trvOutput
            // 
            this.dockingManagerExtender.SetADockingEnable(this.trvOutput, true);
            this.dockingManagerExtender.SetCloseButton(this.trvOutput, true);
            this.dockingManagerExtender.SetCloseOnHide(this.trvOutput, false);
            this.dockingManagerExtender.SetDockingStyle(this.trvOutput, System.Windows.Forms.DockStyle.Bottom);
            this.dockingManagerExtender.SetFullTitle(this.trvOutput, "Search results");
            this.dockingManagerExtender.SetIcon(this.trvOutput, ((System.Drawing.Icon)(resources.GetObject("trvOutput.Icon"))));
            this.trvOutput.Location = new System.Drawing.Point(89, 56);
            this.trvOutput.Name = "trvOutput";
            this.trvOutput.Size = new System.Drawing.Size(12, 10);
            this.dockingManagerExtender.SetTabbedMode(this.trvOutput, false);
            this.trvOutput.TabIndex = 19;
            this.dockingManagerExtender.SetTitle(this.trvOutput, "Search results");
            this.trvOutput.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvOutput_NodeMouseDoubleClick);
            // 
            // trvProject
            // 
            this.dockingManagerExtender.SetADockingEnable(this.trvProject, true);
            this.trvProject.BackColor = System.Drawing.SystemColors.Window;
            this.dockingManagerExtender.SetCloseButton(this.trvProject, true);
            this.dockingManagerExtender.SetCloseOnHide(this.trvProject, false);
            this.dockingManagerExtender.SetDockingStyle(this.trvProject, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.trvProject, "Project");
            this.dockingManagerExtender.SetIcon(this.trvProject, ((System.Drawing.Icon)(resources.GetObject("trvProject.Icon"))));
            this.trvProject.ImageIndex = 0;
            this.trvProject.ImageList = this.imlProject;
            this.trvProject.Location = new System.Drawing.Point(112, 97);
            this.trvProject.Name = "trvProject";
            this.trvProject.SelectedImageIndex = 0;
            this.trvProject.Size = new System.Drawing.Size(98, 145);
            this.dockingManagerExtender.SetTabbedMode(this.trvProject, false);
            this.trvProject.TabIndex = 17;
            this.dockingManagerExtender.SetTitle(this.trvProject, "Project");
            this.trvProject.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvProject_NodeMouseDoubleClick);
            this.trvProject.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvProject_NodeMouseClick);
            // 
            // imlProject
            // 
            this.imlProject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlProject.ImageStream")));
            this.imlProject.TransparentColor = System.Drawing.Color.Transparent;
            this.imlProject.Images.SetKeyName(0, "folder.png");
            this.imlProject.Images.SetKeyName(1, "php.png");
            this.imlProject.Images.SetKeyName(2, "html.png");
            this.imlProject.Images.SetKeyName(3, "any.png");
            this.imlProject.Images.SetKeyName(4, "xml.png");
            this.imlProject.Images.SetKeyName(5, "ini.png");
            this.imlProject.Images.SetKeyName(6, "sql.png");
            this.imlProject.Images.SetKeyName(7, "js.png");
            this.imlProject.Images.SetKeyName(8, "css.png");
            this.imlProject.Images.SetKeyName(9, "joomla.png");
            this.imlProject.Images.SetKeyName(10, "f.png");
            this.imlProject.Images.SetKeyName(11, "folder.png");
            this.imlProject.Images.SetKeyName(12, "zip.png");
            this.imlProject.Images.SetKeyName(13, "tables.png");
            this.imlProject.Images.SetKeyName(14, "table.png");
            this.imlProject.Images.SetKeyName(15, "lockedtable.png");
            this.imlProject.Images.SetKeyName(16, "mtable.png");
            // 
            // cmsEdit
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsEdit, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsEdit, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsEdit, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsEdit, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsEdit, "cmsEdit");
            this.dockingManagerExtender.SetIcon(this.cmsEdit, null);
            this.cmsEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem13,
            this.toolStripMenuItem14,
            this.toolStripSeparator1,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17,
            this.toolStripSeparator2,
            this.toolStripMenuItem18});
            this.cmsEdit.Name = "cmsEdit";
            this.cmsEdit.Size = new System.Drawing.Size(165, 148);
            this.dockingManagerExtender.SetTabbedMode(this.cmsEdit, true);
            this.dockingManagerExtender.SetTitle(this.cmsEdit, "cmsEdit");
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.toolStripMenuItem13.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem13.Text = "&Undo";
            this.toolStripMenuItem13.Click += new System.EventHandler(this.Undo_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.toolStripMenuItem14.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem14.Text = "&Redo";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.Redo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItem15.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem15.Text = "&Copy";
            this.toolStripMenuItem15.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItem16.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem16.Text = "&Paste";
            this.toolStripMenuItem16.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.toolStripMenuItem17.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem17.Text = "Cu&t";
            this.toolStripMenuItem17.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.toolStripMenuItem18.Size = new System.Drawing.Size(164, 22);
            this.toolStripMenuItem18.Text = "&Select All";
            this.toolStripMenuItem18.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // cmsTableMenu
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsTableMenu, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsTableMenu, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsTableMenu, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsTableMenu, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsTableMenu, "cmbTableMenu");
            this.dockingManagerExtender.SetIcon(this.cmsTableMenu, null);
            this.cmsTableMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTableToolStripMenuItem,
            this.deleteTableToolStripMenuItem,
            this.addTableToolStripMenuItem1,
            this.lockTableToolStripMenuItem,
            this.generateBackendManagementToolStripMenuItem1,
            this.generateFrontendManagementToolStripMenuItem});
            this.cmsTableMenu.Name = "cmbTableMenu";
            this.cmsTableMenu.Size = new System.Drawing.Size(250, 158);
            this.dockingManagerExtender.SetTabbedMode(this.cmsTableMenu, true);
            this.dockingManagerExtender.SetTitle(this.cmsTableMenu, "cmbTableMenu");
            // 
            // editTableToolStripMenuItem
            // 
            this.editTableToolStripMenuItem.Name = "editTableToolStripMenuItem";
            this.editTableToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.editTableToolStripMenuItem.Text = "&Edit Table";
            this.editTableToolStripMenuItem.Click += new System.EventHandler(this.editTableToolStripMenuItem_Click);
            // 
            // deleteTableToolStripMenuItem
            // 
            this.deleteTableToolStripMenuItem.Name = "deleteTableToolStripMenuItem";
            this.deleteTableToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.deleteTableToolStripMenuItem.Text = "&Delete Table";
            this.deleteTableToolStripMenuItem.Click += new System.EventHandler(this.deleteTableToolStripMenuItem_Click);
            // 
            // addTableToolStripMenuItem1
            // 
            this.addTableToolStripMenuItem1.Name = "addTableToolStripMenuItem1";
            this.addTableToolStripMenuItem1.Size = new System.Drawing.Size(249, 22);
            this.addTableToolStripMenuItem1.Text = "&Add Table";
            this.addTableToolStripMenuItem1.Click += new System.EventHandler(this.addTableToolStripMenuItem_Click);
            // 
            // lockTableToolStripMenuItem
            // 
            this.lockTableToolStripMenuItem.Name = "lockTableToolStripMenuItem";
            this.lockTableToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.lockTableToolStripMenuItem.Text = "&Lock Table";
            this.lockTableToolStripMenuItem.Click += new System.EventHandler(this.lockTableToolStripMenuItem_Click);
            // 
            // generateBackendManagementToolStripMenuItem1
            // 
            this.generateBackendManagementToolStripMenuItem1.Name = "generateBackendManagementToolStripMenuItem1";
            this.generateBackendManagementToolStripMenuItem1.Size = new System.Drawing.Size(249, 22);
            this.generateBackendManagementToolStripMenuItem1.Text = "&Generate back-end management";
            this.generateBackendManagementToolStripMenuItem1.Click += new System.EventHandler(this.generateBackendManagementToolStripMenuItem1_Click);
            // 
            // generateFrontendManagementToolStripMenuItem
            // 
            this.generateFrontendManagementToolStripMenuItem.Name = "generateFrontendManagementToolStripMenuItem";
            this.generateFrontendManagementToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.generateFrontendManagementToolStripMenuItem.Text = "Generate &front-end management";
            this.generateFrontendManagementToolStripMenuItem.Visible = false;
            this.generateFrontendManagementToolStripMenuItem.Click += new System.EventHandler(this.generateFrontendManagementToolStripMenuItem_Click);
            // 
            // cmsTableRootMenu
            // 
            this.dockingManagerExtender.SetADockingEnable(this.cmsTableRootMenu, false);
            this.dockingManagerExtender.SetCloseButton(this.cmsTableRootMenu, false);
            this.dockingManagerExtender.SetCloseOnHide(this.cmsTableRootMenu, false);
            this.dockingManagerExtender.SetDockingStyle(this.cmsTableRootMenu, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender.SetFullTitle(this.cmsTableRootMenu, "cmsTableRootMenu");
            this.dockingManagerExtender.SetIcon(this.cmsTableRootMenu, null);
            this.cmsTableRootMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTableToolStripMenuItem2});
            this.cmsTableRootMenu.Name = "cmsTableRootMenu";
            this.cmsTableRootMenu.Size = new System.Drawing.Size(129, 26);
            this.dockingManagerExtender.SetTabbedMode(this.cmsTableRootMenu, true);
            this.dockingManagerExtender.SetTitle(this.cmsTableRootMenu, "cmsTableRootMenu");
            // 
            // addTableToolStripMenuItem2
            // 
            this.addTableToolStripMenuItem2.Name = "addTableToolStripMenuItem2";
            this.addTableToolStripMenuItem2.Size = new System.Drawing.Size(128, 22);
            this.addTableToolStripMenuItem2.Text = "&Add Table";
            this.addTableToolStripMenuItem2.Click += new System.EventHandler(this.addTableToolStripMenuItem_Click);
            // 
            // ofdFileDialog
            // 
            this.ofdFileDialog.Filter = "PHP files|*.php|CSS Files|*.css|Javascript files|*.js|Xml files|*.xml|INI files|*." +
                "ini|HTML files|*.html|SQL file|*.sql|Text files|*.txt|All files|*.*";
            // 
            // frmJStudio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 350);
            this.Controls.Add(this.fatFiles);
            this.Controls.Add(this.trvProject);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmJStudio";
            this.Text = "ComponentWizard";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmJStudio_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmJStudio_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmJStudio_FormClosing);
            this.cmsTabMenu.ResumeLayout(false);
            this.cmsProjectViewMenu.ResumeLayout(false);
            this.cmsProjectViewItemMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fatFiles)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.cmsEdit.ResumeLayout(false);
            this.cmsTableMenu.ResumeLayout(false);
            this.cmsTableRootMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        private System.Windows.Forms.ContextMenuStrip cmsTabMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmClose;


        private OpenFileDialog ofdProject;

        private ToolStripMenuItem closeallButThisToolStripMenuItem;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ContextMenuStrip cmsProjectViewMenu;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem deleteItemToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ContextMenuStrip cmsProjectViewItemMenu;
        private ToolStripMenuItem deleteItemToolStripMenuItem1;
        private DockingManagerExtender.DockingManagerExtender dockingManagerExtender;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem openProjectToolStripMenuItem;
        private ToolStripMenuItem openProjectToolStripMenuItem1;

        private TreeView trvOutput;
        private FarsiLibrary.Win.FATabStrip fatFiles;
        private TreeView trvProject;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripMenuItem findToolStripMenuItem;

        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripMenuItem findInFilesToolStripMenuItem;
        private ToolStripMenuItem goToToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem viewProjectExplorerToolStripMenuItem;
        private ToolStripMenuItem viewSearchResultsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem newPHPFileToolStripMenuItem;
        private ToolStripMenuItem newHTMLFileToolStripMenuItem;
        private ToolStripMenuItem newCSSFileToolStripMenuItem;
        private ToolStripMenuItem newTextFileToolStripMenuItem;
        private ToolStripMenuItem newINIFileToolStripMenuItem;
        private ToolStripMenuItem newXMLFileToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem7;
        private ContextMenuStrip cmsEdit;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem newJavascriptFileToolStripMenuItem;
        private ImageList imlProject;
        private ToolStripMenuItem toolStripMenuItem10;
        private OpenFileDialog ofdFileDialog;
        private ToolStripMenuItem newSQLFileToolStripMenuItem;
        private ToolStripMenuItem ProjectToolStripMenuItem;
        private ToolStripMenuItem projectSettingsToolStripMenuItem;
        private ToolStripMenuItem updateCommentsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem wizardToolStripMenuItem;
        private ToolStripMenuItem addViewToolStripMenuItem;
        private ToolStripMenuItem addModelToolStripMenuItem;
        private ToolStripMenuItem addControllerToolStripMenuItem;
        private ToolStripMenuItem addStringToolStripMenuItem;
        private ToolStripMenuItem createPackageToolStripMenuItem;
        private ToolStripMenuItem addTableToolStripMenuItem;
        private ContextMenuStrip cmsTableMenu;
        private ToolStripMenuItem editTableToolStripMenuItem;
        private ToolStripMenuItem deleteTableToolStripMenuItem;
        private ToolStripMenuItem addTableToolStripMenuItem1;
        private ToolStripMenuItem generateBackendManagementToolStripMenuItem;
        private ContextMenuStrip cmsTableRootMenu;
        private ToolStripMenuItem addTableToolStripMenuItem2;
        private ToolStripMenuItem lockTableToolStripMenuItem;
        private ToolStripMenuItem generateBackendManagementToolStripMenuItem1;
        private ToolStripMenuItem addCategoriesMenuToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private ToolStripMenuItem menRecent;
        private ToolStripMenuItem PluginsToolStripMenuItem;
        private ToolStripMenuItem generateFrontendManagementToolStripMenuItem;
    }
}
