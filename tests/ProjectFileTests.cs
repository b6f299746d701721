/*
 * Checks the project file and manifest that XmlWriter keeps on disk. Saving then reading a project
 * restores its settings and tables and makes the read project current. A file that is not a
 * project, or a project whose manifest can't be found, reads as null and leaves the current
 * project as it was. The other tests change settings or add and remove admin and site items on a
 * generated component. They then read the manifest back with XPath to check what updateProjet
 * wrote, and check that Helper.updateProjectSettingsInComments rewrites the PHP header comments.
 */
using System.IO;
using System.Linq;
using System.Xml;
using JStudioBase;
using Xunit;

namespace JStudio.Tests
{
    public class ProjectFileTests
    {
        /// <summary>
        /// Loads the manifest from disk on each call, so it shows what the last updateProjet wrote.
        /// </summary>
        static XmlDocument Manifest(Project p)
        {
            XmlDocument manifest = new XmlDocument();
            manifest.Load(Path.Combine(p.ProjectFolder, "files", p.ExtensionXml));
            return manifest;
        }

        [Fact]
        public void SavedProjectReopensAndFailedReadKeepsTheCurrentProject()
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla25);
            // MyISAM and Locked are set so the reread can show that both survive the project file.
            ComponentTable table = new ComponentTable { TableName = "Items", PhysicalName = "#__mycomp_items", FormController = "Item", ListController = "Items", Engine = ComponentTable.eStorageEngine.myIsam, Locked = true };
            table.Fields.Add(FieldTypeTests.NewField("IdentifierTableField", "id"));
            p.Tables.Add(table);
            string jpr = Path.Combine(p.ProjectFolder, "MyComp.jpr");
            XmlWriter.SaveProjectToXml(p, jpr);

            Project read = XmlWriter.ReadXml(jpr, false);
            // Reading makes the returned project the current one, the very same object.
            Assert.Same(read, Project.Current());
            Assert.Equal(p.ProjectFolder, read.ProjectFolder);
            Assert.Equal(JoomlaVersion.Joomla25, read.JoomlaVersion);
            Assert.Equal("A & B", read.AuthorName);
            Assert.Equal(p.AdminFiles, read.AdminFiles);
            Assert.Equal(p.SiteFolders, read.SiteFolders);
            Assert.Equal(ComponentTable.eStorageEngine.myIsam, read.Tables[0].Engine);
            Assert.True(read.Tables[0].Locked);
            Assert.Equal("id", read.Tables[0].Fields.Single().FieldName);

            string notProject = Path.Combine(p.ProjectFolder, "files", "admin", "controller.php");
            // A PHP file is not a project and reads as null.
            Assert.Null(XmlWriter.ReadXml(notProject, false));
            // Pointing the project file at a manifest that doesn't exist also makes the read fail,
            // and the project read earlier stays current.
            File.WriteAllText(jpr, File.ReadAllText(jpr).Replace("mycomp.xml", "missing.xml"));
            Assert.Null(XmlWriter.ReadXml(jpr, false));
            Assert.Same(read, Project.Current());
        }

        [Fact]
        public void SettingsAndCommentsReachManifestAndPhpHeaders()
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla30);
            p.AuthorName = "New Author";
            p.Version = "2.0";
            p.License = "MIT";
            XmlWriter.updateProjet(p);
            XmlDocument manifest = Manifest(p);
            Assert.Equal("New Author", manifest.SelectSingleNode("extension/author").InnerText);
            Assert.Equal("2.0", manifest.SelectSingleNode("extension/version").InnerText);

            Helper.updateProjectSettingsInComments(p);
            // The controllers/.. step resolves to site/controller.php. The header lines are
            // tab-separated, with two tabs after @author and one after @version and @license.
            string php = File.ReadAllText(Path.Combine(p.ProjectFolder, "files", "site", "controllers", "..", "controller.php"));
            Assert.Contains("*\t@author\t\tNew Author", php);
            Assert.Contains("*\t@version\t2.0", php);
            Assert.Contains("*\t@license\tMIT", php);
            // The package is com_mycomp for the project named My Comp.
            Assert.Contains("*\t@package\tcom_mycomp", php);
        }

        [Fact]
        public void AddedAndRemovedItemsAreListedInTheManifest()
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla30);
            string admin = Path.Combine(p.ProjectFolder, "files", "admin");
            string site = Path.Combine(p.ProjectFolder, "files", "site");
            p.addAdminFile(Path.Combine(admin, "access.xml"));
            p.addAdminFolder(Path.Combine(admin, "assets"));
            p.addSiteFile(Path.Combine(site, "router.php"));
            // The manifest keeps listing the views folder, and this file inside it gets no
            // filename entry of its own.
            p.addSiteFile(Path.Combine(site, "views", "inside.php"));
            XmlWriter.updateProjet(p);
            XmlDocument manifest = Manifest(p);
            Assert.NotNull(manifest.SelectSingleNode("extension/administration/files[@folder='admin']/filename[.='access.xml']"));
            Assert.NotNull(manifest.SelectSingleNode("extension/administration/files/folder[.='assets']"));
            Assert.NotNull(manifest.SelectSingleNode("extension/files[@folder='site']/filename[.='router.php']"));
            Assert.Null(manifest.SelectSingleNode("extension/files/filename[.='views/inside.php']"));

            p.removeAdminItem(Path.Combine(admin, "assets"));
            p.removeSiteItem(Path.Combine(site, "router.php"));
            XmlWriter.updateProjet(p);
            manifest = Manifest(p);
            Assert.Null(manifest.SelectSingleNode("extension/administration/files/folder[.='assets']"));
            Assert.Null(manifest.SelectSingleNode("extension/files/filename[.='router.php']"));
            Assert.NotNull(manifest.SelectSingleNode("extension/files/folder[.='views']"));
            // access.xml, still listed, is classified as an admin item.
            Assert.Equal(ItemType.AdminItem, p.getItemType(Path.Combine(admin, "access.xml")));
        }
    }
}
