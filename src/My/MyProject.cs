using Microsoft.VisualBasic.ApplicationServices;

namespace AlviRio.My
{
    /// <summary>
    /// The part of Visual Basic's My namespace that this plug-in uses.
    /// </summary>
    internal static class MyProject
    {
        internal static MyApplication Application { get; } = new MyApplication();

        /// <summary>
        /// The CAD host has no managed entry assembly, so the application is the plug-in itself.
        /// </summary>
        internal sealed class MyApplication
        {
            internal AssemblyInfo Info { get; } = new AssemblyInfo(typeof(MyProject).Assembly);
        }
    }
}
