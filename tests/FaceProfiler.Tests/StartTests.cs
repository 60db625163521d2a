using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FaceProfiler;
using Xunit;

namespace FaceProfiler.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTheStartScreenWithTheMenusInEnglish()
        {
            App.Reset();
            XDocument resx = XDocument.Load(System.IO.Path.Combine(App.TestDir, "localstrings.resx"));
            string text = resx.Root.Elements("data").First(d => (string)d.Attribute("name") == "MNU_UTILITIES").Element("value").Value;

            Assert.Same(App.Main.MainMenu, App.Main.CurrentControl);
            Assert.True(App.Ui(() => App.Main.MainMenu.Visible));
            Assert.Equal(text, App.Main.MainMenuStrip.Items[2].Text);
            Assert.Equal(Strings.APP_TITLE, App.Main.MainMenu.lblControlCaption.Text);
            // No message box was left open by the start.
            Assert.Equal(1, App.Ui(() => Application.OpenForms.Count));
        }
    }
}
