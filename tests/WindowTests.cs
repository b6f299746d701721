/*
 * Drives the main window, editor documents, tab strip and field and table dialogs in-process,
 * reaching private members through reflection where no public entry exists. A recursive control
 * lookup by name and a tree-node search by tag tie the tests to the form's layout. One test keeps
 * a timer clicking through every other open form so modal prompts do not block the run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarsiLibrary.Win;
using FastColoredTextBoxNS;
using JStudio.FieldTypeDesigners;
using JStudioBase;
using JStudioBase.FieldTypes;
using Xunit;

namespace JStudio.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Searches all nested controls by name; Single throws unless exactly one control carries
        /// that name, so a renamed or duplicated control fails the test here.
        /// </summary>
        static Control Find(Control form, string strName)
        {
            return form.Controls.Find(strName, true).Single();
        }

        [Fact]
        public void MainWindowStartsWithTreeShownAndSearchResultsHidden()
        {
            using (frmJStudio form = new frmJStudio())
            {
                form.Show();
                // Pumps pending messages so the shown form settles before visibility is read.
                Application.DoEvents();
                Assert.Equal("JStudio", form.Text);
                Assert.True(Find(form, "trvProject").Visible);
                Assert.False(Find(form, "trvOutput").Visible);
                Assert.Equal(17, ((TreeView) Find(form, "trvProject")).ImageList.Images.Count);
                form.Close();
            }
        }

        [Fact]
        public void DocumentMarksChangesSavesAndReloads()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<?php\n\techo 1;\n");
            // The upper-case extension still yields a document, while an unsupported one yields
            // null.
            ProjectDocument document = DocumentFactory.createDocument(".PHP");
            Assert.Null(DocumentFactory.createDocument(".zip"));
            document.load(file);
            FATabStripItem tab = new FATabStripItem(Path.GetFileName(file), document.getControl());
            // Attaching the tab lets the document update the tab's title, which the assertions
            // below read.
            document.Tab = tab;
            FastColoredTextBox editor = (FastColoredTextBox) tab.Controls[0];
            Assert.True(document.canClose());

            editor.InsertText("// a");
            // Two inserts still give a single trailing asterisk, and the undo below reverts only
            // the second one, leaving "// a" before the original text.
            editor.InsertText("b");
            Assert.False(document.canClose());
            Assert.EndsWith(".tmp*", tab.Title);
            Assert.False(tab.Title.EndsWith("**"));
            document.undo();
            Assert.Equal("// a<?php", editor.Text.Substring(0, 9));
            document.redo();
            document.selectAll();   // the caret is after the final line break
            Assert.Equal(editor.Text, editor.SelectedText);

            document.save();
            // Saving writes the redone text and clears both the unsaved state and the title mark.
            Assert.StartsWith("// ab<?php", File.ReadAllText(file));
            Assert.True(document.canClose());
            Assert.False(tab.Title.EndsWith("*"));

            File.WriteAllText(file, "changed");
            // Reloading takes the changed disk contents, and the undo that follows leaves them in
            // place while the document still counts as unchanged.
            document.reload();
            document.undo();
            Assert.Equal("changed", editor.Text);
            Assert.True(document.canClose());
        }

        [Fact]
        public void ClosingTheSelectedTabShowsItsNeighbour()
        {
            using (frmJStudio form = new frmJStudio())
            {
                form.Show();
                FATabStrip strip = (FATabStrip) Find(form, "fatFiles");
                FATabStripItem[] tabs = new FATabStripItem[3];
                for (int i = 0; i < tabs.Length; i++)
                {
                    string file = Path.GetTempFileName();
                    File.WriteAllText(file, "tab " + i);
                    ProjectDocument document = DocumentFactory.createDocument(".php");
                    document.load(file);
                    tabs[i] = new FATabStripItem(Path.GetFileName(file), document.getControl());
                    tabs[i].Tag = new TabInfo { FileName = file, ProjectDocument = document };
                    strip.Items.Add(tabs[i]);
                }
                // The selected middle tab, then the selected last one, closed with the close mark.
                foreach (int[] step in new[] { new[] { 1, 2 }, new[] { 2, 0 } })
                {
                    strip.SelectedItem = tabs[step[0]];
                    // The click lands 10 pixels inside the tab's right edge at mid-height;
                    // OnMouseUp is protected, so it is invoked through reflection.
                    Rectangle r = strip.GetTabRect(strip.TabPages.IndexOf(tabs[step[0]]));
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Right - 10, r.Top + r.Height / 2, 0) });
                    Application.DoEvents();
                    Assert.DoesNotContain(tabs[step[0]], strip.Items);
                    // Closing the selected middle tab selects the one after it; closing the
                    // selected last tab selects the first remaining one.
                    Assert.Same(tabs[step[1]], strip.SelectedItem);
                    Assert.True(tabs[step[1]].Visible);
                }
                form.Close();
            }
        }

        static object Call(frmJStudio form, string strMethod, params object[] args)
        {
            // Invokes a private instance method by name; a missing name leaves GetMethod returning
            // null, and the Invoke call then throws.
            return typeof(frmJStudio).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Depth-first, each parent before its children: returns the first node whose Tag is a
        /// TreeNodeInfo accepted by the predicate, or null; nodes with other tags are skipped, but
        /// their children are still searched.
        /// </summary>
        static TreeNode Node(TreeNodeCollection nodes, Func<TreeNodeInfo, bool> match)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is TreeNodeInfo && match((TreeNodeInfo) node.Tag))
                    return node;
                TreeNode found = Node(node.Nodes, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void OpenEditThatCannotBeSavedStopsGenerationAndDelete()
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla30);
            ComponentTable table = new ComponentTable { TableName = "Items", PhysicalName = "#__mycomp_items", FormController = "Item", ListController = "Items" };
            table.Fields.Add(FieldTypeTests.NewField("IdentifierTableField", "id"));
            p.Tables.Add(table);
            string controller = Path.Combine(p.ProjectFolder, "files", "admin", "controller.php");
            string folder = Path.Combine(p.ProjectFolder, "notes");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "note.php"), "<?php\n");
            using (frmJStudio form = new frmJStudio())
            using (Timer answer = new Timer { Interval = 50 })
            {
                // Every question and message is answered with Yes or OK.
                answer.Tick += (sender, e) =>
                {
                    // Every form other than the main window gets its Yes or OK button clicked; the
                    // ampersand is stripped so a mnemonic such as &Yes still matches, and First
                    // throws if a form has neither button.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK").PerformClick();
                };
                form.Show();
                // The project is stored straight into the private field, then the component tree
                // and its table nodes are built from it.
                typeof(frmJStudio).GetField("project", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, p);
                Call(form, "buildComponentTreeView");
                Call(form, "updateTablesNode");
                ProjectDocument document = (ProjectDocument) Call(form, "createTab", Path.Combine(folder, "note.php"));
                ((FastColoredTextBox) document.getControl()).InsertText("// edit");
                // Removing the folder after the edit leaves the open document with unsaved changes
                // and no file behind it.
                Directory.Delete(folder, true);
                answer.Start();

                TreeNodeCollection tree = ((TreeView) Find(form, "trvProject")).Nodes;
                FieldInfo selected = typeof(frmJStudio).GetField("selectedTreeNode", BindingFlags.NonPublic | BindingFlags.Instance);
                Call(form, "generateBackendManagementToolStripMenuItem_Click", null, EventArgs.Empty);
                // The selected tree node is set directly before each menu handler, first to the
                // table's node and then to the controller file's node.
                selected.SetValue(form, Node(tree, i => i.Table == table));
                Call(form, "generateBackendManagementToolStripMenuItem1_Click", null, EventArgs.Empty);
                selected.SetValue(form, Node(tree, i => i.Path == controller));
                Call(form, "deleteItemToolStripMenuItem_Click", null, EventArgs.Empty);

                // Neither generation run marked the table generated, the controller file survived
                // the delete, and the unsaved edit is still in the editor.
                Assert.False(table.Generated);
                Assert.True(File.Exists(controller));
                Assert.StartsWith("// edit", ((FastColoredTextBox) document.getControl()).Text);
                answer.Stop();
            }
        }

        [Fact]
        public void TableBuiltThroughTheDialogsIsSavedAndReopened()
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla30);
            ComponentTable table = new ComponentTable { TableName = "Items", PhysicalName = "#__mycomp_items", FormController = "Item", ListController = "Items" };
            foreach (string[] f in new[] { new[] { "IdentifierTableField", "", "ID" }, new[] { "LongTextTableField", "body", "Body" } })
            {
                using (frmNewField dialog = new frmNewField { Project = p, Table = table })
                {
                    dialog.Show();
                    ComboBox types = (ComboBox) Find(dialog, "cmbFieldType");
                    // Picks the designer whose data type name matches; First throws if none does.
                    types.SelectedItem = types.Items.Cast<JStudioBase.FieldTypeDesigners.FieldTypeDesigner>().First(d => d.getFieldDataTypeName() == f[0]);
                    // The identifier field's name is left empty, yet the assertion after the loop
                    // expects id.
                    if (f[1] != "") Find(dialog, "txtFieldName").Text = f[1];
                    Find(dialog, "txtLabel").Text = f[2];
                    ((Button) Find(dialog, "btnOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    table.Fields.Add(dialog.Field);
                }
            }
            Assert.Equal("id", table.Fields[0].FieldName);

            table.Generated = true;
            using (frmNewTable dialog = new frmNewTable { Table = table, Project = p, TableSuffix = "MyComp" })
            {
                dialog.Show();
                // OK on the table dialog keeps the same table object and resets its Generated
                // flag, as the assertions after the dialog show.
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Same(table, dialog.Table);
            }
            Assert.False(table.Generated);
            p.Tables.Add(table);

            string jpr = Path.Combine(p.ProjectFolder, "MyComp.jpr");
            XmlWriter.SaveProjectToXml(p, jpr);
            // The project round-trips through the .jpr file with its field order and concrete
            // field type intact.
            Project read = XmlWriter.ReadXml(jpr, false);
            Assert.Equal(new[] { "id", "body" }, read.Tables[0].Fields.Select(f => f.FieldName));
            Assert.IsType<JStudio.FieldTypes.LongTextTableField>(read.Tables[0].Fields[1]);
        }
    }
}
