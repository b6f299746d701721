/*
 * Lists the kinds of project item that Project.getItemType assigns to a path under the project's
 * files folder.
 */
namespace JStudioBase
{
    /**
     * Types of the file on the project
     */
    public enum ItemType {
        AdminRootFolder, 
        SiteRootFolder, 
        AdminItem,
        SiteItem,
        InstallFile,
        AdminLanguagesFolder,
        AdminLanguageItem,
        SiteLanguagesFolder,
        SiteLanguageItem,
        SqlInstallFile,
        SqlUninstallFile,
        SqlUpdateFile,
        /// <summary>
        /// getItemType returns this when the path matches no list and does not end in ".zip".
        /// </summary>
        Unknown,
        /// <summary>
        /// getItemType returns this for an otherwise unmatched path ending in ".zip", in any letter
        /// case.
        /// </summary>
        PackageFile,
        TablesRootFolder,
        TableItem,
        FilesRootFolder
    };
}
