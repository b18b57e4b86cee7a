// Stand-in for the CAD host program: only the part of its .NET API (Teigha.Runtime) that the plug-in
// uses, and the host's loading of a plug-in. It is not the CAD system.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Teigha.Runtime
{
    /// <summary>
    /// Implemented by the class of a plug-in that the host starts when it loads the plug-in.
    /// </summary>
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }

    /// <summary>
    /// Names the class of a plug-in assembly that the host starts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// Loads each plug-in named on the command line as the host does, and stops them when it closes.
    /// </summary>
    internal static class Host
    {
        private static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) =>
                Console.WriteLine("Loaded " + e.LoadedAssembly.GetName().Name + " from " + e.LoadedAssembly.Location);
            var applications = new List<IExtensionApplication>();
            foreach (string path in args)
            {
                Assembly plugin = Assembly.LoadFrom(path);
                var attribute = (ExtensionApplicationAttribute)Attribute.GetCustomAttribute(plugin, typeof(ExtensionApplicationAttribute));
                var application = (IExtensionApplication)Activator.CreateInstance(attribute.Type);
                application.Initialize();
                applications.Add(application);
            }
            foreach (IExtensionApplication application in applications)
                application.Terminate();
        }
    }
}
