using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JStudioBase;
using Xunit;

namespace JStudio.Tests
{
    public class GeneratorTests
    {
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
            Assert.True(File.Exists(Path.Combine(files, "admin", p.SqlInstallFiles[0])));
            Assert.Contains("en-GB.com_mycomp.sys.ini", p.AdminLanguageFiles);
            foreach (string f in Directory.GetFiles(files, "*", SearchOption.AllDirectories))
            {
                Assert.DoesNotMatch(new Regex(@"\{[A-Za-z_/]+\}|__[a-z_]+__"), Path.GetFileName(f) + File.ReadAllText(f));
            }
        }
    }
}
