namespace LorsaRix.PdfProtectHelper.My
{
    /// <summary>
    /// The helper's own My namespace: the computer and the running application, as the FileSystem,
    /// Network and Info calls in this library reach them through My.MyProject.
    /// </summary>
    internal static class MyProject
    {
        private static readonly global::Microsoft.VisualBasic.Devices.Computer m_Computer = new global::Microsoft.VisualBasic.Devices.Computer();
        private static readonly global::Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase m_Application = new global::Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase();

        internal static global::Microsoft.VisualBasic.Devices.Computer Computer
        {
            get { return m_Computer; }
        }

        internal static global::Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase Application
        {
            get { return m_Application; }
        }
    }
}
