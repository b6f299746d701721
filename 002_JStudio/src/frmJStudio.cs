/*
 * Main window of the editor: a project tree, a strip of tabs for open documents, and a tree of
 * search results, all driven by menu and mouse events. A Project, created through the
 * new-component dialog or read from a .jpr file, is held in the project field.
 * buildComponentTreeView mirrors the project's "files" folder on disk into trvProject and tags
 * each node with a TreeNodeInfo giving its path, whether it is a file, and its admin or site role;
 * updateTablesNode then adds a tables branch built from project.Tables. Double-clicking a file
 * node opens it through createTab, which stores a TabInfo on each tab. Commands that regenerate
 * files keep a fixed order: saveAllFiles so open edits reach disk, then the Generator call, then
 * loadAllFiles so tabs show the new text, then a tree refresh and saveProject. Right-click
 * handlers store the clicked tab or node in selectedTabStripItem or selectedTreeNode, and the
 * context-menu handlers act on that stored item.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using FarsiLibrary.Win;
using JStudioBase;
using FastColoredTextBoxNS;
using Ionic.Zip;

namespace JStudio
{
    public partial class frmJStudio : Form
    {

        /// <summary>
        /// The open project, or null before one is created or opened. Most commands check it and
        /// either return or show NO_PROJECT_OPEN. It is replaced as a whole by the new, open and
        /// recent-project handlers.
        /// </summary>
        private Project project;
        /// <summary>
        /// Tab last right-clicked in fatFiles. Only fatFiles_MouseClick sets it, just before
        /// showing cmsTabMenu, and the Close and Close-all-but-this handlers read it.
        /// </summary>
        private FarsiLibrary.Win.FATabStripItem selectedTabStripItem;
        /// <summary>
        /// Tree node last right-clicked in trvProject. The project-view, item and table context
        /// menus act on it, and it is set back to null only after a delete.
        /// </summary>
        private TreeNode selectedTreeNode;
        /// <summary>
        /// The "files" node under the project root, set by buildComponentTreeView. The admin root,
        /// site root and package file nodes are looked up among its children. It stays null until a
        /// tree has been built.
        /// </summary>
        private TreeNode nodeFiles;

        /// <summary>
        /// Builds the controls and wiring from InitializeComponent. No project is open at this
        /// point, so there is no files node yet.
        /// </summary>
        public frmJStudio()
        {
            InitializeComponent();
            nodeFiles = null;
        }


        /// <summary>
        /// Closing goes through frmJStudio_FormClosing, so unsaved tabs are still checked.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the new-component dialog. On OK it takes the dialog's project, generates the
        /// component on disk, builds the tree and tables branch, records the .jpr path in the
        /// project history and refreshes Open Recent. Any exception from these steps is shown in a
        /// message box. The project field has already been assigned by then, so it keeps the
        /// dialog's project even if a later step failed.
        /// </summary>
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNewComponent frm = new frmNewComponent();
            if (DialogResult.OK == frm.ShowDialog())
            {
                try
                {
                    Generator generator = new Generator();
                    // The field is assigned before generating, so the tree and history steps below
                    // use the dialog's project.
                    project = frm.Project;
                    generator.generateComponent();
                    buildComponentTreeView();
                    updateTablesNode();
                    // The history path is the project folder, a separator, the project name passed
                    // through makeSafeFileName, and ".jpr".
                    XmlWriter.saveProjectHistory(project.ProjectFolder + Path.DirectorySeparatorChar + Generator.makeSafeFileName(project.ProjectName) + ".jpr");
                    rebuildRecentProjectsMenu();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Rebuilds trvProject from scratch. It adds a root named after the project with image 9
        /// (joomla.png in imlProject), one "files" child with the folder image 0, and below that
        /// the recursive contents of &lt;ProjectFolder&gt;/files. Neither the root nor the files
        /// node gets a Tag; _buildComponentTreeView relies on that to recognise the top level. With
        /// no project open it does nothing and the old tree stays.
        /// </summary>
        private void buildComponentTreeView()
        {
            if (project != null)
            {
                // Clearing also drops the tables branch, so every caller follows this with
                // updateTablesNode to add it back.
                trvProject.Nodes.Clear();
                TreeNode nodeProject = trvProject.Nodes.Add(project.ProjectName);
                nodeProject.ImageIndex = nodeProject.SelectedImageIndex = 9;
                nodeFiles = nodeProject.Nodes.Add(ResourceStrings.PROJECT_FILES);
                nodeFiles.ImageIndex = nodeFiles.SelectedImageIndex = 0;
                // For a project folder C:\p this scans C:\p\files.
                _buildComponentTreeView(nodeFiles, project, project.ProjectFolder + Path.DirectorySeparatorChar + "files");
                nodeProject.Expand();
                nodeFiles.Expand();
            }
        }

        /// <summary>
        /// Adds the folders and then the files of strFolder under node, recursing into each folder.
        /// A folder's type comes from its parent's tag: under an admin root or admin item it is
        /// AdminItem, and under any other tagged parent it is SiteItem, so children of an Unknown
        /// folder count as site items. Under an untagged parent, which is the files node, the
        /// folder name is compared with project.AdminFolder and project.SiteFolder, giving
        /// AdminRootFolder, SiteRootFolder or Unknown. Directory.GetDirectories throws if strFolder
        /// does not exist.
        /// </summary>
        private void _buildComponentTreeView(TreeNode node, Project project, string strFolder)
        {
            // Folders are handled before files, so within each level the subfolders come first in
            // the tree.
            string[] strDirs = Directory.GetDirectories(strFolder);
            

            foreach (string strDir in strDirs)
            {
                string fileName = Path.GetFileName(strDir);
                TreeNode childNode = node.Nodes.Add(fileName);
                childNode.ImageIndex = childNode.SelectedImageIndex = 0;
                TreeNodeInfo newInfo = new TreeNodeInfo();
                newInfo.IsFile = false;
                newInfo.Path = strDir;
                // The Tag holds the same object whose NodeType is filled in below. It is in place
                // before the recursive call at the end of the loop, which classifies this folder's
                // children from it.
                childNode.Tag = newInfo;
                TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                if (info != null)
                {
                    if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem)
                    {
                        newInfo.NodeType = ItemType.AdminItem;
                    }
                    else
                    {
                        newInfo.NodeType = ItemType.SiteItem;
                    }
                }
                else
                {
                    // Example: with AdminFolder "admin", a folder named "Admin" matches after Trim
                    // and ToLower and becomes the admin root.
                    if (fileName.Trim().ToLower() == project.AdminFolder.Trim().ToLower())
                    {
                        newInfo.NodeType = ItemType.AdminRootFolder;
                    }
                    else if (fileName.Trim().ToLower() == project.SiteFolder.Trim().ToLower())
                    {
                        newInfo.NodeType = ItemType.SiteRootFolder;
                    }
                    else
                    {
                        newInfo.NodeType = ItemType.Unknown;
                    }
                }

                // Recurses into the folder, with childNode now carrying its type for the next
                // level down.
                _buildComponentTreeView(childNode, project, strDir);
            }
            string[] strFiles = Directory.GetFiles(strFolder);
            foreach (string strFile in strFiles)
            {
                string fileName = Path.GetFileName(strFile);
                TreeNode childNode = node.Nodes.Add(fileName);
                int imageIndex = getNodeImageIndex(fileName);
                childNode.ImageIndex = imageIndex;
                childNode.SelectedImageIndex = imageIndex;
                TreeNodeInfo newInfo = new TreeNodeInfo();
                newInfo.IsFile = true;
                newInfo.Path = strFile;
                childNode.Tag = newInfo;
                // Files ask the project for their type from their path instead of inheriting it
                // from the parent, unlike folders.
                newInfo.NodeType = project.getItemType(strFile);


            }             
        }

        /// <summary>
        /// Maps a file's lower-cased extension to an index in imlProject: .php 1, .htm and .html 2,
        /// .xml 4, .ini 5, .sql 6, .js 7, .css 8, .zip 12, anything else 3 (any.png). "Index.HTML"
        /// gives ".html" and so 2. A name with no extension gives an empty string and falls to 3.
        /// </summary>
        private int getNodeImageIndex(string strFile)
        { 
            string extension = Path.GetExtension(strFile).ToLower();
            switch(extension)
            {
                case ".php": return 1;
                case ".htm": case ".html": return 2;
                case ".xml": return 4;
                case ".ini": return 5;
                case ".sql": return 6;
                case ".js": return 7;
                case ".css": return 8;
                case ".zip": return 12;
                default: return 3;
            }
        }

        /// <summary>
        /// Reads the chosen .jpr through XmlWriter.ReadXml. A null result leaves the current
        /// project and tree untouched and shows ERROR_READING_PROJECT_FILE. On success it follows
        /// the same steps as creating a component: tree, tables node, history entry, recent menu.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ofdProject.ShowDialog() == DialogResult.OK)
            {
                // This local hides the field of the same name, so the field is replaced only
                // through this.project, and only after the read returned a project.
                Project project = XmlWriter.ReadXml(ofdProject.FileName);
                if (project != null)
                {
                    this.project = project;
                    buildComponentTreeView();
                    updateTablesNode();
                    XmlWriter.saveProjectHistory(ofdProject.FileName);
                    rebuildRecentProjectsMenu();
                }
                else
                {
                    MessageBox.Show(ResourceStrings.ERROR_READING_PROJECT_FILE, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// Returns the document for strFileName, opening a new tab when needed. If a tab's TabInfo
        /// already holds exactly this path string, that tab is selected and its document returned.
        /// Otherwise DocumentFactory picks a document by extension, and null means no editor exists
        /// for that extension, so no tab is opened. Load errors and other exceptions are shown and
        /// give null, which the callers check.
        /// </summary>
        private ProjectDocument createTab(string strFileName)
        {
            try
            {
                foreach (FarsiLibrary.Win.FATabStripItem item in fatFiles.Items)
                {
                    // The cast assumes every tab in fatFiles carries a TabInfo. A tab without one
                    // makes it throw, and the catch below reports that.
                    if (((TabInfo)item.Tag).FileName == strFileName)
                    {
                        fatFiles.SelectedItem = item;
                        return ((TabInfo)item.Tag).ProjectDocument;
                    }
                }
                ProjectDocument document = JStudio.DocumentFactory.createDocument(Path.GetExtension(strFileName));
                if (document == null)
                {
                    return null;
                }
                document.load(strFileName);
                // cmsEdit is the same Undo/Redo/Copy/Paste/Cut/Select All menu as the Edit menu,
                // so both reach the same handlers.
                document.setContextMenu(cmsEdit);

                // The tab title is the bare file name and its content is the document's control.
                // Other handlers reach that control as Controls[0] of the tab.
                FarsiLibrary.Win.FATabStripItem tabItem = new FarsiLibrary.Win.FATabStripItem(Path.GetFileName(strFileName), document.getControl());
                TabInfo info = new TabInfo();
                info.FileName = strFileName;
                info.ProjectDocument = document;
                tabItem.Tag = info;
                // The document gets references to its tab and to the strip before the tab is added
                // and selected.
                document.Tab = tabItem;
                document.TabContainer = fatFiles;

                fatFiles.Items.Add(tabItem);
                fatFiles.SelectedItem = tabItem;
                return document;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// Double-clicking a file node opens it in a tab. Double-clicking a table node opens
        /// frmNewTable for the node's ComponentTable; on OK the node text and icon are refreshed
        /// and the .jpr is saved. Untagged nodes (the project root and the files node) and tagged
        /// folders do nothing.
        /// </summary>
        private void trvProject_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                TreeNodeInfo info = (TreeNodeInfo)e.Node.Tag;
                if (info.IsFile)
                {
                    createTab(info.Path);
                }
                else if (info.NodeType == ItemType.TableItem)
                {
                    ComponentTable table = info.Table;
                    if (table != null)
                    {
                        frmNewTable frm = new frmNewTable();
                        frm.Table = table;
                        frm.Project = project;
                        // TableSuffix is the project name after makeSafeFileName, the same value
                        // the add and edit table commands pass.
                        frm.TableSuffix = Generator.makeSafeFileName(project.ProjectName);
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            e.Node.Text = table.TableName;
                            // Icon rule used throughout: 15 (lockedtable.png) when locked,
                            // otherwise 14 (table.png) when generated, otherwise 16 (mtable.png).
                            e.Node.SelectedImageIndex = e.Node.ImageIndex = table.Locked ? 15 : (table.Generated?14:16);
                            saveProject();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the document behind one tab and skips tabs without a TabInfo or document. A save
        /// error is shown and not rethrown, so callers cannot tell whether the save succeeded.
        /// </summary>
        private void saveFile(FarsiLibrary.Win.FATabStripItem tab)
        {
            TabInfo info = (TabInfo)tab.Tag;
            if (info != null && info.ProjectDocument != null)
            {
                try
                {
                     info.ProjectDocument.save();;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ctrl+S saves only the selected tab, not all open files.
        /// </summary>
        private void tsmSave_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                saveFile(fatFiles.SelectedItem);
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_FILE_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The strip's own close button goes through the same unsaved-changes check as the menu
        /// commands. Cancelling the prompt keeps the tab.
        /// </summary>
        private void fatFiles_TabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            if(!canCloseTab(e.Item))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns false only when the document reports it cannot close and the user answers
        /// Cancel. Yes saves first and No discards, and both return true. A null tab, or a tab
        /// without TabInfo or document, can always close.
        /// </summary>
        private bool canCloseTab(FarsiLibrary.Win.FATabStripItem tab)
        {
            if (tab != null)
            {
                TabInfo info = (TabInfo)tab.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    bool canClose = info.ProjectDocument.canClose();
                    if (!canClose)
                    {
                        DialogResult result = MessageBox.Show(string.Format(ResourceStrings.FILE_CHANGED_WARNING, info.FileName), ResourceStrings.APPLICATION_NAME, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                            return false;
                        }
                        if (result == DialogResult.Yes)
                        {
                            saveFile(tab);
                        }
                    }
                }
            }
            return true;
        }

        #region texteditor

        /// <summary>
        /// Gives keyboard focus to the selected tab's control. It also puts the application name, a
        /// dash and the tab's full file path in the window title.
        /// </summary>
        private void fatFiles_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
        {
            if (fatFiles.SelectedItem != null && fatFiles.SelectedItem.Controls.Count > 0)
            {
                fatFiles.SelectedItem.Controls[0].Focus();
                if (fatFiles.SelectedItem.Tag != null)
                {
                    TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                    if (info != null && fatFiles.Items.Count > 0)
                    {
                        this.Text = ResourceStrings.APPLICATION_NAME + " - " + info.FileName;
                    }
                }

            }    
        }

        /// <summary>
        /// A right-click on a tab header remembers that tab and shows the tab menu at the pointer.
        /// Right-clicks outside any tab do nothing.
        /// </summary>
        private void fatFiles_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                FarsiLibrary.Win.FATabStripItem selectedItem = fatFiles.GetTabItemByPoint(e.Location);
                if (selectedItem != null)
                {
                    selectedTabStripItem = selectedItem;
                    cmsTabMenu.Show(fatFiles.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Closes the remembered tab after the unsaved-changes check. When no tabs remain, the
        /// title goes back to the plain application name.
        /// </summary>
        private void tsmClose_Click(object sender, EventArgs e)
        {
            if (selectedTabStripItem != null)
            {
                if (canCloseTab(selectedTabStripItem))
                {
                    fatFiles.RemoveTab(selectedTabStripItem);
                    if (fatFiles.Items.Count == 0)
                    {
                        this.Text = ResourceStrings.APPLICATION_NAME;
                    }
                }
            }
        }

        /// <summary>
        /// The other tabs are first copied into a list, because RemoveTab changes fatFiles.Items
        /// and the list cannot change while the loop below walks it. Each tab is asked on its own,
        /// so Cancel on one keeps only that tab open.
        /// </summary>
        private void closeallButThisToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            List<FarsiLibrary.Win.FATabStripItem> listToClose = new List<FATabStripItem>();
            foreach (FarsiLibrary.Win.FATabStripItem tab in fatFiles.Items)
            {
                if (tab != selectedTabStripItem)
                {
                    listToClose.Add(tab);
                }
            }
            foreach(FarsiLibrary.Win.FATabStripItem tab in listToClose)
            {
                if (canCloseTab(tab))
                {
                    fatFiles.RemoveTab(tab);
                }
            }
        }

        /// <summary>
        /// Asks each open tab in turn. The first Cancel stops the form from closing and leaves the
        /// later tabs unasked. Tabs already answered Yes were saved and tabs answered No were left
        /// as they are, but all of them stay open.
        /// </summary>
        private void frmJStudio_FormClosing(object sender, FormClosingEventArgs e)
        {

            foreach (FarsiLibrary.Win.FATabStripItem tab in fatFiles.Items)
            {
                if (!canCloseTab(tab))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Same collect-then-remove pattern as Close all but this. If Cancel kept any tab, the
        /// title keeps that file's path.
        /// </summary>
        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<FarsiLibrary.Win.FATabStripItem> listToClose = new List<FATabStripItem>();
            foreach (FarsiLibrary.Win.FATabStripItem tab in fatFiles.Items)
            {
                listToClose.Add(tab);
            }
            foreach (FarsiLibrary.Win.FATabStripItem tab in listToClose)
            {
                if (canCloseTab(tab))
                {
                    fatFiles.RemoveTab(tab);
                }
            }
            if (fatFiles.Items.Count == 0)
            {
                this.Text = ResourceStrings.APPLICATION_NAME;
            }
        }

        /// <summary>
        /// Copy, cut, paste, undo, redo and select all forward to the selected tab's
        /// ProjectDocument, so they work with whatever control that document type uses. With no tab
        /// or no document they do nothing. The Edit menu and cmsEdit share these handlers.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.copy();
                }
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.cut();
                }
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.paste();
                }
            }
        }

        /// <summary>
        /// Ctrl+Z is bound both here and on cmsEdit, and both items call this handler.
        /// </summary>
        private void Undo_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.undo();
                }
            }
        }

        private void Redo_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.redo();
                }
            }
        }

        /// <summary>
        /// Find, Replace and Go to act only when the tab's first control's runtime type name is
        /// exactly FastColoredTextBoxNS.FastColoredTextBox. Any other control type, including a
        /// subclass, is ignored.
        /// </summary>
        private void Find_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null && fatFiles.SelectedItem.Controls.Count > 0 &&
                fatFiles.SelectedItem.Controls[0].GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
            {
                FastColoredTextBox editor = (FastColoredTextBox)fatFiles.SelectedItem.Controls[0];
                editor.ShowFindDialog();
            }
        }

        private void Replace_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null && fatFiles.SelectedItem.Controls.Count > 0 &&
                fatFiles.SelectedItem.Controls[0].GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
            {
                FastColoredTextBox editor = (FastColoredTextBox)fatFiles.SelectedItem.Controls[0];
                editor.ShowReplaceDialog();
            }
        }

        #endregion

        /// <summary>
        /// Needs an open project and a non-blank search text. It shows the search-results pane and
        /// runs the search modally in frmFindProgress, which fills the Results list handed to it.
        /// It then rebuilds trvOutput with one node per file and a child node per hit. A new file
        /// node starts only when a result's file differs from the previous result's file, so if the
        /// same file appears again after another file it gets a second node.
        /// </summary>
        private void findInFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                frmFindInFiles frm = new frmFindInFiles();
                if (DialogResult.OK == frm.ShowDialog() && frm.TextToFind.Trim() != "")
                {
                    // The pane is looked up by the title "Search results" set for trvOutput with
                    // SetTitle in InitializeComponent, so the two strings must stay the same.
                    dockingManagerExtender.DockingManager.ShowContent(dockingManagerExtender.DockingManager.Contents["Search results"]);

                    frmFindProgress frmProgress = new frmFindProgress();
                    frmProgress.TextToFind = frm.TextToFind;
                    frmProgress.Project = project;
                    frmProgress.MatchCase = frm.MatchCase;
                    frmProgress.MatchWholeWord = frm.MatchWholeWord;
                    frmProgress.FileType = frm.FileType;
                    frmProgress.Results = new List<SearchResult>();
                    frmProgress.ShowDialog();

                    trvOutput.Nodes.Clear();
                    string strPreviousFile = "";
                    TreeNode fileNode = null;
                    foreach (SearchResult result in frmProgress.Results)
                    {
                        if (result.File != strPreviousFile)
                        {
                            fileNode = trvOutput.Nodes.Add(result.File);
                            strPreviousFile = result.File;
                        }
                        TreeNode resultNode = fileNode.Nodes.Add(string.Format(ResourceStrings.SEARCH_RESULT, result.Line + 1, result.Text));
                        resultNode.Tag = result;
                    }
                }
            }
        }

        /// <summary>
        /// File nodes have no Tag and are ignored. A result node opens or reuses the file's tab and
        /// selects the hit. result.Char is an offset into result.Text, and the loop turns it into
        /// an editor column by counting each tab as a jump to the next multiple of TabLength and
        /// every other character as one. Example with TabLength 4, Text "\tab" and Char 2: the tab
        /// takes the column from 0 to 4 and "a" to 5, giving column 5. The selection then spans
        /// TextFound.Length columns on that line and is scrolled into view.
        /// </summary>
        private void trvOutput_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                SearchResult result = (SearchResult)e.Node.Tag;
                ProjectDocument document = createTab(result.File);
                if (document != null)
                {
                    Control control = document.getControl();
                    if (control.GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
                    {
                        FastColoredTextBox editor = (FastColoredTextBox)control;
                        int nchars = 0;
                        // The loop also stops at the end of Text, so a Char past the text's end
                        // cannot index outside it.
                        for (int i = 0; i < result.Char && i < result.Text.Length; i++ )
                        {
                            if (result.Text[i] == '\t')
                            {
                                nchars += editor.TabLength - nchars % editor.TabLength;
                            }
                            else
                            {
                                nchars++;
                            }
                        }
                        editor.Selection = new Range(editor, nchars, result.Line, nchars + result.TextFound.Length, result.Line);
                        editor.DoSelectionVisible();
                    }
                }
            }
 
        }

        /// <summary>
        /// Ctrl+G uses the same editor-type check as Find and Replace.
        /// </summary>
        private void goToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null && fatFiles.SelectedItem.Controls.Count > 0 &&
                fatFiles.SelectedItem.Controls[0].GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
            {
                FastColoredTextBox editor = (FastColoredTextBox)fatFiles.SelectedItem.Controls[0];
                editor.ShowGoToDialog();
            }

        }

        /// <summary>
        /// A right-click chooses the menu by node. File nodes get Delete Item and Open Containing
        /// Folder, table nodes the table menu, the tables root the Add Table menu, and any other
        /// tagged folder the project-view menu. The node is stored before the tag check, so
        /// untagged nodes such as the project root are remembered but show no menu.
        /// </summary>
        private void trvProject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                selectedTreeNode = e.Node;
                TreeNodeInfo info = (TreeNodeInfo)e.Node.Tag;
                if (info != null)
                {
                    if (info.IsFile)
                    {
                        cmsProjectViewItemMenu.Show(trvProject.PointToScreen(e.Location));
                    }
                    else
                    {
                        if (info.NodeType == ItemType.TableItem)
                        {
                            // The lock item's text switches between unlock and lock wording, and
                            // back-end generation is disabled while the table is locked.
                            lockTableToolStripMenuItem.Text = info.Table.Locked ? ResourceStrings.MENU_UNLOCK_TABLE : ResourceStrings.MENU__LOCK_TABLE;
                            generateBackendManagementToolStripMenuItem1.Enabled = !info.Table.Locked;
                            cmsTableMenu.Show(trvProject.PointToScreen(e.Location));
                        }
                        else if (info.NodeType == ItemType.TablesRootFolder)
                        {
                            cmsTableRootMenu.Show(trvProject.PointToScreen(e.Location));
                        }
                        else
                        {
                            cmsProjectViewMenu.Show(trvProject.PointToScreen(e.Location));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows every docked pane and then hides the search results until a search or F6 shows
        /// them. It fills the recent-projects menu. When Plugins.arePluginsNotActivated returns
        /// true, it shows the plugin dialog modally before the user can work.
        /// </summary>
        private void frmJStudio_Load(object sender, EventArgs e)
        {
            this.Text = ResourceStrings.APPLICATION_NAME;
            dockingManagerExtender.DockingManager.ShowAllContents();
            dockingManagerExtender.DockingManager.HideContent(dockingManagerExtender.DockingManager.Contents["Search results"]);
            rebuildRecentProjectsMenu(); 
            if (Plugins.arePluginsNotActivated())
            {
                frmPlugins frm = new frmPlugins();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Hides Open Recent, then refills it with one item per history entry, each item's text
        /// being the .jpr path. The click handler reads that path back from the text. A null
        /// history leaves the menu hidden with its old items still in it. An empty list clears and
        /// hides it.
        /// </summary>
        private void rebuildRecentProjectsMenu()
        {
            List<HistoryEntry> recentProjects = XmlWriter.getRecentProjects();
            menRecent.Visible = false;
            if (recentProjects == null)
            {
                return;
            }
            menRecent.DropDownItems.Clear();
            foreach (HistoryEntry entry in recentProjects)
            {
                ToolStripItem item = this.menRecent.DropDownItems.Add(entry.strFile);
                item.Click += new System.EventHandler(this.recentProjectClick);
            }
            menRecent.Visible = recentProjects.Count > 0;
        }

        /// <summary>
        /// Uses the menu item's text as the .jpr path and follows the same load steps as Open
        /// Project. Rebuilding the menu at the end replaces the item that was clicked.
        /// </summary>
        private void recentProjectClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            Project project = XmlWriter.ReadXml(item.Text);
            if (project != null)
            {
                this.project = project;
                buildComponentTreeView();
                updateTablesNode();
                XmlWriter.saveProjectHistory(item.Text);
                rebuildRecentProjectsMenu();
            }
            else
            {
                MessageBox.Show(ResourceStrings.ERROR_READING_PROJECT_FILE, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 brings back the project pane after the user closed it with its close button. The pane
        /// is found by its title "Project".
        /// </summary>
        private void viewProjectExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dockingManagerExtender.DockingManager.ShowContent(dockingManagerExtender.DockingManager.Contents["Project"]);
        }

        private void viewSearchResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dockingManagerExtender.DockingManager.ShowContent(dockingManagerExtender.DockingManager.Contents["Search results"]);
        }

        /// <summary>
        /// After the project manifest on disk is rewritten, this refreshes any open tab showing
        /// &lt;ProjectFolder&gt;/files/&lt;ExtensionXml&gt;. Tabs are matched with
        /// Helper.comparePaths rather than plain string equality, and only FastColoredTextBox tabs
        /// are refreshed. The editor text is reloaded from disk, undo history is cleared and
        /// IsChanged is reset, so the reload does not count as an edit. Returns at once with no
        /// project open.
        /// </summary>
        private void updateOpenProjectXml()
        {
            if (project == null)
            {
                return;
            }
            string strProjectXml = project.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + project.ExtensionXml;
            foreach(FarsiLibrary.Win.FATabStripItem item in fatFiles.Items)
            {
                TabInfo info = (TabInfo)item.Tag;
                if(Helper.comparePaths(info.FileName, strProjectXml) && item.Controls.Count > 0 &&
                    item.Controls[0].GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
                {
                    FastColoredTextBox editor = (FastColoredTextBox)item.Controls[0];
                    editor.Text = File.ReadAllText(strProjectXml);
                    editor.ClearUndo();
                    editor.IsChanged = false;
                    if(item.Title.EndsWith("*"))
                    {
                        // Drops the unsaved marker from the title: "test.xml*" becomes "test.xml".
                        item.Title = item.Title.Remove(item.Title.Length-1);
                    }
                }
                
            }
        }

        /// <summary>
        /// Saves every open document and removes the "*" from each title. The first exception stops
        /// the loop, is shown, and makes the method return false; tabs before the failing one
        /// remain saved. Callers that generate code return on false, so generation never runs over
        /// files whose save failed.
        /// </summary>
        private bool saveAllFiles()
        {
            try
            {
                foreach (FarsiLibrary.Win.FATabStripItem item in fatFiles.Items)
                {
                    TabInfo info = (TabInfo)item.Tag;

                    ProjectDocument document = info.ProjectDocument;
                    if (document != null)
                    {
                        document.save();
                    }
                    if (item.Title.EndsWith("*"))
                    {
                        item.Title = item.Title.Remove(item.Title.Length - 1);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Reloads every open document from disk after a generator has changed files. An error from
        /// one document's reload is ignored, so the remaining tabs still reload. The outer catch
        /// only sees errors from the loop itself, such as a tab with no TabInfo.
        /// </summary>
        private bool loadAllFiles()
        {
            try
            {
                foreach (FarsiLibrary.Win.FATabStripItem item in fatFiles.Items)
                {
                    TabInfo info = (TabInfo)item.Tag;

                    ProjectDocument document = info.ProjectDocument;
                    if (document != null)
                    {
                        try
                        {
                            document.reload();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (item.Title.EndsWith("*"))
                    {
                        item.Title = item.Title.Remove(item.Title.Length - 1);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Creates a file of the given type in the folder of the right-clicked node, but only when
        /// that node is an admin or site root or item. If the typed name already ends with the
        /// type's extension (compared case-insensitively) that ending is replaced, otherwise the
        /// extension is appended: "Foo.PHP" with extension "php" becomes "Foo.php", and "foo"
        /// becomes "foo.php". An existing file is reported and left untouched.
        /// </summary>
        private void newFileItem(FileType fileType)
        {
            if (selectedTreeNode != null)
            {
                TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                if (info != null)
                {
                    if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                        info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem)
                    {
                        frmNewItem frm = new frmNewItem();
                        frm.Text = string.Format(ResourceStrings.NEW_FILE_WINDOW_LABEL, fileType.ToString());
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            string strFileName = frm.FileName;
                            if (strFileName.ToLower().EndsWith("." + fileType.Extension.ToLower()))
                            {
                                // Cuts off the extension and its dot, which is the extension
                                // length plus one.
                                strFileName = strFileName.Remove(strFileName.Length - fileType.Extension.Length - 1);
                            }
                            string fileName = strFileName + "." + fileType.Extension;
                            string strFileNameWithPath = info.Path + Path.DirectorySeparatorChar + fileName;
                            if (File.Exists(strFileNameWithPath))
                            {
                                MessageBox.Show(ResourceStrings.FILE_ALREADY_EXISTS, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                try
                                {

                                    StreamWriter sw = File.CreateText(strFileNameWithPath);
                                    // The initial content comes from the file type and may depend
                                    // on the project, for example its name.
                                    sw.Write(fileType.InitText(project));
                                    sw.Close();

                                    TreeNode childNode = selectedTreeNode.Nodes.Add(fileName);
                                    childNode.ImageIndex = childNode.SelectedImageIndex = getNodeImageIndex(fileName);
                                    TreeNodeInfo newInfo = new TreeNodeInfo();
                                    newInfo.Path = strFileNameWithPath;
                                    newInfo.IsFile = true;
                                    // The new node takes the admin or site side from the clicked
                                    // folder. Site roots and site items both give SiteItem.
                                    newInfo.NodeType = (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem) ? ItemType.AdminItem : ItemType.SiteItem;
                                    childNode.Tag = newInfo;
                                    if (newInfo.NodeType == ItemType.AdminItem)
                                    {
                                        project.addAdminFile(strFileNameWithPath);
                                    }
                                    else
                                    {
                                        project.addSiteFile(strFileNameWithPath);
                                    }
                                    // The manifest is rewritten from the project, and
                                    // updateOpenProjectXml then follows so an open tab of the
                                    // manifest matches the disk.
                                    XmlWriter.updateProjet(project);
                                    updateOpenProjectXml();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each New ... item calls newFileItem with a FileType holding a display name and an
        /// extension. PHP passes a PHPFileType instead.
        /// </summary>
        private void newPHPFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new PHPFileType());
        }

        private void newHTMLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.HTML_FILE, "html"));
        }

        private void newCSSFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.CSS_FILE, "css"));
        }

        private void newTextFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.TEXT_FILE, "txt"));
        }

        private void newINIFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.INI_FILE, "ini"));
        }

        private void newXMLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.XML_FILE, "xml"));
        }

    
        /// <summary>
        /// Deletes the file, or the folder with all its contents, from disk. It then removes the
        /// path from the project's admin list, or from the site list for every other allowed type
        /// including package files. Finally it removes the node and rewrites the manifest. The type
        /// check and path come from selectedTreeNode's tag while the removed node is the argument;
        /// the only caller passes selectedTreeNode, so the two are the same node.
        /// </summary>
        private void deleteItem(TreeNode treeNode)
        {
            TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
            if (info != null)
            {
                if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                    info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem ||
                    info.NodeType == ItemType.PackageFile)
                {
                    if (info.IsFile)
                    {
                        File.Delete(info.Path);
                    }
                    else
                    {
                        Directory.Delete(info.Path, true);
                    }
                    if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem)
                    {
                        project.removeAdminItem(info.Path);
                    }
                    else
                    {
                        project.removeSiteItem(info.Path);
                    }
                    treeNode.Remove();


                    XmlWriter.updateProjet(project);
                    updateOpenProjectXml();
                }
            }
        }

        /// <summary>
        /// Serves both Delete Folder and Delete Item. Only admin and site roots and items and
        /// package files can be deleted; anything else gets YOU_CANT_DELETE. After confirmation it
        /// saves all open files and stops if that fails, deletes, clears selectedTreeNode, calls
        /// Generator.checkDefaultBackEndView, and reloads the open tabs from disk.
        /// </summary>
        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if(selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null)
                    {
                        if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                            info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem ||
                            info.NodeType == ItemType.PackageFile)
                        {
                            string strMessage;
                            if (info.IsFile)
                            {
                                strMessage = string.Format(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_DELETE_FILE, info.Path);
                            }
                            else
                            {
                                strMessage = string.Format(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_DELETE_FOLDER, info.Path);
                            }
                            if (DialogResult.Yes == MessageBox.Show(strMessage, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                if (!saveAllFiles())
                                {
                                    return;
                                }
                                deleteItem(selectedTreeNode);
                                selectedTreeNode = null;
                                Generator.checkDefaultBackEndView();
                                loadAllFiles();
                            }
                        }
                        else
                        {
                            MessageBox.Show(ResourceStrings.YOU_CANT_DELETE, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a minimal index.html into an admin or site folder that has none and adds a
        /// matching node on the same side. The file is not registered through project.addAdminFile
        /// or addSiteFile here.
        /// </summary>
        private void addIndexHtmlToFolder(TreeNode node)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info != null)
            {
                if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                    info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem)
                {
                    string strFileName = info.Path + Path.DirectorySeparatorChar + "index.html";
                    if (!File.Exists(strFileName))
                    {
                        StreamWriter sw = File.CreateText(strFileName);
                        sw.Write("<html><body></body></html>");
                        sw.Close();
                        
                        TreeNode childNode = new TreeNode("index.html");
                        childNode.ImageIndex = childNode.SelectedImageIndex = getNodeImageIndex("index.html");
                        TreeNodeInfo newInfo = new TreeNodeInfo();
                        newInfo.IsFile = true;
                        newInfo.NodeType = (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem) ?
                                            ItemType.AdminItem : ItemType.SiteItem;
                        newInfo.Path = strFileName;
                        childNode.Tag = newInfo;
                        node.Nodes.Add(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Add New Folder: creates a subfolder, named exactly as typed, under the right-clicked
        /// admin or site folder. An existing folder is reported and left alone. The new node takes
        /// the admin or site side, is registered with the project as a folder, gets an index.html,
        /// and the manifest is rewritten.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            if (selectedTreeNode != null)
            {
                TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                if (info != null)
                {
                    if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                        info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem)
                    {
                        frmNewItem frm = new frmNewItem();
                        frm.Text = string.Format(ResourceStrings.NEW_FILE_WINDOW_LABEL, ResourceStrings.DIRECTORY);
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            string strDirName = frm.FileName;
                            string strDirNameWithPath = info.Path + Path.DirectorySeparatorChar + strDirName;
                            if (Directory.Exists(strDirNameWithPath))
                            {
                                MessageBox.Show(ResourceStrings.DIRECTORY_ALREADY_EXISTS, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                try
                                {

                                    Directory.CreateDirectory(strDirNameWithPath);
                                    TreeNode childNode = selectedTreeNode.Nodes.Add(strDirName);
                                    childNode.ImageIndex = childNode.SelectedImageIndex = 0;
                                    TreeNodeInfo newInfo = new TreeNodeInfo();
                                    newInfo.IsFile = false;
                                    newInfo.Path = strDirNameWithPath;
                                    newInfo.NodeType = (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem) ? 
                                                        ItemType.AdminItem : ItemType.SiteItem;
                                    if(newInfo.NodeType == ItemType.AdminItem)
                                    {
                                        project.addAdminFolder(strDirNameWithPath);
                                    }
                                    else
                                    {
                                        project.addSiteFolder(strDirNameWithPath);
                                    }

                                    // The Tag must be set before addIndexHtmlToFolder, which reads
                                    // it to decide whether to write and on which side.
                                    childNode.Tag = newInfo;
                                    addIndexHtmlToFolder(childNode);
                                    XmlWriter.updateProjet(project);
                                    updateOpenProjectXml();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void newJavascriptFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.JS_FILE, "js"));
        }



        /// <summary>
        /// Add Existing Item: copies a file chosen in ofdFileDialog into the right-clicked folder,
        /// keeping its name. If a file of that name exists the user can stop. On Yes the copy
        /// overwrites it, and the tree and manifest are then left unchanged. Only a file that did
        /// not exist before gets a node, a project entry and a manifest rewrite.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            if (selectedTreeNode != null)
            {
                TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                if (info != null)
                {
                    if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                        info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem)
                    {
                        if (DialogResult.OK == ofdFileDialog.ShowDialog())
                        {
                            string strFilePath = ofdFileDialog.FileName;
                            string fileName = Path.GetFileName(strFilePath);
                            string strFileNameWithPath = info.Path + Path.DirectorySeparatorChar + fileName;
                            bool blnFileExists = false;
                            if (File.Exists(strFileNameWithPath))
                            {
                                blnFileExists = true;
                                if (DialogResult.No == MessageBox.Show(string.Format(ResourceStrings.OVERWRITE_ADD_FILE, fileName), ResourceStrings.APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    return;
                                }
                            }
                            try
                            {
                                // Overwrite is true so the Yes answer above takes effect.
                                File.Copy(strFilePath, strFileNameWithPath, true);

                                if (!blnFileExists)
                                {

                                    TreeNode childNode = selectedTreeNode.Nodes.Add(fileName);
                                    childNode.ImageIndex = childNode.SelectedImageIndex = getNodeImageIndex(fileName);
                                    TreeNodeInfo newInfo = new TreeNodeInfo();
                                    newInfo.Path = strFileNameWithPath;
                                    newInfo.IsFile = true;
                                    newInfo.NodeType = (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem) ? 
                                                        ItemType.AdminItem : ItemType.SiteItem;
                                    childNode.Tag = newInfo;
                                    if (newInfo.NodeType == ItemType.AdminItem)
                                    {
                                        project.addAdminFile(strFileNameWithPath);
                                    }
                                    else
                                    {
                                        project.addSiteFile(strFileNameWithPath);
                                    }
                                    XmlWriter.updateProjet(project);
                                    updateOpenProjectXml();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }

        }

        private void newSQLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newFileItem(new FileType(ResourceStrings.SQL_FILE, "sql"));
        }

        /// <summary>
        /// Lets frmProjectSettings edit the project, then writes the .jpr, rewrites the manifest
        /// and refreshes an open copy of it. The .jpr name is the project name with every run of
        /// non-word characters removed, so "My Comp-1" becomes "MyComp1.jpr". A renamed project is
        /// therefore saved under the new file name.
        /// </summary>
        private void projectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                frmProjectSettings frm = new frmProjectSettings();
                frm.Project = project; 
                if (DialogResult.OK == frm.ShowDialog())
                {
                    try
                    {
                        Regex spaceFileRegex = new Regex(@"\W+");
                        string strTrimmedName = spaceFileRegex.Replace(project.ProjectName, "");
                        XmlWriter.SaveProjectToXml(project, project.ProjectFolder + Path.DirectorySeparatorChar + strTrimmedName + ".jpr");
                        XmlWriter.updateProjet(project);
                        updateOpenProjectXml();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Saves open edits, lets Helper.updateProjectSettingsInComments rewrite the project's
        /// files, then reloads the tabs. Saving first means the helper works on the current text
        /// and the reload keeps no unsaved edits to lose. A failed save stops the command before
        /// any file is rewritten.
        /// </summary>
        private void updateCommentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                if (!saveAllFiles())
                {
                    return;
                }
                Helper.updateProjectSettingsInComments(project);
                loadAllFiles();
                MessageBox.Show(ResourceStrings.COMMENTS_UPDATED, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Ctrl+A acts on the selected document only.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null && info.ProjectDocument != null)
                {
                    info.ProjectDocument.selectAll();
                }
            }
        }
        
        /// <summary>
        /// Replaces a folder node's children with a fresh scan of its Path, classified from this
        /// node's own tag as in the full build. Untagged nodes are left as they are.
        /// </summary>
        private void updateProjectTreeNode(TreeNode node)
        {
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            if (info != null)
            {
                string strPath = info.Path;
                node.Nodes.Clear();
                _buildComponentTreeView(node, project, strPath);
            }           
        }

        /// <summary>
        /// Refreshes one named subfolder, such as "models" or "controllers", of the admin or site
        /// root after a generator added files there. It finds the root among the files node's
        /// children by NodeType and the subfolder by exact text. If the subfolder has no node yet,
        /// one is created for &lt;root path&gt;/&lt;name&gt; and then scanned. If names repeat, the
        /// last match wins, because the loop does not break.
        /// </summary>
        private void updateNode(Project project, string strNodeText, bool blnBackEnd)
        {
            if (nodeFiles != null)
            {
                ItemType componentNodeType;
                if (blnBackEnd)
                {
                    componentNodeType = ItemType.AdminRootFolder;
                }
                else
                {
                    componentNodeType = ItemType.SiteRootFolder;
                }
                TreeNode componentNode = null;
                foreach(TreeNode comNode in nodeFiles.Nodes)
                {
                    TreeNodeInfo info = (TreeNodeInfo)comNode.Tag;
                    if (info.NodeType == componentNodeType)
                    {
                        componentNode = comNode;
                        break;
                    }
                }
                if (componentNode != null)
                {
                    TreeNode requestedNode = null;
                    foreach (TreeNode comNode in componentNode.Nodes)
                    {
                        if (comNode.Text == strNodeText)
                        {
                            requestedNode = comNode;
                        }
                    }
                    if (requestedNode == null)
                    {
                        requestedNode = createNode(componentNode, strNodeText, blnBackEnd ? ItemType.AdminItem : ItemType.SiteItem,
                                                        false, ((TreeNodeInfo)componentNode.Tag).Path + Path.DirectorySeparatorChar + strNodeText);
                    }
                    if (requestedNode != null)
                    {
                        updateProjectTreeNode(requestedNode);

                    }
                }
            }
        }

        /// <summary>
        /// Called after addView to mirror the new view. It adds views/&lt;name in lower case&gt;
        /// and scans it, then rescans models and controllers, where the wizard may also have
        /// written files. Any of views, models or controllers missing from the tree is created
        /// first. Example: view "Items" on the back end gets a node whose path is &lt;admin
        /// root&gt;/views/items.
        /// </summary>
        private void addViewInProjectTree(Project project, string strView, bool blnBackend)
        {
            if (nodeFiles != null)
            {
                ItemType componentNodeType;
                if (blnBackend)
                {
                    componentNodeType = ItemType.AdminRootFolder;
                }
                else
                {
                    componentNodeType = ItemType.SiteRootFolder;
                }
                TreeNode componentNode = null;
                foreach (TreeNode comNode in nodeFiles.Nodes)
                {
                    TreeNodeInfo info = (TreeNodeInfo)comNode.Tag;
                    if (info.NodeType == componentNodeType)
                    {
                        componentNode = comNode;
                        break;
                    }
                }
                if (componentNode != null)
                {
                    TreeNode requestedNode = null;
                    TreeNode modelsNode = null;
                    TreeNode controllerNode = null;
                    foreach (TreeNode comNode in componentNode.Nodes)
                    {
                        if (comNode.Text == "views")
                        {
                            requestedNode = comNode;
                        }
                        else if (comNode.Text == "models")
                        {
                            modelsNode = comNode;
                        }
                        else if (comNode.Text == "controllers")
                        {
                            controllerNode = comNode;
                        }
                    }
                    if (requestedNode == null)
                    {
                        requestedNode = createNode(componentNode, "views", blnBackend ? ItemType.AdminItem : ItemType.SiteItem,
                                                        false, ((TreeNodeInfo)componentNode.Tag).Path + Path.DirectorySeparatorChar + "views");
                    }
                    if (requestedNode != null)
                    {
                        TreeNode viewNode = requestedNode.Nodes.Add(strView.ToLower());
                        TreeNodeInfo viewInfo = new TreeNodeInfo();
                        viewInfo.NodeType = blnBackend ? ItemType.AdminItem : ItemType.SiteItem;
                        viewInfo.IsFile = false;
                        viewInfo.Path = ((TreeNodeInfo)requestedNode.Tag).Path + Path.DirectorySeparatorChar + strView.ToLower();
                        viewNode.Tag = viewInfo;
                        _buildComponentTreeView(viewNode, project, viewInfo.Path);

                    }

                    if (modelsNode == null)
                    {
                        modelsNode = createNode(componentNode, "models", blnBackend ? ItemType.AdminItem : ItemType.SiteItem,
                                                        false, ((TreeNodeInfo)componentNode.Tag).Path + Path.DirectorySeparatorChar + "models");
                    }
                    if (modelsNode != null)
                    {
                        updateProjectTreeNode(modelsNode);
                    }

                    if (controllerNode == null)
                    {
                        controllerNode = createNode(componentNode, "controllers", blnBackend ? ItemType.AdminItem : ItemType.SiteItem,
                                                        false, ((TreeNodeInfo)componentNode.Tag).Path + Path.DirectorySeparatorChar + "controllers");
                    }
                    if (controllerNode != null)
                    {
                        updateProjectTreeNode(controllerNode);
                    }
                }
            }

        }

        /// <summary>
        /// Appends a tagged node without an image index, so it shows trvProject's default image 0,
        /// the folder icon. It does not touch the disk.
        /// </summary>
        private TreeNode createNode(TreeNode parentNode, string strText, ItemType itemType, bool blnIsFile, string strPath)
        {
            TreeNode node = new TreeNode(strText);
            TreeNodeInfo info = new TreeNodeInfo();
            info.IsFile = blnIsFile;
            info.Path = strPath;
            info.NodeType = itemType;
            node.Tag = info;
            parentNode.Nodes.Add(node);
            return node;
        }


        /// <summary>
        /// Saves open files, then runs frmNewView. On OK it makes the name safe, lets the Generator
        /// write the view plus the optional controller, model and menu entry, updates the tree and
        /// rewrites the manifest. The reload below runs whether the dialog was accepted, cancelled
        /// or generation failed.
        /// </summary>
        private void addViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                if (!saveAllFiles())
                {
                    return;
                }
                frmNewView frm = new frmNewView();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    try
                    {
                        Generator generator = new Generator();
                        string safeViewName = Generator.makeSafeFileName(frm.ViewName);
                        generator.addView(safeViewName, frm.BackEnd, frm.AddController,
                            frm.AddModel, frm.AddMenu, frm.ViewTitle);
                        addViewInProjectTree(project, safeViewName, frm.BackEnd);
                        XmlWriter.updateProjet(project);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                loadAllFiles();
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Unlike Add View, open tabs are neither saved before nor reloaded after. Only an open
        /// manifest tab is refreshed, and the models node is rescanned on the chosen side.
        /// </summary>
        private void addModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                frmNewModel frm = new frmNewModel();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    try
                    {
                        Generator generator = new Generator();
                        string safeModelName = Generator.makeSafeFileName(frm.ModelName);
                        generator.addModel(safeModelName, frm.BackEnd);
                        XmlWriter.updateProjet(project);
                        updateOpenProjectXml();
                        updateNode(project, "models", frm.BackEnd);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same steps as Add Model, but the controllers node is rescanned.
        /// </summary>
        private void addControllerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                frmNewController frm = new frmNewController();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    try
                    {
                        Generator generator = new Generator();
                        string safeControllerName = Generator.makeSafeFileName(frm.ControllerName);
                        generator.addController(safeControllerName, frm.BackEnd);
                        XmlWriter.updateProjet(project);
                        updateOpenProjectXml();
                        updateNode(project, "controllers", frm.BackEnd);
                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Full path of the selected tab, or null when there is no tab or no TabInfo.
        /// </summary>
        private string getCurrentFile()
        {
            if (fatFiles.SelectedItem != null)
            {
                TabInfo info = (TabInfo)fatFiles.SelectedItem.Tag;
                if (info != null)
                {
                    return info.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts at the caret of the selected FastColoredTextBox. Other document types receive
        /// nothing.
        /// </summary>
        private void insertInCurrentOpenFile(string strText)
        {
            if (fatFiles.SelectedItem != null && fatFiles.SelectedItem.Controls.Count > 0 &&
                fatFiles.SelectedItem.Controls[0].GetType().ToString() == "FastColoredTextBoxNS.FastColoredTextBox")
            {
                FastColoredTextBox editor = (FastColoredTextBox)fatFiles.SelectedItem.Controls[0];
                editor.InsertText(strText);
            }
        }

        /// <summary>
        /// The offered key prefix is "COM_", then the safe project name in upper case, then "_"; a
        /// safe name "shop" gives "COM_SHOP_". The dialog's defaults come from the selected file's
        /// item type: an admin file means back end, and an admin or site file allows inserting into
        /// the text. After OK, open files are saved, the language string is added, the tabs are
        /// reloaded, and only then is the key inserted, so the reload does not replace the inserted
        /// text.
        /// </summary>
        private void addStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                bool blnBackEnd = false;
                bool blnInsertInText = false;
                string strCurrentOpenFile = getCurrentFile();
                if (strCurrentOpenFile != null)
                {
                    ItemType iType = project.getItemType(strCurrentOpenFile);
                    blnBackEnd = iType == ItemType.AdminItem;
                    blnInsertInText = iType == ItemType.AdminItem || iType == ItemType.SiteItem;
                }

                frmNewString frm = new frmNewString();
                frm.Prefix = "COM_" + Generator.makeSafeFileName(project.ProjectName).ToUpper() + "_";
                frm.IsBackend = blnBackEnd;
                frm.InsertInText = blnInsertInText;


                if (DialogResult.OK == frm.ShowDialog())
                {
                    if (!saveAllFiles())
                    {
                        return;
                    }
                    Generator.addLanguageString(frm.StringKey, frm.StringText, frm.IsBackend, false);
                    loadAllFiles();
                    if (frm.InsertInText && strCurrentOpenFile != null)
                    {
                        if (strCurrentOpenFile.ToLower().EndsWith(".php"))
                        {
                            // PHP files get the key wrapped as JText::_("KEY"). Every other file
                            // type gets the bare key.
                            insertInCurrentOpenFile("JText::_(\"" + frm.StringKey + "\")");
                        }
                        else
                        {
                            insertInCurrentOpenFile(frm.StringKey);
                        }
                    }
                    if (frm.CopyToClipboard)
                    { 
                         System.Windows.Forms.Clipboard.SetText(frm.StringKey);
                    }
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// True when any table of the open project has Generated false, such as a table just added,
        /// which addTable marks as not generated. False with no project or no tables.
        /// </summary>
        private bool areTablesModified()
        {
            if (project != null)
            {
                foreach(ComponentTable table in project.Tables)
                {
                    if (!table.Generated)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Warns, but still continues, when some tables are not generated. Generator.createPackage
        /// returns the package path. A PackageFile node with the zip icon (index 12 from the .zip
        /// extension) is added only when no child of the files node already has that exact path, so
        /// packaging again to the same path adds no second node.
        /// </summary>
        private void createPackageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                try
                {
                    if (areTablesModified())
                    {
                        MessageBox.Show(ResourceStrings.TABLES_MODIFIED, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    string strPackage = Generator.createPackage();
                    if (nodeFiles != null)
                    {
                        string fileName = Path.GetFileName(strPackage);
                        TreeNode filesNode = null;
                        foreach (TreeNode packageNode in nodeFiles.Nodes)
                        {
                            if(((TreeNodeInfo)packageNode.Tag).Path == strPackage)
                            {
                                filesNode = packageNode;
                                break;
                            }
                        }
                        
                            if (filesNode == null)
                            {
                                TreeNode packageNode = createNode(nodeFiles, fileName, ItemType.PackageFile,
                                                             true, strPackage);

                                packageNode.ImageIndex = getNodeImageIndex(strPackage);
                                packageNode.SelectedImageIndex = getNodeImageIndex(strPackage);
                            }

                    }
                    MessageBox.Show(string.Format(ResourceStrings.PACKAGE_CREATED, strPackage), ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebuilds the tables branch under the first root node from project.Tables. An existing
        /// TablesRootFolder node is reused, otherwise one is appended. Its children are cleared and
        /// one TableItem node per table is added in list order, each carrying its ComponentTable in
        /// the tag. Returns when the tree is empty.
        /// </summary>
        private void updateTablesNode()
        {
            if (project != null)
            {
                TreeNode nodeTables = null;
                TreeNode componentNode = null;
                if (trvProject.Nodes.Count > 0)
                {
                    componentNode = trvProject.Nodes[0];
                }
                else
                {
                    return;
                }
                foreach (TreeNode node in componentNode.Nodes)
                {
                    TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                    if (info != null && info.NodeType == ItemType.TablesRootFolder)
                    {
                        nodeTables = node;
                    }
                }

                if (nodeTables == null)
                {
                    nodeTables = new TreeNode(ResourceStrings.TABLES_NODE);
                    TreeNodeInfo info = new TreeNodeInfo();
                    nodeTables.Tag = info;;
                    info.NodeType = ItemType.TablesRootFolder;
                    info.IsFile = false;
                    // An empty Path marks this as no disk folder. The delete and open-folder
                    // handlers exclude TablesRootFolder by type, so they never use it.
                    info.Path = "";
                    nodeTables.ImageIndex = nodeTables.SelectedImageIndex = 13;
                    componentNode.Nodes.Add(nodeTables);
                }
                nodeTables.Nodes.Clear();
                foreach (ComponentTable table in project.Tables)
                {
                    TreeNode node = new TreeNode(table.TableName);
                    TreeNodeInfo info = new TreeNodeInfo();
                    node.Tag = info;
                    info.NodeType = ItemType.TableItem;
                    info.IsFile = false;
                    info.Path = "";
                    info.Table = table;
                    node.ImageIndex = node.SelectedImageIndex = table.Locked ? 15: (table.Generated ? 14 : 16);
                    nodeTables.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Writes the whole project to &lt;ProjectFolder&gt;/&lt;name without non-word
        /// characters&gt;.jpr, the same naming as Project Settings. Unlike that command it does not
        /// rewrite the manifest.
        /// </summary>
        private void saveProject()
        {
            if (project != null)
            {
                Regex spaceFileRegex = new Regex(@"\W+");
                string strTrimmedName = spaceFileRegex.Replace(project.ProjectName, "");
                XmlWriter.SaveProjectToXml(project, project.ProjectFolder + Path.DirectorySeparatorChar + strTrimmedName + ".jpr");
            }
        }

        /// <summary>
        /// Shared by the Wizard menu and both table context menus. The new table is marked not
        /// generated, so createPackage warns until code is generated for it. It is then appended,
        /// the project is saved, and the branch is rebuilt.
        /// </summary>
        private void addTableToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (project != null)
            {
                try
                {
                    frmNewTable frm = new frmNewTable();

                    frm.Project = project;
                    frm.TableSuffix = Generator.makeSafeFileName(project.ProjectName);
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        frm.Table.Generated = false;
                        project.Tables.Add(frm.Table);
                        saveProject();
                        updateTablesNode();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Edits the right-clicked table. On OK the node text is updated and the whole branch is
        /// rebuilt from project.Tables, which replaces the node objects.
        /// </summary>
        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null && info.NodeType == ItemType.TableItem && info.Table != null)
                    {
                        frmNewTable frm = new frmNewTable();
                        frm.Table = info.Table;
                        frm.Project = project;                 
                        frm.TableSuffix = Generator.makeSafeFileName(project.ProjectName);
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            selectedTreeNode.Text = info.Table.TableName;
                            updateTablesNode();
                            saveProject();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the table only from project.Tables; no generated files are touched here. Then
        /// the branch is rebuilt and the project saved.
        /// </summary>
        private void deleteTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null && info.NodeType == ItemType.TableItem && info.Table != null)
                    {

                        if (DialogResult.Yes == MessageBox.Show(string.Format(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_DELETE_TABLE, info.Table.TableName),
                                                                ResourceStrings.APPLICATION_NAME,
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question))
                       {
                           project.Tables.Remove(info.Table);
                            updateTablesNode();
                           saveProject();
                       }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After confirmation and a successful save of open files, regenerates the SQL install and
        /// uninstall scripts and the back-end code for all tables, then reloads the tabs. The admin
        /// root node is rescanned so new files appear, the tables branch is rebuilt so icons show
        /// the new Generated state, and the project is saved. The count returned by the generator
        /// is shown in the final message.
        /// </summary>
        private void generateBackendManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                if (DialogResult.Yes == MessageBox.Show(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_GENERATE_TABLE_MANAGEMENT_FOR_ALL_TABLES, 
                    ResourceStrings.APPLICATION_NAME, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    if (!saveAllFiles())
                    {
                        return;
                    }
                    Generator generator = new Generator();
                    generator.generateSqlInstallScript();
                    generator.generateSqlUninstallScript();
                    // cnt is the number of tables the generator reports as done, formatted into
                    // CODE_GENERATED_FOR_TABLES.
                    int cnt = generator.generateBackendManagementForAllTables();
                    loadAllFiles();
                    TreeNode backEndNode = null;
                    foreach (TreeNode node in nodeFiles.Nodes)
                    {
                        TreeNodeInfo info = (TreeNodeInfo)node.Tag;
                        if (info.NodeType == ItemType.AdminRootFolder)
                        {
                            backEndNode = node;
                            break;
                        }
                    }
                    if (backEndNode != null)
                    {
                        updateProjectTreeNode(backEndNode);
                    }
                    updateTablesNode();
                    saveProject();
                    MessageBox.Show(string.Format(ResourceStrings.CODE_GENERATED_FOR_TABLES, cnt),
                        ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles Locked, sets the icon by the usual rule (15 locked, otherwise 14 generated,
        /// otherwise 16) and saves the project. In this form only the single-table generation
        /// commands check Locked.
        /// </summary>
        private void lockTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null && info.NodeType == ItemType.TableItem && info.Table != null)
                    {
                        ComponentTable table = info.Table;
                        table.Locked = !table.Locked;
                        selectedTreeNode.SelectedImageIndex = selectedTreeNode.ImageIndex = table.Locked ?15: (table.Generated ? 14: 16);
                        saveProject();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A locked table returns without a message; its menu item is also disabled in
        /// trvProject_NodeMouseClick. Otherwise it follows the all-tables sequence for one table,
        /// and the final message names that table.
        /// </summary>
        private void generateBackendManagementToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null && info.NodeType == ItemType.TableItem && info.Table != null)
                    {
                        ComponentTable table = info.Table;
                        if (table.Locked)
                        {
                            return;
                        }
                        if (DialogResult.Yes == MessageBox.Show(string.Format(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_GENERATE_MANAGEMENT_FOR_TABLE, table.TableName),
                           ResourceStrings.APPLICATION_NAME,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            if (!saveAllFiles())
                            {
                                return;
                            }
                            Generator generator = new Generator();
                            generator.generateSqlInstallScript();
                            generator.generateSqlUninstallScript();
                            generator.generateBackendManagementForTable(table);
                            loadAllFiles();
                            TreeNode backEndNode = null;
                            foreach (TreeNode node in nodeFiles.Nodes)
                            {
                                TreeNodeInfo folderInfo = (TreeNodeInfo)node.Tag;
                                if (folderInfo.NodeType == ItemType.AdminRootFolder)
                                {
                                    backEndNode = node;
                                    break;
                                }
                            }
                            if (backEndNode != null)
                            {
                                updateProjectTreeNode(backEndNode);
                            }
                            updateTablesNode();
                            saveProject();
                            MessageBox.Show(string.Format(ResourceStrings.BACK_END_MANAGEMENT_GENERATED, table.TableName),
                                ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the save, generate, reload order. The tree is not refreshed afterwards.
        /// </summary>
        private void addCategoriesMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project != null)
            {
                try
                {
                    if (!saveAllFiles())
                    {
                        return;
                    }
                    Generator generator = new Generator();
                    generator.addCategoriesMenu();
                    loadAllFiles();
                    MessageBox.Show(ResourceStrings.MENU_TO_JOOMLA_CATEGORIES_ADDED,
                        ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResourceStrings.NO_PROJECT_OPEN, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }

        /// <summary>
        /// Reached from the file-node menu. Admin and site nodes, package files and FilesRootFolder
        /// nodes are accepted; table nodes and the tables root, whose Path is empty, are excluded
        /// by type. Any error from starting the process is shown in a message box.
        /// </summary>
        private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null)
                    {
                        if (info.NodeType == ItemType.AdminRootFolder || info.NodeType == ItemType.AdminItem ||
                            info.NodeType == ItemType.SiteRootFolder || info.NodeType == ItemType.SiteItem ||
                            info.NodeType == ItemType.PackageFile || info.NodeType == ItemType.FilesRootFolder)
                        {
                            // Opens the folder holding the item in the system shell; for a folder
                            // this is its parent. Mono cannot open a folder through the shell, so
                            // there the desktop's opener is started directly.
                            string strFolder = Path.GetDirectoryName(info.Path);
                            if (Environment.OSVersion.Platform == PlatformID.Unix)
                                Process.Start("xdg-open", "\"" + strFolder + "\"");
                            else
                                Process.Start(strFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The same plugin dialog that Load shows when no plugins are activated.
        /// </summary>
        private void PluginsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPlugins frm = new frmPlugins();
            frm.ShowDialog();
        }

        /// <summary>
        /// Nothing runs after the form has closed; the unsaved-changes checks happen in
        /// FormClosing.
        /// </summary>
        private void frmJStudio_FormClosed(object sender, FormClosedEventArgs e)
        {
 
        }

        /// <summary>
        /// The site-side counterpart of single-table back-end generation. It does not regenerate
        /// the SQL scripts, and it rescans the site root instead of the admin root. Its menu item
        /// starts with Visible false in InitializeComponent.
        /// </summary>
        private void generateFrontendManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (project == null)
            {
                return;
            }
            try
            {
                if (selectedTreeNode != null)
                {
                    TreeNodeInfo info = (TreeNodeInfo)selectedTreeNode.Tag;
                    if (info != null && info.NodeType == ItemType.TableItem && info.Table != null)
                    {
                        ComponentTable table = info.Table;
                        if (table.Locked)
                        {
                            return;
                        }
                        if (DialogResult.Yes == MessageBox.Show(string.Format(ResourceStrings.ARE_YOU_SURE_YOU_WANT_TO_GENERATE_FRONTEND_MANAGEMENT_FOR_TABLE, table.TableName),
                           ResourceStrings.APPLICATION_NAME,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            if (!saveAllFiles())
                            {
                                return;
                            }
                            Generator generator = new Generator();
                            generator.generateFrontendManagementForTable(table);
                            loadAllFiles();
                            TreeNode frontEndNode = null;
                            foreach (TreeNode node in nodeFiles.Nodes)
                            {
                                TreeNodeInfo folderInfo = (TreeNodeInfo)node.Tag;
                                if (folderInfo.NodeType == ItemType.SiteRootFolder)
                                {
                                    frontEndNode = node;
                                    break;
                                }
                            }
                            if (frontEndNode != null)
                            {
                                updateProjectTreeNode(frontEndNode);
                            }
                            updateTablesNode();
                            saveProject();
                            MessageBox.Show(string.Format(ResourceStrings.FRONT_END_MANAGEMENT_GENERATED, table.TableName),
                                ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


    }
}
