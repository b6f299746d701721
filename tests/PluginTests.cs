/*
 * Checks that exactly one plugin, named Advanced Field Types, is found and active, that
 * FieldFactory merges its designers with the program's own without repeating a name, and that a
 * wrong activation code is refused.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JStudio.FieldTypeDesigners;
using JStudioBase.FieldTypeDesigners;
using Xunit;

namespace JStudio.Tests
{
    public class PluginTests
    {
        [Fact]
        public void PluginBesideTheProgramOffersItsDesigners()
        {
            Assert.Equal("Advanced Field Types", Plugins.getPlugins().Single().getName());
            Assert.False(Plugins.arePluginsNotActivated());
            var names = FieldFactory.getDesigners().Select(d => d.getFieldDataTypeName()).ToList();
            Assert.Contains("OptionListTableField", names);
            Assert.Contains("CollectionTableField", names);
            // Equal counts before and after Distinct mean no type name is offered twice.
            Assert.Equal(names.Count, names.Distinct().Count());
            Assert.True(FieldFactory.createDesigner("DBListTableField") is PluginFieldTypeDesigner);
            // A type name offered by both is always the program's own.
            Assert.Equal("JStudio.FieldTypes.BooleanTableField", FieldFactory.createDesigner("BooleanTableField").createFieldData().GetType().FullName);
            Assert.Null(FieldFactory.createDesigner("TableField"));
        }

        [Fact]
        public void WrongActivationCodeIsRefusedAndNotSaved()
        {
            string saved = Path.Combine(Application.UserAppDataPath, "jstudiorc.txt");
            // activate must return false and write jstudiorc.txt to neither the user nor the
            // common application data folder.
            Assert.False(baseplugins.Activator.activate("0123456789ABCDEF0123456789ABCDEF01234567"));
            Assert.False(File.Exists(saved));
            Assert.False(File.Exists(Path.Combine(Application.CommonAppDataPath, "jstudiorc.txt")));
        }
    }
}
