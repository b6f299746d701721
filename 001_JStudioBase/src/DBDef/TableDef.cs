/*
 * Holds a table's name and its field definitions as loaded from a database; callers add fields
 * directly to the list that Fields returns.
 */
using System.Collections.Generic;
using System.Linq;

namespace JStudioBase.DBDef
{
    /// <summary>
    /// Represents a table definition when loading from a database
    /// </summary>
    public class TableDef
    {
        private List<FieldDef> listFields;
        private string strName;

        public TableDef()
        {
            // Created once here, so Fields never returns null.
            listFields = new List<FieldDef>();
        }

        public List<FieldDef> Fields { get { return listFields; } }
        public override string ToString()
        {
            // Null until Name is set.
            return strName;
        }

        public string Name { get { return strName; } set { strName = value; } } 
    }
}
