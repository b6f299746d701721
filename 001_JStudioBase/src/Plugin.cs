namespace JStudioBase 
{
    /*
     * General interface for all the JStudio plugins
     */
    public abstract class Plugin
    {
        //! Get the name of the plugin
        abstract public string getName();
        //! Get one little description of the plugin
        abstract public string getDescription();
        //! Get the version of the plugin
        abstract public string getVersion();
        //! Get the author of the plugin
        abstract public string getAuthor();
        //! Check if this plugin is enable to work
        abstract public bool isEnable();
        //! Show the settings window of the plugin
        abstract public bool showSettingsWindow();
    }
}
