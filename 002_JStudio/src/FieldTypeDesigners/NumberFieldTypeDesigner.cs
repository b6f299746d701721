namespace JStudio.FieldTypeDesigners
{
    using JStudio.FieldTypes;
    using JStudioBase.FieldTypeDesigners;
    using System;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Number fields keep their type, length, precision and unsigned flag, edited in the grbNumber
    /// group of the field dialog and saved as attributes of the field node.
    /// </summary>
    internal class NumberFieldTypeDesigner : BuiltInFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new NumberTableField { Designer = this, Type = NumberTableField.eNumberType.Integer, Length = 11, Precision = 2 };
        }

        public override string getFieldDataTypeName()
        {
            return "NumberTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_NUMBER;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.NumberTableField");
        }

        /// <summary>
        /// Shows grbNumber with every number type; a new field starts as INT(11), precision 2.
        /// </summary>
        public override void activateDesigner()
        {
            frmNewField thisPointer = frmNewField.thisPointer;
            thisPointer.cmbNumberType.Items.Clear();
            foreach (NumberTableField.eNumberType type in Enum.GetValues(typeof(NumberTableField.eNumberType)))
            {
                thisPointer.cmbNumberType.Items.Add(new NumberTableField.NumberType(type));
            }
            showFieldData(createFieldData());
            thisPointer.grbNumber.Visible = true;
        }

        public override void deactivateDesigner()
        {
            frmNewField.thisPointer.grbNumber.Visible = false;
        }

        public override void readFieldData(JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField field2 = (NumberTableField) field;
            frmNewField thisPointer = frmNewField.thisPointer;
            NumberTableField.NumberType type = thisPointer.cmbNumberType.SelectedItem as NumberTableField.NumberType;
            if (type == null)
            {
                throw new Exception(ResourceStrings.SELECT_NUMBER_TYPE);
            }
            field2.Type = type.Type;
            field2.Length = (int) thisPointer.nudNumberLength.Value;
            field2.Precision = (int) thisPointer.nudNumberPrecision.Value;
            field2.Unsigned = thisPointer.chkNumberUnsigned.Checked;
        }

        public override void showFieldData(JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField field2 = (NumberTableField) field;
            frmNewField thisPointer = frmNewField.thisPointer;
            foreach (NumberTableField.NumberType type in thisPointer.cmbNumberType.Items)
            {
                if (type.Type == field2.Type)
                {
                    thisPointer.cmbNumberType.SelectedItem = type;
                }
            }
            thisPointer.nudNumberLength.Value = field2.Length;
            thisPointer.nudNumberPrecision.Value = field2.Precision;
            thisPointer.chkNumberUnsigned.Checked = field2.Unsigned;
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField field2 = (NumberTableField) field;
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "NumberType", field2.Type.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Length", field2.Length.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Precision", field2.Precision.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Unsigned", field2.Unsigned ? "Yes" : "No");
        }

        /// <summary>
        /// A missing or unreadable attribute keeps the value of a new field.
        /// </summary>
        public override void readFromXml(XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField field2 = (NumberTableField) field;
            NumberTableField.eNumberType type;
            int i;
            if (Enum.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "NumberType", ""), out type))
                field2.Type = type;
            if (int.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Length", ""), out i))
                field2.Length = i;
            if (int.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Precision", ""), out i))
                field2.Precision = i;
            field2.Unsigned = JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Unsigned", "No") == "Yes";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_NUMBER;
        }
    }
}
