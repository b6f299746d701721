using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;

namespace JStudioBase
{
    /// <summary>
    /// A class that contains a helper functions
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Compares to paths taking in account all / vs \
        /// </summary>
        /// <param name="strPath1"></param>
        /// <param name="strPath2"></param>
        /// <returns></returns>
        public static bool comparePaths( string strPath1, string strPath2 )
        {
            // Only '/' is turned into the platform separator and both sides are trimmed; case and
            // trailing separators still count.
            return strPath1.Trim().Replace('/', Path.DirectorySeparatorChar) == 
                strPath2.Trim().Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// This method takes an absolute path and delete the part of the folder path leaving the file part
        /// 
        /// so this: substractPath( "c:/temp", "c:/temp/file.txt" ) returns "file.txt"
        /// </summary>
        /// <param name="strFolder"></param>
        /// <param name="strFullPath"></param>
        /// <returns></returns>
        public static string substractPath( string strFolder, string strFullPath )
        {
            strFolder = strFolder.Trim().Replace('/', Path.DirectorySeparatorChar);
            strFullPath = strFullPath.Trim().Replace('/', Path.DirectorySeparatorChar);

            // "c:\temp2\x" is not under "c:\temp"; with no trailing separator on the folder the
            // result starts with one.
            if( isPathContained( strFullPath, strFolder ) )
                return strFullPath.Substring( strFolder.Length );
            // An empty string means the path is not under the folder.
            return "";
        }

        public static bool isPathContained( string strContained, string strContainer )
        {
            return strContained.Trim().Replace( '/', Path.DirectorySeparatorChar).StartsWith( getFolderPath( strContainer.Trim().Replace( '/', Path.DirectorySeparatorChar ) ) );
        }

        /// <summary>
        /// This method return the path to the folder with a trailing slash, if needed
        /// </summary>
        /// <param name="strFolder"></param>
        /// <returns></returns>
        public static string getFolderPath( string strFolder )
        {
            // An empty folder becomes just the separator; "/" endings are not seen as a separator
            // on Windows.
            if( strFolder.Length <= 0 || strFolder[strFolder.Length-1] != Path.DirectorySeparatorChar )
                return strFolder + Path.DirectorySeparatorChar;
            return strFolder;
        }

        /// <summary>
        /// This method goes through all php files in the project files folder and its subfolders and,
        /// in their phpdoc comments, replaces the package, author, copyright, license and version tags.
        /// Each file com_xxx/file.php will have -> php doc comment
        /// package: com_xxx
        /// author: project author
        /// copyright: project copyright
        /// license: project license
        /// version: project version
        /// </summary>
        public static void updateProjectSettingsInComments( Project project )
        {
            if (project != null)
            {
                // Only files under the project's "files" folder are rewritten.
                _updateProjectSettingsInComments(project.ProjectFolder + Path.DirectorySeparatorChar + "files", project);
            }
        }

        private static void _updateProjectSettingsInComments(string strFolder, Project project)
        {
            // First, process all files:

            string[] listFiles = Directory.GetFiles(strFolder, "*.php");
            foreach (string strFilePath in listFiles)
            {
                // Package with name (strip strange characters)
                string strPackageName = "com_" + ( new Regex( @"\W" ) ).Replace( project.ProjectName, "" ).ToLower();

                string fileContent = File.ReadAllText(strFilePath);
                // Each tag line is replaced in full up to the newline, and each match is rewritten
                // again on every run, so running twice gives the same text.
                fileContent = (new Regex(@"\*\s*@author([^\r\n]+)", RegexOptions.Multiline)).Replace(fileContent, "*\t@author\t\t" + project.AuthorName);
                fileContent = (new Regex(@"\*\s*@copyright([^\r\n]+)", RegexOptions.Multiline)).Replace(fileContent, "*\t@copyright\t" + project.Copyright);
                fileContent = (new Regex(@"\*\s*@license([^\r\n]+)", RegexOptions.Multiline)).Replace(fileContent, "*\t@license\t" + project.License);
                fileContent = (new Regex(@"\*\s*@version([^\r\n]+)", RegexOptions.Multiline)).Replace(fileContent, "*\t@version\t" + project.Version );
                fileContent = (new Regex(@"\*\s*@package([^\r\n]+)", RegexOptions.Multiline)).Replace(fileContent, "*\t@package\t" + strPackageName );
                // The file is rewritten even when nothing matched, which resets its write time.
                File.WriteAllText(strFilePath, fileContent);
            }

            // Then, process subfolders
            string[] listFolders = Directory.GetDirectories(strFolder );
            foreach (string strFolderPath in listFolders)
            {
                // Recursion has no depth guard, so a folder link loop would not end.
                _updateProjectSettingsInComments(strFolderPath, project);
            }
        }

        /// <summary>
        /// This method removes all non-word characters in a string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string clearSpaces(string str)
        {
            // Removes not only spaces but every non-word character, so "a-b c" gives "abc".
            return ( new Regex(@"\W") ).Replace(  str, "");
        }
             
        public static string xmlEscape( string str )
        {
            // The ampersand is replaced first, or the entities added after it would be escaped
            // twice; single quotes are left alone.
            return str.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace( ">", "&gt;" );
        }

        /// <summary>
        /// Adds an attribute with value to a xml node. If value is null, no attribute is added.
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="xmlNode"></param>
        /// <param name="strAttrName"></param>
        /// <param name="strAttrValue"></param>
        public static void addAttribute(XmlDocument xmlDocument, XmlNode xmlNode, string strAttrName, string strAttrValue)
        {
            // A null value skips the attribute, but an empty string still adds it, empty.
            if (strAttrValue == null) return;
            XmlAttribute att = xmlDocument.CreateAttribute(strAttrName);
            att.Value = strAttrValue;
            xmlNode.Attributes.Append(att);
        }

        public static string getXmlNodeStringAttribute(XmlNode xmlNode, string strAttrName, string strDef)
        {
            // A missing node or attribute both give the default, so callers cannot tell the two
            // apart.
            if (xmlNode != null) { 
                XmlAttribute att = xmlNode.Attributes[strAttrName];
                if (att != null)
                    return att.Value;
                else
                    return strDef;
            }
            else
                return strDef;
        }

        // Creates this node:
        // <xxNode>
        //      -text-
        // </xxNode>
        public static void addTextNode(XmlDocument xmlDocument, XmlNode xmlNode, string strName, string strText)
        {
            XmlNode newNode = xmlDocument.CreateNode(XmlNodeType.Element, strName, "");
            XmlNode nodeText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // The text is stored as a text node, so the XML writer escapes it and no xmlEscape is
            // needed.
            nodeText.Value = strText;
            newNode.AppendChild(nodeText);
            xmlNode.AppendChild(newNode);
        }
    }
}
