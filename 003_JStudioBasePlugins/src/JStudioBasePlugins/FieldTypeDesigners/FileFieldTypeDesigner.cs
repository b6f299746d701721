/*
 * Designs file-upload fields. Activation turns off filtering and search and shows the grbFile
 * panel. readFieldData validates the directory, allowed types and thumbnail settings and copies
 * them into a FileTableField, and showFieldData copies them back. saveToXml stores the scalar
 * settings as attributes and the allowed types as type elements under an AllowedTypes child, which
 * readFromXml reads back. A missing control makes the read and show methods return early instead
 * of failing.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using baseplugins;

using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    public class FileFieldTypeDesigner : BuiltInFieldTypeDesigner, PluginFieldTypeDesigner
    {
        public FileFieldTypeDesigner()
        { }

        public override TableField createFieldData()
        {
            FileTableField field = new FileTableField();
            field.Designer = this;
            return field;
        }

        public override string getFieldDataTypeName()
        {
            return "FileTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_FILE;
        }

        public override void activateDesigner()
        {
            // Disable filter and use in search checkboxes
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = false;
            }
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                chkUseInSearch.Checked = false;
                chkUseInSearch.Enabled = false;
            }

            // We need to show the additional panel for entering the directory
            Control grbFile = FindControl("grbFile");
            if (grbFile != null)
                grbFile.Visible = true;
        }

        public override void deactivateDesigner()
        {
            // We need to hide the additional panel for entering the directory
            Control grbFile = FindControl("grbFile");
            if (grbFile != null)
                grbFile.Visible = false;
        }

        public override void readFieldData(TableField field)
        {
            FileTableField fileField = (FileTableField)field;

            TextBox txtDirectory = (TextBox)FindControl("txtDirectory");
            // Each missing control ends the method silently; anything assigned before that point
            // keeps its new value.
            if (txtDirectory == null)
                return;
            // The directory is checked before anything is assigned, so an empty or all-blank entry
            // throws and leaves the field untouched.
            if (txtDirectory.Text.Trim() == "")
                throw new Exception(ResourceStrings.TYPE_A_DIRECTORY_TO_SAVE_FILES);

            TextBox txtAllowedTypes = (TextBox)FindControl("txtAllowedFileTypes");
            if (txtAllowedTypes == null)
                return;
            // Entries are split on commas, trimmed and blanks dropped, so "image/png, ,
            // image/jpeg" yields two types.
            string[] strTypes = txtAllowedTypes.Text.Split(',');

            fileField.Directory = txtDirectory.Text.Trim();

            // The directory is already assigned and the list cleared before the empty check. That
            // exception therefore leaves the field with the new directory and no allowed types.
            fileField.AllowedTypes.Clear();
            foreach (string strTemp in strTypes)
                if (strTemp.Trim() != "")
                    fileField.AllowedTypes.Add(strTemp.Trim());
            if (fileField.AllowedTypes.Count == 0)
                throw new Exception(ResourceStrings.MUST_ADD_SOME_MIME_TYPE);

            CheckBox chkImage = (CheckBox)FindControl("chkImage");
            if (chkImage == null)
                return;
            NumericUpDown nudWidth = (NumericUpDown)FindControl("nudWidth");
            if (nudWidth == null)
                return;
            NumericUpDown nudHeight = (NumericUpDown)FindControl("nudHeight");
            if (nudHeight == null)
                return;
            // Image and thumbnail size are set only when all three controls were found.
            fileField.Image = chkImage.Checked;
            // NumericUpDown.Value is a decimal, so the cast to int drops any fraction.
            fileField.ThumbnailWidth = (int)nudWidth.Value;
            fileField.ThumbnailHeight = (int)nudHeight.Value;
        }

        public override void showFieldData(TableField field)
        {
            FileTableField fileField = (FileTableField)field;

            TextBox txtDirectory = (TextBox)FindControl("txtDirectory");
            if (txtDirectory == null)
                return;

            TextBox txtAllowedTypes = (TextBox)FindControl("txtAllowedFileTypes");
            if (txtAllowedTypes == null)
                return;

            CheckBox chkImage = (CheckBox)FindControl("chkImage");
            if (chkImage == null)
                return;

            NumericUpDown nudWidth = (NumericUpDown)FindControl("nudWidth");
            if (nudWidth == null)
                return;

            NumericUpDown nudHeight = (NumericUpDown)FindControl("nudHeight");
            if (nudHeight == null)
                return;

            // Reached only when all five controls exist; otherwise the form is left as it was.
            txtDirectory.Text = fileField.Directory;
            txtAllowedTypes.Text = "";
            // Joins the types with ", ", which readFieldData's split and trim turn back into the
            // same list.
            foreach (string strTemp in fileField.AllowedTypes)
            {
                if (txtAllowedTypes.Text != "")
                    txtAllowedTypes.Text += ", ";
                txtAllowedTypes.Text += strTemp;
            }
            chkImage.Checked = fileField.Image;
            // Setting Value outside the control's Minimum or Maximum throws, so stored thumbnail
            // sizes must fit the control's range.
            nudWidth.Value = fileField.ThumbnailWidth;
            nudHeight.Value = fileField.ThumbnailHeight;
        }

        public override bool canHandleThisType(TableField field)
        {
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.FileTableField";
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
        {
            FileTableField fileField = (FileTableField)field;
            Helper.addAttribute(xmlDocument, xmlNode, "Directory", fileField.Directory);
            // Written as "Yes" or "No"; readFromXml treats any value other than "Yes" as false.
            Helper.addAttribute(xmlDocument, xmlNode, "Image", fileField.Image? "Yes": "No");
            Helper.addAttribute(xmlDocument, xmlNode, "tnwidth", fileField.ThumbnailWidth.ToString());
            Helper.addAttribute(xmlDocument, xmlNode, "tnheight", fileField.ThumbnailHeight.ToString());

            // The allowed types go into a child element, one type element per entry, since a list
            // does not fit in a single attribute.
            XmlNode allowedNode = xmlDocument.CreateNode(XmlNodeType.Element, "AllowedTypes", "");
            xmlNode.AppendChild(allowedNode);

            foreach (string strTemp in fileField.AllowedTypes)
                Helper.addTextNode(xmlDocument, allowedNode, "type", strTemp);
        }

        public override void readFromXml(XmlNode xmlNode, TableField field)
        {
            FileTableField fileField = (FileTableField)field;

            fileField.Directory = Helper.getXmlNodeStringAttribute(xmlNode, "Directory", "");
            fileField.Image = Helper.getXmlNodeStringAttribute(xmlNode, "Image", "No") == "Yes";
            try
            {
                // Missing attributes default to 128. A value that fails to parse is swallowed, and
                // a bad width also stops the height from being read, leaving both at their
                // previous values.
                fileField.ThumbnailWidth = Int32.Parse(Helper.getXmlNodeStringAttribute(xmlNode, "tnwidth", "128"));
                fileField.ThumbnailHeight = Int32.Parse(Helper.getXmlNodeStringAttribute(xmlNode, "tnheight", "128"));
            }
            catch (Exception) { }

            // Types are appended to the existing list rather than replacing it. A type element
            // with no child node is skipped, and only its first child's value is used.
            XmlNodeList nodeTypes = xmlNode.SelectNodes("AllowedTypes/type");
            foreach (XmlNode node in nodeTypes)
            {
                if (node.ChildNodes.Count > 0)
                {
                    XmlNode textnode = node.ChildNodes[0];
                    fileField.AllowedTypes.Add(textnode.Value);
                }
            }
        }
    }
}
