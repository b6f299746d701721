/*
 * Runs the search form directly against a throwaway folder tree and checks which hits it reports,
 * in what order and at what positions, under case matching, whole-word matching and a file-type
 * filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace JStudio.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Fills a fresh result list through a search with a do-nothing progress callback, then
        /// returns that list before the form is disposed.
        /// </summary>
        static List<SearchResult> Search(string folder, string text, bool matchCase, bool wholeWord, string fileType)
        {
            using (frmFindProgress search = new frmFindProgress { TextToFind = text, MatchCase = matchCase, MatchWholeWord = wholeWord, FileType = fileType, Results = new List<SearchResult>() })
            {
                search.search(folder, delegate { });
                return search.Results;
            }
        }

        [Fact]
        public void FindsEveryHitByCaseWordAndFileType()
        {
            string folder = Path.Combine(Path.GetTempPath(), "jstudio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.php"), "<?php\r\n\t$item = $Items; // item\r\nitemize\n");
            File.WriteAllText(Path.Combine(folder, "sub", "b.ini"), "ITEM=\"x\"\n");
            File.WriteAllBytes(Path.Combine(folder, "pack.zip"), new byte[] { 80, 75, 0, 0, 105, 116, 101, 109 });

            List<SearchResult> all = Search(folder, "item", false, false, "*.*");
            Assert.Equal(new[] { "b.ini", "a.php", "a.php", "a.php", "a.php" }, all.Select(r => Path.GetFileName(r.File)));
            SearchResult second = all[1];
            // Lines and characters count from zero: the tab is at 0, the $ at 1, so item starts at
            // 2, and the stored line text drops its \r\n.
            Assert.Equal(1, second.Line);
            Assert.Equal(2, second.Char);
            Assert.Equal("\t$item = $Items; // item", second.Text);
            Assert.Equal("item", second.TextFound);
            Assert.Equal("Item", all[2].TextFound);
            Assert.Equal(2, all[4].Line);

            // Whole words with case: $item at 2 and the comment's item at 20 match, so a $ counts
            // as a word boundary, while Items and itemize do not match.
            Assert.Equal(new[] { 2, 20 }, Search(folder, "item", true, true, "*.*").Select(r => r.Char));
            Assert.Equal(3, Search(folder, "item", false, true, "*.*").Count);
            Assert.Single(Search(folder, "item", false, false, "*.ini"));
        }
    }
}
