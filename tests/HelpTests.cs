using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace LorsaRix.PdfProtect.Tests
{
    public class HelpTests
    {
        [Fact]
        public void ProductWebsiteAndFaqsOpenInTheBrowser()
        {
            string folder = Ui.NewFolder();
            string opened = Path.Combine(folder, "opened.txt");
            string browser = Path.Combine(folder, "browser.sh");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            Ui.StartProgram(f =>
            {
                f.ProductWebsiteToolStripMenuItem.PerformClick();
                f.FAQsToolStripMenuItem.PerformClick();
            });
            for (int wait = 0; wait < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); wait++) Thread.Sleep(100);
            Assert.Equal(new[] { "http://vendor.example/pdf-protect/", "http://vendor.example/pdf-protect/faq/" }, File.ReadAllLines(opened).OrderBy(url => url.Length));
        }
    }
}
