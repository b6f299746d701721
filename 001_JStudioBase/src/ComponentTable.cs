using System;
using System.Collections.Generic;
using System.Text;
using JStudioBase.FieldTypes;

namespace JStudioBase
{
    /// <summary>
    /// Component table item
    /// </summary>
    public class ComponentTable: ICloneable
    {
        /**
         * Gt what kind of storage engine is for one table, or what to use
         */
        public enum eStorageEngine {InnoDB, myIsam}

        /**
         * Object to manage the storage engine
         */
        public class StorageEngine
        {
            /**
             * The engine saved
             */
            eStorageEngine engine;

            /**
             * Create one instance of the class
             * @param engine The engine to store
             */
            public StorageEngine(eStorageEngine engine)
            {
                this.engine = engine;
            }

            /**
             * Convert to string format our current engine
             */
            override public String ToString()
            {
                switch (engine)
                {
                    case eStorageEngine.InnoDB:
                        return("InnoDB");
                    case eStorageEngine.myIsam:
                        return("myISAM");
                    default:
                        return("Unknown");
                }
            }

            /**
             * The engine of this instance
             */
            public eStorageEngine Engine
            {
                get { return(engine); }
            }
        }

        /**
         * Logical name of the table
         */
        String strTableName;
        /**
         * Physical name of the table: on MySQL
         */
        String strPhysicalName;
        /**
         * Fields contained of the table 
         */
        List<TableField> listFields;
        /**
         * Storage engine used for this table
         */
        eStorageEngine engine;
        /**
         * Form controller for this table
         */
        String strFormController;
        /**
         * List controller for this table
         */ 
        String strListController;
        /**
         * Is this table locked 
         */
        bool blnLocked;
        /**
         * Was this table already generated
         */ 
        bool blnGenerated;
        //! Version on jstudio when this table was created
        protected string strCreatedVersion;
        //! Version on jstudio when this table was modified
        protected string strModifiedVersion;
        //! Alias of this table in the generated views
        string strViewsAlias;

        /**
         * Default constructor
         */
        public ComponentTable()
        {
            // A new table starts with no fields, the InnoDB engine and the not-generated state.
            listFields = new List<TableField>();
            engine = eStorageEngine.InnoDB;
            blnGenerated = false;
        }

        /**
         * Create the uninstall script for this table
         * @param project The current project
         * @return Sqlscript
         */        
        public virtual string generateDropSqlScript(Project project)
        {
            //String to return
            StringBuilder stContent = new StringBuilder();

            //Extra scripts
            foreach (TableField itField in listFields)
            {
                // Each field's uninstall script is emitted before DROP TABLE, so field-related
                // objects are removed while the table still exists.
                stContent.Append(itField.getUninstallScript(this));
            }
            
            //The table removal
            stContent.AppendFormat("DROP TABLE IF EXISTS `{0}`;", strPhysicalName);
            
            //Return the content
            return(stContent.ToString());
        }
        
        /**
         * Create the Sql script for one table
         * @param blnGenerateExtras If extra sql should to be generated
         * @param project The current project
         * @return The sql string
         */        
        public string generateCreateSqlScript(bool blnGenerateExtras, Project project)
        {
            StringBuilder stSql = new StringBuilder();

            // IF NOT EXISTS makes the script rerunnable without failing on an existing table.
            stSql.AppendFormat("CREATE TABLE IF NOT EXISTS `{0}` (\n", strPhysicalName);

            // The first-field flag is shared with the extras loop that follows, so a comma goes
            // between every pair of items in both loops.
            bool blnFirstField = true;
            
            //The fields of the table
            foreach (TableField itField in listFields)
            {
                String strField = itField.generateFieldSQL();

                //Ignore fields that doesn't generate SQL 
                if (strField != "")
                {
                    // Separators are written only between emitted items. Fields that produce no
                    // SQL therefore leave no dangling comma.
                    if (!blnFirstField)
                        stSql.Append(", \n");
                    
                    stSql.Append(strField);
                    
                    blnFirstField = false;
                }
            }
            
            //The extra sql of the table (as keys)
            foreach (TableField itField in listFields)
            {
                // In-table extras, such as keys, must come after all column definitions inside the
                // parentheses.
                String strField = itField.generateFieldExtraInTableSql();

                //Ignore extras that doesn't generate SQL 
                if (strField != "")
                {
                    // This loop never clears blnFirstField, so when no column was emitted, every
                    // extra is still written without a separator.
                    if (!blnFirstField)
                        stSql.Append(", \n");
                    
                    stSql.Append(strField);
                }
            }
                    
            
            // The engine comes from StorageEngine.ToString, for example "Engine=InnoDB". A value
            // outside the enum would yield "Unknown".
            stSql.AppendFormat("\n) Engine={0} DEFAULT COLLATE=utf8_general_ci;\n", 
                new StorageEngine(engine).ToString());

            //The Sql of the returns to install
            if (blnGenerateExtras)
            {
                foreach (TableField itField in listFields)
                {
                    // Extras outside the table are placed after the CREATE statement because they
                    // need the table to exist. Each is followed by a newline.
                    String strField = itField.generateFieldExtraOutOfTableSql(strPhysicalName);

                    //Ignore returns that doesn't generate SQL 
                    if (strField != "")
                    {
                        stSql.Append(strField);
                        stSql.Append("\n");
                    }
                }
            }

            return(stSql.ToString());
        }


