using System;
using System.IO;
using System.Reflection;
using AlviRio.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AlviRio
{
    [StandardModule]
    internal sealed class SharedAssemblyLoadingPatch
    {
        /// <summary>
        /// The last call to Patch decides which assembly's references are searched, even though the
        /// handler is added only once.
        /// </summary>
        private static Assembly exe;
        /// <summary>
        /// Adds an assembly resolver to the AppDomain that looks for referenced DLLs in the shared files folders.
        /// Assemblies that cannot be found there are left to the default assembly loader.
        /// </summary>
        public static void Patch(AppDomain domain = null, Assembly exe_assembly = null)
        {
            if (domain is null)
                domain = AppDomain.CurrentDomain;
            if (exe_assembly is null)
                exe_assembly = Assembly.GetExecutingAssembly();
            // The executing assembly is already loaded, so our MyResolveEventHandler will never encounter it.  Set its AssemblyName reference here.
            exe = exe_assembly;

            // Register the handler only once.
            if (!alreadyPatched)
            {
                alreadyPatched = true; // singleton
                domain.AssemblyResolve += MyResolveEventHandler; // this is per domain
            }
        }

        /// <summary>
        /// Returns the "Program Files" folder, dropping the " (x86)" suffix when running as a 32 bit process on 64 bit Windows.
        /// </summary>  
        private static string mProgramFilePath()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // For example, "C:\Program Files (x86)" becomes "C:\Program Files".
            if (LikeOperator.LikeString(dir, "*(x86)", CompareMethod.Binary))
                // chop off " (x86)"
                dir = dir.Substring(0, dir.Length - " (x86)".Length);
            return dir;
        }

        private static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string path;

            int commaIndex = args.Name.IndexOf(",");
            string name = commaIndex < 0 ? args.Name : args.Name.Substring(0, commaIndex);

            // is an application private shared file
            foreach (AssemblyName refName in exe.GetReferencedAssemblies())
            {
                // Compares only the simple name before the first comma, so version, culture and
                // key token are ignored. A referenced name without a comma would make Substring
                // throw.
                if (refName.FullName.Substring(0, refName.FullName.IndexOf(",")) == name)
                {
                    // assume the filename equals it's assemblyname
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FENROTOR World", "Shared Files", name + ".dll");
                    if (!File.Exists(path))
                        path = Path.Combine(mProgramFilePath(), "FENROTOR World", "Shared Files", name + ".dll");
                    if (!File.Exists(path))
                        path = Path.Combine(Path.GetDirectoryName(MyProject.Application.Info.DirectoryPath), "Shared Files", name + ".dll");
                    if (!File.Exists(path))
                        path = Path.Combine(MyProject.Application.Info.DirectoryPath, "Shared Files", name + ".dll");
                    // Returning null lets the default loader, or any other handler, keep trying.
                    return File.Exists(path) ? Assembly.LoadFrom(path) : default;
                }
            }

            // Only names referenced by the registered assembly are resolved here.
            return default;
        }
        // singleton
        private static bool alreadyPatched;
    }
}
