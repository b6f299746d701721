/*
 * Keeps the form XML of all field types in one place. The short build overload takes the field's
 * own default and read-only flag. The long overload takes them from the caller: the identifier
 * passes "0" and read-only, and the boolean passes its parsed default and radio options. sqlString
 * quotes string defaults for the column SQL.
 */
using System.Text;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Writes the form XML element of a field, with the label and description keys that the
    /// generator defines for it (COM_&lt;NAME&gt;_FORM_&lt;LISTCONTROLLER&gt;_&lt;LABEL&gt;[_DESC]).
    /// </summary>
    static class FormFieldXml
    {
        public static string build(TableField field, ComponentTable table, string strType, string strClass, string strExtra)
        {
            return build(field, table, strType, strClass, strExtra, field.DefaultValue, field.ReadOnly, "");
        }

        public static string build(TableField field, ComponentTable table, string strType, string strClass, string strExtra, string strDefault, bool blnReadOnly, string strOptions)
        {
            Project prj = Project.Current();
            // Every part of the key is upper-cased, so fields whose labels differ only in case get
            // the same key.
            string strKey = string.Format("COM_{0}_FORM_{1}_{2}", prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(field.Label).ToUpper());

            StringBuilder sbText = new StringBuilder();
            // Read-only shows up twice: as a " readonly" class suffix here and as a readonly
            // attribute below.
            sbText.AppendFormat("\t\t<field name=\"{0}\" type=\"{1}\" label=\"{2}\"\n\t\t\tdescription=\"{2}_DESC\"\n\t\t\tclass=\"{3}{4}\" required=\"{5}\"{6}\n",
                field.FieldName, strType, strKey, strClass, blnReadOnly ? " readonly" : "", field.Required ? "true" : "false", strExtra);
            sbText.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape(strDefault ?? ""));
            if (blnReadOnly)
                sbText.Append("\t\t\treadonly=\"true\"\n");
            if (field.Disabled)
                sbText.Append("\t\t\tdisabled=\"1\"\n");
            // With no options the element closes itself; otherwise the option lines sit between
            // the opening and closing tags.
            if (strOptions == "")
                sbText.Append("\t\t\t/>\n");
            else
                sbText.AppendFormat("\t\t\t>\n{0}\t\t</field>\n", strOptions);
            return sbText.ToString();
        }

        /// <summary>The default as an SQL string literal.</summary>
        public static string sqlString(string strValue)
        {
            // Example: O'Brien\ becomes 'O''Brien\\', and a null value becomes ''.
            return "'" + (strValue ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'";
        }
    }
}
