namespace LorsaRix.PdfProtect.My
{
    /// <summary>
    /// Provides access to the host computer application is running on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {
        /// <summary>
        /// Empty constructor. All behaviour comes from Microsoft.VisualBasic.Devices.Computer,
        /// which the FileSystem calls in mMain reach through My.MyProject.Computer.
        /// </summary>
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }
}
