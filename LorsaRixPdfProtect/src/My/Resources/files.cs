namespace LorsaRix.PdfProtect.My.Resources
{
    /// <summary>
    /// The program's file images, read from files.resx.
    /// </summary>
    internal static class files
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("LorsaRix.PdfProtect.My.Resources.files", typeof(files).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>The blank image a file gets when its type has no icon.</summary>
        internal static global::System.Drawing.Bitmap blank
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("blank"); }
        }
    }
}
