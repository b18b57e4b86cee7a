using Teigha.Runtime;

[assembly: ExtensionApplication(typeof(AlviRio.StartUp_Class_0))]
namespace AlviRio
{
    public class StartUp_Class_0 : IExtensionApplication
    {
        #region IExtensionApplication Members

        public void Initialize()
        {
            // patch the active appdomain to load extra DLL from the application folder
            // used to locate DLLs / assemblies that exists in another folder than the CAD executable
            SharedAssemblyLoadingPatch.Patch();
            // Runs after the local resolver is registered, so the licensing component's assemblies
            // can already be found in the shared folders.
            StartUp_Class_1.Init();
        }

        #endregion
        #region IExtensionApplication Members

        public void Terminate()
        {
        }
        #endregion
    }
}
