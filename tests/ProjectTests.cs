/*
 * Checks the Project lists behind the manifest without running the generator. NewProject fills in
 * names and folders by hand under a made-up root built with the platform's separator. getItemType
 * classifies a path by which list holds it. The add methods store paths relative to the admin or
 * site folder and skip duplicates and items inside a tracked folder. Table scripts are joined from
 * each field's SQL pieces. The assembly attribute above the namespace makes xUnit run the tests in
 * this assembly one at a time, so tests that set Project.Current() or change the thread's culture
 * never overlap.
 */
using System.IO;
using JStudioBase;
using JStudioBase.FieldTypes;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace JStudio.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Paths are built from the platform's separator so the same expected values hold on
        /// Windows and Unix.
        /// </summary>
        static readonly char S = Path.DirectorySeparatorChar;

        /// <summary>
        /// Fills in by hand the names and lists a generated component would have, with the project
        /// rooted at folder.
        /// </summary>
        static Project NewProject(string folder)
        {
            Project p = new Project();
            p.ProjectName = "My Comp";
            p.ProjectFolder = folder;
            p.ExtensionXml = "mycomp.xml";
            p.AdminFolder = "admin";
            p.SiteFolder = "site";
            p.AdminLanguageFolder = "admin" + S + "language";
            p.AdminLanguageFiles.Add("en-GB.com_mycomp.ini");
            p.SqlInstallFiles.Add("sql" + S + "install.mysql.utf8.sql");
            return p;
        }

        [Fact]
        public void ItemTypeFollowsTheManifestLists()
        {
            string f = S + "p" + S + "files" + S;
            Project p = NewProject(S + "p");
            p.addAdminFolder(f + "admin" + S + "views");
            p.addSiteFile(f + "site" + S + "mycomp.php");

            Assert.Equal(ItemType.InstallFile, p.getItemType(f + "mycomp.xml"));
            Assert.Equal(ItemType.SqlInstallFile, p.getItemType(f + "admin" + S + "sql" + S + "install.mysql.utf8.sql"));
            Assert.Equal(ItemType.AdminLanguageItem, p.getItemType(f + "admin" + S + "language" + S + "en-GB.com_mycomp.ini"));
            Assert.Equal(ItemType.AdminItem, p.getItemType(f + "admin" + S + "views" + S + "items" + S + "view.html.php"));
            Assert.Equal(ItemType.SiteItem, p.getItemType(f + "site" + S + "mycomp.php"));
            // The upper-case .ZIP extension still counts as the package.
            Assert.Equal(ItemType.PackageFile, p.getItemType(f + "MyComp.ZIP"));
            Assert.Equal(ItemType.Unknown, p.getItemType(f + "site" + S + "other.php"));
            // A sibling whose name only starts like a tracked folder is not inside it.
            Assert.Equal(ItemType.Unknown, p.getItemType(f + "admin" + S + "views2" + S + "a.php"));
        }

        [Fact]
        public void AddAndRemoveKeepEachPathOnce()
        {
            string a = S + "p" + S + "files" + S + "admin" + S;
            string s = S + "p" + S + "files" + S + "site" + S;
            Project p = NewProject(S + "p");

            p.addAdminFolder(a + "models");
            p.addAdminFolder(a + "models" + S + "forms");   // inside a tracked folder
            p.addAdminFolder(a + "models");
            p.addAdminFolder(a + "modelsx");                // only shares the name's start
            p.addAdminFile(a + "models" + S + "item.php");  // inside a tracked folder
            p.addAdminFile(a + "controller.php");
            p.addAdminFile(a + "controller.php");
            p.addSiteFolder(s + "views");
            p.addSiteFile(s + "router.php");
            p.addSiteFile(s + "viewsnote.txt");
            // models is kept once, its subfolder forms is dropped, and modelsx stays separate;
            // files follow the same rule, so item.php inside models is dropped while viewsnote.txt
            // is kept.
            Assert.Equal(new[] { "models", "modelsx" }, p.AdminFolders);
            Assert.Equal(new[] { "controller.php" }, p.AdminFiles);
            Assert.Equal(new[] { "views" }, p.SiteFolders);
            Assert.Equal(new[] { "router.php", "viewsnote.txt" }, p.SiteFiles);
            // Adding de-DE twice adds its files once: de-DE.com_MyComp.sys.ini and
            // de-DE.com_MyComp.ini to admin and the plain .ini to site, spelled com_MyComp unlike
            // the hand-set en-GB entry.
            p.addLanguage("de-DE");
            p.addLanguage("de-DE");
            Assert.Equal(new[] { "en-GB.com_mycomp.ini", "de-DE.com_MyComp.sys.ini", "de-DE.com_MyComp.ini" }, p.AdminLanguageFiles);
            Assert.Equal(new[] { "de-DE.com_MyComp.ini" }, p.SiteLanguageFiles);

            // Removing a folder removes only that exact entry: modelsx and viewsnote.txt, which
            // only start with the removed names, stay.
            p.removeAdminItem(a + "models");
            p.removeAdminItem(a + "controller.php");
            p.removeSiteItem(s + "views");
            Assert.Equal(new[] { "modelsx" }, p.AdminFolders);
            Assert.Empty(p.AdminFiles);
            Assert.Empty(p.SiteFolders);
            Assert.Equal(new[] { "router.php", "viewsnote.txt" }, p.SiteFiles);
        }

        /// <summary>
        /// Stands in for a field type with fixed SQL pieces, so the table scripts can be compared
        /// with exact text.
        /// </summary>
        class Column : TableField
        {
            public string Sql = "", Key = "", Drop = "";
            public override string generateFieldSQL() { return Sql; }
            public override string generateFieldExtraInTableSql() { return Key; }
            public override string getUninstallScript(ComponentTable table) { return Drop; }
        }

        [Fact]
        public void CreateAndDropScripts()
        {
            ComponentTable t = new ComponentTable();
            t.PhysicalName = "#__mycomp_items";
            t.Engine = ComponentTable.eStorageEngine.myIsam;
            t.Fields.Add(new Column { Sql = "`id` INT(11)", Key = "PRIMARY KEY (`id`)" });
            t.Fields.Add(new Column());                        // no column, no separator
            t.Fields.Add(new Column { Sql = "`title` TEXT", Drop = "DROP TABLE IF EXISTS `links`;" });

            // Each column is followed by ", \n" and key parts come last: the fields give `id`
            // INT(11), then `title` TEXT, then PRIMARY KEY (`id`), and the engine is written
            // myISAM.
            Assert.Equal("CREATE TABLE IF NOT EXISTS `#__mycomp_items` (\n`id` INT(11), \n`title` TEXT, \nPRIMARY KEY (`id`)\n) Engine=myISAM DEFAULT COLLATE=utf8_general_ci;\n",
                t.generateCreateSqlScript(false, null));
            // The fields' own drop statements come before the table's, with nothing between them.
            Assert.Equal("DROP TABLE IF EXISTS `links`;DROP TABLE IF EXISTS `#__mycomp_items`;", t.generateDropSqlScript(null));
        }
    }
}
