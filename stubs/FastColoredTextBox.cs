// Stand-in for the FastColoredTextBoxNS code editor, which no package registry serves. A plain
// multi-line text box with only the members JStudio calls: multi-level undo and redo, the change
// flag, selection by line and column (Range), and working find, replace and go-to dialogs. Tabs
// become spaces up to the next tab stop, as the editor's columns count them. No syntax colouring.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class FastColoredTextBox : TextBox
    {
        private readonly Stack<string> undo = new Stack<string>();
        private readonly Stack<string> redo = new Stack<string>();
        private string strLastText = "";
        private bool blnRestoring;

        public FastColoredTextBox()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            HideSelection = false;
            // No built-in menu: the owner's ContextMenuStrip is the editor's right-click menu.
            ContextMenu = null;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 10f);
            TabLength = 4;
        }

        /// <summary>The first focus keeps the caret where it is instead of selecting all.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            int start = SelectionStart, length = SelectionLength;
            base.OnGotFocus(e);
            Select(start, length);
        }

        public int TabLength { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = ExpandTabs(value); }
        }

        private string ExpandTabs(string text)
        {
            if (text == null || text.IndexOf('\t') < 0) return text;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int col = 0;
            foreach (char c in text)
            {
                if (c == '\t')
                {
                    int n = TabLength - col % TabLength;
                    sb.Append(' ', n);
                    col += n;
                }
                else
                {
                    sb.Append(c);
                    col = c == '\n' ? 0 : col + 1;
                }
            }
            return sb.ToString();
        }

        /// <summary>Set by every change of the text, cleared by the owner.</summary>
        public bool IsChanged { get; set; }

        public Range Selection
        {
            get { return new Range(this, SelectionStart, SelectionStart + SelectionLength); }
            set { Select(value.Start, value.End - value.Start); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!blnRestoring && Text != strLastText)
            {
                undo.Push(strLastText);
                redo.Clear();
            }
            strLastText = Text;
            IsChanged = true;
            base.OnTextChanged(e);
        }

        public new void ClearUndo()
        {
            undo.Clear();
            redo.Clear();
            strLastText = Text;
        }

        public new void Undo() { Restore(undo, redo); }

        public void Redo() { Restore(redo, undo); }

        /// <summary>
        /// After undo or redo, this stub puts the caret at the end of the whole text.
        /// FastColoredTextBox instead restores the selection at the place of the undone change.
        /// </summary>
        private void Restore(Stack<string> from, Stack<string> to)
        {
            if (from.Count == 0) return;
            to.Push(Text);
            blnRestoring = true;
            Text = from.Pop();
            blnRestoring = false;
            SelectionStart = Text.Length;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Z)) { Undo(); return true; }
            if (keyData == (Keys.Control | Keys.Y)) { Redo(); return true; }
            if (keyData == Keys.Tab)
            {
                int col = SelectionStart - (Text.LastIndexOf('\n', Math.Max(0, SelectionStart - 1)) + 1);
                SelectedText = new string(' ', TabLength - col % TabLength);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void InsertText(string text)
        {
            SelectedText = text;
            Focus();
        }

        // Mono's TextBox.SelectAll selects nothing when the caret is after a final line break.
        public new void SelectAll() { Select(0, TextLength); }

        public void DoSelectionVisible() { ScrollToCaret(); }

        /// <summary>
        /// The find and replace dialogs here search plain text with only a match-case option.
        /// FastColoredTextBox's dialogs also offer whole-word and regular-expression matching.
        /// </summary>
        public void ShowFindDialog() { new FindReplaceForm(this, false).Show(FindForm()); }

        public void ShowReplaceDialog() { new FindReplaceForm(this, true).Show(FindForm()); }

        public void ShowGoToDialog()
        {
            string[] lines = Text.Split('\n');
            using (Form f = new Form())
            {
                NumericUpDown nud = new NumericUpDown { Minimum = 1, Maximum = lines.Length, Left = 10, Top = 10 };
                nud.Value = Math.Min(lines.Length, LineOf(SelectionStart) + 1);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 140, Top = 9 };
                f.Text = "Go to line";
                f.ClientSize = new Size(230, 45);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.Controls.Add(nud);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                if (f.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Selection = new Range(this, 0, (int)nud.Value - 1, 0, (int)nud.Value - 1);
                    DoSelectionVisible();
                    Focus();
                }
            }
        }

        private int LineOf(int index)
        {
            int line = 0;
            for (int i = 0; i < index && i < Text.Length; i++) if (Text[i] == '\n') line++;
            return line;
        }

        /// <summary>Index in Text of a tab-expanded column of a line (zero-based).</summary>
        internal int IndexOf(int column, int line)
        {
            string text = Text;
            int index = 0;
            for (int l = 0; l < line; l++)
            {
                int next = text.IndexOf('\n', index);
                if (next < 0) return text.Length;
                index = next + 1;
            }
            int col = 0;
            while (index < text.Length && text[index] != '\n' && text[index] != '\r' && col < column)
            {
                col += text[index] == '\t' ? TabLength - col % TabLength : 1;
                index++;
            }
            return index;
        }
    }

    /// <summary>A span of the editor's text, given by line and tab-expanded column.</summary>
    public class Range
    {
        internal readonly int Start, End;

        /// <summary>
        /// A reversed range, whose end lies before its start, collapses here to an empty span at
        /// the start. FastColoredTextBox's Range keeps both ends as given, so a selection can run
        /// backwards.
        /// </summary>
        public Range(FastColoredTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
        {
            Start = tb.IndexOf(iStartChar, iStartLine);
            End = Math.Max(Start, tb.IndexOf(iEndChar, iEndLine));
        }

        internal Range(FastColoredTextBox tb, int start, int end) { Start = start; End = end; }
    }

    internal class FindReplaceForm : Form
    {
        private readonly FastColoredTextBox tb;
        private readonly TextBox txtFind = new TextBox { Left = 90, Top = 10, Width = 200 };
        private readonly TextBox txtReplace = new TextBox { Left = 90, Top = 40, Width = 200 };
        private readonly CheckBox chkCase = new CheckBox { Text = "Match case", Left = 10, Top = 70, Width = 120 };

        public FindReplaceForm(FastColoredTextBox tb, bool blnReplace)
        {
            this.tb = tb;
            Text = blnReplace ? "Replace" : "Find";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(400, blnReplace ? 100 : 70);
            chkCase.Top = blnReplace ? 70 : 40;
            txtFind.Text = tb.SelectedText;
            Controls.Add(new Label { Text = "Find what:", Left = 10, Top = 13, Width = 80 });
            Controls.Add(txtFind);
            Controls.Add(chkCase);
            Button find = AddButton("Find next", 10, delegate { FindNext(); });
            AcceptButton = find;
            if (blnReplace)
            {
                Controls.Add(new Label { Text = "Replace with:", Left = 10, Top = 43, Width = 80 });
                Controls.Add(txtReplace);
                AddButton("Replace", 40, delegate { Replace(); });
                AddButton("Replace all", 70, delegate { ReplaceAll(); });
            }
        }

        private Button AddButton(string text, int top, EventHandler click)
        {
            Button b = new Button { Text = text, Left = 300, Top = top - 2, Width = 90 };
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        private StringComparison Comparison
        {
            get { return chkCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
        }

        internal bool FindNext()
        {
            if (txtFind.Text == "") return false;
            int from = tb.SelectionStart + tb.SelectionLength;
            int at = from <= tb.Text.Length ? tb.Text.IndexOf(txtFind.Text, from, Comparison) : -1;
            if (at < 0) at = tb.Text.IndexOf(txtFind.Text, 0, Comparison);
            if (at < 0) return false;
            tb.Select(at, txtFind.Text.Length);
            tb.ScrollToCaret();
            return true;
        }

        private void Replace()
        {
            if (string.Equals(tb.SelectedText, txtFind.Text, Comparison) && txtFind.Text != "")
                tb.SelectedText = txtReplace.Text;
            FindNext();
        }

        private void ReplaceAll()
        {
            if (txtFind.Text == "") return;
            string text = tb.Text;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int pos = 0, at;
            while ((at = text.IndexOf(txtFind.Text, pos, Comparison)) >= 0)
            {
                sb.Append(text, pos, at - pos).Append(txtReplace.Text);
                pos = at + txtFind.Text.Length;
            }
            sb.Append(text, pos, text.Length - pos);
            if (pos > 0) tb.Text = sb.ToString();
        }
    }
}
