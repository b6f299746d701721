/*
 * Edits a single-choice option list field. When active it shows its group box, allows the
 * filter-control checkbox, and disables search. readFieldData copies value/display pairs from a
 * two-column ListView into the field's Items, and showFieldData does the reverse. saveToXml writes
 * each pair as an "item" child element with "value" and "display" attributes, and readFromXml
 * rebuilds Items from those elements. A field therefore goes from the ListView to Items to XML and
 * back the same way.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using baseplugins;
using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
	/// <summary>
	/// Summary description for OptionListFieldTypeDesigner.
	/// </summary>
	public class OptionListFieldTypeDesigner : BuiltInFieldTypeDesigner, PluginFieldTypeDesigner
	{
		public OptionListFieldTypeDesigner()
		{
		}
	
		public override string ToString()
		{
			return ResourceStrings.FIELD_TYPE_OPTION_LIST;
		}

		/// <summary>
		/// The filter checkbox is enabled but starts unchecked; the search checkbox is cleared and
		/// disabled.
		/// </summary>
		public override void activateDesigner()
		{
			CheckBox cbx;
			Control c;

			cbx = (CheckBox)FindControl("chkUseFilterControl");
			if(cbx != null)
			{
				cbx.Checked = false;
				cbx.Enabled = true;						
			}

			cbx = (CheckBox)FindControl("chkUseInSearch");
			if(cbx != null)
			{
				cbx.Checked = false;
				cbx.Enabled = false;						
			}

			c = FindControl("grbOptionList");
			if(c != null)
			{
				c.Visible = true;				
			}

		}

		public override void deactivateDesigner()
		{
			Control c;
			c = FindControl("grbOptionList");
			if(c != null)
			{
				c.Visible = false;
			}
		}

		public override TableField createFieldData()
		{
			OptionListTableField field = new OptionListTableField();
			field.Designer = this;
			return field;
		}


		public override string getFieldDataTypeName()
		{
			return "OptionListTableField";
		}
		
		/// <summary>
		/// If the ListView is missing, the field is left as it is. An empty list throws before
		/// Items.Clear, so the old items survive. Each row's Text becomes the value and SubItems[1]
		/// the display, which needs the second column that showFieldData adds.
		/// </summary>
		public override void readFieldData(TableField field)
		{
			OptionListTableField olfield = (OptionListTableField) field;
			ListView lvw = (ListView) FindControl("lstOptions");

			if(lvw == null) return;
			if( lvw.Items.Count == 0) throw new Exception(ResourceStrings.ADD_AT_LEAST_ONE_ITEM_TO_OPTIONS_LIST);

			olfield.Items.Clear();
			foreach(ListViewItem li in lvw.Items)
			{
				olfield.Items.Add(new OptionListTableField.OptionItem(li.Text, li.SubItems[1].Text));
			}
		}

		/// <summary>
		/// The list is rebuilt from scratch with value first and display second. This matches
		/// readFieldData's layout, so showing and then reading keeps every pair.
		/// </summary>
		public override void showFieldData(TableField field)
		{
			OptionListTableField olfield = (OptionListTableField) field;
			ListView lvw = (ListView) FindControl("lstOptions");

			if(lvw == null) return;

			lvw.Items.Clear();
			foreach(OptionListTableField.OptionItem item in olfield.Items)
			{
				ListViewItem li = lvw.Items.Add(item.Value);
				li.SubItems.Add(item.Display);
			}
		}

		public override bool canHandleThisType(TableField field)
		{
			return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.OptionListTableField";
		}

		/// <summary>
		/// Items are appended after any children xmlNode already has, in list order. Duplicate or
		/// empty values are written as they are.
		/// </summary>
		public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
		{
			OptionListTableField olfield = (OptionListTableField) field;
			XmlNode item;
			foreach(OptionListTableField.OptionItem i in olfield.Items)
			{
				item = xmlDocument.CreateNode(XmlNodeType.Element, "item", "");
				Helper.addAttribute(xmlDocument, item, "value", i.Value);
				Helper.addAttribute(xmlDocument, item, "display", i.Display);
				xmlNode.AppendChild(item);
			}

		}

		/// <summary>
		/// Only direct "item" children are read, and a missing attribute becomes "". Items are
		/// cleared even when none are found, so an empty element gives an empty list. Unlike
		/// readFieldData, this allows zero items.
		/// </summary>
		public override void readFromXml(XmlNode xmlNode, TableField field)
		{
			OptionListTableField olfield = (OptionListTableField) field;

			XmlNodeList items = xmlNode.SelectNodes("item");
			olfield.Items.Clear();
			if(items != null)
			{
				string value, display;
				foreach(XmlNode item in items)
				{
					value = Helper.getXmlNodeStringAttribute(item, "value", "");
					display = Helper.getXmlNodeStringAttribute(item, "display", "");
					olfield.Items.Add(new OptionListTableField.OptionItem(value, display));
				}
			}
		}
	}
}
