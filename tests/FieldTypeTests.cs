/*
 * Checks each field type a table can hold through three outputs: the column it adds to the CREATE
 * TABLE script, the field it writes into form XML, and the project file. That file must reopen
 * with the same type and settle to identical text after one resave. Two smaller tests check that
 * SQL defaults are written the same under any culture with their quotes escaped, and where fields
 * sit in list and edit layouts. NewField is shared with the other test classes, so every field
 * they build starts with the same label, an empty description and default, and is shown in both
 * form and list.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using JStudio.FieldTypeDesigners;
using JStudio.FieldTypes;
using JStudioBase;
using JStudioBase.FieldTypes;
using Xunit;

namespace JStudio.Tests
{
    public class FieldTypeTests
    {
        /// <summary>
        /// The designer is looked up by type name, so strType must be a name some designer offers;
        /// for a name none offers, such as TableField, createDesigner returns null and this line
        /// throws a NullReferenceException.
        /// </summary>
        internal static TableField NewField(string strType, string strName)
        {
            TableField field = FieldFactory.createDesigner(strType).createFieldData();
            field.FieldName = strName;
            field.Label = strName + " label";
            field.Description = "";
            field.DefaultValue = "";
            field.ShowInForm = field.ShowInList = true;
            return field;
        }

        // Each type: the column it adds to CREATE TABLE (null: none) and its form field type.
        [Theory]
        [InlineData("IdentifierTableField", "`f` INT(11) UNSIGNED NOT NULL AUTO_INCREMENT", "text")]
        [InlineData("NumberTableField", "`f` INT(11)", "text")]
        [InlineData("CurrencyTableField", "`f` DECIMAL(15, 2)", "text")]
        [InlineData("BooleanTableField", "`f` TINYINT(1) NOT NULL DEFAULT 0", "radio")]
        [InlineData("DateTableField", "`f` DATE", "calendar")]
        [InlineData("DateTimeTableField", "`f` DATETIME", "calendar")]
        [InlineData("YearTableField", "`f` YEAR", "text")]
        [InlineData("LongTextTableField", "`f` TEXT", "editor")]
        [InlineData("ColorTableField", "`f` VARCHAR(7)", "color")]
        [InlineData("MediaTableField", "`f` VARCHAR(255)", "media")]
        [InlineData("CategoryTableField", "`f` INT(11)", "categorylist")]
        [InlineData("StateTableField", "`f` TINYINT(1)", "list")]
        [InlineData("OrderingTableField", "`f` INT(11)  NOT NULL DEFAULT 0", null)]
        [InlineData("OptionListTableField", "`f` INT(11)", "list")]
        [InlineData("MultipleOptionListTableField", "`f` INT", "moptionlist")]
        [InlineData("DBListTableField", "`f` INT(11) UNSIGNED", "sqld")]
        [InlineData("FileTableField", "`f` VARCHAR( 1024 )", "fileupload")]
        [InlineData("MultipleOptionDBListTableField", null, "moptiondb")]
        [InlineData("CollectionTableField", null, null)]
        public void ColumnFormFieldAndProjectFileRoundTrip(string strType, string strColumn, string strFormType)
        {
            Project p = GeneratorTests.NewComponent(JoomlaVersion.Joomla30);
            ComponentTable table = new ComponentTable { TableName = "Items", PhysicalName = "#__mycomp_items", FormController = "Item", ListController = "Items" };
            p.Tables.Add(table);
            // Every data row names its field f, so each expected column starts with `f` and the
            // form node is found by name='f'.
            TableField field = NewField(strType, "f");
            // Read-only and disabled fields keep well-formed form XML.
            field.ReadOnly = field.Disabled = true;
            // LongText gets the HTML editor and 60 columns so the saved file can be checked for
            // those attributes instead of a Type attribute.
            if (field is LongTextTableField)
            {
                ((LongTextTableField) field).UseHTMLEditor = true;
                ((LongTextTableField) field).Columns = 60;
            }
            // The query holds double quotes, yet the form XML for the field must still parse and
            // the project file must still reopen with it.
            if (field is JStudioBasePlugins.FieldTypes.DBListTableField)
                ((JStudioBasePlugins.FieldTypes.DBListTableField) field).Query = "SELECT id, name FROM #__mycomp_items WHERE name <> \"\"";
            table.Fields.Add(field);

            string sql = table.generateCreateSqlScript(false, p);
            // Contains is an exact substring check, so spacing in the expected text, such as the
            // two spaces in the OrderingTableField row, must match the output; a null column means
            // the type adds no column at all.
            if (strColumn != null)
                Assert.Contains(strColumn, sql);
            else
                Assert.DoesNotContain("`f`", sql);

            XmlDocument form = new XmlDocument();
            // Wrapping the fragment gives LoadXml a single root; a type that writes no field named
            // f leaves node null, which matches a null form type in the data.
            form.LoadXml("<form>" + field.getXmlFormField(table) + "</form>");
            XmlNode node = form.SelectSingleNode("form/field[@name='f']");
            Assert.Equal(strFormType, node == null ? null : node.Attributes["type"].Value);

            // Saved and reopened, the field keeps its type and its data: saving it again and
            // reopening gives the same file.
            string jpr = Path.Combine(p.ProjectFolder, "MyComp.jpr");
            XmlWriter.SaveProjectToXml(p, jpr);
            Project read = XmlWriter.ReadXml(jpr, false);
            Assert.Equal(field.GetType(), read.Tables[0].Fields[0].GetType());
            // The first save comes from the project built in memory; stability is only expected
            // from the reread onward, so the comparison is between the second and third saves.
            XmlWriter.SaveProjectToXml(read, jpr);
            string saved = File.ReadAllText(jpr);
            XmlWriter.SaveProjectToXml(XmlWriter.ReadXml(jpr, false), jpr);
            Assert.Equal(saved, File.ReadAllText(jpr));
            Assert.Contains(field is LongTextTableField ? "Columns=\"60\" Rows=\"0\" HTML=\"Yes\"" : "Type=\"" + strType + "\"", saved);
        }

        [Fact]
        public void DefaultsAreCultureIndependentAndQuoted()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Spanish formatting uses a comma as the decimal separator, so a default formatted
            // with the current culture would come out as 1,5 instead of 1.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                NumberTableField number = (NumberTableField) NewField("NumberTableField", "n");
                number.Type = NumberTableField.eNumberType.Decimal;
                number.DefaultValue = "1.5";
                Assert.Contains("DEFAULT 1.5", number.generateFieldSQL());
                TableField currency = NewField("CurrencyTableField", "c");
                currency.DefaultValue = "2.25";
                Assert.Contains("DEFAULT 2.25", currency.generateFieldSQL());
            }
            finally
            {
                // Restored in finally so a failed assertion can't leave es-ES on the thread for
                // later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // The two text types escape a quote differently: Color doubles it to 'it''s', File
            // puts a backslash before it, giving 'it\'s'.
            TableField color = NewField("ColorTableField", "c");
            color.DefaultValue = "it's";
            Assert.Contains("DEFAULT 'it''s'", color.generateFieldSQL());
            TableField file = NewField("FileTableField", "f");
            file.DefaultValue = "it's";
            Assert.Contains("DEFAULT 'it\\'s'", file.generateFieldSQL());
            TableField boolean = NewField("BooleanTableField", "b");
            // The text Yes is written as the number 1.
            boolean.DefaultValue = "Yes";
            Assert.Contains("DEFAULT 1", boolean.generateFieldSQL());
        }

        [Fact]
        public void ListPositionsKeepEveryListedFieldAndEditorGoesToTheBottom()
        {
            ComponentTable table = new ComponentTable();
            Assert.Equal(TableField.eListPosition.Center, new TableField().getListPosition(table));
            Assert.Equal(TableField.eListPosition.Right, NewField("IdentifierTableField", "id").getListPosition(table));
            LongTextTableField text = (LongTextTableField) NewField("LongTextTableField", "t");
            Assert.Equal(TableField.eEditPosition.Left, text.getFieldPosition(table));
            // Turning on the HTML editor moves the long text from the left of the edit form to the
            // bottom.
            text.UseHTMLEditor = true;
            Assert.Equal(TableField.eEditPosition.Bottom, text.getFieldPosition(table));
        }
    }
}
