using System.Runtime.CompilerServices;

namespace AlviRio
{
    /// <summary>
    /// Applies the shared assembly loading patch of the licensing component.
    /// </summary>
    public class StartUp_Class_1
    {
        /// <summary>
        /// Not inlined, so that License_AutoLisp is bound only when this runs, after the local resolver is registered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            // Null arguments make the component fall back to the current domain and its own
            // executing assembly.
            License_AutoLisp.LoadSharedDlls.Patch(null, null);
        }
    }
}
