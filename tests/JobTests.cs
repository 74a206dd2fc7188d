// One short test for each job of JOBS.md (J1-J17), through MainForm as Program makes it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZalraTor.Tests
{
    public class JobTests
    {
        [Fact]
        public void J17_StartScreenShowsTodaysDate()
        {
            using (Harness h = new Harness())
            {
                Assert.True(h.Get<Panel>("panel3").Visible);
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), h.Text("lblDate2"));
            }
        }
    }
}
