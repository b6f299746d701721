namespace JStudio
{
    /// <summary>
    /// Dialog asking for a controller name and a back-end or front-end location; the same checks
    /// as frmNewModel. Read ControllerName and BackEnd only after it returns DialogResult.OK.
    /// </summary>
    internal class frmNewController : frmNewModel
    {
        public frmNewController()
        {
            Text = "New Controller";
            Controls["label1"].Text = "&Controller:";
        }

        protected override string NameMessage
        {
            get { return ResourceStrings.TYPE_NAME_OF_CONTROLLER; }
        }

        public string ControllerName
        {
            get { return ModelName; }
        }
    }
}
