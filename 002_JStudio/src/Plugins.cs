namespace JStudio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using JStudioBase;
    using JStudioBase.FieldTypeDesigners;
    using JStudio.FieldTypeDesigners;

    /// <summary>
    /// The plugins placed beside the program: every assembly there is searched once for Plugin
    /// classes, which are created, and for plugin field type designers, which are handed to
    /// FieldFactory. Designers are registered whether or not their plugin is enabled, so saved
    /// fields of its types still load.
    /// </summary>
    internal static class Plugins
    {
        private static List<Plugin> listPlugins;

        public static List<Plugin> getPlugins()
        {
            load();
            return listPlugins;
        }

        public static void load()
        {
            if (listPlugins != null)
            {
                return;
            }
            listPlugins = new List<Plugin>();
            string strFolder = Path.GetDirectoryName(typeof(Plugins).Assembly.Location);
            foreach (string strFile in Directory.GetFiles(strFolder, "*.dll"))
            {
                try
                {
                    Assembly assembly = Assembly.LoadFrom(strFile);
                    if (assembly == typeof(Plugin).Assembly)
                    {
                        continue;
                    }
                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        if (type.IsAbstract)
                        {
                            continue;
                        }
                        if (typeof(Plugin).IsAssignableFrom(type))
                        {
                            listPlugins.Add((Plugin) Activator.CreateInstance(type));
                        }
                        else if (typeof(PluginFieldTypeDesigner).IsAssignableFrom(type) && typeof(FieldTypeDesigner).IsAssignableFrom(type))
                        {
                            FieldFactory.registerDesigner(type);
                        }
                    }
                }
                catch (Exception)
                {
                    // Not an assembly, or one that can't be loaded here: it holds no plugin.
                }
            }
        }

        /// <summary>
        /// True when a loaded plugin reports that it is not enabled.
        /// </summary>
        public static bool arePluginsNotActivated()
        {
            foreach (Plugin plugin in getPlugins())
            {
                if (!plugin.isEnable())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
