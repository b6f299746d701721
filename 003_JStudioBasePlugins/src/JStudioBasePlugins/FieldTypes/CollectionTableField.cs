/*
 * A table field that stands for rows of another component table linked back to this one. It gives
 * no SQL, form field, list data or select fragments, as all of these return "". Its only output is
 * a list cell with a PHP link to the items table's list view, filtered by the current row's id.
 * The items table is stored both as an object and as a table name. ItemsType looks the name up
 * again in the current project's tables when the two disagree.
 */
using System;
using System.Text;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudioBasePlugins.FieldTypes
{
	/// <summary>
	/// Summary description for CollectionTableField.
	/// </summary>
	class CollectionTableField : TableField
	{
		private ComponentTable itemsType;
		private string strItemsTypeName;
		private string strParentKeyField;

		/// <summary>
		/// strParentKeyField is left null until it is set.
		/// </summary>
		public CollectionTableField()
		{
			itemsType = null;
			strItemsTypeName = "";
		}

		public override string generateFieldSQL()
		{
			return "";
		}

		public override string getXmlFormField(ComponentTable table)
		{
			return "";
		}

		public override string getListColumnCellData(ComponentTable table)
		{
			return "";
		}

		/// <summary>
		/// For project "My Shop", list controller "orders" and label "Lines", the language key is
		/// COM_MYSHOP_LIST_ORDERS_LINES. The link then uses option=com_myshop, the items table's
		/// list controller in lower case, and filter_ followed by ParentKeyField. When ItemsType is
		/// null the cell holds no link.
		/// </summary>
		public override string getListColumnCell(ComponentTable table, bool blnEditLink)
		{
			Project project = Project.Current();
			string strLangKey, strComponentName;
			StringBuilder sb = new StringBuilder();

			sb.Append("\t\t\t\t<td>\n");
			sb.Append("\t\t\t\t");
			strComponentName = Helper.clearSpaces(project.ProjectName);
			strLangKey = "COM_" + strComponentName.ToUpper() + "_LIST_" + table.ListController.ToUpper() + "_" + strLabel.ToUpper();
			if (ItemsType != null)
				sb.AppendFormat("<?php echo \"<a href=\\\"index.php?option=com_{1}&view={2}&filter_{3}=\" . (int)($item->id) . \"\\\">\" . htmlspecialchars(JText::_(\"{0}\")) . \"</a>\"; ?>", strLangKey, strComponentName.ToLower(), ItemsType.ListController.ToLower(), ParentKeyField);
			sb.Append("\n");
			sb.Append("\t\t\t\t</td>\n");

			return sb.ToString();
		}

		public override string getSelectFieldStatement(string strSourceTable)
		{
			return "";
		}

		public override string getSelectStatement(string strSourceTable)
		{
			return "";
		}

		public override string getSearchFieldStatement(string strSourceTable)
		{
			return "";
		}

		public override string getFromStatement(string strSourceTable)
		{
			return "";
		}

		public ComponentTable ItemsType
		{
			get
			{
				// A lookup runs when only a name is known, or when the cached table's TableName
				// differs from the stored name. If no project table matches, the previous value is
				// returned, which may be null or the earlier table.
				if((itemsType == null && strItemsTypeName != "") ||
					(itemsType != null && itemsType.TableName != strItemsTypeName))
				{
					Project project = Project.Current();
					foreach(ComponentTable table in project.Tables)
					{
						if(table.TableName == strItemsTypeName)
						{
							itemsType = table;
							break;
						}
					}
				}
				return itemsType;
			}

			// Setting null also sets the name to "", so the getter will not search.
			set {
				itemsType = value;
				strItemsTypeName = value != null ? value.TableName : "";
			}
		}

		public string ItemsTypeName {
			get {
				return strItemsTypeName;
			}

			set {
				strItemsTypeName = value;
			}
		}

		public string ParentKeyField {
			get {
				return strParentKeyField;
			}

			set {
				strParentKeyField = value;
			}
		}
	}
}
