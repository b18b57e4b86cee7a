using System;
using System.Reflection;

namespace AlviRio
{
    /// <summary>
    /// Static wrapper so that code outside this assembly can apply the internal shared assembly
    /// loading patch.
    /// </summary>
    public class LoadSharedDlls
    {
        /// <summary>
        /// Adds an assembly resolver to the AppDomain that looks for referenced DLLs in the shared files folders.
        /// </summary>
        public static void Patch(AppDomain domain, Assembly exe_assembly)
        {
            SharedAssemblyLoadingPatch.Patch(domain, exe_assembly);
        }
    }
}
