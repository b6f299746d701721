/*
 * Generates and updates a PHP extension project on disk from zip templates embedded in the
 * assembly, with its settings taken from the shared Project.Current() rather than from fields.
 * generateComponent creates the project folder and its .jpr file, unpacks the sample tree under
 * "files", then renames placeholder file names and fills {placeholder} text in every file of that
 * tree. Later, addView, addController, addModel and the table-management methods unpack more
 * template zips into the same tree and run the same kind of pass, plus MVC-name and table-specific
 * replacements. Language keys go into the language files the project lists through
 * addLanguageString, which replaces any earlier definition of a key, and admin submenu entries are
 * inserted into the component helper class. SQL install and uninstall scripts are rewritten
 * between fixed marker comments, with drop statements ordered so that referencing tables go first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;


using System.IO;

using JStudioBase.FieldTypes;

using JStudioBase;


using Ionic.Zip;

namespace JStudio
{
    /// <summary>
    /// Holds no per-instance fields: methods reread Project.Current() whenever they need settings
    /// and build absolute paths as ProjectFolder/files/&lt;AdminFolder or SiteFolder&gt;/..., so
    /// the current project must be set before any member is called.
    /// </summary>
    class Generator
    {

        /// <summary>
        /// Shared instance handed out by Current; the constructor overwrites it, so the most
        /// recently constructed Generator is the one Current returns.
        /// </summary>
        private static Generator currentGenerator;

        public Generator()
        {
            // Registering here means code that constructs a Generator directly and code that goes
            // through Current reach the same object afterwards.
            currentGenerator = this;

        }

        /// <summary>
        /// Builds a new project in a fixed order: the folders must exist before the .jpr file and
        /// the sample zip can be written into them, and the sample tree must be unpacked before
        /// setupFolderStructure can rename and fill its files. File-system exceptions propagate to
        /// the caller; a run that completes returns true.
        /// </summary>
        public bool generateComponent()
        {
            // we create base folders
            Project p = JStudioBase.Project.Current();


            this.createProjectFolder();
            this.createProjectXML();

            this.copyJoomlaFolderStructure();
            this.setupFolderStructure();

            // create the Extension XML

            if (p.ExtensionXml == "" || p.ExtensionXml == null)
            {
                // Default manifest name when none is set: runs of non-word characters are stripped
                // and the rest is lowercased, so "My Shop!" gives "myshop.xml".
                string cleanName = new Regex(@"\W+").Replace(p.ProjectName, "").ToLower() + ".xml";
                p.ExtensionXml = cleanName;
            }
            // Runs after the manifest name is settled, so it receives the project with
            // ExtensionXml already filled in.
            XmlWriter.readExtensionData(p);

            return true;
        }

        /// <summary>
        /// Starts the placeholder pass at ProjectFolder/files, from where it walks every subfolder
        /// of the unpacked sample.
        /// </summary>
        private void setupFolderStructure()
        {
            Project p = JStudioBase.Project.Current();

            string folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files";            
            _setupFolderStructure(folder);
        }


        /// <summary>
        /// Depth-first pass: the files of a folder are renamed and filled before its subfolders are
        /// visited. The \W+ strip keeps only the word characters of the project name, so "My Shop"
        /// becomes "MyShop", which file names use in lowercase.
        /// </summary>
        private void _setupFolderStructure(string strFolder)
        {

            Project p = JStudioBase.Project.Current();

            string comName = p.ProjectName;
            Regex rx = new Regex(@"\W+");
            comName = rx.Replace(comName, "");

            string strVersion = p.Version;

            // The file list is read once before any renaming, so files renamed in this loop are
            // not listed a second time.
            string[] files = Directory.GetFiles(strFolder);
            foreach (string f in files)
            {
                string newFilename = Path.GetFileName(f);
                newFilename = newFilename.Replace("__lang__", p.Language);
                // __name__ is replaced before __com_name__. The order does not matter, since
                // __com_name__ holds no __name__: __lang__.__com_name__.ini with project Foo
                // becomes en-GB.com_foo.ini.
                newFilename = newFilename.Replace("__name__", comName.ToLower());
                newFilename = newFilename.Replace("__com_name__", "com_" + comName.ToLower());
                // The version is lowercased as well: with project "My Shop" and version 1.0RC,
                // __name__-__version__.xml becomes myshop-1.0rc.xml.
                newFilename = newFilename.Replace("__version__", strVersion.ToLower());

                // Only files whose name held a placeholder are moved. A file already at the target
                // name is deleted first, because a move onto an existing path throws.
                if (f != strFolder + Path.DirectorySeparatorChar + newFilename)
                {
                    if (File.Exists(strFolder + Path.DirectorySeparatorChar + newFilename))
                    {
                        File.Delete(strFolder + Path.DirectorySeparatorChar + newFilename);
                    }
                    // Directory.Move also moves plain files; here it keeps the file in the same
                    // folder under its new name.
                    Directory.Move(f, strFolder + Path.DirectorySeparatorChar + newFilename);
                }



                // Content replacement uses the renamed path, so it has to come after the move.
                doFileReplacements(strFolder + Path.DirectorySeparatorChar + newFilename);
            }

            // Subfolders are listed after the file loop. Folder names themselves are never renamed
            // by this pass.
            string[] folders = Directory.GetDirectories(strFolder);

            foreach (string folder in folders)
            {
                _setupFolderStructure(folder);
            }


        }


        /// <summary>
        /// Reads the whole file as text, substitutes each {placeholder} from the current project
        /// and writes the result back in place. Replace is case-sensitive, so {name}, {NAME} and
        /// {Name} are separate keys: for project "My Shop" they yield myshop, MYSHOP and MyShop,
        /// and {com_name} gives com_myshop.
        /// </summary>
        private void doFileReplacements(string strFileName)
        {

            Project p = JStudioBase.Project.Current();

            Regex rx = new Regex(@"\W+");
            string comName = rx.Replace(p.ProjectName, "");

            string text = File.ReadAllText(strFileName);
            text = text.Replace("{com_name}", "com_" + comName.ToLower());
            text = text.Replace("{COM_NAME}", "COM_" + comName.ToUpper());

            text = text.Replace("{name}", comName.ToLower());
            text = text.Replace("{NAME}", comName.ToUpper());
            text = text.Replace("{Name}", comName);

            // The creation date is today's date in the current culture's short date format, so the
            // written text depends on the machine's regional settings.
            text = text.Replace("{creation_date}", DateTime.Today.ToShortDateString());
            text = text.Replace("{copyright}", p.Copyright);
            text = text.Replace("{license}", p.License);
            text = text.Replace("{description}", p.Description);

            // {version} and {Version} both receive the version unchanged; only file names
            // lowercase it.
            text = text.Replace("{version}", p.Version);
            text = text.Replace("{Version}", p.Version);

            text = text.Replace("{author_name}", p.AuthorName);
            text = text.Replace("{author_email}", p.AuthorEmail);
            text = text.Replace("{author_url}", p.AuthorWebSite);
            text = text.Replace("{language}", p.Language);
            File.WriteAllText(strFileName, text);
        }

        /// <summary>
        /// CreateDirectory does nothing for a folder that already exists, so this step does not
        /// fail when run against an existing project folder.
        /// </summary>
        private void createProjectFolder()
        {

            Project p = JStudioBase.Project.Current();
            Directory.CreateDirectory(p.ProjectFolder);

            string folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files";
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Saves the project definition as &lt;stripped name&gt;.jpr in the project folder. The
        /// name keeps its case, so "My Shop" gives MyShop.jpr.
        /// </summary>
        private void createProjectXML()
        {
            Project p = Project.Current();

            Regex rx = new Regex(@"\W+");
            string comName = rx.Replace(p.ProjectName, "");


            XmlWriter.SaveProjectToXml(p, p.ProjectFolder + Path.DirectorySeparatorChar + comName + ".jpr");
        }


        /// <summary>
        /// Copies the sample zip that matches the Joomla25 setting (sample25.zip for it,
        /// sample30.zip otherwise) into the project folder, unpacks it into files and deletes the
        /// zip, leaving only the extracted tree.
        /// </summary>
        private void copyJoomlaFolderStructure()
        {
            Project p = JStudioBase.Project.Current();

            string resourceName;
            if (p.JoomlaVersion == JoomlaVersion.Joomla25)
                resourceName = "sample25.zip";
            else
                resourceName = "sample30.zip";


            // zipPath has to match where copyFromResource writes, which is the destination folder
            // plus the resource name.
            string zipPath = p.ProjectFolder + Path.DirectorySeparatorChar + resourceName;
            string filesFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar;


            copyFromResource(resourceName, p.ProjectFolder);

            unzip(zipPath, filesFolder);
            File.Delete(zipPath);

        }




        /// <summary>
        /// Two-argument form for resources that sit directly under JStudio.GenerationSamples, with
        /// no subfolder segment.
        /// </summary>
        private void copyFromResource(string strResource, string strDestFolderName)
        {
            copyFromResource(strResource, strDestFolderName, "");
        }

        /// <summary>
        /// Copies an embedded resource to strDestFolderName/strResource. The manifest name is
        /// joined with dots: folder "backend.backend30" and resource "table.zip" give
        /// JStudio.GenerationSamples.backend.backend30.table.zip, while an empty folder argument
        /// leaves that segment out.
        /// </summary>
        private static void copyFromResource(string strResource, string strDestFolderName, string strResourceFolder)
        {

            string destinationFile = strDestFolderName + Path.DirectorySeparatorChar + strResource;

            string resFile = "JStudio.GenerationSamples";
            if (strResourceFolder != "")
                resFile += "." + strResourceFolder;
            resFile += "." + strResource;


            Stream jsample = Assembly.GetExecutingAssembly().GetManifestResourceStream(resFile);

            FileStream wfile = File.Create(destinationFile);


            // Copies in chunks of at most 100000 bytes until the stream's Length is reached. Read
            // may return fewer bytes than asked, so the count it returns, not the buffer size, is
            // written and added to totalBytes. A 250000-byte resource goes out as 100000, 100000
            // and 50000 bytes when each Read fills what it can.
            long totalBytes = 0;
            while (totalBytes < jsample.Length)
            {
                int length = (int)jsample.Length;
                if (length > 100000) length = 100000;
                byte[] rbuffer = new byte[length];
                int bytesWritten = jsample.Read(rbuffer, 0, length);
                wfile.Write(rbuffer, 0, bytesWritten);
                totalBytes += bytesWritten;
            }

            // The output is flushed and closed before the method returns, so the whole archive is
            // on disk when the caller unzips it.
            wfile.Flush();
            wfile.Close();
            wfile.Dispose();

            jsample.Close();
            jsample.Dispose();

        }

        /// <summary>
        /// Extracts the whole archive with Ionic.Zip into strDestFolder, after making sure the
        /// folder path ends in a separator.
        /// </summary>
        private static void unzip(string strZipFile, string strDestFolder)
        {
            if (strDestFolder.Length > 0 && strDestFolder[strDestFolder.Length - 1] != Path.DirectorySeparatorChar)
                strDestFolder = strDestFolder + Path.DirectorySeparatorChar;

            ZipFile zip = new ZipFile(strZipFile);
            zip.ExtractAll(strDestFolder);
            zip.Dispose();
        }

        /// <summary>
        /// Removes each single non-word character rather than runs of them, which gives the same
        /// result as the \W+ strips used elsewhere: "My Shop-2" becomes "MyShop2". Letters, digits
        /// and underscores are kept.
        /// </summary>
        public static string makeSafeFileName(string str)
        {

            return new Regex(@"\W").Replace(str, "");
        }

        /// <summary>
        /// Writes KEY="value" into the language files of one side, admin when blnBackEnd and site
        /// otherwise, and of one kind: files ending in .sys.ini when blnSystem, all other files
        /// when not. Any earlier definition of the key is removed first, so calling this again with
        /// the same key replaces the value instead of adding a second line.
        /// </summary>
        public static void addLanguageString(string strKey, string strValue, bool blnBackEnd, bool blnSystem)
        {
            Project p = JStudioBase.Project.Current();

            string folder;
            List<string> languageFiles = null;
            if (blnBackEnd)
            {
                // Names in AdminLanguageFiles and SiteLanguageFiles are appended to files/ or,
                // when set, to the language folder below it; an empty folder setting means the
                // names are taken straight from files/.
                folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar;
                if (p.AdminLanguageFolder != "")
                {
                    folder = folder + p.AdminLanguageFolder + Path.DirectorySeparatorChar;
                }
                languageFiles = p.AdminLanguageFiles;
            }
            else
            {
                folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar;
                if (p.SiteLanguageFolder != "")
                {
                    folder = folder + p.SiteLanguageFolder + Path.DirectorySeparatorChar;
                }
                languageFiles = p.SiteLanguageFiles;
            }

            // delete previous definitions of the same key


            foreach (string languageFileName in languageFiles)
            {
                // A file is handled when its .sys.ini suffix agrees with blnSystem; for example
                // en-GB.com_myshop.sys.ini receives system strings and en-GB.com_myshop.ini
                // receives the others.
                if ((blnSystem && languageFileName.EndsWith(".sys.ini")) || (!blnSystem && !languageFileName.EndsWith(".sys.ini")))
                {
                    string fileName = folder + languageFileName;
                    string fileContent = File.ReadAllText(fileName);

                    // Matches a line break, optional leading whitespace and KEY="..." for this
                    // key, so each earlier definition is cut together with the line break in front
                    // of it.
                    Regex rxdl = new Regex("\\r?\\n\\s*" + strKey + "=\\\"[^\\\"]*\\\"");
                    fileContent = rxdl.Replace(fileContent, "");
                    // Trailing line breaks are trimmed so the new line follows the last definition
                    // directly. Double quotes are removed from the value, which keeps the removal
                    // pattern, which stops at the first quote, able to match the whole value next
                    // time: Say "hi" is written as COM_X="Say hi".
                    fileContent = fileContent.TrimEnd('\n', '\r');
                    fileContent += string.Format("\r\n{0}=\"{1}\"", strKey, strValue.Replace("\"", ""));

                    File.WriteAllText(fileName, fileContent);
                }


            }

        }


        /// <summary>
        /// Resolves //{if_backend} ... //{/if_backend} blocks in template text. For the back end
        /// only the markers are removed and the enclosed code stays. Otherwise everything from the
        /// opening marker to the nearest closing one is cut, across lines because of Singleline.
        /// With "a//{if_backend}X//{/if_backend}b" the back end gets "aXb" and the front end "ab".
        /// </summary>
        private static string doBackEndAdjust( string strText, bool blnBackend)
        {
            if (blnBackend)
            {
                strText = strText.Replace("//{if_backend}", "").Replace("//{/if_backend}", "");
            }
            else
            {
                Regex rx = new Regex(@"\/\/\{if_backend\}.*?\{\/if_backend\}", RegexOptions.Singleline);
                strText = rx.Replace(strText, "");
            }
            return strText;
        }

        /// <summary>
        /// Applies the same project placeholders as doFileReplacements after the back-end blocks
        /// are resolved, plus the MVC keys. strMVCName fills the view, model and controller name
        /// keys alike in three casings, and strParencClass fills all three parent-class keys. With
        /// name "Products": {ViewName} becomes Products, {viewname} products and {VIEWNAME}
        /// PRODUCTS.
        /// </summary>
        private void doMVCFileReplacements(string strFileName, bool blnBackEnd, string strMVCName, string strParencClass)
        {
            Project p = JStudioBase.Project.Current();

            Regex rx = new Regex(@"\W+");
            string comName = rx.Replace(p.ProjectName, "");

            string text = File.ReadAllText(strFileName);

            text = doBackEndAdjust(text, blnBackEnd);


            text = text.Replace("{com_name}", "com_" + comName.ToLower());
            text = text.Replace("{COM_NAME}", "COM_" + comName.ToUpper());

            text = text.Replace("{name}", comName.ToLower());
            text = text.Replace("{NAME}", comName.ToUpper());
            text = text.Replace("{Name}", comName);

            text = text.Replace("{creation_date}", DateTime.Today.ToShortDateString());
            text = text.Replace("{copyright}", p.Copyright);
            text = text.Replace("{license}", p.License);
            text = text.Replace("{description}", p.Description);

            text = text.Replace("{version}", p.Version);
            text = text.Replace("{Version}", p.Version);

            text = text.Replace("{author_name}", p.AuthorName);
            text = text.Replace("{author_email}", p.AuthorEmail);
            text = text.Replace("{author_url}", p.AuthorWebSite);
            text = text.Replace("{language}", p.Language);



            text = text.Replace("{ViewName}", strMVCName);
            text = text.Replace("{ModelName}", strMVCName);
            text = text.Replace("{ControllerName}", strMVCName);

            text = text.Replace("{viewname}", strMVCName.ToLower());
            text = text.Replace("{modelname}", strMVCName.ToLower());
            text = text.Replace("{controllername}", strMVCName.ToLower());

            text = text.Replace("{VIEWNAME}", strMVCName.ToUpper());
            text = text.Replace("{MODELNAME}", strMVCName.ToUpper());
            text = text.Replace("{CONTROLLERNAME}", strMVCName.ToUpper());


            text = text.Replace("{ViewParentClass}", strParencClass);
            text = text.Replace("{ControllerParentClass}", strParencClass);
            text = text.Replace("{ModelParentClass}", strParencClass);


            File.WriteAllText(strFileName, text);
        }


        /// <summary>
        /// Wrapper that starts the recursive MVC pass at the root of a freshly unpacked template
        /// folder.
        /// </summary>
        private void doMVCFileReplacmentsInFolder(string strFolder, bool blnBackEnd, string strMVCName, string strParencClass)
        {
            _doMVCFileReplacmentsInFolder(strFolder, blnBackEnd, strMVCName, strParencClass);
        }

        /// <summary>
        /// Mirrors _setupFolderStructure with two more file-name placeholders. __modelname__ and
        /// __controllername__ both become strMVCName in lowercase, so with name "Products"
        /// __modelname__.php becomes products.php. Every file is then filled by
        /// doMVCFileReplacements, and subfolders are handled after the files.
        /// </summary>
        private void _doMVCFileReplacmentsInFolder(string strFolder, bool blnBackEnd, string strMVCName, string strParencClass)
        {


            Project p = JStudioBase.Project.Current();

            string comName = p.ProjectName;
            Regex rx = new Regex(@"\W+");
            comName = rx.Replace(comName, "");
            string strVersion = p.Version;

            string[] files = Directory.GetFiles(strFolder);
            foreach (string f in files)
            {
                string newFilename = Path.GetFileName(f);
                newFilename = newFilename.Replace("__lang__", p.Language);
                newFilename = newFilename.Replace("__name__", comName.ToLower());
                newFilename = newFilename.Replace("__com_name__", "com_" + comName.ToLower());

                newFilename = newFilename.Replace("__modelname__", strMVCName.ToLower());
                newFilename = newFilename.Replace("__controllername__", strMVCName.ToLower());

                newFilename = newFilename.Replace("__version__", strVersion.ToLower());

                // As in the project-wide pass, an existing file at the target name is deleted so
                // that the move can succeed.
                if (f != strFolder + Path.DirectorySeparatorChar + newFilename)
                {
                    if (File.Exists(strFolder + Path.DirectorySeparatorChar + newFilename))
                    {
                        File.Delete(strFolder + Path.DirectorySeparatorChar + newFilename);
                    }
                    Directory.Move(f, strFolder + Path.DirectorySeparatorChar + newFilename);
                }



                doMVCFileReplacements(strFolder + Path.DirectorySeparatorChar + newFilename, blnBackEnd, strMVCName, strParencClass);
            }

            string[] folders = Directory.GetDirectories(strFolder);

            foreach (string folder in folders)
            {
                _doMVCFileReplacmentsInFolder(folder, blnBackEnd, strMVCName, strParencClass);
            }


        }


        /// <summary>
        /// Adds a Categories entry to the admin side. It writes the title key to both the system
        /// and the normal admin language files, passes the menu to XmlWriter.addAdminMenu, and
        /// inserts a submenu call into the helper class. For project "My Shop" the key is
        /// COM_MYSHOP_CATEGORIES_TITLE.
        /// </summary>
        public void addCategoriesMenu()
        {
            Project p = Project.Current();

            string comName = makeSafeFileName(p.ProjectName).ToUpper();

            // strMenuLink is the full index.php URL used in the helper class; strUrl is the same
            // query without the index.php? prefix and is given to XmlWriter.
            string strMenuLink = string.Format("index.php?option=com_categories&extension=com_{0}", p.getComName().ToLower());
            string strUrl = string.Format("option=com_categories&extension=com_{0}", p.getComName().ToLower());


            string menuStr = string.Format("COM_{0}_CATEGORIES_TITLE", comName);

            addLanguageString(menuStr, "Categories", true, true);
            addLanguageString(menuStr, "Categories", true, false);


            // Update Admin CONFIG
            XmlWriter.addAdminMenu(p, strUrl, string.Format("{0}/Categories", p.getComName()), "Categories");


            // The helper builds its key from the title "Categories", which gives the same
            // COM_<NAME>_CATEGORIES_TITLE registered above.
            addSubmenuItemToHelperClass(strMenuLink, "Categories");


        }

        /// <summary>
        /// Inserts an addEntry call into the addSubmenu function of
        /// files/&lt;AdminFolder&gt;/helpers/&lt;name&gt;.php. The pattern captures the argument
        /// list as $1 and the body up to the first closing brace as $2, and the replacement
        /// rebuilds the function with the new call placed just before that brace. Nothing is
        /// written when the function is not found or when the title key already occurs in the file,
        /// so repeated calls do not add the same entry twice.
        /// </summary>
        private void addSubmenuItemToHelperClass(string strLink, string strTitle)
        {

            Project p = JStudioBase.Project.Current();


            string comName = makeSafeFileName(p.ProjectName).ToLower();

            string comNameUpper = new Regex(@"\W+").Replace(strTitle, "").ToUpper();


            string strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "helpers" + Path.DirectorySeparatorChar + comName + ".php";

            string fileContent = File.ReadAllText(strFileName);




            Regex rx = new Regex(@"function addSubmenu\((.*?)\)\s*\{(.*?)\}", RegexOptions.Compiled | RegexOptions.Singleline);


            if (rx.IsMatch(fileContent))
            {
                string strTitleAccessor = string.Format("COM_{0}_{1}_TITLE", comName.ToUpper(), comNameUpper);

                                
                // The class named in the emitted call depends on the Joomla25 setting:
                // JSubMenuHelper for it, JHtmlSidebar otherwise. The entry's active test is fixed
                // to the categories.category view name.
                string strMenuLink = string.Format("{0}::addEntry(", p.JoomlaVersion == JoomlaVersion.Joomla25 ? "JSubMenuHelper" : "JHtmlSidebar");
                strMenuLink += string.Format("\n\t\t\tJText::_('{0}'),", strTitleAccessor);
                strMenuLink += string.Format("\n\t\t\t'{0}',", strLink);
                strMenuLink += string.Format("\n\t\t\t$vName == 'categories.category'");
                strMenuLink += "\n\t\t);";


                // With key COM_MYSHOP_CATEGORIES_TITLE the inserted code reads
                // JHtmlSidebar::addEntry( JText::_('COM_MYSHOP_CATEGORIES_TITLE'), '<link>',
                // $vName == 'categories.category' );, with each argument on its own tab-indented
                // line.
                string strReplacement = "function addSubmenu($1)\n\t{$2";
                strReplacement += "\n\t\t" + strMenuLink;
                strReplacement += "\n\t}";

                if (fileContent.IndexOf(strTitleAccessor) < 0)
                {

                    fileContent = rx.Replace(fileContent, strReplacement);
                    File.WriteAllText(strFileName, fileContent);
                }
            }
        }


        /// <summary>
        /// Does the same insertion as addSubmenuItemToHelperClass, but for a view. The link is
        /// index.php?option=com_&lt;name&gt;&amp;view=&lt;view lowercased&gt;, and the entry is
        /// active when $vName equals the lowercased view name. The key
        /// COM_&lt;NAME&gt;_&lt;VIEW&gt;_TITLE matches the title that addView registers, and the
        /// key check again prevents duplicates.
        /// </summary>
        private void addViewSubmenuItemToHelperClass(string strViewName)
        {

            Project p = JStudioBase.Project.Current();


            string comName = makeSafeFileName(p.ProjectName).ToLower();


            string strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "helpers" + Path.DirectorySeparatorChar + comName + ".php";

            string fileContent = File.ReadAllText(strFileName);

            Regex rx = new Regex(@"function addSubmenu\((.*?)\)\s*\{(.*?)\}", RegexOptions.Compiled | RegexOptions.Singleline);


            if (rx.IsMatch(fileContent))
            {
                string strTitleAccessor = string.Format("COM_{0}_{1}_TITLE", comName.ToUpper(), strViewName.ToUpper());

                string strMenuLink = string.Format("{0}::addEntry(", p.JoomlaVersion == JoomlaVersion.Joomla25 ? "JSubMenuHelper" : "JHtmlSidebar");
                strMenuLink += string.Format("\n\t\t\tJText::_('COM_{0}_{1}_TITLE'),", comName.ToUpper(), strViewName.ToUpper());
                strMenuLink += string.Format("\n\t\t\t'index.php?option=com_{0}&view={1}',", comName.ToLower(), strViewName.ToLower());
                strMenuLink += string.Format("\n\t\t\t$vName == '{0}'", strViewName.ToLower());
                strMenuLink += "\n\t\t);";


                string strReplacement = "function addSubmenu($1)\n\t{$2";
                strReplacement += "\n\t\t" + strMenuLink;
                strReplacement += "\n\t}";

                if (fileContent.IndexOf(strTitleAccessor) < 0)
                {

                    fileContent = rx.Replace(fileContent, strReplacement);
                    File.WriteAllText(strFileName, fileContent);
                }
            }
        }

        /// <summary>
        /// Writes the layout metadata file views/&lt;view&gt;/tmpl/default.xml on the site side,
        /// replacing any existing one. Its title and name use
        /// COM_&lt;NAME&gt;_&lt;VIEW&gt;_VIEW_DEFAULT_TITLE, the key addView registers for
        /// front-end views. The tmpl folder must already exist, which addView ensures by unpacking
        /// the view template first.
        /// </summary>
        private void createMenuDescriptionForView(string strViewName)
        {

            Project p = JStudioBase.Project.Current();

            string comName = makeSafeFileName(p.ProjectName).ToLower();

            strViewName = makeSafeFileName(strViewName).ToLower();


            string filename = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "views" + Path.DirectorySeparatorChar + strViewName + Path.DirectorySeparatorChar + "tmpl" + Path.DirectorySeparatorChar + "default.xml";
            // CreateText truncates an existing file, and the writer is closed after the single
            // Write so that the content reaches the disk.
            StreamWriter writer = File.CreateText(filename);
            StringBuilder content = new StringBuilder();
            content.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
            content.Append("<metadata>\n");
            content.AppendFormat("\t<layout title=\"COM_{0}_{1}_VIEW_DEFAULT_TITLE\">\n", comName.ToUpper(), strViewName.ToUpper());
            content.Append("\t\t<message>\n");
            content.Append("\t\t\t<![CDATA[]]>\n");
            content.Append("\t\t</message>\n");
            content.Append("\t</layout>\n");
            content.AppendFormat("\t<name>COM_{0}_{1}_VIEW_DEFAULT_TITLE</name>\n", comName.ToUpper(), strViewName.ToUpper());
            content.Append("\t<description></description>\n");
            content.Append("</metadata>\n");

            writer.Write(content);
            writer.Close();

        }

        /// <summary>
        /// Keeps the default admin view in controller.php pointing at a view that exists. It reads
        /// the default from the getCmd('view', '&lt;name&gt;') call inside display(), and when
        /// views/&lt;name&gt;/view.html.php is missing it rewrites that default to the first views
        /// subfolder that has a view.html.php. Any exception, such as a missing controller.php, is
        /// caught and ignored, so a failure here never stops the caller.
        /// </summary>
        public static void checkDefaultBackEndView()
        {
            Project p = JStudioBase.Project.Current();
            try
            {
                string comName = makeSafeFileName(p.ProjectName).ToLower();
                string filename = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controller.php";

                string fileContent = File.ReadAllText(filename);
                // The named group viewname is numbered after the two unnamed groups, which is why
                // it is read below as Groups[3].
                Regex rx = new Regex(@"public function display\((.*?)\)\s*\{(.*?)\$view\s*\=\s*JFactory::getApplication\(\)\->input\->getCmd\(\'view\', \'(?<viewname>\w+)\'\);", RegexOptions.Compiled | RegexOptions.Singleline);
                if (rx.IsMatch(fileContent))
                {

                    Match match = rx.Match(fileContent);
                    if (match.Groups.Count > 3)
                    {
                        Group defaultview = match.Groups[3];       // The group we are intereseted in
                        string strDefaultView = defaultview.Value;




                        string adminViewFile = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "views" + Path.DirectorySeparatorChar + strDefaultView + Path.DirectorySeparatorChar + "view.html.php";

                        if (!File.Exists(adminViewFile))
                        {

                            string fullFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "views";

                            // Folders are taken in the order GetDirectories returns them, so when
                            // several qualify, that order decides which becomes the default.
                            string[] folders = Directory.GetDirectories(fullFolder);
                            string strSelectedFolder = "";
                            foreach (string folder in folders)
                            {

                                adminViewFile = folder + Path.DirectorySeparatorChar + "view.html.php";
                                if (File.Exists(adminViewFile))
                                {

                                    strSelectedFolder = Path.GetFileName(folder);
                                    break;

                                }

                            }

                            if (strSelectedFolder != "")
                            {

                                // The replacement keeps the argument list ($1) and the code before
                                // the getCmd call ($2) and only swaps the default view name.
                                fileContent = rx.Replace(fileContent, "public function display($1)\n\t{$2$view = JFactory::getApplication()->input->getCmd('view', '" + strSelectedFolder + "');");
                                File.WriteAllText(filename, fileContent);

                            }



                        }

                    }
                }

            }
            catch (Exception)
            {

            }

        }


        /// <summary>
        /// Creates the admin list or form view for a table. The view is named after
        /// table.ListController or table.FormController and built by addView from listview.zip or
        /// formview.zip, in the backend template folder chosen by the Joomla25 setting. Overwrite
        /// is on, so an existing view folder is replaced, and only list views get a submenu entry.
        /// Table placeholders are then filled in view.html.php and in the layout, which the list or
        /// edit preparation completes.
        /// </summary>
        public void addTableManagementView(ComponentTable table, bool blnIsList)
        {

            Project p = Project.Current();


            string templateResource = p.JoomlaVersion == JoomlaVersion.Joomla25 ? "backend.backend25" : "backend.backend30";



            string viewName = blnIsList ? table.ListController : table.FormController;
            this.addView(viewName, true, false, false, blnIsList, viewName, blnIsList ? "listview.zip" : "formview.zip", templateResource, true);

            // This must match the folder addView computed: the same makeSafeFileName result, in
            // lowercase.
            string itemName = makeSafeFileName(viewName);

            // fix viewclass
            string viewFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "views" + Path.DirectorySeparatorChar + itemName.ToLower();
            doBackendManagementReplacements(viewFolder + Path.DirectorySeparatorChar + "view.html.php", table);




            // List views fill tmpl/default.php; form views fill tmpl/edit.php.
            string filename = blnIsList ? "default.php" : "edit.php";

            doBackendManagementReplacements(viewFolder + Path.DirectorySeparatorChar + "tmpl" + Path.DirectorySeparatorChar + filename, table);



            if (blnIsList)
            {
                prepareListView(viewFolder + Path.DirectorySeparatorChar + "view.html.php", table);
                prepareListViewLayout(viewFolder + Path.DirectorySeparatorChar + "tmpl" + Path.DirectorySeparatorChar + filename, table);
            }
            else
            {
                prepareEditView(viewFolder + Path.DirectorySeparatorChar + "tmpl" + Path.DirectorySeparatorChar + filename, table);
            }





        }


        /// <summary>
        /// Fills {edititemsleft} and {edititemsbottom} in the edit layout with markup for each
        /// field that has ShowInForm. Under the Joomla25 setting fields go to the left list or the
        /// bottom block according to getFieldPosition, and fields with any other position get no
        /// markup. Otherwise every field goes into the left block as a control-group div, and
        /// {edititemsbottom} is replaced with empty text.
        /// </summary>
        private static void prepareEditView(string strFile, ComponentTable table)
        {
            Project p = Project.Current();

            string comName = makeSafeFileName(p.ProjectName);

            StringBuilder strControlsLeft = new StringBuilder();
            StringBuilder strControlsBottom = new StringBuilder();



            foreach (TableField field in table.Fields)
            {
                if (field.ShowInForm)
                {
                    if (p.JoomlaVersion == JoomlaVersion.Joomla25)
                    {
                        TableField.eEditPosition pos = field.getFieldPosition(table);

                        if (pos == TableField.eEditPosition.Left)
                        {
                            strControlsLeft.AppendFormat("\t\t\t\t<li><?php echo $this->form->getLabel('{0}'); ?>\n", field.FieldName);

                            strControlsLeft.AppendFormat("\t\t\t\t<?php echo $this->form->getInput('{0}'); ?></li>\n", field.FieldName);
                        }
                        else if (pos == TableField.eEditPosition.Bottom)
                        {
                            strControlsBottom.Append("\t\t\t<div class=\"clr\"></div>\n");
                            strControlsBottom.AppendFormat("\t\t\t<?php echo $this->form->getLabel('{0}'); ?>\n", field.FieldName);
                            strControlsBottom.Append("\t\t\t<div class=\"clr\"></div>\n");
                            strControlsBottom.AppendFormat("\t\t\t<?php echo $this->form->getInput('{0}'); ?>\n", field.FieldName);
                        }
                    }
                    else
                    {
                        // The generated PHP looks the field up first and skips it when getField
                        // returns nothing. For hidden fields it leaves out the label but still
                        // renders the input.
                        strControlsLeft.AppendFormat("\t\t\t\t<?php $field = $this->form->getField('{0}');?>\n", field.FieldName);

                        strControlsLeft.Append("\t\t\t\t<?php if($field){ ?>\n");
                        strControlsLeft.Append("\t\t\t\t<div class=\"control-group\">\n");
                        strControlsLeft.Append("\t\t\t\t\t<?php if (!$field->hidden): ?>\n");
                        strControlsLeft.Append("\t\t\t\t\t\t<div class=\"control-label\">\n");
                        strControlsLeft.Append("\t\t\t\t\t\t<?php echo $field->label; ?>\n");
                        strControlsLeft.Append("\t\t\t\t\t</div>\n");
                        strControlsLeft.Append("\t\t\t\t\t<?php endif; ?>\n");
                        strControlsLeft.Append("\t\t\t\t\t<div class=\"controls\">\n");
                        strControlsLeft.Append("\t\t\t\t\t\t<?php echo $field->input; ?>\n");
                        strControlsLeft.Append("\t\t\t\t\t</div>\n");
                        strControlsLeft.Append("\t\t\t\t</div>\n");

                        strControlsLeft.Append("\t\t\t\t<?php } ?>\n");

                    }
                }


            }



            string text = File.ReadAllText(strFile);
            text = text.Replace("{edititemsleft}", strControlsLeft.ToString());
            text = text.Replace("{edititemsbottom}", strControlsBottom.ToString());
            File.WriteAllText(strFile, text);


        }

        /// <summary>
        /// Fills the ordering and filter placeholders in view.html.php. Fields are grouped by list
        /// position (Left, then Center, then Right) and keep table order inside each group,
        /// so column order follows the position, not the declaration.
        /// </summary>
        private static void prepareListView(string strFile, ComponentTable table)
        {
            Project p = Project.Current();

            string comName = makeSafeFileName(p.ProjectName);

            StringBuilder orderFields = new StringBuilder();
            StringBuilder filterControls = new StringBuilder();

           

            // Three passes over table.Fields fill lfields in Left, Center, Right order; a field
            // whose position is none of these three is left out of the list columns.
            List<TableField> lfields = new List<TableField>();
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Left)
                {
                    lfields.Add(field);
                }
            }
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Center)
                {
                    lfields.Add(field);
                }
            }
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Right)
                {
                    lfields.Add(field);
                }
            }


            foreach (TableField field in lfields)
            {
                if (field.ShowInList)
                {
                    // Column title key: with project "My Shop", list controller Products and label
                    // "Unit Price" it is COM_MYSHOP_LIST_PRODUCTS_UNITPRICE. Registering it here
                    // and again in prepareListViewLayout does no harm, because addLanguageString
                    // replaces an earlier definition.
                    string label = makeSafeFileName(field.Label);
                    string fieldColTitle = string.Format("COM_{0}_LIST_{1}_{2}", comName.ToUpper(), table.ListController.ToUpper(), label.ToUpper());
                    addLanguageString(fieldColTitle, field.Label, true, false);


                    // Each ordering entry maps the field's select expression to the translated
                    // column title, as one PHP array line per shown field.
                    orderFields.AppendFormat("\t\t\t'{0}' => JText::_('{1}'),\n", field.getSelectFieldStatement(table.PhysicalName), fieldColTitle);

                    if (field.UseFilterControl)
                    {
                        string filterControl = field.getFilterControl(table);
                        filterControls.Append(filterControl);
                    }
                }
            }



            // The initializer code covers every field of the table, not only the fields shown in
            // the list.
            string initialCode = getListViewInitializerCode(table);

            string text = File.ReadAllText(strFile);

            text = text.Replace("{orderfields}", orderFields.ToString());
            text = text.Replace("{filtercontrols}", filterControls.ToString());

            text = text.Replace("{view_initializer_code}", initialCode.ToString());

            File.WriteAllText(strFile, text);



        }


        /// <summary>
        /// Joins each field's view-initializer snippet in table order, with no separator between
        /// snippets.
        /// </summary>
        private static string getListViewInitializerCode(ComponentTable table)
        {
            StringBuilder code = new StringBuilder();


            foreach (TableField field in table.Fields)
            {
                string strFieldCode = field.getViewInitializerCode();
                code.Append(strFieldCode);

            }

            return code.ToString();
        }


        /// <summary>
        /// Fills the list layout using the same Left, Center, Right ordering as prepareListView.
        /// For each field with ShowInList it appends a column header, a cell, the row-id cell and
        /// header, the filter control when one is used, an initializer and an ordering entry.
        /// </summary>
        private static void prepareListViewLayout(string strFile, ComponentTable table)
        {
            Project p = Project.Current();

            string comName = makeSafeFileName(p.ProjectName);

            StringBuilder strListHeaders = new StringBuilder();
            StringBuilder strListCells = new StringBuilder();
            StringBuilder strRowIdHeaders = new StringBuilder();
            StringBuilder strFilterControls = new StringBuilder();
            StringBuilder selectEntityStatement = new StringBuilder();

            StringBuilder strInitializers = new StringBuilder();
            StringBuilder strOrderFields = new StringBuilder();

            List<TableField> lfields = new List<TableField>();
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Left)
                {
                    lfields.Add(field);
                }
            }
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Center)
                {
                    lfields.Add(field);
                }
            }
            foreach (TableField field in table.Fields)
            {
                if (field.getListPosition(table) == TableField.eListPosition.Right)
                {
                    lfields.Add(field);
                }
            }


            int numFields = 0;
            bool blnEditLinkSet = false;
            foreach (TableField field in lfields)
            {
                if (field.ShowInList)
                {
                    numFields++;
                    string label = makeSafeFileName(field.Label);
                    string fieldColTitle = string.Format("COM_{0}_LIST_{1}_{2}", comName.ToUpper(), table.ListController.ToUpper(), label.ToUpper());
                    addLanguageString(fieldColTitle, field.Label, true, false);

                    string fth = field.getListColumnHeading(table, fieldColTitle);
                    strListHeaders.Append(fth);

                    // only the first field that can carry the edit link gets it
                    bool blnEditLink = false;
                    if (!blnEditLinkSet && field.canHaveEditLink(table))
                    {
                        blnEditLink = true;
                        blnEditLinkSet = true;
                    }
                    strListCells.Append(field.getListColumnCell(table, blnEditLink));

                    // Row-id cells go to {rowidcell} and their headers to {rowidheader}, both in
                    // list order.
                    string strRowIdCell = field.getRowIdCell(table);
                    selectEntityStatement.Append(strRowIdCell);
                    strRowIdHeaders.Append(field.getRowIdHeader(table));



                    if (field.UseFilterControl)
                    {
                        string filterControl = field.getFilterControl(table);
                        strFilterControls.Append(filterControl);
                    }

                    strInitializers.Append(field.renderInitializer(table));


                    strOrderFields.AppendFormat("\t\t\t'{0}' => JText::_('{1}'),\n", field.getSelectFieldStatement(table.PhysicalName), fieldColTitle);
                }
            }



            string text = File.ReadAllText(strFile);
            text = text.Replace("{listheader}", strListHeaders.ToString());


            // {colspan} is one more than the number of shown fields, for example 5 when four
            // fields are shown.
            text = text.Replace("{colspan}", (numFields + 1).ToString());
            text = text.Replace("{listitemdata}", strListCells.ToString());
            text = text.Replace("{filtercontrols}", strFilterControls.ToString());
            text = text.Replace("{rowidcell}", selectEntityStatement.ToString());
            text = text.Replace("{initializercode}", strInitializers.ToString());
            text = text.Replace("{rowidheader}", strRowIdHeaders.ToString());


            text = text.Replace("{orderfields}", strOrderFields.ToString());

            File.WriteAllText(strFile, text);



        }

        /// <summary>
        /// Shorter addView overload. It uses the view.zip template under the Joomla25 setting and
        /// view30.zip otherwise, taken from the resource root, and it refuses to overwrite an
        /// existing view folder.
        /// </summary>
        public void addView(string strViewName, bool blnBackEnd, bool blnAddController, bool blnAddModel, bool blnAddMenu, string strViewTitle)
        {

            Project p = Project.Current();

            string templateResource = p.JoomlaVersion == JoomlaVersion.Joomla25 ? "view.zip" : "view30.zip";
            this.addView(strViewName, blnBackEnd, blnAddController, blnAddModel, blnAddMenu, strViewTitle, templateResource, "", false);
        }

        /// <summary>
        /// Creates views/&lt;name lowercased&gt; on the admin or site side, registers that side's
        /// views folder with the project, unpacks strResource into it and runs the MVC pass with
        /// parent class JView under the Joomla25 setting or JViewLegacy otherwise. An existing
        /// folder is deleted when blnOverwrite is set; otherwise an exception with
        /// ResourceStrings.THERE_IS_ALREADY_FOLDER_FOR_THAT_VIEW ends the call before the view
        /// folder is touched. Language keys, optional menu entries and the optional model and
        /// controller follow.
        /// </summary>
        public void addView(string strViewName, bool blnBackEnd, bool blnAddController, bool blnAddModel, bool blnAddMenu, string strViewTitle, string strResource, string strResourceFolder, bool blnOverwrite)
        {


            Project p = Project.Current();


            // copy default view files

            string folder;
            // makeSafeFileName strips non-word characters for the folder name, while strViewName
            // keeps its given form for the MVC placeholders and the title keys.
            string itemName = makeSafeFileName(strViewName);

            if (blnBackEnd)
            {
                folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "views" + Path.DirectorySeparatorChar + itemName.ToLower();
                p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "views");
            }
            else
            {
                folder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "views" + Path.DirectorySeparatorChar + itemName.ToLower();
                p.addSiteFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "views");
            }

            if (Directory.Exists(folder))
            {
                if (blnOverwrite)
                {
                    Directory.Delete(folder, true);
                }
                else
                {
                    throw new Exception(ResourceStrings.THERE_IS_ALREADY_FOLDER_FOR_THAT_VIEW);
                }
            }




            Directory.CreateDirectory(folder);
            copyFromResource(strResource, folder, strResourceFolder);
            unzip(folder + Path.DirectorySeparatorChar + strResource, folder);

            doMVCFileReplacmentsInFolder(folder, blnBackEnd, strViewName, p.JoomlaVersion == JoomlaVersion.Joomla25 ? "JView" : "JViewLegacy");
            File.Delete(folder + Path.DirectorySeparatorChar + strResource);


            string comName = makeSafeFileName(p.ProjectName);
            if (blnBackEnd)
            {
                // The back-end title key COM_<NAME>_<VIEW>_TITLE goes into the normal admin
                // language files; when a menu is added, the same key also goes into the .sys.ini
                // files.
                string strTitle = string.Format("COM_{0}_{1}_TITLE", comName.ToUpper(), strViewName.ToUpper());
                addLanguageString(strTitle, strViewTitle, true, false);

                if (blnAddMenu)
                {
                    addViewSubmenuItemToHelperClass(strViewName);

                    string titleStr = string.Format("COM_{0}_{1}_TITLE", comName.ToUpper(), strViewName.ToUpper());
                    addLanguageString(titleStr, strViewTitle, true, true);

                    // Update Admin CONFIG
                    XmlWriter.addAdminViewMenu(p, strViewName);
                }


                // Runs after each back-end view is added, so a default view that points at a
                // missing folder is redirected to one that exists.
                checkDefaultBackEndView();


            }
            else
            {
                // Front-end views get COM_<NAME>_<VIEW>_VIEW_DEFAULT_TITLE in the admin .sys.ini
                // files, the same key that createMenuDescriptionForView writes into default.xml.
                string strTitle = string.Format("COM_{0}_{1}_VIEW_DEFAULT_TITLE", comName.ToUpper(), itemName.ToUpper());
                addLanguageString(strTitle, strViewTitle, true, true);
                createMenuDescriptionForView(strViewName);

            }

            // The model is added before the controller; each of them does nothing further if its
            // target file already exists.
            if (blnAddModel)
            {
                addModel(strViewName, blnBackEnd);
            }
            if (blnAddController)
            {
                addController(strViewName, blnBackEnd);
            }

        }


        /// <summary>
        /// Adds controllers/&lt;name lowercased&gt;.php on the chosen side from controller.zip. The
        /// folder is created if needed and registered with the project, and the zip is unpacked
        /// there. Its _controllername_.php is then renamed to the target and filled with the MVC
        /// replacements, using parent class JController under the Joomla25 setting or
        /// JControllerLegacy otherwise.
        /// </summary>
        public void addController(string strControllerName, bool blnBackEnd)
        {


            Project p = Project.Current();

            string controllerResource = "controller.zip";

            string strFileName;
            string strControllerFolder;
            string itemName = makeSafeFileName(strControllerName);

            if (blnBackEnd)
            {
                strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
                strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers";
                p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers");
            }
            else
            {
                strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "controllers" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
                strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "controllers";
                p.addSiteFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "controllers");

            }

            if (!Directory.Exists(strControllerFolder))
            {
                Directory.CreateDirectory(strControllerFolder);
            }


            // An existing controller is kept and the call ends after the folder registration,
            // unlike addTableManagementController, which replaces the file.
            if (File.Exists(strFileName))
            {
                return;
            }



            copyFromResource(controllerResource, strControllerFolder);
            unzip(strControllerFolder + Path.DirectorySeparatorChar + "controller.zip", strControllerFolder);
            File.Delete(strControllerFolder + Path.DirectorySeparatorChar + "controller.zip");


            // File.Move throws if the target exists; the return above ensures it does not exist at
            // this point.
            File.Move(strControllerFolder + Path.DirectorySeparatorChar + "_controllername_.php", strFileName);



            doMVCFileReplacements(strFileName, blnBackEnd, strControllerName, p.JoomlaVersion == JoomlaVersion.Joomla25 ? "JController" : "JControllerLegacy");


        }

        /// <summary>
        /// Follows the same steps as addController, using model.zip, the models folder and
        /// _modelname_.php, with parent class JModel under the Joomla25 setting and JModelLegacy
        /// otherwise. An existing model file is kept.
        /// </summary>
        public void addModel(string strModelName, bool blnBackEnd)
        {


            Project p = Project.Current();

            string controllerResource = "model.zip";

            string strFileName;
            string strControllerFolder;
            string itemName = makeSafeFileName(strModelName);

            if (blnBackEnd)
            {
                strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "models" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
                strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "models";
                p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "models");

            }
            else
            {
                strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "models" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
                strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "models";
                p.addSiteFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "models");

            }

            if (!Directory.Exists(strControllerFolder))
            {
                Directory.CreateDirectory(strControllerFolder);
            }


            if (File.Exists(strFileName))
            {
                return;
            }



            copyFromResource(controllerResource, strControllerFolder);
            unzip(strControllerFolder + Path.DirectorySeparatorChar + "model.zip", strControllerFolder);
            File.Delete(strControllerFolder + Path.DirectorySeparatorChar + "model.zip");


            File.Move(strControllerFolder + Path.DirectorySeparatorChar + "_modelname_.php", strFileName);
            doMVCFileReplacements(strFileName, blnBackEnd, strModelName, p.JoomlaVersion == JoomlaVersion.Joomla25 ? "JModel" : "JModelLegacy");


        }


        /// <summary>
        /// Zips the whole files folder into files/&lt;name&gt;.zip and returns that path. The old
        /// package is deleted first because it sits inside the folder being zipped and would
        /// otherwise be packed into the new one.
        /// </summary>
        public static string createPackage()
        {
            Project p = Project.Current();


            string name = makeSafeFileName(p.ProjectName);
            string filesPath = p.ProjectFolder + Path.DirectorySeparatorChar + "files";
            string fileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + name + ".zip";



            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }


            ZipFile zip = new ZipFile();
            zip.AddDirectory(filesPath);
            zip.Save(fileName);
            zip.Dispose();




            return fileName;
        }


        /// <summary>
        /// Returns, in list order, the tables of tablesList that reference no other table of the
        /// same list. Every pair of tables is checked.
        /// </summary>
        private List<ComponentTable> getIndependentTables(List<ComponentTable> tablesList)
        {
            List<ComponentTable> independentTables = new List<ComponentTable>();

            foreach (ComponentTable checkTable in tablesList)
            {
                bool blnIndependent = true;
                foreach (ComponentTable table in tablesList)
                {
                    if (table != checkTable && dependsOn(checkTable, table))
                    {
                        blnIndependent = false;
                        break;
                    }


                }
                if (blnIndependent)
                {
                    independentTables.Add(checkTable);
                }

            }

            return independentTables;

        }

        /// <summary>
        /// True when some field of table1 references table2. A table is never counted as depending
        /// on itself.
        /// </summary>
        private static bool dependsOn(ComponentTable table1, ComponentTable table2)
        {
            if (table1 != table2)
            {

                foreach (TableField tf in table1.Fields)
                {
                    if (tf.referencesTable(table2))
                    {
                        return true;
                    }
                }


            }


            return false;
        }

        /// <summary>
        /// Collects, once each, the PhysicalName of every other project table that any field of
        /// table references. It checks all of p.Tables, not a list passed in.
        /// </summary>
        private List<string> getDependencies(ComponentTable table)
        {
            Project p = Project.Current();

            List<string> dependants = new List<string>();

            foreach (TableField tf in table.Fields)
            {

                // possible linked tables are all other tables in the project;
                // we only add it if there is one table that is compatible with what the field says and it was not added before
                foreach (ComponentTable tab in p.Tables)
                {
                    if (tab != table && tf.referencesTable(tab) && !dependants.Contains(tab.PhysicalName))
                    {
                        dependants.Add(tab.PhysicalName);
                    }

                }
            }


            return dependants;
        }

        /// <summary>
        /// True when every dependency name of table is the PhysicalName of some table in
        /// tablesList; a table with no dependencies always qualifies.
        /// </summary>
        private bool dependsOnlyOn(ComponentTable table, List<ComponentTable> tablesList)
        {
            List<string> dependency = getDependencies(table);
            foreach (string dep in dependency)
            {
                bool blnFound = false;
                foreach (ComponentTable t in tablesList)
                {
                    if (t.PhysicalName == dep)
                    {
                        blnFound = true;
                        break;
                    }
                }
                if (!blnFound)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Orders tables so each comes after the tables it references. It starts from the
        /// independent tables and repeats passes over the list, adding each table whose
        /// dependencies are all present, until a pass adds nothing; a table added earlier in a pass
        /// can let a later one join in the same pass. Example: list [C, B, A], where C references B
        /// and B references A, starts as [A]; pass one adds B, pass two adds C, pass three adds
        /// nothing, giving [A, B, C].
        /// </summary>
        private List<ComponentTable> orderTablesByDependency(List<ComponentTable> list)
        {
            // first, let's look for tables that don't reference others
            int lastResult;
            List<ComponentTable> independentTables = this.getIndependentTables(list);


            lastResult = independentTables.Count;

            while (lastResult > 0)
            {
                lastResult = 0;
                foreach (ComponentTable table in list)
                {

                    if (!independentTables.Contains(table) && dependsOnlyOn(table, independentTables))
                    {
                        independentTables.Add(table);

                        lastResult++;
                    }
                }

            }


            return independentTables;

        }
        /// <summary>
        /// Rewrites the generated block of the uninstall script. It uses the first entry of
        /// SqlUninstallFiles, or registers sql/uninstall.mysql.utf8.sql when the list is empty, and
        /// the path is taken relative to files/&lt;AdminFolder&gt;. The file must already exist,
        /// because it is read before being written.
        /// </summary>
        public void generateSqlUninstallScript()
        {
            Project p = Project.Current();

            string strFilePath;
            if (p.SqlUninstallFiles.Count > 0)
            {
                strFilePath = p.SqlUninstallFiles[0];
            }
            else
            {
                strFilePath = "sql" + Path.DirectorySeparatorChar + "uninstall.mysql.utf8.sql";
                p.SqlUninstallFiles.Add(strFilePath);
            }




            string strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + strFilePath;

            string strText = File.ReadAllText(strFileName);
            strText = strText.Trim();

            List<ComponentTable> orderedTables = orderTablesByDependency(p.Tables);

            string startMark = "/** Start of Script generated by ComponentWizard. Do not modify **/";
            string endMark = "/** End of Script generated by ComponentWizard. **/";


            // delete existing content between marks

            int startPos = strText.IndexOf(startMark);
            if (startPos >= 0)
            {
                // The end marker is looked for after the start marker. Without one, the block
                // runs to the end of the script.
                int endPos = strText.IndexOf(endMark, startPos);
                endPos = endPos < 0 ? strText.Length : endPos + endMark.Length;
                strText = strText.Remove(startPos, endPos - startPos);
            }




            // append new content

            strText = strText.Trim();

            // After the old block is cut, the new block is appended at the end, wrapped in the
            // same markers so that the next run can find and replace it.
            strText = strText + "\n" + startMark + "\n";

            // Drop statements are written in reverse dependency order, so referencing tables are
            // dropped before the tables they point to: [A, B, C] is written as C, B, A.
            for (int i = orderedTables.Count - 1; i >= 0; i--)
            {

                string tableContent = orderedTables[i].generateDropSqlScript(p);
                strText = strText + tableContent + "\n";
            }
            strText = strText + "\n" + endMark + "\n";

            File.WriteAllText(strFileName, strText);


        }



        /// <summary>
        /// Selects the file the same way as the uninstall script, with sql/install.mysql.utf8.sql
        /// as the default. The new block is inserted where the old one started, so text after the
        /// old block stays after it; when there was no old block, the new one is appended to the
        /// end.
        /// </summary>
        public void generateSqlInstallScript()
        {
            Project p = Project.Current();

            string strFilePath;
            if (p.SqlInstallFiles.Count > 0)
            {
                strFilePath = p.SqlInstallFiles[0];
            }
            else
            {
                strFilePath = "sql" + Path.DirectorySeparatorChar + "install.mysql.utf8.sql";
                p.SqlInstallFiles.Add(strFilePath);
            }




            string strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + strFilePath;

            string strText = File.ReadAllText(strFileName);


            string startMark = "/** Start of Script generated by ComponentWizard. Do not modify **/";
            string endMark = "/** End of Script generated by ComponentWizard. **/";


            // delete existing content between marks

            int startPos = strText.IndexOf(startMark);
            if (startPos >= 0)
            {
                int endPos = strText.IndexOf(endMark, startPos);
                endPos = endPos < 0 ? strText.Length : endPos + endMark.Length;
                strText = strText.Remove(startPos, endPos - startPos);
            }




            // append new content


            string strNewText = startMark;
            // Create statements follow p.Tables order, and then each table's non-empty extra
            // script is added, so every create statement comes before any extra statement.
            foreach (ComponentTable table in p.Tables)
            {
                string tableContent = table.generateCreateSqlScript(false, p);
                strNewText = strNewText + "\n" + tableContent;
            }
            foreach (ComponentTable table in p.Tables)
            {
                string tableContent = table.generateExtraSqlScript(p);
                if (tableContent != "")
                {
                    strNewText = strNewText + "\n" + tableContent;
                }
            }

            strNewText += endMark;



            if (startPos >= 0)
            {
                strText = strText.Insert(startPos, strNewText);
            }
            else
            {
                strText += strNewText;
            }






            File.WriteAllText(strFileName, strText);
        }

        /// <summary>
        /// generates the back-end management code for every unlocked table and returns how many were generated
        /// </summary>
        public int generateBackendManagementForAllTables()
        {
            Project p = JStudioBase.Project.Current();

            int cant = 0;
            foreach (ComponentTable table in p.Tables)
            {
                if (!table.Locked)
                {
                    generateBackendManagementForTable(table);
                    ++cant;
                }

            }
            return cant;


        }

        /// <summary>
        /// Generates the whole admin side for an unlocked table, in this order: language strings
        /// for field options, form and list controllers, form and list models, the table class, the
        /// list view, the XML form, and the form view. Each step replaces the files it produces,
        /// and the table is marked Generated at the end. Locked tables are left untouched.
        /// </summary>
        public void generateBackendManagementForTable(ComponentTable table)
        {
            Project p = JStudioBase.Project.Current();

            if (table.Locked)
            {
                return;
            }



            this.createLanguageStrings(table);


            this.addTableManagementController("formcontroller.zip", table.FormController, table, false);
            this.addTableManagementController("listcontroller.zip", table.ListController, table, true);
            this.addTableManagementModel("formmodel.zip", table.FormController, table, false);
            this.addTableManagementModel("listmodel.zip", table.ListController, table, true);




            // Th class representing the table (formcontroller_table.php)
            this.addTableClass(table);


            // Add Management Views
            this.addTableManagementView(table, true);

            this.generateXmlForm(table);
            this.addTableManagementView(table, false);


            table.Generated = true;

        }

        /// <summary>
        /// The front end receives only the list model, built from listmodel.zip in the frontend
        /// template folder and placed in the site models folder.
        /// </summary>
        public void generateFrontendManagementForTable(ComponentTable table)
        {
            Project p = JStudioBase.Project.Current();



            if (table.Locked)
            {
                return;
            }

            this.addTableManagementModel("listmodel.zip", table.ListController, table, true, true);
        }

        /// <summary>
        /// creates the xml file accordingly
        /// </summary>
        /// <param name="table"></param>
        private void generateXmlForm(ComponentTable table)
        {
            generateXmlForm(table, false);
        }

        /// <summary>
        /// Writes models/forms/&lt;form controller lowercased&gt;.xml on the chosen side, deleting
        /// any previous file. It contains one form field per ShowInForm field inside a single
        /// fieldset whose addfieldpath points to the admin models/fields folder of
        /// com_&lt;getComName lowercased&gt;. Each field also gets a label key
        /// COM_&lt;NAME&gt;_FORM_&lt;LIST&gt;_&lt;LABEL&gt; and a matching _DESC key in the normal
        /// language files, of the admin side, or of the site side for the front end.
        /// </summary>
        private void generateXmlForm(ComponentTable table, bool blnIsFrontEnd)
        {
            Project p = Project.Current();

            string itemName = makeSafeFileName(table.FormController);


            string strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + (blnIsFrontEnd ? p.SiteFolder : p.AdminFolder) + Path.DirectorySeparatorChar + "models" + Path.DirectorySeparatorChar + "forms" + Path.DirectorySeparatorChar + itemName.ToLower() + ".xml";
            string strFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + (blnIsFrontEnd ? p.SiteFolder : p.AdminFolder) + Path.DirectorySeparatorChar + "models" + Path.DirectorySeparatorChar + "forms";




            if (blnIsFrontEnd)
            {
                // The models folder, not models/forms, is the one registered with the project.
                p.addSiteFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.SiteFolder + Path.DirectorySeparatorChar + "models");
            }
            else
            {
                p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "models");
            }


            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }
            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }




            StringBuilder fields = new StringBuilder();

            fields.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
            fields.Append("<form>\n");
            fields.AppendFormat("\t<fieldset addfieldpath=\"/administrator/components/com_{0}/models/fields\">\n", p.getComName().ToLower());

            foreach (TableField field in table.Fields)
            {

                if (field.ShowInForm)
                {

                    string label = string.Format("COM_{0}_FORM_{1}_{2}", p.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(field.Label).ToUpper());
                    string desc = string.Format("COM_{0}_FORM_{1}_{2}_DESC", p.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(field.Label).ToUpper());


                    addLanguageString(label, field.Label, blnIsFrontEnd ? false : true, false);
                    addLanguageString(desc, field.Description, blnIsFrontEnd ? false : true, false);




                    fields.Append(field.getXmlFormField(table));
                    fields.Append("\n");

                }
            }
            fields.Append("\t</fieldset>\n");
            fields.Append("</form>");





            File.WriteAllText(strFileName, fields.ToString());
        }

        private void createLanguageStrings(ComponentTable table)
        {
            createLanguageStrings(table, false);
        }

        /// <summary>
        /// Registers a language string for each option text that a field returns from
        /// getMultiLanguageStrings; fields that return null add nothing. Example: with getComName
        /// returning MyShop, form controller Product, label "Status" and option "In stock", the key
        /// is COM_MYSHOP_PRODUCT_STATUS_INSTOCK with "In stock" as its value.
        /// </summary>
        private void createLanguageStrings(ComponentTable table, bool blnIsFrontend)
        {

            Project p = JStudioBase.Project.Current();

            foreach (TableField field in table.Fields)
            {

                List<string> stringsToAdd = field.getMultiLanguageStrings();
                if (stringsToAdd != null)
                {

                    foreach (string s in stringsToAdd)
                    {

                        string strFieldKey = string.Format("COM_{0}_{1}_{2}_{3}", p.getComName().ToUpper(), table.FormController.ToUpper(), makeSafeFileName(field.Label).ToUpper(), makeSafeFileName(s).ToUpper());
                        addLanguageString(strFieldKey, s, blnIsFrontend ? false : true, false);
                    }

                }

            }



        }


        /// <summary>
        /// Builds tables/&lt;form controller lowercased&gt;.php from table.zip in the backend
        /// template folder. Any existing class file is replaced, _tablename_.php from the zip is
        /// moved to the target, and the file is filled with the MVC replacements (parent JTable,
        /// back-end blocks kept) and then with the table placeholders.
        /// </summary>
        private void addTableClass(ComponentTable table)
        {

            Project p = JStudioBase.Project.Current();

            string strFileName;
            string itemName = makeSafeFileName(table.FormController);

            strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "tables" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
            string strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "tables";
            p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "tables");


            string tableResource;

            if (p.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                tableResource = "backend.backend25";
            }
            else
            {
                tableResource = "backend.backend30";
            }

            if (!Directory.Exists(strControllerFolder))
            {
                Directory.CreateDirectory(strControllerFolder);
            }

            copyFromResource("table.zip", strControllerFolder, tableResource);
            unzip(strControllerFolder + Path.DirectorySeparatorChar + "table.zip", strControllerFolder);
            File.Delete(strControllerFolder + Path.DirectorySeparatorChar + "table.zip");


            // Deleted first because File.Move cannot overwrite an existing file.
            if( File.Exists(strFileName)){
                File.Delete(strFileName);
            }
            

            File.Move(strControllerFolder + Path.DirectorySeparatorChar + "_tablename_.php", strFileName);
            doMVCFileReplacements(strFileName, true, table.FormController, "JTable");

            doBackendManagementReplacements(strFileName, table);

        }
        private void addTableManagementModel(string strResource,  string strModelName, ComponentTable table, bool blnIsList)
        {
            addTableManagementModel(strResource,strModelName, table, blnIsList, false);
        }


        /// <summary>
        /// Builds models/&lt;name lowercased&gt;.php on the admin or site side from strResource,
        /// taken from the frontend or backend template folder for the Joomla25 setting. Any
        /// existing model is replaced. After the MVC and table placeholders, list models get their
        /// query, constructor, ordering and state code, and form models get their save hooks. The
        /// parent class is JModelList for lists and JModelAdmin for forms.
        /// </summary>
        private void addTableManagementModel(string strResource, string strModelName, ComponentTable table, bool blnIsList, bool blnIsFrontEnd)
        {
            Project p = Project.Current();

            string strFileName;
            string strControllerFolder;
            string itemName = makeSafeFileName(strModelName);

            string folder = blnIsFrontEnd ? p.SiteFolder : p.AdminFolder;

            strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar + "models" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
            strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + folder + Path.DirectorySeparatorChar + "models";
            if (blnIsFrontEnd)
                p.addSiteFolder(strControllerFolder);
            else
                p.addAdminFolder(strControllerFolder);



            string modelResource;

            if (blnIsFrontEnd)
            {

                if (p.JoomlaVersion == JoomlaVersion.Joomla25)
                {
                    modelResource = "frontend.frontend25";
                }
                else
                {
                    modelResource = "frontend.frontend30";
                }

            }
            else
            {

                if (p.JoomlaVersion == JoomlaVersion.Joomla25)
                {
                    modelResource = "backend.backend25";
                }
                else
                {
                    modelResource = "backend.backend30";
                }

            }



            if (!Directory.Exists(strControllerFolder))
            {
                Directory.CreateDirectory(strControllerFolder);
            }



            copyFromResource(strResource, strControllerFolder, modelResource);
            unzip(strControllerFolder + Path.DirectorySeparatorChar + strResource, strControllerFolder);
            File.Delete(strControllerFolder + Path.DirectorySeparatorChar + strResource);


            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }


            File.Move(strControllerFolder + Path.DirectorySeparatorChar + "_modelname_.php", strFileName);
            doMVCFileReplacements(strFileName, true, strModelName, blnIsList ? "JModelList" : "JModelAdmin");

            doBackendManagementReplacements(strFileName, table);

            if (blnIsList)
            {
                doListModelReplacements(strFileName, table);
            }
            else
            {
                doFormModelReplacements(strFileName, table);
            }

        }

        /// <summary>
        /// Admin-side counterpart for controllers. It replaces controllers/&lt;name
        /// lowercased&gt;.php with _controllername_.php from strResource, using parent
        /// JControllerAdmin for the list and JControllerForm for the form, and then fills the table
        /// placeholders.
        /// </summary>
        private void addTableManagementController(string strResource, string strControllerName, ComponentTable table, bool blnIsList)
        {

            Project p = Project.Current();

            string strFileName;
            string strControllerFolder;
            string itemName = makeSafeFileName(strControllerName);


            strFileName = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers" + Path.DirectorySeparatorChar + itemName.ToLower() + ".php";
            strControllerFolder = p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers";
            p.addAdminFolder(p.ProjectFolder + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar + p.AdminFolder + Path.DirectorySeparatorChar + "controllers");


            string controllerResource;

            if (p.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                controllerResource = "backend.backend25";
            }
            else
            {
                controllerResource = "backend.backend30";
            }

            if (!Directory.Exists(strControllerFolder))
            {
                Directory.CreateDirectory(strControllerFolder);
            }

            copyFromResource(strResource, strControllerFolder, controllerResource);
            unzip(strControllerFolder + Path.DirectorySeparatorChar + strResource, strControllerFolder);
            File.Delete(strControllerFolder + Path.DirectorySeparatorChar + strResource);


            if (File.Exists(strFileName))
            {
                File.Delete(strFileName);
            }


            File.Move(strControllerFolder + Path.DirectorySeparatorChar + "_controllername_.php", strFileName);
            doMVCFileReplacements(strFileName, true, strControllerName, blnIsList ? "JControllerAdmin" : "JControllerForm");

            doBackendManagementReplacements(strFileName, table);
        }


        /// <summary>
        /// Fills the table-specific keys: {listcontrollername}, {formcontrollername} and
        /// {table_name} in lowercase, and {TableName} with the form controller as written. For
        /// ListController Products, FormController Product and PhysicalName MyShop_Products they
        /// give products, product, myshop_products and Product.
        /// </summary>
        private void doBackendManagementReplacements(string strFileName, ComponentTable table)
        {

            string text = File.ReadAllText(strFileName);
            text = text.Replace("{listcontrollername}", table.ListController.ToLower());
            text = text.Replace("{formcontrollername}", table.FormController.ToLower());
            text = text.Replace("{table_name}", table.PhysicalName.ToLower());
            text = text.Replace("{TableName}", table.FormController);

            File.WriteAllText(strFileName, text);

        }

        /// <summary>
        /// Fills {beforesavecode} and {aftersavecode} with each field's save hooks in table order.
        /// A require_once of the component helper file is put before the before-save code only when
        /// some field produced such code, so models without it do not load the helper.
        /// </summary>
        private void doFormModelReplacements(string strFileName, ComponentTable table)
        {
            Project p = Project.Current();

            StringBuilder strBeforeSave = new StringBuilder();
            StringBuilder strAfterSave = new StringBuilder();

            foreach (TableField tf in table.Fields)
            {
                strBeforeSave.Append(tf.getBeforeSaveCode(table));
                strAfterSave.Append(tf.getAfterSaveCode(table));
            }



            string strText = File.ReadAllText(strFileName);


            string strObligRequire = "";
            if(strBeforeSave.Length >0){
                // Example emitted line for getComName returning MyShop:
                // require_once(JPATH_COMPONENT ."/helpers/myshop.php");
                strObligRequire = string.Format("\t\trequire_once(JPATH_COMPONENT .\"/helpers/{0}.php\");\n",p.getComName().ToLower());
            }

            strText = strText.Replace("{beforesavecode}", strObligRequire + strBeforeSave.ToString());
            strText = strText.Replace("{aftersavecode}", strAfterSave.ToString());
            File.WriteAllText(strFileName, strText);



        }


        /// <summary>
        /// Fills the list model with the getListQuery body, the filter_fields constructor block,
        /// the default ordering field, each field's populateState code and each field's extra
        /// functions.
        /// </summary>
        private void doListModelReplacements(string strFileName, ComponentTable table)
        {
            string strText = File.ReadAllText(strFileName);
            string strModelQuery = generateGetListQueryCode(table);
            string strConstructor = generateModelConstructorCode(table);
            string strDefaultOrderField = getDefaultOrderField(table);
            string strListModelFunctionsCode = getListModelFunctionsCode(table);
            StringBuilder strPopulateStates = new StringBuilder();

            foreach (TableField field in table.Fields)
            {
                strPopulateStates.Append(field.getPopulateState(table));
            }

            strText = strText.Replace("{getListQueryCode}", strModelQuery);
            strText = strText.Replace("{listmodelconstructor}", strConstructor);
            strText = strText.Replace("{default_order_field}", strDefaultOrderField);
            strText = strText.Replace("{populatestatecode}", strPopulateStates.ToString());
            strText = strText.Replace("{functionscode}", strListModelFunctionsCode.ToString());
            File.WriteAllText(strFileName, strText);
        }

        /// <summary>
        /// The default ordering is the select expression of the first field shown in the list, in
        /// table order, or empty text when no field is shown.
        /// </summary>
        private string getDefaultOrderField(ComponentTable table)
        {
            foreach (TableField field in table.Fields)
            {
                if (field.ShowInList)
                {
                    return field.getSelectFieldStatement(table.PhysicalName);
                }
            }

            return "";
        }

        /// <summary>
        /// Builds the PHP block that sets $config['filter_fields'] when it is empty. For each shown
        /// field with a non-empty select expression it lists the field name and that expression,
        /// separated by commas. If no field qualifies, the whole block is empty text. For fields
        /// name and price with expressions a.name and a.price the array holds 'name', 'a.name',
        /// 'price', 'a.price'.
        /// </summary>
        private string generateModelConstructorCode(ComponentTable table)
        {

            StringBuilder strStatement = new StringBuilder();
            foreach (TableField field in table.Fields)
            {

                string orderStmt = field.getSelectFieldStatement(table.PhysicalName);

                if (orderStmt != "" && field.ShowInList)
                {
                    if (strStatement.Length > 0)
                    {
                        strStatement.Append(", \n");
                    }
                    strStatement.AppendFormat("\t\t\t\t'{0}', '{1}'", field.FieldName, orderStmt);
                }
            }

            StringBuilder strBody = new StringBuilder();
            if (strStatement.Length > 0)
            {
                strBody.Append("if(empty($config['filter_fields'])){\n");
                strBody.Append("\t\t\t$config['filter_fields'] = array(\n");
                strBody.Append(strStatement.ToString());
                strBody.Append("\n\t\t\t);\n");
                strBody.Append("\t\t}\n");
            }
            return strBody.ToString();
        }
        /// <summary>
        /// Joins each field's non-empty list-model function code in table order.
        /// </summary>
        private string getListModelFunctionsCode(ComponentTable table)
        {

            StringBuilder code = new StringBuilder();
            foreach (TableField field in table.Fields)
            {

                string orderStmt = field.getListModelFunctionCode();
                if (orderStmt != "")
                {
                    code.Append(orderStmt);
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// Builds the PHP body of getListQuery. Select expressions come from fields shown in the
        /// list, and from-statements from fields that are shown or searchable, both without
        /// duplicates and in table order. Each field may then add a filter, and searchable fields
        /// join an OR of LIKE tests on the search text. The emitted code ends by ordering on the
        /// list.ordering and list.direction state when both are set.
        /// </summary>
        private string generateGetListQueryCode(ComponentTable table)
        {



            Project p = Project.Current();

            List<string> lstSelect = new List<string>();
            List<string> lstFrom = new List<string>();

            List<string> lstWheres = new List<string>();



            foreach (TableField field in table.Fields)
            {

                if (field.ShowInList)
                {
                    string orderStmt = field.getSelectStatement(table.PhysicalName);
                    if (orderStmt != "" && !lstSelect.Contains(orderStmt))
                    {
                        lstSelect.Add(orderStmt);
                    }

                }

                if (field.ShowInList || field.UseInSearch)
                {
                    string fromStmt = field.getFromStatement(table.PhysicalName);


                    if (fromStmt != "" && !lstFrom.Contains(fromStmt))
                    {

                        lstFrom.Add(fromStmt);
                    }

                }


                if (field.UseInSearch)
                {

                    string searchStatement = field.getSearchFieldStatement(table.PhysicalName);

                    if (searchStatement != "")
                    {
                        lstWheres.Add(searchStatement);
                    }
                }


            }


            string select = "";
            foreach (string s in lstSelect)
            {
                if (select != "")
                {
                    select += ", ";
                }
                select += s;
            }


            // Each search expression is followed by LIKE '.$search and the expressions are joined
            // by .' OR, so the closing .')' emitted below completes a PHP concatenation. With
            // expressions X and Y the result is $where='(X LIKE '.$search.' OR Y LIKE
            // '.$search.')'; which at run time reads (X LIKE '%text%' OR Y LIKE '%text%').
            string wheres = "";
            foreach (string w in lstWheres)
            {
                if (wheres != "")
                {
                    wheres += ".' OR ";
                }
                wheres += w + " LIKE '.$search";
            }


            StringBuilder strQuery = new StringBuilder();


            strQuery.Append("\t\t// Create a new query object.\n");
            strQuery.Append("\t\t$db\t\t= $this->getDbo();\n");
            strQuery.Append("\t\t$query\t= $db->getQuery(true);\n\n");
            strQuery.Append("\t\t// Select the required fields from the table.\n");
            strQuery.Append("\t\t$query->select(\n");
            strQuery.Append("\t\t\t$this->getState(\n");
            strQuery.Append("\t\t\t\t'list.select',\n");
            // All select expressions, joined by a comma and a space, go into one single-quoted PHP
            // string that serves as the default of the list.select state.
            strQuery.AppendFormat("\t\t\t\t'{0}'\n", select);
            strQuery.Append("\t\t\t)\n");
            strQuery.Append("\t\t);\n\n");



            // Each from-statement is emitted as given, on its own line, in the order it was
            // collected.
            foreach (string s in lstFrom)
            {
                strQuery.AppendFormat("\t\t{0}\n\n", s);
            }



            foreach (TableField field in table.Fields)
            {

                string strFieldFilter = field.getListQueryFilter(table);
                if (strFieldFilter != "")
                {
                    strQuery.Append(strFieldFilter);
                    strQuery.Append("\n");
                }

            }



            // Filter by search in title
            strQuery.Append("\t\t// Filter by search in title\n");
            strQuery.Append("\t\t$search = $this->getState('filter.search');\n");
            strQuery.Append("\t\tif (!empty($search)) {\n");
            // The emitted search treats text that starts with id: as an id lookup, so id:12
            // filters on a.id = 12; any other text is escaped and quoted with % on both sides for
            // the LIKE tests.
            strQuery.Append("\t\t\tif (stripos($search, 'id:') === 0) {\n");
            strQuery.Append("\t\t\t\t$query->where('a.id = '.(int) substr($search, 3));\n");
            strQuery.Append("\t\t\t} else {\n");
            strQuery.Append("\t\t\t\t$search = $db->Quote('%'.$db->escape($search, true).'%');\n");


            // With no searchable fields, the generated else branch only prepares $search and adds
            // no condition.
            if (wheres != "")
            {
                strQuery.AppendFormat("\t\t\t\t$where='({0}.')';\n", wheres);
                strQuery.Append("\t\t\t\t$query->where($where);\n");
            }





            strQuery.Append("\t\t\t}\n");
            strQuery.Append("\t\t}\n\n");



            strQuery.Append("\t\t// Add the list ordering clause.\n");
            strQuery.Append("\t\t$orderCol\t= $this->state->get('list.ordering');\n");
            strQuery.Append("\t\t$orderDirn\t= $this->state->get('list.direction');\n");
            strQuery.Append("\t\tif ($orderCol && $orderDirn) {\n");
            strQuery.Append("\t\t\t$query->order($db->escape($orderCol.' '.$orderDirn));\n");
            strQuery.Append("\t\t}\n\n");


            strQuery.Append("\t\treturn $query;\n");

            return strQuery.ToString();
        }


        /// <summary>
        /// Returns the shared Generator and creates one on first use. The new instance registers
        /// itself through its constructor, so the assignment here stores that same object.
        /// </summary>
        internal static Generator Current
        {
            get
            {
                if (currentGenerator == null)
                {
                    currentGenerator = new Generator();
                }
                return Generator.currentGenerator;
            }
        }


    }
}
