/*
 * Edits a multiple-option-list field, building on the single option list designer. It shows its
 * own group of controls and locks the filter and search checkboxes off. It turns a multi-line text
 * box of labels into the field's item list and back again. readFieldData reads the text into the
 * field, and showFieldData writes the items back as text. This class does not override saveToXml
 * or readFromXml, so XML storage comes from OptionListFieldTypeDesigner.
 */
using System;
using System.Windows.Forms;

using baseplugins;
using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
	/// <summary>
	/// Summary description for MultipleOptionListFieldTypeDesigner.
	/// </summary>
	public class MultipleOptionListFieldTypeDesigner : OptionListFieldTypeDesigner, PluginFieldTypeDesigner
	{
		public MultipleOptionListFieldTypeDesigner()
		{
		}
		public override string ToString()
		{
			return ResourceStrings.FIELD_TYPE_MULTIPLE_OPTION_LIST;
		}
		public override TableField createFieldData()
		{
			MultipleOptionListTableField field = new MultipleOptionListTableField();
			field.Designer = this;
			return field;
		}

		/// <summary>
		/// Both checkboxes are cleared and disabled, so this field type can be neither a filter
		/// control nor searchable.
		/// </summary>
		public override void activateDesigner()
		{
			CheckBox cbx;
			Control c;

			cbx = (CheckBox)FindControl("chkUseFilterControl");
			if(cbx != null)
			{
				cbx.Checked = false;
				cbx.Enabled = false;						
			}

			cbx = (CheckBox)FindControl("chkUseInSearch");
			if(cbx != null)
			{
				cbx.Checked = false;
				cbx.Enabled = false;						
			}

			c = FindControl("grpMultipleOptionsList");
			if(c != null)
			{
				c.Visible = true;				
			}
		}
		/// <summary>
		/// Only the group is hidden here; the checkbox states set in activateDesigner are not
		/// restored.
		/// </summary>
		public override void deactivateDesigner()
		{
			Control c;
			c = FindControl("grpMultipleOptionsList");
			if(c != null)
			{
				c.Visible = false;
			}
		}

		public override string getFieldDataTypeName()
		{
			return "MultipleOptionListTableField";
		}

		/// <summary>
		/// Splitting on '\n' leaves a trailing '\r' on each "\r\n" line, and Trim removes it. Blank
		/// lines are skipped, and each kept line gets a value counted from 1, so "Red\r\n\r\nBlue"
		/// becomes ("1","Red") and ("2","Blue"). Old values are thrown away, so moving a line
		/// changes its value.
		/// </summary>
		public override void readFieldData(TableField field)
		{
			MultipleOptionListTableField olfield = (MultipleOptionListTableField) field;
			TextBox txt = (TextBox) FindControl("txtOptions");

			if(txt == null) return;

			string strText = txt.Text;
			string[] items = strText.Split('\n');

			int itemCount;

			itemCount = 0;
			foreach(string s in items)
			{
				if(s.Trim() != "") itemCount++;
			}
			// The count is checked before Items.Clear, so input that is rejected leaves the
			// field's current items unchanged.
			if(itemCount == 0) throw new Exception(ResourceStrings.ADD_AT_LEAST_ONE_ITEM_TO_OPTIONS_LIST);
			if(itemCount > 63) throw new Exception(ResourceStrings.NO_MORE_THAN_63_OPTIONS);

			olfield.Items.Clear();
			int i = 0;
			for(int v = 0; v < items.Length; v++)
			{
				if(items[v].Trim() != "")
				{
					i++;
					olfield.Items.Add(new OptionListTableField.OptionItem(i.ToString(), items[v].Trim()));
				}
			}
		}

		/// <summary>
		/// Only Display is shown, one per line with a trailing "\r\n". Values are not shown because
		/// readFieldData numbers the lines again.
		/// </summary>
		public override void showFieldData(TableField field)
		{
			TextBox txt = (TextBox) FindControl("txtOptions");

			if(txt == null) return;

			MultipleOptionListTableField olfield = (MultipleOptionListTableField) field;

			string str = "";
			foreach(OptionListTableField.OptionItem item in olfield.Items)
			{
				str += item.Display + "\r\n";
			}
			txt.Text = str;
		}

		/// <summary>
		/// This compares the exact runtime type name, so a subclass of MultipleOptionListTableField
		/// does not match.
		/// </summary>
		public override bool canHandleThisType(TableField field)
		{
			return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.MultipleOptionListTableField";
		}

		public override string getTypeHint()
		{
			return ResourceStrings.TYPE_HINT_MULTIPLE_OPTION_LIST;
		}

	}
}