        /**
         * Create the additional sql script for this table
         * @param project The current project
         * @return Sqlscript
         */
        public string generateExtraSqlScript(Project project)
        {
            StringBuilder stSql = new StringBuilder();

            //The Sql of the returns to install

            foreach (TableField itField in listFields)
            {
                // This is the same out-of-table SQL as generateCreateSqlScript with extras
                // enabled, but without the CREATE statement.
                String strField = itField.generateFieldExtraOutOfTableSql(strPhysicalName);

                //Ignore returns that doesn't generate SQL 
                if (strField != "")
                {
                    stSql.Append(strField);
                    stSql.Append("\n");
                }
            }
            

            return(stSql.ToString());
        }


        /**
         * The logical name of the table
         * @return The name
         */
        public String TableName
        {
            get { return(strTableName); }
            set { strTableName = value; }
        }

        /**
         * The physical name of the table
         * @return The name on MySQL
         */
        public String PhysicalName
        {
            get { return(strPhysicalName); }
            set { strPhysicalName = value; }
        }

        /**
         * List of all the fields on the table
         * @return List containing all the fields
         */
        public List<TableField> Fields
        {
            get { return(listFields); }
            set { listFields = value; }
        }

        /**
         * Get the engine for this table
         * @return The type of engine
         */
        public eStorageEngine Engine
        {
            get { return engine; }
            set { this.engine = value; }
        }

        /**
         * Name of the form controller of this table
         * @return The name of the controller
         */
        public String FormController
        {
            get { return strFormController; }
            set { this.strFormController = value; }
        }
        
        /**
         * Name of the list controller of this table
         * @return The name of the controller
         */
        public String ListController
        {
            get { return strListController; }
            set { this.strListController = value; }
        }

        /**
         * Is this table locked 
         * @return True if we can't generarte code for this item
         */
        public bool Locked
        {
            get { return blnLocked; }
            set { this.blnLocked = value; }
        }

        /**
         * Was this table already generated
         * @return True if it was generated
         */
        public bool Generated
        {
            get { return blnGenerated; }
            set { this.blnGenerated = value; }
        }

        /**
         * Alias of this table in the generated queries
         * @return The alias
         */
        public string getAliasName()
        {
            return "a";
        }

        /**
         * Alias of this table in the generated views
         */
        public string ViewsAlias
        {
            get { return strViewsAlias; }
            set { strViewsAlias = value; }
        }

        /**
         * Get the logical name of this table
         * @return The logical name of the table
         */
        public override string ToString()
        {
            return(strTableName);
        }

        /**
         * Clone this table
         */
        public object Clone()
        {
            // The copy carries neither CreatedVersion nor ModifiedVersion, so those getters on the
            // clone fall back to "1.0".
            ComponentTable newTable = new ComponentTable();

            newTable.TableName     = strTableName;
            newTable.PhysicalName  = strPhysicalName;
            newTable.Engine        = engine;
            newTable.FormController = strFormController;
            newTable.ListController = strListController;
            newTable.Locked        = blnLocked;
            newTable.Generated     = blnGenerated;

            foreach (TableField itField in listFields)
            {
                // Field objects are shared, not copied, so editing a field through the clone also
                // changes the original table. Adding or removing fields stays independent.
                newTable.Fields.Add(itField);
            }

            return(newTable);
        }

        /**
         * Version on jstudio when this table was created
         * @return Version string
         */
        public string CreatedVersion
        {
            get 
            {
                // A null or empty value is replaced by "1.0" and stored, so the getter also writes
                // the backing field.
                if ((strCreatedVersion == "") || (strCreatedVersion == null))
                    strCreatedVersion = "1.0";

                return strCreatedVersion;
            }
            set { strCreatedVersion = value; }
        }

        /**
         * Version on jstudio when this table was modified
         * @return Version string
         */
        public string ModifiedVersion
        {
            get 
            { 
                // A null or empty value becomes "1.0" and is persisted on first read, as in
                // CreatedVersion.
                if ((strModifiedVersion == "") || (strModifiedVersion == null))
                    strModifiedVersion = "1.0";

                return strModifiedVersion; 
            }
            set { strModifiedVersion = value; }
        }

    }
}
