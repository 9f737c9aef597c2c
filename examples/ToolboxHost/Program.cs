using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.VisualStudio.Shell.Interop;
using Dalvafen.Ui.ToolboxControlsInstaller;

namespace ToolboxHost
{
    // Does Visual Studio's part: hands the package a toolbox, initializes it, then upgrades it
    public class Program
    {
        public static void Main()
        {
            PackageToolbox package = new PackageToolbox();
            // The transparent proxy is registered, not the Toolbox itself, because only calls made
            // through the proxy reach Toolbox.Invoke.
            Stubs.Toolbox toolbox = new Stubs.Toolbox();
            ((IServiceContainer)package).AddService(typeof(IToolboxService), toolbox.GetTransparentProxy());

            Console.WriteLine("Toolbox initialized:");
            ((IVsPackage)package).ResetDefaults((uint)__VSPKGRESETFLAGS.PKGRF_TOOLBOXITEMS);
            Print(toolbox);

            // The upgrade should print the same items as before, each once, as the tests expect.
            Console.WriteLine("Toolbox upgraded:");
            ((IVsPackage)package).ResetDefaults((uint)__VSPKGRESETFLAGS.PKGRF_TOOLBOXSETUP);
            Print(toolbox);
        }

        // One line an item of the tab "Dalvafen UI"
        private static void Print(Stubs.Toolbox toolbox)
        {
            // GetTab creates a missing tab as empty, so an empty tab prints nothing and does not
            // throw.
            foreach (ToolboxItem item in toolbox.GetTab("Dalvafen UI"))
            {
                Console.WriteLine("  " + item.TypeName + ", " + item.AssemblyName.Name);
            }
        }
    }
}
