namespace LorsaRix.PdfProtect.My
{
    /// <summary>
    /// The program's My namespace: one MyComputer and one MyApplication for the whole process.
    /// </summary>
    internal static class MyProject
    {
        private static readonly MyComputer m_Computer = new MyComputer();
        private static readonly MyApplication m_Application = new MyApplication();

        internal static MyComputer Computer
        {
            get { return m_Computer; }
        }

        internal static MyApplication Application
        {
            get { return m_Application; }
        }
    }
}
