using System;
using System.Reflection;
using System.Drawing.Design;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;

namespace Dalvafen.Ui.ToolboxControlsInstaller
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    ///
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do it: it derives from the Package class that provides the implementation of the 
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell.
    ///
    /// In addition to the minimum requirement, this package exposes Toolbox items and uses the
    /// IToolboxService to add toolbox items to the environment toolbox.
    ///
    /// The Toolbox items that will be added to the environment toolbox are the controls of the
    /// suite that can be re-used outside Visual Studio .NET.
    /// </summary>
    // This attribute tells the registration utility (regpkg.exe) that this class needs
    // to be registered as package.
    [PackageRegistration(UseManagedResourcesOnly = true)]

    // This attribute is needed to let the shell know that this package exposes some toolbox items.
    [ProvideToolboxItems(2)]

    // In order be loaded inside Visual Studio in a machine that has not the VS SDK 
    // installed, package needs to have a valid load key (it can be requested at 
    // http://msdn.microsoft.com/vstudio/extend/). This attributes tells the shell that this 
    // package has a load key embedded in its resources.
    [Guid("4047259f-ec66-486d-bfb5-cf529666bc1d")]
    [ProvideLoadKey("standard", "1.0", "Dalvafen UI", "Contoso Tools", 150)]
    [DefaultRegistryRoot(@"Software\Microsoft\VisualStudio\8.0")]
    public class PackageToolbox : Package
    {
        public PackageToolbox()
        {
            // Handlers are attached in the constructor so they are in place before the shell
            // raises either toolbox event.
            ToolboxInitialized += new EventHandler(PackageToolbox_ToolboxInitialized);
            ToolboxUpgraded += new EventHandler(PackageToolbox_ToolboxUpgraded);
        }

        /// <summary>
        /// MPF raises this when the version number in ProvideToolboxItems changes, so bumping that
        /// number makes every install refresh its items.
        /// </summary>
        private void PackageToolbox_ToolboxUpgraded(object sender, EventArgs e)
        {
            // Old items are removed first so that an upgrade replaces them rather than adding a
            // second copy of each control.
            RemoveToolboxItems();
            InstallToolboxItems();
        }

        /// <summary>
        /// This runs on the first toolbox setup, when there are no earlier items, so it only adds.
        /// </summary>
        private void PackageToolbox_ToolboxInitialized(object sender, EventArgs e)
        {
            InstallToolboxItems();
        }

        // The method for removing the old toolbox items from the Dalvafen Ui tab
        private void RemoveToolboxItems()
        {
            IToolboxService ts = (IToolboxService)GetService(typeof(IToolboxService));
            Assembly asm;
            asm = typeof(Dalvafen.Ui.Control).Assembly;
            // The assemblies and enumeration here match InstallToolboxItems, so removal covers
            // exactly what installation added.
            foreach (ToolboxItem tbxItem in ToolboxService.GetToolboxItems(asm, null))
            {
                ts.RemoveToolboxItem(tbxItem);
            }

            asm = typeof(Dalvafen.Ui.Ribbon).Assembly;

            foreach (ToolboxItem tbxItem in ToolboxService.GetToolboxItems(asm, null))
            {
                ts.RemoveToolboxItem(tbxItem);
            }
        }

        // The method for installing the toolbox items of the suite to the Dalvafen Ui tab
        private void InstallToolboxItems()
        {
            IToolboxService ts = (IToolboxService)GetService(typeof(IToolboxService));

            Assembly asm;

            // Add the common controls
            asm = typeof(Dalvafen.Ui.Control).Assembly;
            foreach (ToolboxItem tbxItem in ToolboxService.GetToolboxItems(asm, null))
            {
                // Both loops use the same tab name, so changing it in one place splits the
                // controls across two tabs.
                ts.AddToolboxItem(tbxItem, "Dalvafen UI");
            }

            // The Ribbon control
            asm = typeof(Dalvafen.Ui.Ribbon).Assembly;

            foreach (ToolboxItem tbxItem in ToolboxService.GetToolboxItems(asm, null))
            {
                ts.AddToolboxItem(tbxItem, "Dalvafen UI");
            }
        }
    }
}
