/*
 * Three view kinds: empty, list, and admin form.
 */
namespace JStudio
{
    enum ViewType
    {
        EmptyView,
        ListView,
        AdminFormView

    }
}
