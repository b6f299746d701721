using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JStudioBase
{
    /**
     * Joomla! version of the project
     */
    public enum JoomlaVersion { Joomla25 = 25, Joomla30 = 30 }

    /**
     * Kind of the project
     */
    public enum ProjectType { Component }

    /**
     * Class that contains all information related with current project
     * This is a singleton class
     */
    public class Project
    {
        /**
         * Name of the project
         */
        private String strProjectName;
        /**
         * Min/Max Joomla version compatible with this extension 
         */
        private JoomlaVersion version;
        /**
         * Version of the extension 
         */
        private String strVersion;
        /**
         * Extension description
         */
        private String strDescription;
        /**
         * Language code of the main language of the project, files of this language
         * must to be created always
         */
        private String strLanguage;
        /**
         * Name of the extension's author
         */
        private String strAuthorName;
        /**
         * Email of the extension's author
         */
        private String strAuthorEmail;
        /**
         * WebSite of the extension's author 
         */
        private String strAuthorWebSite;
        /**
         * Path to the destination folder 
         */
        private String strDestinationFolder;
        /**
         * Type of the extension
         */
        private ProjectType projectType;
        /**
         * Copyright of the extension 
         */
        private String strCopyright;
        /**
         * License used for the extension 
         */
        private String strLicense;
        /**
         * Path to the folder were is stored all the information related with
         * the current project 
         */
        private String strProjectFolder;
        /**
         * Folders included in the administration path of the component 
         */
        private List<String> adminFolders;
        /**
         * Files included in the administration path of the component 
         */
        private List<String> adminFiles;
        /**
         * Folders included in the site path of the component 
         */
        private List<String> siteFolders;
        /**
         * Files included in the site path of the component 
         */
        private List<String> siteFiles;
        /**
         * Path to the folder were is located the extension xml file 
         */
        private String strExtensionXml;
        /**
         * Files installed to install the SQL data 
         */
        private List<String> sqlInstallFiles;
        /**
         * Files installed to uninstall the SQL data 
         */
        private List<String> sqlUninstallFiles;
        /**
         * Files installed to create sql update files 
         */
        private List<String> sqlUpdatePaths;
        /**
         * Name of the admin folder on disk
         */
        private string strAdminFolder;
        /**
         * Name of the site folder on disk
         */
        private string strSiteFolder;
        /**
         * Name of the folder that contains the admin languages on disk
         */
        private string strAdminLanguageFolder;
        /**
         * Name of the folder that contains the site languages on disk
         */
        private string strSiteLanguageFolder;
        /**
         * The site languages files 
         */
        private List<String> siteLanguageFiles;
        /**
         * The admin languages files 
         */
        private List<String> adminLanguageFiles;
        /**
         * List of the tables created on the project 
         */
        private List<ComponentTable> listTables;

        /**
         * Instance of the singleton class
         */
        private static Project currentProject = null;

        /**
         * Contructor function
         */
        public Project()
        {
            // The constructor defaults are Joomla 2.5, language en-GB and extension version 1.0;
            // every list starts empty rather than null, so the add, remove and lookup methods can
            // iterate without null checks.
            version = JoomlaVersion.Joomla25;
            strLanguage = "en-GB";
            strVersion = "1.0";

            adminFiles = new List<string>();
            adminFolders = new List<string>();

            siteFiles = new List<string>();
            siteFolders = new List<string>();

            siteLanguageFiles = new List<string>();
            adminLanguageFiles = new List<string>();

            sqlInstallFiles = new List<string>();
            sqlUninstallFiles = new List<string>();
            sqlUpdatePaths = new List<string>();

            listTables = new List<ComponentTable>();

            // Each new Project replaces the instance returned by Current(), so the most recently
            // constructed project is always the current one. Constructing a temporary Project
            // would change Current() for every caller.
            currentProject = this;
        }

        /**
         * Make a project the current one again, as after a project that failed to load
         * @param project The project to make current
         */
        public static void setCurrent(Project project)
        {
            currentProject = project;
        }

        /**
         * Function to retireve the current project
         * @return Project Instance
         */
        public static Project Current()
        {
            // Returns null until the first Project has been constructed.
            return currentProject;
        }

        /**
         * Name of the project
         */
        public String ProjectName
        {
            get { return this.strProjectName; }
            set { this.strProjectName = value; }
        }

        /**
         * Min/Max Joomla version compatible with this extension 
         */
        public JoomlaVersion JoomlaVersion
        {
            get { return this.version; }
            set { this.version = value; }
        }
        
        /**
         * Version of the extension 
         */
        public String Version
        {
            get { return this.strVersion; }
            set { this.strVersion = value; }
        }
        
        /**
         * Extensin description
         */
        public String Description
        {
            get { return this.strDescription; }
            set { this.strDescription = value; }
        }
        
        /**
         * Language code of the main language of the project, files of this language
         * must to be created always
         */
        public String Language
        {
            get { return this.strLanguage; }
            set { this.strLanguage = value; }
        }
        
        /**
         * Name of the extension authoer
         */
        public String AuthorName
        {
            get { return this.strAuthorName; }
            set { this.strAuthorName = value; }
        }
        
        /**
         * Email of the extension's author
         */
        public String AuthorEmail
        {
            get { return this.strAuthorEmail; }
            set { this.strAuthorEmail = value; }
        }
        
        /**
         * WebSite of the extension's author 
         */
        public String AuthorWebSite
        {
            get { return this.strAuthorWebSite; }
            set { this.strAuthorWebSite = value; }
        }
        
        /** 
         * Path to the destination folder 
         */
        public String DestinationFolder
        {
            get { return strDestinationFolder; }
            set { this.strDestinationFolder = value; }
        }
        
        /** 
         * Type of the extension
         */
        public ProjectType ProjectType
        {
            get { return this.projectType; }
            set { this.projectType = value; }
        }
        
        /**
         * Copyright of the extension 
         */
        public String Copyright
        {
            get { return this.strCopyright; }
            set { this.strCopyright = value; }
        }
        
        /**
         * License used for the extension 
         */
        public String License
        {
            get { return this.strLicense; }
            set { this.strLicense = value; }
        }
        
        /**
         * Path to the folder were is stored all the information related with the current project 
         */
        public String ProjectFolder
        {
            get { return this.strProjectFolder; }
            set { this.strProjectFolder = value; }
        }
        
        /**
         * Path to the folder were is located the extension xml file 
         */
        public String ExtensionXml
        {
            get { return this.strExtensionXml; }
            set { this.strExtensionXml = value; }
        }

        /**
         * Folders included in the administration path of the component 
         */
        public List<String> AdminFolders
        {
            get { return adminFolders; }
            set { this.adminFolders = value; }
        }

        /** 
         * Files included in the administration path of the component 
         */
        public List<String> AdminFiles
        {
            get { return this.adminFiles; }
            set { this.adminFiles = value; }
        }

        /** 
         * Folders included in the site path of the component 
         */
        public List<String> SiteFolders
        {
            get { return this.siteFolders; }
            set { this.siteFolders = value; }
        }
        
        /** 
         * Files included in the site path of the component 
         */
        public List<String> SiteFiles
        {
            get { return this.siteFiles; }
            set { this.siteFiles = value; }
        }

        /**
         * Name of the admin folder on disk
         */
        public string AdminFolder
        {
            get { return strAdminFolder; }
            set { strAdminFolder = value; }
        }

        /**
         * Name of the site folder on disk
         */
        public string SiteFolder
        {
            get { return strSiteFolder; }
            set { strSiteFolder = value; }
        }

        /**
         * Name of the folder that contains the admin languages on disk
         */
        public string AdminLanguageFolder
        {
            get { return strAdminLanguageFolder; }
            set { strAdminLanguageFolder = value; }
        }

        /**
         * Name of the folder that contains the site languages on disk
         */
        public string SiteLanguageFolder
        {
            get { return strSiteLanguageFolder; }
            set { strSiteLanguageFolder = value; }
        }

        /**
         * Get the name of the component formated for use with Joomla! standard 
         * @return The com_name
         */
        public String getComName()
        {
            // Every character that is not a letter, digit or underscore is removed. For example
            // "My Shop-2" becomes "MyShop2". A null project name makes Regex.Replace throw.
            Regex oRegEx = new Regex(@"[^\w]");

            return(oRegEx.Replace(strProjectName, ""));
        }

        /** 
         * Function to check the type of one item 
         * @param strItem The path to the item to check
         * @return The kind of the item, default value is "Unknown"
         */
        public ItemType getItemType(String strItem)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Check if this is the installer file
            if (strBasePath + strExtensionXml == strItem) return(ItemType.InstallFile);

            //Check if this item is one installation sql file
            foreach (String strSqlFile in sqlInstallFiles)
            {
                // Install scripts are stored relative to the admin folder. The full path is
                // rebuilt as <project>\files\<admin folder>\<script> and then compared with the
                // item.
                if (Helper.comparePaths(strBasePath + strAdminFolder + 
                    System.IO.Path.DirectorySeparatorChar + strSqlFile, strItem))
                    return(ItemType.SqlInstallFile);
            }

            //Check if this item is one uninstallation sql file
            foreach (String strSqlFile in sqlUninstallFiles)
            {
                // Uninstall scripts are rebuilt under the admin folder in the same way as install
                // scripts. If one file appears in both lists, the install match above wins.
                if (Helper.comparePaths(strBasePath + strAdminFolder + 
                    System.IO.Path.DirectorySeparatorChar + strSqlFile, strItem))
                    return(ItemType.SqlUninstallFile);
            }

            //Check if this is one update sql file
            foreach (String strFolder in sqlUpdatePaths)
            {
                // Update paths are folders, so any item inside one of them counts as an update
                // file. The check uses containment, not equality.
                if (Helper.isPathContained(strItem, Helper.getFolderPath(strBasePath + strAdminFolder + 
                    System.IO.Path.DirectorySeparatorChar + strFolder)))
                    return(ItemType.SqlUpdateFile);
            }

            //Check if this item is one admin language file 
            string strLanguageFolder = Helper.getFolderPath(strBasePath + strAdminLanguageFolder);
            // Language files are stored as bare names, such as en-GB.com_x.ini. They are joined
            // directly to the language folder path returned by getFolderPath.
            foreach (String strFile in adminLanguageFiles)
            {
                if (Helper.comparePaths(strLanguageFolder + strFile, strItem))
                    return(ItemType.AdminLanguageItem);
            }

            //Check if this item is one site language file 
            strLanguageFolder = Helper.getFolderPath(strBasePath + strSiteLanguageFolder);
            // The site language check runs after the admin check, so a path that matches both
            // lists is reported as an admin language item.
            foreach (String strFile in siteLanguageFiles)
            {
                if (Helper.comparePaths(strLanguageFolder + strFile, strItem))
                    return(ItemType.SiteLanguageItem);
            }

            //Check admin folder
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);
            // The trailing separator makes a folder match only paths under it. Without it, "views"
            // would also match a sibling such as "views2".
            foreach (String strFolder in adminFolders)
            {
                if (Helper.isPathContained(strItem, strAdminPath + strFolder 
                    + System.IO.Path.DirectorySeparatorChar))
                    return(ItemType.AdminItem);
            }
            // Individually listed files are checked only after their containing folders. Folder
            // membership therefore takes priority.
            foreach (String strFile in adminFiles)
            {
                if (Helper.comparePaths(strAdminPath + strFile, strItem))
                    return(ItemType.AdminItem);
            }

            //Check site folder
            String strSitePath = Helper.getFolderPath(strBasePath + strSiteFolder);
            // The site checks run after every admin check, so a path that resolves under both the
            // admin and site folders is classified as an admin item.
            foreach (String strFolder in siteFolders)
            {
                if (Helper.isPathContained(strItem, strSitePath + strFolder 
                    + System.IO.Path.DirectorySeparatorChar))
                    return(ItemType.SiteItem);
            }
            // Individual site files are checked after the site folders, in the same order as for
            // admin.
            foreach (String strFile in siteFiles)
            {
                if (Helper.comparePaths(strSitePath + strFile, strItem))
                    return(ItemType.SiteItem);
            }

            //Check if this is the package file
            if (strItem.ToLower().EndsWith(".zip"))
                return(ItemType.PackageFile);

            // Anything that matched no list and does not end in .zip (compared without regard to
            // case) falls through to Unknown.
            return(ItemType.Unknown);
        }

        /**
         * The site languages files 
         * @return List containing files
         */
        public List<String> SiteLanguageFiles
        {
            get { return siteLanguageFiles; }
            set { this.siteLanguageFiles = value; }
        }

        /**
         * The admin languages files 
         * @return List containing files
         */
        public List<String> AdminLanguageFiles
        {
            get { return adminLanguageFiles; }
            set { this.adminLanguageFiles = value; }
        }

        /** 
         * Add one file to the admin files list
         * @param strFile Path to the file to add
         */
        public void addAdminFile(String strFile)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            //1. Check if one of the path folder is the parent of this item, if it is skip this
            foreach (String strFolder in adminFolders)
            {
                // A file inside an already tracked folder is not listed separately. This keeps
                // each path recorded only once, either through its folder or as a file.
                if (Helper.isPathContained(strFile, strAdminPath + strFolder + System.IO.Path.DirectorySeparatorChar))
                    return;
            }

            //2. Check that the item isn't already on the list
            foreach (String strItem in adminFiles)
            {
                // This prevents duplicates by comparing full paths rather than the stored relative
                // strings.
                if (Helper.comparePaths(strAdminPath + strItem, strFile))
                    return;
            }

            //3. Get the path that to add on the list
            String strNewPath = Helper.substractPath(strAdminPath, strFile);

            //4. Add the item to the list
            if (strNewPath != "")
                adminFiles.Add(strNewPath);
        }

        /** 
         * Add one file to the site files list
         * @param strFile Path to the file to add
         */
        public void addSiteFile(String strFile)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Site path
            String strSitePath = Helper.getFolderPath(strBasePath + strSiteFolder);

            //1. Check if one of the path folder is the parent of this item, if it is skip this
            foreach (String strFolder in siteFolders)
            {
                // A file inside an already tracked site folder is skipped, mirroring addAdminFile.
                if (Helper.isPathContained(strFile, strSitePath + strFolder + System.IO.Path.DirectorySeparatorChar))
                    return;
            }

            //2. Check that the item isn't already on the list
            foreach (String strItem in siteFiles)
            {
                // Site duplicates are detected by full-path comparison, as for admin files.
                if (Helper.comparePaths(strSitePath + strItem, strFile))
                    return;
            }

            //3. Get the path that to add on the list
            String strNewPath = Helper.substractPath(strSitePath, strFile);

            //4. Add the item to the list
            if (strNewPath != "")
                siteFiles.Add(strNewPath);
        }

        /** 
         * Add one folder to the list of admin folders
         * @param strFolder Path to the folder to add
         */
        public void addAdminFolder(String strFolder)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);
            
            //1. Check that this folder isn't contained in other folder already added
            foreach (String strCurrentFolder in adminFolders)
            {
                // A folder nested inside one already tracked is ignored. Folders that were tracked
                // earlier and sit inside the new folder are not removed here.
                if (Helper.isPathContained(Helper.getFolderPath(strFolder), strAdminPath + strCurrentFolder + System.IO.Path.DirectorySeparatorChar))
                    return;
            }
            
            //2. Substract the path
            String strNewFolder = Helper.substractPath(strAdminPath, strFolder);
            // An empty relative path is never stored, so the admin root itself is never added as a
            // folder entry.
            if (strNewFolder != "")
                adminFolders.Add(strNewFolder);
        }
        
        /** 
         * Add one folder to the site folders list
         * @param strFolder Path to the folder to add
         */
        public void addSiteFolder(String strFolder)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Site path
            String strSitePath = Helper.getFolderPath(strBasePath + strSiteFolder);
            
            //1. Check that this folder isn't contained in other folder already added
            foreach (String strCurrentFolder in siteFolders)
            {
                // A site folder nested inside one already tracked is ignored.
                if (Helper.isPathContained(Helper.getFolderPath(strFolder), strSitePath + strCurrentFolder + System.IO.Path.DirectorySeparatorChar))
                    return;
            }
            
            //2. Substract the path
            String strNewFolder = Helper.substractPath(strSitePath, strFolder);
            // An empty relative path is skipped, so the site root itself never becomes an entry.
            if (strNewFolder != "")
                siteFolders.Add(strNewFolder);
        }

        /** 
         * Remove one item from the administration lists
         * @param strItem Path to the item to remove 
         */
        public void removeAdminItem(String strItem)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            // Matches are collected first and removed afterwards, because removing from a List
            // while enumerating it with foreach throws.
            List<String> listTemp = new List<String>();

            //1. Remove all the items from the list of individual files and folders that are contained inside this item
            foreach (String strFolder in adminFolders)
            {
                // A folder is dropped when it lies inside the removed item's folder path, so
                // removing a parent also removes every tracked child folder.
                if (Helper.isPathContained(strAdminPath + strFolder + System.IO.Path.DirectorySeparatorChar, Helper.getFolderPath(strItem)))
                {
                    listTemp.Add(strFolder);
                }
            }

            foreach (String strInnerItem in listTemp)
            {
                adminFolders.Remove(strInnerItem);
            }

            // The buffer is reused for the file pass, so it must be cleared to avoid removing file
            // names that were gathered as folders.
            listTemp.Clear();

            foreach (String strFile in adminFiles)
            {
                // A file is dropped when it lies inside the removed item, or is that item.
                if (Helper.isPathContained(strAdminPath + strFile + System.IO.Path.DirectorySeparatorChar, Helper.getFolderPath(strItem)))
                {
                    listTemp.Add(strFile);
                }
            }

            // Remove deletes the first equal string, so each collected entry removes one
            // occurrence.
            foreach (String strInnerItem in listTemp)
            {
                adminFiles.Remove(strInnerItem);
            }
        }

        /** 
         * Remove one item from the site lists
         * @param strItem Path to the item to remove 
         */
        public void removeSiteItem(String strItem)
        {
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Site path
            String strSitePath = Helper.getFolderPath(strBasePath + strSiteFolder);

            // Matches are buffered before removal, because modifying siteFolders during foreach
            // would throw.
            List<String> listTemp = new List<String>();

            //1. Remove all the items from the list of individual files and folders that are contained inside this item
            foreach (String strFolder in siteFolders)
            {
                // Every tracked site folder under the removed item's folder path is dropped.
                if (Helper.isPathContained(strSitePath + strFolder + System.IO.Path.DirectorySeparatorChar, Helper.getFolderPath(strItem)))
                {
                    listTemp.Add(strFolder);
                }
            }

            foreach (String strInnerItem in listTemp)
            {
                siteFolders.Remove(strInnerItem);
            }

            // The buffer is cleared before reuse for the file pass.
            listTemp.Clear();

            foreach (String strFile in siteFiles)
            {
                // Site files inside, or equal to, the removed item are dropped.
                if (Helper.isPathContained(strSitePath + strFile + System.IO.Path.DirectorySeparatorChar, Helper.getFolderPath(strItem)))
                {
                    listTemp.Add(strFile);
                }
            }

            // Each buffered name removes one matching entry from siteFiles.
            foreach (String strInnerItem in listTemp)
            {
                siteFiles.Remove(strInnerItem);
            }
        }
        
        /** 
         * Add one sql install file to the list
         * @param strSqlFile File to add to the list
         */
        public void addSqlInstallFile(String strSqlFile)
        {
            //Get the admin path
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            //Check that the file isn't already added
            foreach (String strFile in sqlInstallFiles)
            {
                // A script already listed is ignored, so each install script is stored once.
                if (Helper.comparePaths(strAdminPath + strFile, strSqlFile))
                    return;
            }

            //Add the file
            string strFileToAdd = Helper.substractPath(strAdminPath, strSqlFile);
            // The script is stored relative to the admin path. getItemType rebuilds the full path
            // from this relative form. Unlike file adding, an empty result is not filtered out
            // here.
            sqlInstallFiles.Add(strFileToAdd);
        }
        
        /** 
         * Add one uninstall sql file to the list
         * @param strSqlFile File to add to the list
         */
        public void addSqlUninstallFile(String strSqlFile)
        {
            //Get the admin path
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            //Check that the file isn't already added
            foreach (String strFile in sqlUninstallFiles)
            {
                // A script already listed is ignored, so each uninstall script is stored once.
                if (Helper.comparePaths(strAdminPath + strFile, strSqlFile))
                    return;
            }

            //Add the file
            string strFileToAdd = Helper.substractPath(strAdminPath, strSqlFile);
            // The script is stored relative to the admin path, matching how getItemType rebuilds
            // it.
            sqlUninstallFiles.Add(strFileToAdd);
        }
        
        /** 
         * Remove one install sql file from the list
         * @param strSqlFile File to remove from the list
         */
        public void removeSqlInstallFile(String strSqlFile)
        {
            //Get the admin path
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            //Rem,ove the file
            string strFileToRemove = Helper.substractPath(strAdminPath, strSqlFile);
            // Removal matches the exact relative string that addSqlInstallFile stored. If the path
            // is not found, nothing is removed.
            sqlInstallFiles.Remove(strFileToRemove);
        }

        /** 
         * Remove one uninstall sql file from the list
         * @param strSqlFile File to remove from the list
         */
        public void removeSqlUninstallFile(String strSqlFile)
        {
            //Get the admin path
            //Base path to the files folder
            String strBasePath = strProjectFolder 
                + System.IO.Path.DirectorySeparatorChar
                + "files"
                + System.IO.Path.DirectorySeparatorChar;

            //Admin path
            String strAdminPath = Helper.getFolderPath(strBasePath + strAdminFolder);

            //Rem,ove the file
            string strFileToRemove = Helper.substractPath(strAdminPath, strSqlFile);
            // Removal matches the exact relative string that addSqlUninstallFile stored. If the
            // path is not found, nothing is removed.
            sqlUninstallFiles.Remove(strFileToRemove);
        }
        
        /**
         * Add one language to the project
         * @param strLanguageCode Language code of the language to add
         */
        public void addLanguage(String strLanguageCode)
        {
            //Check that the language tag is correct
            if (Regex.Match(strLanguageCode, @"\w\-\w\w").Success)
            {
                // The name is stripped of non-word characters, so file names follow the getComName
                // form. For example, "My Shop" with en-GB gives en-GB.com_MyShop.ini.
                String strName = strProjectName;
                strName = (new Regex(@"\W+")).Replace(strName, "");

                // The admin side gets both the .ini file and the .sys.ini file. The site side gets
                // only the .ini file.
                String strFileFront = strLanguageCode + ".com_" + strName + ".ini";
                String strFileBack = strLanguageCode + ".com_" + strName + ".sys.ini";

                String strSiteFile = strLanguageCode + ".com_" + strName + ".ini";

                //Base path to the files folder
                String strBasePath = strProjectFolder 
                    + System.IO.Path.DirectorySeparatorChar
                    + "files"
                    + System.IO.Path.DirectorySeparatorChar;

                //Compute the admin path to the languages folder
                String strAdminPath = Helper.getFolderPath(strBasePath + strAdminLanguageFolder);
                // Both paths end with a separator, as those built in getItemType, so a stored name
                // joined to them gives the same full path as the new file.
                String strSitePath = Helper.getFolderPath(strBasePath + strSiteLanguageFolder);

                //1. Add the back file 
                if (!_isFileInList(adminLanguageFiles, strAdminPath + strFileBack, strAdminPath))
                    adminLanguageFiles.Add(strFileBack);

                //2. Add the front file 
                if (!_isFileInList(adminLanguageFiles, strAdminPath + strFileFront, strAdminPath))
                    adminLanguageFiles.Add(strFileFront);

                //3 Add the site file
                if (!_isFileInList(siteLanguageFiles, strSitePath + strSiteFile, strSitePath))
                    siteLanguageFiles.Add(strSiteFile);
            }
        }
        
        /**
         * Get table by name
         * @param strTable Name of the table to find
         * @return ComponentTable or null if any 
         */
        public ComponentTable getTableByName(String strTable)
        {
            // The lookup ignores case and surrounding whitespace, and returns the first match. A
            // table with a null PhysicalName makes Trim throw.
            foreach (ComponentTable oTable in listTables)
            {
                if (oTable.PhysicalName.Trim().ToLower() == strTable.Trim().ToLower())
                    return(oTable);
            }

            // Returns null when no table matches, so callers must check the result.
            return(null);
        }

        /**
         * Check if one file is in the list given, checking that the base
         * path matchs as expected
         * @param list The list where to search
         * @param strFile The file to check
         * @param strBaseFolder Base folder where the file must to be contained
         * @return True if the file is on the list
         */
        private bool _isFileInList(List<String> list, String strFile, String strBaseFolder)
        {
            //Check all files on the list
            foreach (String strItem in list)
            {
                // The stored name is joined to the base folder, and the full path is compared with
                // the candidate.
                if (Helper.comparePaths(strBaseFolder + strItem, strFile))
                    return(true);
            }

            return(false);
        }

        /**
         * List of the tables created on the project
         * @return List containing all tables
         */
        public List<ComponentTable> Tables
        {
            get { return this.listTables; }
            set { this.listTables = value; }
        }

        /**
         * Files installed to install the SQL data
         * @return List containing Sql Files names
         */
        public List<string> SqlInstallFiles
        {
            get { return this.sqlInstallFiles; }
            set { this.sqlInstallFiles = value; }
        }

        /**
         * Files installed to uninstall the SQL data
         * @return List containing Sql Files names
         */
        public List<string> SqlUninstallFiles
        {
            get { return this.sqlUninstallFiles; }
            set { this.sqlUninstallFiles = value; }
        }

        /**
         * Files installed to create sql update files 
         * @return List containing update paths
         */
        public List<string> SqlUpdatePaths
        {
            get { return this.sqlUpdatePaths; }
            set { this.sqlUpdatePaths = value; }
        }
    }
}
