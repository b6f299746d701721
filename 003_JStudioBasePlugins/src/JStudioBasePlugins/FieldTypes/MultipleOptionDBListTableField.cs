/*
 * Generates a many-to-many field whose choices live in a separate link table named "<source
 * physical name>_<field>" instead of a column in the source table. generateFieldExtraOutOfTableSql
 * creates that table, with a composite primary key of the source-row column and the field column.
 * When both tables use InnoDB, it also adds foreign keys, and deleting a source row cascades to
 * its links. getXmlFormField, getAfterSaveCode and getUninstallScript rebuild the same link table
 * and column names, so all four must stay in step. The list, select and search pieces all return
 * empty strings, so the field does not appear in generated list queries.
 */
using System;
using System.Text;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudioBasePlugins.FieldTypes
{
    public class MultipleOptionDBListTableField : TableField
    {
        protected String strTable;
        protected String strKeyField;
        protected String strDisplayField;
        protected String strQuery;

        public String Table
        {
            get => strTable;
            set => strTable = value;
        }
        public String KeyField
        {
            get => strKeyField;
            set => strKeyField = value;
        }
        public String DisplayField
        {
            get => strDisplayField;
            set => strDisplayField = value;
        }

        public String Query
        {
            get => strQuery;
            set => strQuery = value;
        }


        /// <summary>
        /// No column is added to the source table; the values live only in the link table.
        /// </summary>
        public override String generateFieldSQL()
        {
            return "";
        }

        public override String generateFieldExtraInTableSql()
        {
            return "";
        }

        public override String generateFieldExtraOutOfTableSql(String strSourceTable)
        {
            Project project = Project.Current();
            ComponentTable tableSource = project.getTableByName(strSourceTable);
            ComponentTable tableTarget = project.getTableByName(strTable);
            StringBuilder linkTable = new StringBuilder();

            // Example: physical name "#__items" and field "tags" give the link table
            // "#__items_tags".
            linkTable.AppendFormat(
                "{0}_{1}",
                tableSource.PhysicalName,
                strFieldName
            );
            String strEngine;
            // The link table is InnoDB only when both tables are InnoDB; otherwise it is myISAM
            // and gets no constraints.
            if (
                tableSource != null &&
                tableTarget != null &&
                tableSource.Engine == ComponentTable.eStorageEngine.InnoDB &&
                tableTarget.Engine == ComponentTable.eStorageEngine.InnoDB
            )
            {
                strEngine = "InnoDB";
            }
            else
            {
                strEngine = "myISAM";
            }

            // Names the source-row column after the source TableName, lowercased and passed
            // through Helper.clearSpaces; e.g. TableName "Items" gives column `items`.
            String strSourceTableSafe = Helper.clearSpaces(tableSource.TableName.ToLower());

            StringBuilder result = new StringBuilder();
            result.AppendFormat(
                "\nCREATE TABLE IF NOT EXISTS `{0}` (\n",
                linkTable.ToString()
            );

            result.AppendFormat(
                "`{0}` INT( 11 ) UNSIGNED NOT NULL,\n",
                strSourceTableSafe
            );
            result.AppendFormat(
                "`{0}` INT( 11 ) UNSIGNED NOT NULL,\n",
                strFieldName
            );
            result.AppendFormat(
                "PRIMARY KEY (`{0}`, `{1}`)\n",
                strSourceTableSafe,
                strFieldName
            );
            result.AppendFormat(
                ") Engine={0} DEFAULT COLLATE=utf8_general_ci;\n\n",
                strEngine
            );

            // Uses the same test as the engine choice, because foreign keys are only added to
            // InnoDB tables.
            if (
                tableSource != null &&
                tableTarget != null &&
                tableSource.Engine == ComponentTable.eStorageEngine.InnoDB &&
                tableTarget.Engine == ComponentTable.eStorageEngine.InnoDB
            )
            {

                // Example constraint: "#__items_tags_items" references `id` in "#__items", so that
                // table must have an `id` column.
                result.AppendFormat(
                    "ALTER TABLE `{0}` ADD CONSTRAINT `{0}_{1}` FOREIGN KEY (`{1}`) ",
                    linkTable.ToString(),
                    strSourceTableSafe
                );
                result.AppendFormat(
                    "REFERENCES `{0}` (`id`) ON DELETE CASCADE;\n\n",
                    tableSource.PhysicalName
                );
                // Example constraint: "#__items_tags_tags" references the chosen key column of the
                // target table.
                result.AppendFormat(
                    "ALTER TABLE `{0}` ADD CONSTRAINT `{0}_{1}` FOREIGN KEY (`{1}`) ",
                    linkTable.ToString(),
                    strFieldName
                );
                result.AppendFormat(
                    "REFERENCES `{0}` (`{1}`);\n\n",
                    strTable,
                    strKeyField
                );
            }
            return result.ToString();
        }

        public override String getSelectFieldStatement(String strSourceTable)
        {
            return "";
        }

        public override String getSelectStatement(String strSourceTable)
        {
            return "";
        }

        public override String getSearchFieldStatement(String strSourceTable)
        {
            return "";
        }

        public override String getFromStatement(String strSourceTable)
        {
            return "";
        }

        public override String getListColumnCellData(ComponentTable table)
        {
            return "";
        }

        public override String getXmlFormField(ComponentTable table)
        {
            Project project = Project.Current();

            String strLangKey = String.Format(
                "COM_{0}_FORM_{1}_{2}",
                project.getComName().ToUpper(),
                table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper()
            );

            String strLangDescKey = String.Format(
                "COM_{0}_FORM_{1}_{2}_DESC",
                project.getComName().ToUpper(),
                table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper()
            );

            StringBuilder linkTable = new StringBuilder();
            linkTable.AppendFormat(
                    "{0}_{1}",
                    table.PhysicalName,
                    strFieldName
                );
            String strSourceTableSafe = Helper.clearSpaces(table.TableName.ToLower());

            StringBuilder result = new StringBuilder();
            // The moptiondb form field gets the target table and columns plus the link table and
            // its two column names through rel_table, parent_key and foreign_key.
            result.AppendFormat(
                "\t\t<field name=\"{0}\" type=\"moptiondb\" label=\"{1}\"\n" +
                "\t\t\tdescription=\"{2}\"\n",
                strFieldName,
                strLangKey,
                strLangDescKey
            );

            result.AppendFormat(
                "\t\t\ttable=\"{0}\"\n",
                strTable
            );
            result.AppendFormat(
                "\t\t\tkey_field=\"{0}\" display_field=\"{1}\" rel_table=\"{2}\"\n",
                strKeyField,
                strDisplayField,
                linkTable.ToString()
            );
            result.AppendFormat(
                "\t\t\tparent_key=\"{0}\" foreign_key=\"{1}\"\n",
                strSourceTableSafe,
                strFieldName
            );
            if (blnReadOnly)
            {
                result.Append(
                    "\t\t\treadonly=\"true\" class=\"readonly\"\n"
                );
            }
            if (blnDisabled)
            {
                result.Append(
                    "\t\t\tdisabled=\"1\"\n"
                );
            }
            result.Append(
                "\t\t\t/>\n"
            );

            return result.ToString();
        }

        public override string getAfterSaveCode(ComponentTable table)
        {
            Project project = Project.Current();
            StringBuilder linkTable = new StringBuilder();
            linkTable.AppendFormat(
                "{0}_{1}",
                table.PhysicalName,
                strFieldName
            );
            StringBuilder builder = new StringBuilder();
            // Reads the posted array jform_<field>_checks and defaults to an empty array when
            // nothing was posted.
            builder.AppendFormat(
                "\t\t$checks = JFactory::getApplication()->input->post->get('jform_{0}_checks', array(), 'array');\n",
                strFieldName
            );
            // Takes the saved record's id from the form controller's model state.
            builder.AppendFormat(
                "\t\t$id = (int)$this->getState('{0}.id');\n",
                table.FormController.ToLower()
            );
            String strSourceTableSafe = Helper.clearSpaces(table.TableName.ToLower());
            // The argument order is id, source-row column, link table, field column and the
            // checked values; the format indexes {3},{1},{2} put them in that order.
            builder.AppendFormat(
                "\t\t{0}Helper::saveForeignFields($id, \"{3}\", \"{1}\", \"{2}\", $checks);\n",
                project.getComName(),
                linkTable.ToString(),
                strFieldName,
                strSourceTableSafe
            );
            return builder.ToString();
        }

        public override string getUninstallScript(ComponentTable table)
        {
            // Drops the link table, using the same name that generateFieldExtraOutOfTableSql
            // builds.
            return String.Format(
                "DROP TABLE IF EXISTS `{0}_{1}`;\n",
                table.PhysicalName,
                strFieldName
            );
        }
    }
}
