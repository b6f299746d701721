using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JStudioBase.FieldTypes;
using JStudioBase.DBDef;

namespace JStudioBase.FieldTypeDesigners
{
    /// <summary>
    /// Base class for form designers classes.
    /// A form designer is a form that displays when user wants to edit a component field
    /// </summary>
    public abstract class FieldTypeDesigner
    {
        /// <summary>
        /// Null until setCurrentTable is called; designers must cope with no current table.
        /// </summary>
        protected ComponentTable currentTable = null;

        /// <summary>
        /// The component tables of the selected component. Can be helpful for relations
        /// </summary>
        /// <param name="tables"></param>
        public virtual void setComponentTables(List<ComponentTable> tables)
        {
            // The list is kept by reference, so later changes by the caller are seen here.
            listTables = tables;
        }

        /// <summary>
        /// Form fields have access to the current table, if any
        /// </summary>
        /// <param name="currentTable"></param>
        public virtual void setCurrentTable(ComponentTable currentTable)
        {
            this.currentTable = currentTable;
        }

        /// <summary>
        /// Null until setComponentTables is called.
        /// </summary>
        protected List<ComponentTable> listTables;

        /// <summary>
        /// This method is called when we need the form to be put in official place.
        /// Also form variables can be initialized here
        /// </summary>
        public abstract void activateDesigner();

        /// <summary>
        /// This method is called when need to hide the form
        /// </summary>
        public abstract void deactivateDesigner();

        /// <summary>
        /// This methods must generate a new TableField of the proper type
        /// </summary>
        /// <returns></returns>
        public abstract TableField createFieldData();

        /// <summary>
        /// This method should return the type name of the type that it manages
        /// </summary>
        /// <returns></returns>
        public abstract string getFieldDataTypeName();

        /// <summary>
        /// This method reads the user interface and sets the properties of the field argument
        /// </summary>
        /// <param name="field"></param>
        public abstract void readFieldData(TableField field);

        /// <summary>
        /// This method reads the properties of the field argument and shows it to the user interface
        /// </summary>
        /// <param name="field"></param>
        public abstract void showFieldData(TableField field);

        /// <summary>
        /// This method returns true if the field type can handle a field of this type.
        /// Each field type has a set of types that it can manage
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public abstract bool canHandleThisType(TableField field);

        /// <summary>
        /// This method should save internal the state of the field type to an XML node for persist the field
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="xmlNode"></param>
        /// <param name="field"></param>
        public abstract void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field);

        /// <summary>
        /// This method should read from the XML node the state of the field
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="field"></param>
        public abstract void readFromXml(XmlNode xmlNode, TableField field);

        /// <summary>
        /// This method should return the default name for the field
        /// </summary>
        /// <returns></returns>
        public virtual string getDefaultFieldName()
        {
            // An empty string means the designer offers no default name.
            return "";
        }

        /// <summary>
        /// This method is like setComponentTables but used when importing form a database
        /// </summary>
        /// <param name="listTablesDef"></param>
        public virtual void setTablesDef(List<JStudioBase.DBDef.TableDef> listTablesDef)
        {

        }

        /// <summary>
        /// An empty string means no hint is shown for this type.
        /// </summary>
        public virtual string getTypeHint() { return ""; }
    }
}
