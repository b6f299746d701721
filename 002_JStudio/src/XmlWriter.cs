/*
 * Saves and loads projects as XML, and keeps a component's extension manifest and the
 * recent-projects list in step with them. SaveProjectToXml writes a JoomlaProject root with
 * attributes, text nodes and a Tables/Table/Field tree. ReadXml reverses it: it rebuilds each
 * field through the designer named by its Type attribute, then loads file lists from the extension
 * XML in the project folder's files subfolder. The menu and update methods each load that same
 * extension file, edit it in place and save it back. The recent-projects methods share
 * settings.xml in the user's application data folder: saveProjectHistory appends an entry and then
 * trims the list to the ten newest by tick time.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JStudioBase;
using System.Windows.Forms;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;

namespace JStudio
{
    /// <summary>
    /// Inside namespace JStudio this name takes precedence over System.Xml.XmlWriter, so
    /// unqualified uses of XmlWriter here refer to this class.
    /// </summary>
    class XmlWriter
    {
        #region project saving
        /// <summary>
        /// Writes the full project file: root attributes, descriptive text nodes, the project
        /// folder (made relative when possible) and all tables. Everything is built in memory and
        /// written by the single Save at the end, so an exception before that point leaves any
        /// existing file at strPath untouched.
        /// </summary>
        public static void SaveProjectToXml(Project project, string strPath)
        {
            XmlDocument xmlDocument = new XmlDocument();

            // Rool node
            XmlNode root = xmlDocument.CreateNode(XmlNodeType.Element, "JoomlaProject", "");
            xmlDocument.AppendChild(root);

            // Attributes of the root node
            addAttribute(xmlDocument, root, "Name", project.ProjectName);
            addAttribute(xmlDocument, root, "Version", project.Version);
            addAttribute(xmlDocument, root, "Type", project.ProjectType.ToString());
            // Joomla25 is written as "2.5" and Joomla30 as "3.0". Any other enum value gives an
            // empty attribute, which ReadXml loads as Joomla30.
            addAttribute(xmlDocument, root, "JoomlaVersion", project.JoomlaVersion == JoomlaVersion.Joomla25 ? "2.5" : (project.JoomlaVersion == JoomlaVersion.Joomla30 ? "3.0" : ""));
            addAttribute(xmlDocument, root, "language", project.Language);

            // Subnode for other project attributes
            addTextNode(xmlDocument, root, "Description", project.Description);
            addTextNode(xmlDocument, root, "AuthorName", project.AuthorName);
            addTextNode(xmlDocument, root, "AuthorEmail", project.AuthorEmail);
            addTextNode(xmlDocument, root, "AuthorWebSite", project.AuthorWebSite);
            addTextNode(xmlDocument, root, "Copyright", project.Copyright);
            addTextNode(xmlDocument, root, "License", project.License);

            // Project folder in relation to project folder
            string strProjectFolder = project.ProjectFolder;
            string strFolder = System.IO.Path.GetDirectoryName(strPath);
            // When the project folder lies inside the directory of the file being saved, it is
            // stored as ".\" followed by the rest of the path after that directory. ReadXml can
            // then rebuild it against wherever the file is later loaded from. Otherwise the
            // absolute path is kept.
            if (Helper.isPathContained(Helper.getFolderPath(project.ProjectFolder), strFolder))
            {
                strProjectFolder = ".\\" + project.ProjectFolder.Substring(strFolder.Length);
            }

            addTextNode(xmlDocument, root, "ProjectFolder", strProjectFolder);

            // Name of the extension manifest inside the project's files subfolder;
            // readExtensionData and the menu methods open it from there.
            addTextNode(xmlDocument, root, "ExtensionXml", project.ExtensionXml);

            // Add the tables
            saveProjectTables(xmlDocument, root, project);

            // Save the document
            xmlDocument.Save(strPath);
        }

        /// <summary>
        /// Writes the same root layout as SaveProjectToXml, with these differences: an empty name
        /// and description, version fixed at "1.0", the last destination folder, the project folder
        /// as an absolute path, and no ExtensionXml or Tables. When ReadXml loads this file, the
        /// empty name means no extension file name is derived, so readExtensionData returns without
        /// reading anything and the table list stays empty.
        /// </summary>
        public static void SaveProjectSettingsToXml(Project project, string strPath)
        {
            XmlDocument xmlDocument = new XmlDocument();

            // Rool node
            XmlNode root = xmlDocument.CreateNode(XmlNodeType.Element, "JoomlaProject", "");
            xmlDocument.AppendChild(root);

            // Attributes of the root node
            addAttribute(xmlDocument, root, "Name", "");
            addAttribute(xmlDocument, root, "Version", "1.0");
            addAttribute(xmlDocument, root, "Type", project.ProjectType.ToString());
            addAttribute(xmlDocument, root, "JoomlaVersion", project.JoomlaVersion == JoomlaVersion.Joomla25 ? "2.5" : (project.JoomlaVersion == JoomlaVersion.Joomla30 ? "3.0" : ""));
            addAttribute(xmlDocument, root, "language", project.Language);

            // Subnode for other project attributes
            addTextNode(xmlDocument, root, "Description", "");
            addTextNode(xmlDocument, root, "AuthorName", project.AuthorName);
            addTextNode(xmlDocument, root, "AuthorEmail", project.AuthorEmail);
            addTextNode(xmlDocument, root, "AuthorWebSite", project.AuthorWebSite);
            addTextNode(xmlDocument, root, "LastDestFolder", project.DestinationFolder);
            addTextNode(xmlDocument, root, "Copyright", project.Copyright);
            addTextNode(xmlDocument, root, "License", project.License);

            addTextNode(xmlDocument, root, "ProjectFolder", project.ProjectFolder);

            // Save the document
            xmlDocument.Save(strPath);
        }

        /// <summary>
        /// Emits one Table element per table and, under it, one Field element per field in list
        /// order; readTables reads them back in the same order. Booleans are written as "Yes" or
        /// "No", which the reader maps back by comparing with "Yes".
        /// </summary>
        private static void saveProjectTables(XmlDocument xmlDocument, XmlNode headNode, Project project)
        {
            // Tables
            XmlNode tablesNode = xmlDocument.CreateNode(XmlNodeType.Element, "Tables", "");
            headNode.AppendChild(tablesNode);
            foreach (ComponentTable table in project.Tables)
            {
                // Table node
                XmlNode tableNode = xmlDocument.CreateNode(XmlNodeType.Element, "Table", "");

                // Attribute of the table node
                addAttribute(xmlDocument, tableNode, "Name", table.TableName);
                addAttribute(xmlDocument, tableNode, "PhysicalName", table.PhysicalName);
                addAttribute(xmlDocument, tableNode, "Engine", table.Engine.ToString());
                addAttribute(xmlDocument, tableNode, "FormController", table.FormController);
                addAttribute(xmlDocument, tableNode, "ListController", table.ListController);
                addAttribute(xmlDocument, tableNode, "Locked", table.Locked ? "Yes" : "No");
                addAttribute(xmlDocument, tableNode, "Generated", table.Generated ? "Yes" : "No");
                tablesNode.AppendChild(tableNode);

                // Fields
                foreach (TableField field in table.Fields)
                {
                    // Create the field node
                    XmlNode fieldNode = xmlDocument.CreateNode(XmlNodeType.Element, "Field", "");
                    tableNode.AppendChild(fieldNode);


                    // Add attributes
                    addAttribute(xmlDocument, fieldNode, "Label", field.Label);
                    addAttribute(xmlDocument, fieldNode, "Name", field.FieldName);
                    addAttribute(xmlDocument, fieldNode, "Required", field.Required ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "ReadOnly", field.ReadOnly ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "Disabled", field.Disabled ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "ShowInForm", field.ShowInForm ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "ShowInList", field.ShowInList ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "UseInSearch", field.UseInSearch ? "Yes" : "No");
                    addAttribute(xmlDocument, fieldNode, "UseFilterControl", field.UseFilterControl ? "Yes" : "No");

                    // Determine the type of the field
                    string strFieldType = field.GetType().ToString();
                    int lastDot = strFieldType.LastIndexOf('.');
                    if (lastDot >= 0)
                    {
                        strFieldType = strFieldType.Substring(lastDot + 1);
                    }

                    // Add the field type as an attribute
                    addAttribute(xmlDocument, fieldNode, "Type", strFieldType);

                    // Add a node for the default value
                    addTextNode(xmlDocument, fieldNode, "Default", field.DefaultValue);

                    // Add a node for the description
                    addTextNode(xmlDocument, fieldNode, "Description", field.Description);

                    // Ask the field data object to xreate any subnode
                    field.Designer.saveToXml(xmlDocument, fieldNode, field);
                }
            }
        }
        #endregion project saving

        #region project reading
        /// <summary>
        /// Loads with error messages shown; the two-argument overload does the work.
        /// </summary>
        public static Project ReadXml(string strPath)
        {
            return XmlWriter.ReadXml(strPath, true);
        }

        /// <summary>
        /// Returns a new Project built from the file, or null when the root element is not
        /// JoomlaProject or when any step throws. Because readExtensionData runs inside the same
        /// try, a project whose extension manifest is missing or unreadable also yields null.
        /// Missing root attributes fall back to the defaults passed below, such as Version "1.0",
        /// JoomlaVersion "2.5" and language "en-GB".
        /// </summary>
        public static Project ReadXml(string strPath, bool blnShowErrorMessage)
        {
            // A project that fails to load must not stay the current one.
            Project previous = Project.Current();
            try
            {
                XmlDocument xmlDocument = new XmlDocument();

                // Load throws on a missing file or malformed XML. The catch below turns that into
                // a null result and, if requested, a message box.
                xmlDocument.Load(strPath);

                // Selecting from the document finds only a top-level JoomlaProject element. A file
                // with any other root returns null without a message, since nothing throws.
                XmlNode root = xmlDocument.SelectSingleNode("JoomlaProject");
                if (root != null)
                {
                    Project project = new Project();
                    project.ProjectName = getXmlNodeStringAttribute(root, "Name", "");
                    project.Version = getXmlNodeStringAttribute(root, "Version", "1.0");
                    string joomlaVersion = getXmlNodeStringAttribute(root, "JoomlaVersion", "2.5");
                    // Any value other than "2.5", including "3.0" or an unknown string, loads as
                    // Joomla30.
                    project.JoomlaVersion = (joomlaVersion == "2.5" ? JoomlaVersion.Joomla25 : JoomlaVersion.Joomla30);
                    project.Language = getXmlNodeStringAttribute(root, "language", "en-GB");

                    string strProjectType = getXmlNodeStringAttribute(root, "Type", "Component");
                    project.ProjectType = ProjectType.Component;

                    project.Description = getXmlChildTextNode(root, "Description");
                    project.AuthorName = getXmlChildTextNode(root, "AuthorName");
                    project.AuthorEmail = getXmlChildTextNode(root, "AuthorEmail");
                    project.AuthorWebSite = getXmlChildTextNode(root, "AuthorWebSite");
                    project.DestinationFolder = getXmlChildTextNode(root, "LastDestFolder");
                    project.Copyright = getXmlChildTextNode(root, "Copyright");
                    project.License = getXmlChildTextNode(root, "License");

                    // Project folder in relation to project directory
                    string strProjectFolder = getXmlChildTextNode(root, "ProjectFolder");
                    // A value starting with ".\" is resolved against the directory of the file
                    // being read. For example, file C:\work\demo.xml with stored ".\comp" gives
                    // directory "C:\work". A separator is appended to get "C:\work\", and adding
                    // everything after the first two characters gives "C:\work\comp". A trailing
                    // separator on the result is removed.
                    if (strProjectFolder.StartsWith(".\\"))
                    {
                        string strFolder = System.IO.Path.GetDirectoryName(strPath);
                        if ((strFolder.Length > 0) &&(strFolder[strFolder.Length-1] != System.IO.Path.DirectorySeparatorChar))
                        {
                            strFolder = strFolder + System.IO.Path.DirectorySeparatorChar;
                        }
                        strProjectFolder = strFolder + strProjectFolder.Substring(2);
                        if ((strProjectFolder.Length > 0) && (strProjectFolder[strProjectFolder.Length - 1] == System.IO.Path.DirectorySeparatorChar))
                        {
                            strProjectFolder = strProjectFolder.Remove(strProjectFolder.Length - 1);
                        }
                    }

                    project.ProjectFolder = strProjectFolder;

                    project.ExtensionXml = getXmlChildTextNode(root, "ExtensionXml");
                    // When no extension file name was stored, one is derived from a non-empty
                    // project name by removing every run of non-word characters and lower-casing.
                    // For example, "My Comp 2!" becomes "mycomp2.xml". An empty name leaves
                    // ExtensionXml empty, so readExtensionData reads nothing.
                    if (project.ProjectName != "")
                    {
                        if ((project.ExtensionXml == "") || (project.ExtensionXml == null))
                        {
                            project.ExtensionXml = new System.Text.RegularExpressions.Regex("\\W+").Replace(project.ProjectName, "").ToLower() + ".xml";
                        }
                    }

                    // Tables are read before the extension data; both fill collections of the
                    // freshly created project.
                    readTables(xmlDocument, project);

                    readExtensionData(project);

                    return project;
                }
            }
            catch (Exception x)
            {
                // Only the failure path restores the earlier current project; a successful load
                // returns without calling setCurrent.
                Project.setCurrent(previous);
                if (blnShowErrorMessage)
                {
                    MessageBox.Show(x.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a ComponentTable to the project for each Tables/Table element, then one field for
        /// each Field element whose Type names a known designer. A field for which createDesigner
        /// returns null is dropped without any message.
        /// </summary>
        private static void readTables(XmlDocument xmlDocument, Project project)
        {
            XmlNodeList tableNodes = xmlDocument.SelectNodes("JoomlaProject/Tables/Table");
            if (tableNodes != null)
            {
                foreach (XmlNode tableNode in tableNodes)
                {
                    ComponentTable table = new ComponentTable();
                    project.Tables.Add(table);

                    table.TableName = getXmlNodeStringAttribute(tableNode, "Name", "");
                    table.PhysicalName = getXmlNodeStringAttribute(tableNode, "PhysicalName", "");
                    // Any engine string other than "InnoDB" loads as myIsam; a missing attribute
                    // loads as InnoDB.
                    table.Engine = (getXmlNodeStringAttribute(tableNode, "Engine", "InnoDB") == "InnoDB" ? ComponentTable.eStorageEngine.InnoDB : ComponentTable.eStorageEngine.myIsam);
                    // The controller defaults use TableName, so TableName must be assigned first.
                    // A table without these attributes gets its table name as both controllers.
                    table.FormController = getXmlNodeStringAttribute(tableNode, "FormController", table.TableName);
                    table.ListController = getXmlNodeStringAttribute(tableNode, "ListController", table.TableName);
                    // Only the exact string "Yes" reads as true; "yes", "true" or a missing
                    // attribute read as false.
                    table.Locked = getXmlNodeStringAttribute(tableNode, "Locked", "No") == "Yes";
                    table.Generated = getXmlNodeStringAttribute(tableNode, "Generated", "No") == "Yes";

                    XmlNodeList fieldNodes = tableNode.SelectNodes("Field");
                    if ((fieldNodes != null) && (fieldNodes.Count > 0))
                    {
                        foreach (XmlNode fieldNode in fieldNodes)
                        {
                            string strFieldType = getXmlNodeStringAttribute(fieldNode, "Type", "");

                            FieldTypeDesigner fieldDesigner = FieldTypeDesigners.FieldFactory.createDesigner(strFieldType);
                            if (fieldDesigner != null)
                            {
                                // The designer creates a field object of its own type. The common
                                // properties are set first, then readFromXml reads the
                                // type-specific subnodes that saveToXml wrote, so both must agree
                                // on that node layout.
                                TableField field = fieldDesigner.createFieldData();
                                field.FieldName = getXmlNodeStringAttribute(fieldNode, "Name", "");
                                field.Label = getXmlNodeStringAttribute(fieldNode, "Label", "");
                                field.Required = getXmlNodeStringAttribute(fieldNode, "Required", "No") == "Yes";
                                field.ReadOnly = getXmlNodeStringAttribute(fieldNode, "ReadOnly", "No") == "Yes";
                                field.Disabled = getXmlNodeStringAttribute(fieldNode, "Disabled", "No") == "Yes";
                                field.ShowInForm = getXmlNodeStringAttribute(fieldNode, "ShowInForm", "No") == "Yes";
                                field.ShowInList = getXmlNodeStringAttribute(fieldNode, "ShowInList", "No") == "Yes";
                                field.UseInSearch = getXmlNodeStringAttribute(fieldNode, "UseInSearch", "No") == "Yes";
                                field.UseFilterControl = getXmlNodeStringAttribute(fieldNode, "UseFilterControl", "No") == "Yes";
                                field.DefaultValue = getXmlChildTextNode(fieldNode, "Default");
                                field.Description = getXmlChildTextNode(fieldNode, "Description");

                                fieldDesigner.readFromXml(fieldNode, field);

                                table.Fields.Add(field);
                            }
                        }
                    }
                }
            }
        }
        #endregion project reading

        #region private xml helper functions
        /// <summary>
        /// Forwards to JStudioBase.Helper.addTextNode; every text node written by this class goes
        /// through it.
        /// </summary>
        public static void addTextNode(XmlDocument xmlDocument, XmlNode xmlNode, string strName, string strText)
        {
            JStudioBase.Helper.addTextNode(xmlDocument, xmlNode, strName, strText);
        }

        /// <summary>
        /// Forwards to JStudioBase.Helper.addAttribute; every attribute written by this class goes
        /// through it.
        /// </summary>
        public static void addAttribute(XmlDocument xmlDocument, XmlNode xmlNode, string strAttrName, string strAttrValue)
        {
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, strAttrName, strAttrValue);
        }

        /// <summary>
        /// Forwards to JStudioBase.Helper.getXmlNodeStringAttribute, which receives strDef as the
        /// value to fall back on.
        /// </summary>
        public static string getXmlNodeStringAttribute(XmlNode xmlNode, string strAttrName, string strDef)
        {
            return JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, strAttrName, strDef);
        }

        /// <summary>
        /// Returns the trimmed value of the first child of the named child node. It returns "" when
        /// that node has no children or its first child has no value, as with an element. When no
        /// child matches a non-empty strNodeName, childNode stays null and the else branch reads
        /// xmlNode's own first child, exactly as for an empty name.
        /// </summary>
        private static string getXmlChildTextNode(XmlNode xmlNode, string strNodeName)
        {
            XmlNode childNode = null;
            if (strNodeName != "")
            {
                childNode = xmlNode.SelectSingleNode(strNodeName);
            }
            if (childNode != null)
            {
                // Only the first child node is read, and its value is trimmed, so "  admin.php "
                // gives "admin.php".
                if (childNode.ChildNodes.Count > 0)
                {
                    XmlNode textNode = childNode.ChildNodes[0];
                    if (textNode.Value == null)
                    {
                        return "";
                    }
                    return textNode.Value.Trim();
                }
            }
            else
            {
                // With an empty node name the node's own first child is read; a node with no
                // children reads as empty.
                XmlNode textNode = xmlNode.ChildNodes[0];
                if (textNode == null || textNode.Value == null)
                {
                    return "";
                }
                return textNode.Value.Trim();
            }
            return "";
        }
        #endregion private xml helper functions

        #region component extension data (When loading the project)
        /// <summary>
        /// Fills the project's admin and site file, folder, language and SQL lists, and its
        /// resource folder names, from the extension manifest at ProjectFolder\files\ExtensionXml.
        /// Each list entry is the trimmed text of one matching element, appended to whatever the
        /// list already holds; ReadXml calls this on a fresh project. A missing or malformed
        /// manifest makes Load throw, and this method does not catch it.
        /// </summary>
        public static void readExtensionData(Project project)
        {
            // Can't read without location and extension xml file
            if ((project.ExtensionXml == "") || (project.ExtensionXml == null))
            {
                return;
            }

            // With ProjectFolder "C:\work\comp" and ExtensionXml "mycomp.xml" on Windows, this
            // gives "C:\work\comp\files\mycomp.xml".
            string strFileName = project.ProjectFolder + System.IO.Path.DirectorySeparatorChar + "files" + System.IO.Path.DirectorySeparatorChar + project.ExtensionXml;

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(strFileName);

            // Admin files - files
            XmlNodeList fileNodes = xmlDocument.SelectNodes("extension/administration/files/filename");
            foreach (XmlNode fileNode in fileNodes)
            {
                // An empty node name makes getXmlChildTextNode read the filename element's own
                // text.
                project.AdminFiles.Add(getXmlChildTextNode(fileNode, ""));
            }
            // Admin files - folders
            fileNodes = xmlDocument.SelectNodes("extension/administration/files/folder");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.AdminFolders.Add(getXmlChildTextNode(fileNode, ""));
            }
            // Site files - files
            fileNodes = xmlDocument.SelectNodes("extension/files/filename");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SiteFiles.Add(getXmlChildTextNode(fileNode, ""));
            }
            // Site files - folders
            fileNodes = xmlDocument.SelectNodes("extension/files/folder");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SiteFolders.Add(getXmlChildTextNode(fileNode, ""));
            }
            // Ressource folders
            XmlNode resNode = xmlDocument.SelectSingleNode("extension/administration/files");
            // Each resource folder comes from the folder attribute of the matching files or
            // languages section, with "" as the default passed to the helper.
            project.AdminFolder = getXmlNodeStringAttribute(resNode, "folder", "");
            resNode = xmlDocument.SelectSingleNode("extension/files");
            project.SiteFolder = getXmlNodeStringAttribute(resNode, "folder", "");

            resNode = xmlDocument.SelectSingleNode("extension/administration/languages");
            project.AdminLanguageFolder = getXmlNodeStringAttribute(resNode, "folder", "");
            resNode = xmlDocument.SelectSingleNode("extension/languages");
            project.SiteLanguageFolder = getXmlNodeStringAttribute(resNode, "folder", "");

            // Admin language files
            fileNodes = xmlDocument.SelectNodes("extension/administration/languages/language");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.AdminLanguageFiles.Add(getXmlChildTextNode(fileNode, ""));
            }

            // Site language files
            fileNodes = xmlDocument.SelectNodes("extension/languages/language");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SiteLanguageFiles.Add(getXmlChildTextNode(fileNode, ""));
            }

            // Install sql files
            fileNodes = xmlDocument.SelectNodes("extension/install/sql/file");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SqlInstallFiles.Add(getXmlChildTextNode(fileNode, ""));
            }

            // Uninstall files
            fileNodes = xmlDocument.SelectNodes("extension/uninstall/sql/file");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SqlUninstallFiles.Add(getXmlChildTextNode(fileNode, ""));
            }

            // Update paths
            fileNodes = xmlDocument.SelectNodes("extension/update/schemas/schemapath");
            foreach (XmlNode fileNode in fileNodes)
            {
                project.SqlUpdatePaths.Add(getXmlChildTextNode(fileNode, ""));
            }
        }
        #endregion component extension data

        #region component extension data (When saving the project)
        /// <summary>
        /// Sets the text of the direct child of the extension root named strSetting, creating that
        /// element at the end of extension when it is absent. RemoveAll clears the element's
        /// existing children and attributes before the single new text node is added; for example,
        /// "version" with "1.2" leaves &lt;version&gt;1.2&lt;/version&gt;. Nothing happens when the
        /// document has no extension root.
        /// </summary>
        private static void updateProjectSetting(XmlDocument xmlDocument, string strSetting, string strValue)
        {
            // Check that an extension node section exists. Create one if it does not
            XmlNode extensionNode = xmlDocument.SelectSingleNode("extension");
            if (extensionNode != null)
            {
                XmlNode textNode = xmlDocument.SelectSingleNode("extension/" + strSetting);
                if (textNode == null)
                {
                    textNode = xmlDocument.CreateNode(XmlNodeType.Element, strSetting, "");
                    extensionNode.AppendChild(textNode);
                }
                if (textNode != null)
                {
                    XmlNode changeNode = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
                    changeNode.Value = strValue;
                    textNode.RemoveAll();
                    textNode.AppendChild(changeNode);
                }
            }
        }

        /// <summary>
        /// Adds a submenu entry for a view to the extension manifest unless an entry with the same
        /// view attribute exists (compared trimmed and case-insensitively). In that case it returns
        /// without saving. Example: project "My Comp!" and view "Items" give link
        /// "option=com_mycomp&amp;view=items", view "items", alt "My Comp!/Items" and text
        /// "COM_MYCOMP_ITEMS_TITLE".
        /// </summary>
        public static void addAdminViewMenu(Project project, string strViewName)
        {
            XmlDocument xmlDocument = new XmlDocument();

            string strFileName = project.ProjectFolder + System.IO.Path.DirectorySeparatorChar + "files" + System.IO.Path.DirectorySeparatorChar + project.ExtensionXml;

            xmlDocument.Load(strFileName);

            XmlNode administration = xmlDocument.SelectSingleNode("extension/administration");
            XmlNode submenu = xmlDocument.SelectSingleNode("extension/administration/submenu");
            // Creates the submenu element under extension/administration when the manifest has
            // none; new entries are appended to it.
            if (submenu == null)
            {
                submenu = xmlDocument.CreateNode(XmlNodeType.Element, "submenu", "");
                administration.AppendChild(submenu);
            }

            // Check if there is already an entry in the submenu with views
            XmlNodeList fileNodes = xmlDocument.SelectNodes("extension/administration/submenu/menu");
            foreach (XmlNode fileNode in fileNodes)
            {
                string strFileView = getXmlNodeStringAttribute(fileNode, "view", "");
                if (strFileView.Trim().ToLower() == strViewName.Trim().ToLower())
                {
                    // Found it
                    return;
                }
            }

            XmlNode menuNode = xmlDocument.CreateNode(XmlNodeType.Element, "menu", "");

            // The component part of the link and the language key come from the project name with
            // non-word runs removed and lower-cased, the same derivation ReadXml uses for the
            // extension file name.
            string strNameExtender = new System.Text.RegularExpressions.Regex("\\W+").Replace(project.ProjectName, "").ToLower();
            addAttribute(xmlDocument, menuNode, "link", string.Format("option=com_{0}&view={1}", strNameExtender, strViewName.ToLower()));
            addAttribute(xmlDocument, menuNode, "view", strViewName.ToLower());
            addAttribute(xmlDocument, menuNode, "alt", project.ProjectName + "/" + strViewName);
            XmlNode textNode = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            textNode.Value = string.Format("COM_{0}_{1}_TITLE", strNameExtender.ToUpper(), strViewName.ToUpper());
            menuNode.AppendChild(textNode);
            submenu.AppendChild(menuNode);

            xmlDocument.Save(strFileName);
        }

        /// <summary>
        /// Works like addAdminViewMenu, but the caller supplies the link and alt text. Duplicates
        /// are detected by link, compared trimmed and case-insensitively, and the link is stored
        /// exactly as passed. Example: project "My Comp!" and title "Edit Settings" give text
        /// "COM_MYCOMP_EDITSETTINGS_TITLE".
        /// </summary>
        public static void addAdminMenu(Project project, string strLink, string strAlternateText, string strTitle)
        {
            XmlDocument xmlDocument = new XmlDocument();

            string strFileName = project.ProjectFolder + System.IO.Path.DirectorySeparatorChar + "files" + System.IO.Path.DirectorySeparatorChar + project.ExtensionXml;

            xmlDocument.Load(strFileName);

            XmlNode administration = xmlDocument.SelectSingleNode("extension/administration");
            XmlNode submenu = xmlDocument.SelectSingleNode("extension/administration/submenu");
            if (submenu == null)
            {
                submenu = xmlDocument.CreateNode(XmlNodeType.Element, "submenu", "");
                administration.AppendChild(submenu);
            }

            // Check if there is already an entry in the submenu with views
            XmlNodeList fileNodes = xmlDocument.SelectNodes("extension/administration/submenu/menu");
            foreach (XmlNode fileNode in fileNodes)
            {
                string strMenuLink = getXmlNodeStringAttribute(fileNode, "link", "");
                if (strMenuLink.Trim().ToLower() == strLink.Trim().ToLower())
                {
                    // Found it
                    return;
                }
            }

            XmlNode menuNode = xmlDocument.CreateNode(XmlNodeType.Element, "menu", "");

            string strNameExtender = new System.Text.RegularExpressions.Regex("\\W+").Replace(project.ProjectName, "").ToLower();
            string strTitleExtender = new System.Text.RegularExpressions.Regex("\\W+").Replace(strTitle, "").ToUpper();
            addAttribute(xmlDocument, menuNode, "link", strLink);
            addAttribute(xmlDocument, menuNode, "alt", strAlternateText);
            XmlNode textNode = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            textNode.Value = string.Format("COM_{0}_{1}_TITLE", strNameExtender.ToUpper(), strTitleExtender);
            menuNode.AppendChild(textNode);
            submenu.AppendChild(menuNode);

            xmlDocument.Save(strFileName);
        }

        /// <summary>
        /// Writes the project's file lists and descriptive settings back into the extension
        /// manifest. Each files section is removed and rebuilt, keeping its folder attribute and
        /// listing files before folders, with the platform separator turned into '/'; for example,
        /// "views\items" becomes "views/items" on Windows. The rebuilt sections are appended at the
        /// end of their parent, so their position in the manifest changes, and other children of
        /// the old sections are not carried over.
        /// </summary>
        public static void updateProjet(Project project)
        {
            XmlDocument xmlDocument = new XmlDocument();

            string strFileName = project.ProjectFolder + System.IO.Path.DirectorySeparatorChar + "files" + System.IO.Path.DirectorySeparatorChar + project.ExtensionXml;
            xmlDocument.Load(strFileName);

            // Create an administration files section. Delete any existing one
            XmlNode root = xmlDocument.SelectSingleNode("extension/administration");
            XmlNode filesNode = xmlDocument.SelectSingleNode("extension/administration/files");
            // The folder attribute is read before the old node is removed so it can be copied onto
            // the replacement.
            string strFolder = getXmlNodeStringAttribute(filesNode, "folder", "");
            root.RemoveChild(filesNode);
            filesNode = xmlDocument.CreateNode(XmlNodeType.Element, "files", "");
            root.AppendChild(filesNode);
            addAttribute(xmlDocument, filesNode, "folder", strFolder);
            foreach (string strAdminFile in project.AdminFiles)
            {
                addTextNode(xmlDocument, filesNode, "filename", strAdminFile.Replace(System.IO.Path.DirectorySeparatorChar, '/'));
            }
            foreach (string strAdminFolder in project.AdminFolders)
            {
                addTextNode(xmlDocument, filesNode, "folder", strAdminFolder.Replace(System.IO.Path.DirectorySeparatorChar, '/'));
            }

            // Create a regular files section. Delete any existing one
            root = xmlDocument.SelectSingleNode("extension/files");
            filesNode = xmlDocument.SelectSingleNode("extension");
            strFolder = getXmlNodeStringAttribute(root, "folder", "");
            filesNode.RemoveChild(root);
            root = xmlDocument.CreateNode(XmlNodeType.Element, "files", "");
            addAttribute(xmlDocument, root, "folder", strFolder);
            filesNode.AppendChild(root);
            foreach (string strAdminFile in project.SiteFiles)
            {
                addTextNode(xmlDocument, root, "filename", strAdminFile.Replace(System.IO.Path.DirectorySeparatorChar, '/'));
            }
            foreach (string strAdminFolder in project.SiteFolders)
            {
                addTextNode(xmlDocument, root, "folder", strAdminFolder.Replace(System.IO.Path.DirectorySeparatorChar, '/'));
            }

            // These settings become direct children of extension via updateProjectSetting,
            // replacing any existing values.
            updateProjectSetting(xmlDocument, "copyright", project.Copyright);
            updateProjectSetting(xmlDocument, "description", project.Description);
            updateProjectSetting(xmlDocument, "author", project.AuthorName);
            updateProjectSetting(xmlDocument, "authorEmail", project.AuthorEmail);
            updateProjectSetting(xmlDocument, "authorUrl", project.AuthorWebSite);
            updateProjectSetting(xmlDocument, "version", project.Version);
            updateProjectSetting(xmlDocument, "license", project.License);
        
            xmlDocument.Save(strFileName);
        }
        #endregion component extension data

        #region recent projects
        /// <summary>
        /// Records strFileName as the most recent project in settings.xml under the user's
        /// application data path. A settings file that fails to load is handled like a missing one,
        /// and a settings/latest structure is created when the document lacks one. Any other
        /// failure is shown in an error message box.
        /// </summary>
        public static void saveProjectHistory(string strFileName)
        {
            string strSettings = System.Windows.Forms.Application.UserAppDataPath + System.IO.Path.DirectorySeparatorChar + "settings.xml";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xFilesNode = null;
                if (System.IO.File.Exists(strSettings))
                {
                    // i.e. used it before. Load the file
                    try
                    {
                        xmlDoc.Load(strSettings);
                        xFilesNode = xmlDoc.SelectSingleNode("settings/latest");
                    }
                    catch (Exception)
                    {
                        // Ignore
                    }
                }

                if (xFilesNode == null)
                {
                    // Create a latest file node
                    XmlNode xSettingsNode = xmlDoc.SelectSingleNode("settings");
                    if (xSettingsNode == null)
                    {
                        xSettingsNode = xmlDoc.CreateNode(XmlNodeType.Element, "settings", "");
                        xmlDoc.AppendChild(xSettingsNode);
                    }
                    XmlNode xLatestNode = xmlDoc.CreateNode(XmlNodeType.Element, "latest", "");
                    xSettingsNode.AppendChild(xLatestNode);
                    xFilesNode = xLatestNode;
                }

                // Step 1. Remove any file with the current file name
                XmlNodeList xFileNodes = xmlDoc.SelectNodes("settings/latest/file");
                // Only the first entry whose file attribute equals strFileName exactly
                // (case-sensitive) is removed. Reopening a project therefore moves it to the end
                // with a new time instead of adding a second entry.
                if (xFileNodes != null)
                {
                    XmlNode xFileNodeToDelete = null;
                    foreach (XmlNode xFileNode in xFileNodes)
                    {
                        string strFile = getXmlNodeStringAttribute(xFileNode, "file", "");
                        if (strFile == strFileName)
                        {
                            xFileNodeToDelete = xFileNode;
                            break;
                        }
                    }
                    if (xFileNodeToDelete != null)
                    {
                        // a file node to remove
                        XmlNode xFilesParentNode = xmlDoc.SelectSingleNode("settings/latest");
                        if (xFilesParentNode != null)
                        {
                            xFilesParentNode.RemoveChild(xFileNodeToDelete);
                        }
                    }
                }

                // Step 2. Add a new node
                XmlNode xNewFileNode = xmlDoc.CreateNode(XmlNodeType.Element, "file", "");
                addAttribute(xmlDoc, xNewFileNode, "file", strFileName);
                // The time is DateTime.Now in ticks, the value deleteOldestHistoryEntries sorts
                // on.
                addAttribute(xmlDoc, xNewFileNode, "time", System.DateTime.Now.Ticks.ToString());
                xFilesNode.AppendChild(xNewFileNode);

                // Step 3. Write to the file
                xmlDoc.Save(strSettings);

                // Step 4. Remove any too old files
                deleteOldestHistoryEntries();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete any history items that are too old.
        /// Keep 10 items at most
        /// </summary>
        private static void deleteOldestHistoryEntries()
        {
            // Reloads the settings file just saved and rewrites its entries newest first, so
            // getRecentProjects later sees them in descending time order. Any error is ignored,
            // and because Save comes last, the file is then left as it was.
            string strSettings = Application.UserAppDataPath + System.IO.Path.DirectorySeparatorChar + "settings.xml";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (System.IO.File.Exists(strSettings))
                {
                    xmlDoc.Load(strSettings);
                    XmlNodeList xFileNodes = xmlDoc.SelectNodes("settings/latest/file");
                    if (xFileNodes != null)
                    {
                        // Sort all the files
                        List<HistoryEntry> files = new List<HistoryEntry>();
                        foreach (XmlNode xFileNode in xFileNodes)
                        {
                            string strFile = getXmlNodeStringAttribute(xFileNode, "file", "");
                            string strTime = getXmlNodeStringAttribute(xFileNode, "time", "0");
                            long lngTime = 0;
                            // A missing or non-numeric time leaves lngTime at 0, placing the entry
                            // last.
                            long.TryParse(strTime, out lngTime);

                            int iInsertAt = -1;
                            HistoryEntry entry = new HistoryEntry();
                            entry.lngTime = lngTime;
                            entry.strFile = strFile;
                            // Insertion sort by descending time: each entry goes before the first
                            // one with a strictly smaller time, so equal times keep document
                            // order. Example: times 5, 9, 7 build [5], then [9, 5], then [9, 7,
                            // 5].
                            for (int i = 0; i < files.Count; i++)
                            {
                                HistoryEntry otherEntry = files[i];
                                if (lngTime > otherEntry.lngTime)
                                {
                                    // We should insert before this one
                                    iInsertAt = i;
                                    break;
                                }
                            }

                            // Insert last in list?
                            if (iInsertAt < 0)
                            {
                                files.Add(entry);
                            }
                            else
                            {
                                files.Insert(iInsertAt, entry);
                            }
                        }

                        // Remove all files
                        XmlNode xLatestNode = xmlDoc.SelectSingleNode("settings/latest");
                        // RemoveAll also clears any attributes on latest before the kept entries
                        // are appended back.
                        xLatestNode.RemoveAll();

                        // Save the first files to the list
                        for (int i = 0; i < files.Count && i < 10; i++)
                        {
                            XmlNode xFileNode = xmlDoc.CreateNode(XmlNodeType.Element, "file", "");
                            addAttribute(xmlDoc, xFileNode, "file", files[i].strFile);
                            addAttribute(xmlDoc, xFileNode, "time", files[i].lngTime.ToString());
                            xLatestNode.AppendChild(xFileNode);
                        }

                        // Save to file
                        xmlDoc.Save(strSettings);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the history entries in document order, which after trimming is newest first. It
        /// returns null when settings.xml does not exist or cannot be read, and an empty list when
        /// the file holds no entries.
        /// </summary>
        public static List<HistoryEntry> getRecentProjects()
        {
            string strSettings = Application.UserAppDataPath + System.IO.Path.DirectorySeparatorChar + "settings.xml";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (System.IO.File.Exists(strSettings))
                {
                    xmlDoc.Load(strSettings);
                    XmlNodeList xFileNodes = xmlDoc.SelectNodes("settings/latest/file");
                    if (xFileNodes != null)
                    {
                        List<HistoryEntry> files = new List<HistoryEntry>();
                        foreach (XmlNode xFileNode in xFileNodes)
                        {
                            string strFile = getXmlNodeStringAttribute(xFileNode, "file", "");
                            string strTime = getXmlNodeStringAttribute(xFileNode, "time", "0");
                            long lngTime = 0;
                            long.TryParse(strTime, out lngTime);

                            HistoryEntry entry = new HistoryEntry();
                            entry.strFile = strFile;
                            entry.lngTime = lngTime;
                            files.Add(entry);
                        }
                        return files;
                    }
                }
            }
            catch(Exception)
            {
            }
            return null;
        }
        #endregion recent projects
    }

    /// <summary>
    /// One recent-projects record: strFile is the project file path as stored, and lngTime is its
    /// DateTime ticks, or 0 when the stored time is missing or not a number.
    /// </summary>
    public class HistoryEntry
    {
        public string strFile;
        public long lngTime;
    }
}
