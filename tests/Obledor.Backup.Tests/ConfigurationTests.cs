using System.Reflection;
using System.Windows.Forms;
using Obledor.Backup.Model;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class ConfigurationTests : TestBase
    {
        [Fact]
        public void ViewChoicesAreRememberedAcrossRestarts()
        {
            Call(TheMainForm, "detailsToolStripMenuItem_Click", TheMainForm, System.EventArgs.Empty);
            Assert.Equal(View.Details, ((ListView)GetField(TheMainForm, "listView")).View);
            Global.GetConfiguration().ViewOtherComputers = true;
            Global.SaveConfiguration();

            // a new start reads the configuration file again
            typeof(Global).GetField("myConfiguration", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            Assert.Equal(MainView.Advanced, Global.GetConfiguration().View);
            Assert.True(Global.GetConfiguration().ViewOtherComputers);
            Global.GetConfiguration().ViewOtherComputers = false;
            Call(TheMainForm, "iconsToolStripMenuItem_Click", TheMainForm, System.EventArgs.Empty);
            Global.SaveConfiguration();
        }
    }
}
