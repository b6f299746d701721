namespace JStudioBase.FieldTypeDesigners
{
    /// <summary>
    /// Marks the field type designers of a plugin, so the program can find them in a plugin
    /// assembly and offer them beside its built-in ones.
    /// </summary>
    public interface PluginFieldTypeDesigner
    {
    }
}
