/*
 * Drives the Generator on fresh components in temporary folders and reads what it wrote back from
 * disk. One test creates a component and checks that every file and folder its project lists
 * exists. Another adds views, models, controllers and language strings. A third generates SQL
 * scripts, back-end and front-end management code, a categories menu and a package for a set of
 * tables. NewComponent is the starting point for every test class here that needs a generated
 * component. A recurring check is that no text shaped like a {Name} or __name__ placeholder is
 * left in any generated file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JStudioBase;
using JStudioBasePlugins.FieldTypes;
using Xunit;

namespace JStudio.Tests
{
    public class GeneratorTests
    {
        /// <summary>
        /// Each call uses a new folder under the temp path named with a GUID in N format (32 hex
        /// digits, no hyphens), so tests never share files. The name My Comp has a space while the
        /// checks expect MyComp and mycomp in names. The author and description hold &amp; and
        /// &lt;, which the manifest and project file must escape; ProjectFileTests reads "A &amp;
        /// B" back.
        /// </summary>
        internal static Project NewComponent(JoomlaVersion version)
        {
            string folder = Path.Combine(Path.GetTempPath(), "jstudio-" + Guid.NewGuid().ToString("N"));
            Project p = new Project();
            p.ProjectName = "My Comp";
            p.ProjectFolder = Path.Combine(folder, "My Comp");
            p.JoomlaVersion = version;
            p.AuthorName = "A & B";
            p.Copyright = "(C) 2026";
            p.License = "GPL";
            p.Description = "Test <component>";
            // Every caller checks files under p.ProjectFolder afterwards, so the component is
            // expected to be generated for the project just filled in.
            new Generator().generateComponent();
            return p;
        }

        [Theory]
        [InlineData(JoomlaVersion.Joomla25)]
        [InlineData(JoomlaVersion.Joomla30)]
        public void NewComponentManifestListsItsFiles(JoomlaVersion version)
        {
            Project p = NewComponent(version);
            string files = Path.Combine(p.ProjectFolder, "files");
            Assert.True(File.Exists(Path.Combine(p.ProjectFolder, "MyComp.jpr")));
            Assert.Equal("mycomp.xml", p.ExtensionXml);
            Assert.Equal("admin", p.AdminFolder);
            Assert.Equal("site", p.SiteFolder);
            foreach (string f in p.AdminFiles) Assert.True(File.Exists(Path.Combine(files, "admin", f)), f);
            foreach (string f in p.AdminFolders) Assert.True(Directory.Exists(Path.Combine(files, "admin", f)), f);
            foreach (string f in p.SiteFiles) Assert.True(File.Exists(Path.Combine(files, "site", f)), f);
            foreach (string f in p.SiteFolders) Assert.True(Directory.Exists(Path.Combine(files, "site", f)), f);
            foreach (string f in p.AdminLanguageFiles) Assert.True(File.Exists(Path.Combine(files, p.AdminLanguageFolder, f)), f);
            foreach (string f in p.SiteLanguageFiles) Assert.True(File.Exists(Path.Combine(files, p.SiteLanguageFolder, f)), f);
            // SqlInstallFiles[0] throws if the list is empty, so a new component must list at
            // least one install script.
            Assert.True(File.Exists(Path.Combine(files, "admin", p.SqlInstallFiles[0])));
            Assert.Contains("en-GB.com_mycomp.sys.ini", p.AdminLanguageFiles);
            foreach (string f in Directory.GetFiles(files, "*", SearchOption.AllDirectories))
            {
                // The file name and its text are scanned together. The pattern catches
                // {Name}-style tokens of letters, underscores and slashes and lower-case
                // __name__-style ones; PHP's __construct( and {$var} don't match, the first
                // lacking trailing underscores, the second holding a $.
                Assert.DoesNotMatch(new Regex(@"\{[A-Za-z_/]+\}|__[a-z_]+__"), Path.GetFileName(f) + File.ReadAllText(f));
            }
        }
    
        /// <summary>
        /// Joins any number of segments under the component's files folder, so Files(p, "admin",
        /// "models", "x.php") gives &lt;project folder&gt;/files/admin/models/x.php.
        /// </summary>
        static string Files(Project p, params string[] path)
        {
            return Path.Combine(p.ProjectFolder, "files", Path.Combine(path));
        }

        [Fact]
        public void ViewsModelsControllersAndStrings()
        {
            Project p = NewComponent(JoomlaVersion.Joomla30);
            Generator generator = new Generator();
            generator.addView("Dashboard", true, true, true, true, "My Dashboard");
            generator.addView("Catalog", false, false, false, false, "The Catalog");
            generator.addModel("Extra", true);
            generator.addController("Extra", false);
            // Throws<Exception> passes only for that exact type, not a subclass, so reusing a view
            // name must raise a plain Exception.
            Assert.Throws<Exception>(() => generator.addView("Dashboard", true, false, false, false, "Again"));

            Assert.True(File.Exists(Files(p, "admin", "views", "dashboard", "view.html.php")));
            Assert.True(File.Exists(Files(p, "admin", "models", "dashboard.php")));
            Assert.True(File.Exists(Files(p, "admin", "controllers", "dashboard.php")));
            Assert.True(File.Exists(Files(p, "site", "views", "catalog", "tmpl", "default.xml")));
            Assert.DoesNotContain("if_backend", File.ReadAllText(Files(p, "site", "views", "catalog", "view.html.php")));
            Assert.Contains("class MyCompModelExtra extends JModelLegacy", File.ReadAllText(Files(p, "admin", "models", "extra.php")));
            Assert.Contains("class MyCompControllerExtra extends JControllerLegacy", File.ReadAllText(Files(p, "site", "controllers", "extra.php")));
            Assert.Contains("'view', 'dashboard'", File.ReadAllText(Files(p, "admin", "controller.php")));
            Assert.Contains("JHtmlSidebar::addEntry", File.ReadAllText(Files(p, "admin", "helpers", "mycomp.php")));
            Assert.Contains("view=\"dashboard\"", File.ReadAllText(Files(p, "mycomp.xml")));

            // The same key added twice stays a single line; the second value wins and its double
            // quotes are dropped, so Hello "again" is stored as "Hello again".
            Generator.addLanguageString("COM_MYCOMP_HELLO", "Hello", false, false);
            Generator.addLanguageString("COM_MYCOMP_HELLO", "Hello \"again\"", false, false);
            string ini = File.ReadAllText(Files(p, "site", "language", "en-GB.com_mycomp.ini"));
            Assert.Single(Regex.Matches(ini, "COM_MYCOMP_HELLO="));
            Assert.Contains("COM_MYCOMP_HELLO=\"Hello again\"", ini);
            Assert.Contains("COM_MYCOMP_CATALOG_VIEW_DEFAULT_TITLE=\"The Catalog\"", File.ReadAllText(Files(p, "admin", "language", "en-GB.com_mycomp.sys.ini")));
        }

        [Theory]
        [InlineData(JoomlaVersion.Joomla25)]
        [InlineData(JoomlaVersion.Joomla30)]
        public void ManagementCodeForATable(JoomlaVersion version)
        {
            Project p = NewComponent(version);
            ComponentTable table = new ComponentTable { TableName = "Items", PhysicalName = "#__mycomp_items", FormController = "Item", ListController = "Items" };
            foreach (string type in new[] { "IdentifierTableField", "LongTextTableField", "StateTableField", "OrderingTableField", "DateTableField" })
            {
                // Field names come from the type: IdentifierTableField becomes id,
                // LongTextTableField becomes longtext, which is the $item->longtext the list
                // template is checked for.
                table.Fields.Add(FieldTypeTests.NewField(type, type == "IdentifierTableField" ? "id" : type.Replace("TableField", "").ToLower()));
            }
            ComponentTable locked = new ComponentTable { TableName = "Locked", PhysicalName = "#__MyComp_Locked", FormController = "Lock", ListController = "Locks", Locked = true };
            // Items references itself and the locked table, which links back to items; a
            // collection whose items table is gone; an option list filtered by its value "0".
            foreach (string[] f in new[] { new[] { "parent_id", "#__mycomp_items" }, new[] { "lock_id", "#__MyComp_Locked" } })
            {
                DBListTableField reference = (DBListTableField) FieldTypeTests.NewField("DBListTableField", f[0]);
                reference.Table = f[1];
                reference.KeyField = reference.DisplayField = "id";
                reference.Query = "SELECT id, id FROM " + f[1];
                table.Fields.Add(reference);
            }
            // The multi-select list sits on the locked table and points at items, so items is
            // referenced from a table that is itself not generated.
            MultipleOptionDBListTableField tags = (MultipleOptionDBListTableField) FieldTypeTests.NewField("MultipleOptionDBListTableField", "tags");
            tags.Table = "#__mycomp_items";
            tags.KeyField = tags.DisplayField = "id";
            locked.Fields.Add(tags);
            table.Fields.Add(FieldTypeTests.NewField("CollectionTableField", "lines"));
            OptionListTableField kind = (OptionListTableField) FieldTypeTests.NewField("OptionListTableField", "kind");
            // The only option has the value "0"; in PHP the string '0' is falsy, so the model's
            // filter must compare with '' for this value to filter at all.
            kind.Items.Add(new OptionListTableField.OptionItem("0", "Plain"));
            kind.UseFilterControl = true;
            table.Fields.Add(kind);
            p.Tables.Add(table);
            p.Tables.Add(locked);

            Generator generator = new Generator();
            // Install, uninstall, then install again; afterwards the install script must still
            // hold one CREATE TABLE for items.
            generator.generateSqlInstallScript();
            generator.generateSqlUninstallScript();
            generator.generateSqlInstallScript();
            // With one unlocked and one locked table the call is expected to return 1 and mark
            // only the unlocked one Generated.
            Assert.Equal(1, generator.generateBackendManagementForAllTables());
            // Taking models out of the site folders first shows that front-end generation lists it
            // again.
            p.SiteFolders.Remove("models");
            generator.generateFrontendManagementForTable(table);
            Assert.Contains("models", p.SiteFolders);
            generator.addCategoriesMenu();
            // The returned path is the package itself, skipped by the placeholder scan below as a
            // zip archive, then opened to find the manifest.
            string package = Generator.createPackage();

            Assert.True(table.Generated);
            Assert.False(locked.Generated);
            string install = File.ReadAllText(Files(p, "admin", "sql", "install.mysql.utf8.sql"));
            Assert.Single(Regex.Matches(install, "CREATE TABLE IF NOT EXISTS `#__mycomp_items`"));
            Assert.Contains("PRIMARY KEY (`id`)", install);
            // The reference to the locked table keeps its mixed-case name and deletes with
            // cascade.
            Assert.Contains("REFERENCES `#__MyComp_Locked` (`id`) ON DELETE CASCADE;", install);
            Assert.Contains("DROP TABLE IF EXISTS `#__mycomp_items`;", File.ReadAllText(Files(p, "admin", "sql", "uninstall.mysql.utf8.sql")));
            Assert.Contains("if ( $kind != '' ) {", File.ReadAllText(Files(p, "admin", "models", "items.php")));
            foreach (string file in new[] { "controllers/item.php", "controllers/items.php", "models/item.php", "models/items.php", "tables/item.php",
                "models/forms/item.xml", "views/items/tmpl/default.php", "views/item/tmpl/edit.php" })
            {
                Assert.True(File.Exists(Files(p, "admin", file)), file);
            }
            // The Long Text field, the first that can, carries the edit link; the footer spans every column.
            string list = File.ReadAllText(Files(p, "admin", "views", "items", "tmpl", "default.php"));
            Assert.DoesNotContain("$textLimit", list);
            Assert.Matches(@"task=item\.edit&id=[^\n]*\n\s*<\?php\s*\$text = \$item->longtext;", list);
            // The colspan must equal the number of header cells; "<th[ >]" counts <th> and <th
            // class=...> but not <thead>.
            Assert.Contains("colspan=\"" + Regex.Matches(list, "<th[ >]").Count + "\"", list);
            Assert.True(File.Exists(Files(p, "site", "models", "items.php")));
            // No management model is written for the locked table's list controller, Locks.
            Assert.False(File.Exists(Files(p, "admin", "models", "locks.php")));
            Assert.Contains("COM_MYCOMP_CATEGORIES_TITLE", File.ReadAllText(Files(p, "mycomp.xml")));
            foreach (string f in Directory.GetFiles(Path.Combine(p.ProjectFolder, "files"), "*.*", SearchOption.AllDirectories))
            {
                if (f != package)
                    Assert.DoesNotMatch(new Regex(@"\{[A-Za-z_/]+\}|__[a-z_]+__"), File.ReadAllText(f));
            }
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(package))
            {
                Assert.True(zip.ContainsEntry("mycomp.xml"));
            }
        }
    }
}
