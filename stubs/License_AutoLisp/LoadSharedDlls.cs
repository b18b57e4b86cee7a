// Stand-in for the maker's licensing component, License_AutoLisp.dll, which is installed in a
// "Shared Files" folder: only its shared-assembly patch, the one member that the plug-in calls.
using System;
using System.IO;
using System.Reflection;

namespace License_AutoLisp
{
    public class LoadSharedDlls
    {
        /// <summary>
        /// Adds a resolver to the AppDomain that loads the assembly's references from the folder that holds
        /// this component. Null arguments fall back to the current domain and this component's assembly.
        /// </summary>
        public static void Patch(AppDomain domain, Assembly exe_assembly)
        {
            domain = domain ?? AppDomain.CurrentDomain;
            exe_assembly = exe_assembly ?? Assembly.GetExecutingAssembly();
            string folder = Path.GetDirectoryName(typeof(LoadSharedDlls).Assembly.Location);
            domain.AssemblyResolve += (sender, args) =>
            {
                string name = new AssemblyName(args.Name).Name;
                foreach (AssemblyName reference in exe_assembly.GetReferencedAssemblies())
                {
                    string path = Path.Combine(folder, reference.Name + ".dll");
                    if (reference.Name == name && File.Exists(path))
                        return Assembly.LoadFrom(path);
                }
                return null;
            };
        }
    }
}
