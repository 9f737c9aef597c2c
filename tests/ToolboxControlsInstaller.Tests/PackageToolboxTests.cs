/*
 * Each test drives PackageToolbox through IVsPackage.ResetDefaults, with a Stubs.Toolbox proxy
 * registered as its IToolboxService, then compares the type names left in the "Dalvafen UI" tab;
 * xUnit builds a new instance per test, so every test starts from an empty toolbox.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.VisualStudio.Shell.Interop;
using Dalvafen.Ui.ToolboxControlsInstaller;
using Xunit;

namespace ToolboxControlsInstaller.Tests
{
    public class PackageToolboxTests
    {
        private PackageToolbox package = new PackageToolbox();
        private Stubs.Toolbox toolbox = new Stubs.Toolbox();

        /// <summary>
        /// The service must be registered before any ResetDefaults call, as the package reaches the
        /// toolbox only through its service container.
        /// </summary>
        public PackageToolboxTests()
        {
            ((IServiceContainer)package).AddService(typeof(IToolboxService), toolbox.GetTransparentProxy());
        }

        // The type names in the tab "Dalvafen UI", after Visual Studio's calls
        private List<string> Tab(params __VSPKGRESETFLAGS[] calls)
        {
            foreach (__VSPKGRESETFLAGS call in calls)
            {
                ((IVsPackage)package).ResetDefaults((uint)call);
            }
            // GetTab creates a missing tab, so nothing added yields an empty list, not an
            // exception.
            return toolbox.GetTab("Dalvafen UI").ConvertAll(delegate(ToolboxItem item) { return item.TypeName; });
        }

        [Fact]
        public void ToolboxInitializedAddsTheSuitesControls()
        {
            Assert.Equal(new string[] { "Dalvafen.Ui.Control", "Dalvafen.Ui.Ribbon" },
                Tab(__VSPKGRESETFLAGS.PKGRF_TOOLBOXITEMS));
        }

        [Fact]
        public void ToolboxUpgradedReplacesTheOldItems()
        {
            // Any items left over from the initializing call would show up as repeated names here.
            Assert.Equal(new string[] { "Dalvafen.Ui.Control", "Dalvafen.Ui.Ribbon" },
                Tab(__VSPKGRESETFLAGS.PKGRF_TOOLBOXITEMS, __VSPKGRESETFLAGS.PKGRF_TOOLBOXSETUP));
        }
    }
}
