using System.Windows.Forms;
using Xunit;

namespace TorteRix.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsPagesAndWiredControls()
        {
            using (var w = new Window())
            {
                var tabs = w.Get<TabControl>("tabControlApdu");
                Assert.Equal(6, tabs.TabPages.Count);
                Assert.Equal("Terminal", tabs.TabPages[1].Text);
                Assert.Equal("TVR / GENERATE AC", tabs.TabPages[4].Text);
                Assert.Equal("NEUTRE", w.Field("Choix_transaction"));
                w.Click("Touche7");
                Assert.Equal("7", w.Text("LentextBox"));
                Assert.Equal("10000", w.Text("Description1"));
                Assert.True(w.Get<ComboBox>("comboBox_firstGenerate").Items.Contains("ARQC"));
            }
        }
    }
}
