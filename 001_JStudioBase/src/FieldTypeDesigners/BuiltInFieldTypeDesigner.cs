using JStudioBase.FieldTypes;
using System.Windows.Forms;

namespace JStudioBase.FieldTypeDesigners
{
    /// <summary>
    /// Adds lookup of controls on the open edit field form, so built-in designers can reach their
    /// controls by name.
    /// </summary>
    public abstract class BuiltInFieldTypeDesigner : FieldTypeDesigner
    {
        /// <summary>
        /// Allows to find a control in the active form by its name
        /// </summary>
        /// <param name="strControlName"></param>
        /// <returns></returns>
        protected Control FindControl( string strControlName )
        {
            Form editFieldForm = null;
            // If several edit field forms are open, the last one in OpenForms wins.
            foreach (Form form in Application.OpenForms)
            {
                if (typeof(EditFieldForm).IsAssignableFrom(form.GetType()))
                {
                    editFieldForm = form;
                }
            }
            if (editFieldForm != null )
            {
                // Searches nested containers too; when names repeat, only the first match is
                // returned.
                Control[] foundControls = editFieldForm.Controls.Find(strControlName, true);
                if (foundControls.Length > 0)
                {
                    return foundControls[0];
                }                
            }
            // Null when no edit field form is open or no control has that name, so callers must
            // check before use.
            return null;
        }
    }

    /// <summary>
    /// Base class to be use for field designers that does not need special designer
    /// </summary>
    public abstract class CommonFieldTypeDesigner : BuiltInFieldTypeDesigner
    {
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void activateDesigner() { }
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void deactivateDesigner() { }
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void readFieldData(JStudioBase.FieldTypes.TableField field) { }
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void showFieldData(JStudioBase.FieldTypes.TableField field) { }             
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void saveToXml(System.Xml.XmlDocument xmlDocument, System.Xml.XmlNode xmlNode, JStudioBase.FieldTypes.TableField field) { }
        /// <summary>
        /// This method has no function
        /// </summary>
        public override void readFromXml(System.Xml.XmlNode xmlNode, JStudioBase.FieldTypes.TableField field) { }
    }

}
