namespace CloudPilotStation.Utils
{
    /// <summary>
    /// Helpers shared by the forms.
    /// </summary>
    internal static class CpsUtils
    {
        /// <summary>
        /// Common set-up each form calls right after InitializeComponent.
        /// </summary>
        public static void SetDefaultForm(Form form)
        {
            form.Text = AppGlobals.SystemName;
        }

        /// <summary>
        /// Turns the "\n" marks of a resource string into line breaks.
        /// </summary>
        public static string ReplaceNewLine(string text)
        {
            return text?.Replace("\\n", Environment.NewLine);
        }
    }
}
