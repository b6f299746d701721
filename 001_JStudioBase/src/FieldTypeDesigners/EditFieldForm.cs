using System.Windows.Forms;

namespace JStudioBase.FieldTypeDesigners
{
    /// <summary>
    /// Base class of the program's field editor. Designers find the open editor among the
    /// application's forms by this type and reach its controls by name (see FindControl).
    /// </summary>
    public class EditFieldForm : Form
    {
    }
}
