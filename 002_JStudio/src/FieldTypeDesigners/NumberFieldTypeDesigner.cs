/*
 * Connects number fields to the field dialog and to the project XML. activateDesigner fills the
 * type list from the enum and shows a new field's values. readFieldData copies the dialog's
 * controls into a NumberTableField, and showFieldData does the reverse; both reach the dialog
 * through frmNewField.thisPointer. saveToXml and readFromXml round-trip the same four values as
 * attributes. getFieldDataTypeName is the name FieldFactory.createDesigner matches when a saved
 * field is read back.
 */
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
            // Compares the exact runtime type name, so a subclass of NumberTableField is not
            // matched.
            return (field.GetType().ToString() == "JStudio.FieldTypes.NumberTableField");
        }

        /// <summary>
        /// Shows grbNumber with every number type; a new field starts as INT(11), precision 2.
        /// </summary>
        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // The list is rebuilt on each activation, so switching designers back and forth does
            // not duplicate items; the order follows the enum's declaration order.
            newFieldWindow.cmbNumberType.Items.Clear();
            foreach (NumberTableField.eNumberType type in Enum.GetValues(typeof(NumberTableField.eNumberType)))
            {
                newFieldWindow.cmbNumberType.Items.Add(new NumberTableField.NumberType(type));
            }
            // This has to come after the list is filled, because showFieldData selects the type by
            // searching cmbNumberType's items.
            showFieldData(createFieldData());
            newFieldWindow.grbNumber.Visible = true;
        }

        public override void deactivateDesigner()
        {
            frmNewField.thisPointer.grbNumber.Visible = false;
        }

        public override void readFieldData(JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField numberField = (NumberTableField) field;
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // The as-cast gives null when nothing is selected, and the caller gets the exception's
            // message instead of a field with no type.
            NumberTableField.NumberType type = newFieldWindow.cmbNumberType.SelectedItem as NumberTableField.NumberType;
            if (type == null)
            {
                throw new Exception(ResourceStrings.SELECT_NUMBER_TYPE);
            }
            numberField.Type = type.Type;
            // NumericUpDown values are decimals; the cast drops any fraction, so 11.7 becomes 11.
            numberField.Length = (int) newFieldWindow.nudNumberLength.Value;
            numberField.Precision = (int) newFieldWindow.nudNumberPrecision.Value;
            numberField.Unsigned = newFieldWindow.chkNumberUnsigned.Checked;
        }

        public override void showFieldData(JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField numberField = (NumberTableField) field;
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // The loop does not stop at the first hit, so the last matching item wins; if no item
            // matches, the previous selection stays.
            foreach (NumberTableField.NumberType type in newFieldWindow.cmbNumberType.Items)
            {
                if (type.Type == numberField.Type)
                {
                    newFieldWindow.cmbNumberType.SelectedItem = type;
                }
            }
            // Setting Value outside the control's Minimum..Maximum throws
            // ArgumentOutOfRangeException, so a stored length or precision has to fit the
            // control's range.
            newFieldWindow.nudNumberLength.Value = numberField.Length;
            newFieldWindow.nudNumberPrecision.Value = numberField.Precision;
            newFieldWindow.chkNumberUnsigned.Checked = numberField.Unsigned;
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField numberField = (NumberTableField) field;
            // The enum member name, such as "Integer", is written so that Enum.TryParse in
            // readFromXml turns it back into the same value.
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "NumberType", numberField.Type.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Length", numberField.Length.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Precision", numberField.Precision.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Unsigned", numberField.Unsigned ? "Yes" : "No");
        }

        /// <summary>
        /// A missing or unreadable attribute keeps the value of a new field.
        /// </summary>
        public override void readFromXml(XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            NumberTableField numberField = (NumberTableField) field;
            NumberTableField.eNumberType type;
            int i;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings. A value such
            // as Length="abc" fails int.TryParse and leaves the existing length in place.
            if (Enum.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "NumberType", ""), out type))
                numberField.Type = type;
            if (int.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Length", ""), out i))
                numberField.Length = i;
            if (int.TryParse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Precision", ""), out i))
                numberField.Precision = i;
            // Unlike the attributes above, Unsigned is always assigned: anything other than
            // exactly "Yes", including a missing attribute, sets it to false.
            numberField.Unsigned = JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Unsigned", "No") == "Yes";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_NUMBER;
        }
    }
}
