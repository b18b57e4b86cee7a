using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace AlviRio.Tests
{
    public class LoadSharedDllsTests
    {
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string SharedLicense = Path.Combine(Output, "Shared Files", "License_AutoLisp.dll");

        /// <summary>
        /// Runs in its own process: under Mono, the references that the plug-in bound in one AppDomain are
        /// handed to every later AppDomain that loads it.
        /// </summary>
        [Fact]
        public void HostStartLoadsLicenseComponentFromSharedFiles()
        {
            var start = new ProcessStartInfo("mono", "Teigha.exe AlviRio.dll") { WorkingDirectory = Output, RedirectStandardOutput = true, UseShellExecute = false };
            using (Process host = Process.Start(start))
            {
                string printed = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                Assert.Contains("Loaded License_AutoLisp from " + SharedLicense, printed);
            }
        }

        /// <summary>
        /// The resolver and the loaded assemblies are process-wide, so the patch is applied in a fresh AppDomain.
        /// </summary>
        [Fact]
        public void PatchResolvesOnlyReferencesOfTheLastPatchedAssembly()
        {
            AppDomain domain = AppDomain.CreateDomain("patch", null, new AppDomainSetup { ApplicationBase = Output });
            try
            {
                domain.DoCallBack(PatchTwice);
                Assert.Equal("refused, then " + SharedLicense, domain.GetData("license"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void PatchTwice()
        {
            string result = "";
            LoadSharedDlls.Patch(AppDomain.CurrentDomain, typeof(object).Assembly);
            try
            {
                Assembly.Load("License_AutoLisp");
            }
            catch (FileNotFoundException)
            {
                result = "refused, then ";
            }
            LoadSharedDlls.Patch(AppDomain.CurrentDomain, typeof(LoadSharedDlls).Assembly);
            AppDomain.CurrentDomain.SetData("license", result + Assembly.Load("License_AutoLisp").Location);
        }
    }
}
