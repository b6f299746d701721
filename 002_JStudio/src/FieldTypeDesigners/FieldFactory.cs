namespace JStudio.FieldTypeDesigners
{
    using System;
    using System.Collections.Generic;
    using JStudioBase.FieldTypeDesigners;

    /// <summary>
    /// Makes field type designers: the built-in ones and those of the loaded plugins. One type
    /// name has one designer: a plugin designer whose type name a built-in designer already
    /// handles is left out, so a saved field always reloads through the same designer.
    /// </summary>
    internal static class FieldFactory
    {
        private static readonly List<Type> designerTypes = new List<Type>
        {
            typeof(IdentifierFieldTypeDesigner), typeof(NumberFieldTypeDesigner), typeof(CurrencyFieldTypeDesigner),
            typeof(BooleanFieldTypeDesigner), typeof(DateFieldTypeDesigner), typeof(DateTimeFieldTypeDesigner),
            typeof(YearFieldTypeDesigner), typeof(LongTextFieldTypeDesigner), typeof(ColorFieldTypeDesigner),
            typeof(MediaFieldTypeDesigner), typeof(CategoryFieldTypeDesigner), typeof(StateFieldTypeDesigner),
            typeof(OrderingFieldTypeDesigner)
        };

        /// <summary>
        /// Adds a plugin's designer type, unless its type name is already offered.
        /// </summary>
        public static void registerDesigner(Type type)
        {
            string strName = ((FieldTypeDesigner) Activator.CreateInstance(type)).getFieldDataTypeName();
            foreach (FieldTypeDesigner designer in getDesigners())
            {
                if (designer.getFieldDataTypeName() == strName)
                    return;
            }
            designerTypes.Add(type);
        }

        /// <summary>
        /// A new instance of every designer, built-in ones first.
        /// </summary>
        public static List<FieldTypeDesigner> getDesigners()
        {
            Plugins.load();
            List<FieldTypeDesigner> designers = new List<FieldTypeDesigner>();
            foreach (Type type in designerTypes)
            {
                designers.Add((FieldTypeDesigner) Activator.CreateInstance(type));
            }
            return designers;
        }

        /// <summary>
        /// The designer for a stored type name (the field class name), or null for an unknown one.
        /// </summary>
        public static FieldTypeDesigner createDesigner(string strTypeName)
        {
            foreach (FieldTypeDesigner designer in getDesigners())
            {
                if (designer.getFieldDataTypeName() == strTypeName)
                    return designer;
            }
            return null;
        }
    }
}
