/*
 * Runs the whole search when the form is first shown. Before showing it, the caller has to set
 * TextToFind, MatchCase, MatchWholeWord, FileType, Project and a Results list: OnShown reads them
 * all, and searchFolder adds to Results without creating it. search turns the options into one
 * Regex, searchFolder walks the folder tree depth-first, and the progress callback updates the
 * label once per file.
 */
namespace JStudio
{
    using JStudioBase;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Searches every text file under the project's files folder that fits FileType, showing the
    /// file being searched, fills Results file by file in line order, and closes itself.
    /// </summary>
    internal class frmFindProgress : Form
    {
        private Label lblFile;

        public frmFindProgress()
        {
            lblFile = new Label { Location = new Point(12, 12), Size = new Size(460, 40) };
            Controls.Add(lblFile);
            ClientSize = new Size(484, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.SEARCHING;
        }

        public string TextToFind { get; set; }
        public Project Project { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public string FileType { get; set; }
        public List<SearchResult> Results { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The search root is the "files" subfolder of the project folder.
            search(Project.ProjectFolder + Path.DirectorySeparatorChar + "files", delegate(string strFile)
            {
                lblFile.Text = ResourceStrings.SEARCHING + " " + strFile;
                // The search runs on the UI thread, so DoEvents lets the label repaint between
                // files.
                Application.DoEvents();
            });
            Close();
        }

        /// <summary>
        /// Searches a folder and its subfolders (folders before files, as the project tree lists
        /// them), calling progress with each file searched.
        /// </summary>
        public void search(string strFolder, Action<string> progress)
        {
            // Escaping makes the text literal: "a.b" matches only "a.b", not "axb".
            string strPattern = Regex.Escape(TextToFind);
            if (MatchWholeWord)
            {
                // Look-arounds are used instead of \b so the test works even when the text starts
                // or ends with a non-word character. For example, "id" matches in "$id;" but not
                // in "idx".
                strPattern = @"(?<!\w)" + strPattern + @"(?!\w)";
            }
            Regex regex = new Regex(strPattern, MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            searchFolder(strFolder, regex, progress);
        }

        private void searchFolder(string strFolder, Regex regex, Action<string> progress)
        {
            foreach (string strDir in Directory.GetDirectories(strFolder))
            {
                searchFolder(strDir, regex, progress);
            }
            foreach (string strFile in Directory.GetFiles(strFolder, FileType))
            {
                progress(strFile);
                string strText = File.ReadAllText(strFile);
                // The file has already been reported to progress before it is skipped here.
                if (strText.IndexOf('\0') >= 0)
                {
                    continue;   // not a text file
                }
                // Splitting on '\n' and trimming '\r' handles both LF and CRLF files. The line
                // index i is zero-based, and match.Index counts within the trimmed line.
                string[] lines = strText.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string strLine = lines[i].TrimEnd('\r');
                    foreach (Match match in regex.Matches(strLine))
                    {
                        // Each match is its own result, so a line with three hits adds three
                        // entries.
                        Results.Add(new SearchResult { File = strFile, Line = i, Char = match.Index, Text = strLine, TextFound = match.Value });
                    }
                }
            }
        }
    }
}
