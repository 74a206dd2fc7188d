// One short test for each job of the program, through MainForm as Program makes it.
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
        /// <summary>
        /// Joins the text of labels lblHostNo0 to lblHostNo7 in order, so the whole host number can
        /// be compared as one string.
        /// </summary>
        private static string HostNumber(Harness h)
        {
            return string.Concat(Enumerable.Range(0, 8).Select(i => h.Text("lblHostNo" + i)));
        }

        [Fact]
        public void HostSearchShowsTheHostNumber()
        {
            using (Harness h = new Harness())
            {
                // Clicking button7 is expected to bring up the host number without any frame being
                // fed first.
                h.Click("button7");
                Assert.Equal("12456784", HostNumber(h));
            }
        }

        [Fact]
        public void SearchAgainClearsAndFindsTheHost()
        {
            using (Harness h = new Harness())
            {
                h.Click("button7");
                // btnComm turns the eight labels into dashes at once, so that check needs no
                // waiting; finding the host again takes longer, so Harness.Pump waits for it.
                h.Click("btnComm");
                Assert.Equal("--------", HostNumber(h));
                Harness.Pump(() => HostNumber(h) == "12456784");
            }
        }

        [Fact]
        public void RegistrationListsTheToolInBold()
        {
            using (Harness h = new Harness())
            {
                // The tool data checked in the tests below is shown against the registered tool
                // D12345, so a registration frame must come first.
                h.Receive(Harness.Registration());
                Assert.Equal("D12345", h.Text("SetTool1"));
                Assert.True(h.Get<Label>("SetTool1").Font.Bold);
                Assert.True(h.Get<Panel>("panel1").Visible);
            }
        }

        [Fact]
        public void LiveTorqueFillsTheBar()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Result("54", "5000", "4000", "4500", 6));
                Assert.True(h.Get<Panel>("panel2").Visible);
                // The value 4500 is shown with two decimals as 45.00, so values arrive in
                // hundredths.
                Assert.Equal("45.00", h.Text("label29"));
                // 45 of 50 is 216 px: all 193 px of yellow and 23 px of green.
                Assert.Equal(193, h.Get<Label>("trqbar1").Height);
                Assert.Equal(23, h.Get<Label>("trqbar2").Height);
            }
        }

        [Fact]
        public void FinalResultIsJudgedAndListed()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // Message kind "43" is a final result, unlike "54" above. 4000 and 5000 become the
                // 40.00 and 50.00 limits, and 45.00 lies between them, hence OK.
                h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                Assert.Equal("OK", h.Text("lblBigJudge"));
                Assert.Equal("45.00", h.Text("label29"));
                Assert.Equal("D12345", h.Text("textBox1"));
                Assert.Equal("右回し", h.Text("textBox2"));
                DataGridViewRow row = h.Rows.Cast<DataGridViewRow>().Single();
                // Column 0 holds the time stamp and is skipped here. Only its date prefix is
                // checked next, since its seconds can differ from a clock read in the test.
                Assert.Equal(new object[] { "45.00", "D12345", "右回し", "OK", "45.00", "40.00", "50.00", "上下限", "N\uFF65m" }, row.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                Assert.StartsWith(DateTime.Now.ToString("yyyy年MM月dd日"), (string)row.Cells[0].Value);
            }
        }

        [Fact]
        public void MemoryDownloadRequestsEachRecordThenShowsThemAll()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // A header with 0002 announces two stored records. Each request is queued in
                // SendBufData2 and names the record index: 00,00 first, then 00,01 once the first
                // record has come in.
                h.Receive(Harness.Header("0002"));
                Assert.Contains(",00,00,12,34,FF,FF,FF,FF,42,00,00,", h.Get<string[]>("SendBufData2")[0]);
                h.Receive(Harness.Result("50", "5000", "4000", "4200", 6));
                Assert.Contains(",42,00,01,", h.Get<string[]>("SendBufData2")[1]);
                // No row appears until every announced record has arrived. Both are then listed in
                // order, and 52.00, above the 50.00 upper limit, is judged NG.
                Assert.Equal(0, h.Rows.Count);
                h.Receive(Harness.Result("50", "5000", "4000", "5200", 6));
                Assert.Equal(new[] { "42.00 OK", "52.00 NG" }, h.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[4].Value));
                Assert.Contains(",42,01,f4,", h.Get<string[]>("SendBufData")[0]);
            }
        }

        [Fact]
        public void TimeRequestAfterAResultGetsThePcClock()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                // Short kind "78" after a result asks for the time; the reply uses command 52 and
                // carries the PC's two-digit year, month and day.
                h.Receive(Harness.Short("78"));
                Assert.Contains(",00,00,12,34,FF,FF,FF,FF,52," + DateTime.Now.ToString("yy,MM,dd,"), h.Get<string[]>("SendBufData")[0]);
            }
        }

        [Fact]
        public void PowerOffRemovesTheTool()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Short("51"));
                Assert.Equal("", h.Text("SetTool1"));
                Assert.Equal("00", h.Slot(0, "ToolNo"));
                Assert.Equal(0, h.Get<int>("DeviceCount"));
            }
        }

        [Fact]
        public void CorruptFrameIsAnsweredWith72()
        {
            using (Harness h = new Harness())
            {
                byte[] frame = h.Frame(Harness.Result("43", "5000", "4000", "4500", 6));
                // Flipping every bit of the last byte spoils the frame's check value without
                // changing its length.
                frame[frame.Length - 1] ^= 0xFF;
                h.Feed(frame);
                string[] sent = h.Get<string[]>("SendBufData")[0].Split(',');
                // Fields 5 to 13 of the reply hold the addresses and command 72. The last two
                // fields must equal the CRC recomputed over the fields from 13 up to them.
                Assert.Equal("00,00,12,34,FF,FF,FF,FF,72", string.Join(",", sent, 5, 9));
                Assert.Equal(Harness.Crc(string.Concat(sent.Skip(13).Take(sent.Length - 15))), sent[sent.Length - 2] + sent[sent.Length - 1]);
            }
        }

        [Fact]
        public void SendtimerSendsAndTheHostAcknowledgementPopsTheQueue()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Header("0001"));
                // A corrupt frame arrives while a download request is pending, so one entry waits
                // in each queue. Pump then waits until both counts fall to zero with no further
                // frames fed in.
                byte[] corrupt = h.Frame(Harness.Short("51"));
                corrupt[corrupt.Length - 1] ^= 0xFF;
                h.Feed(corrupt);
                Assert.Equal(1, h.Get<int>("SendBufCount"));
                Assert.Equal(1, h.Get<int>("SendBufCount2"));
                Harness.Pump(() => h.Get<int>("SendBufCount") == 0 && h.Get<int>("SendBufCount2") == 0);
                Assert.Null(h.Get<string[]>("SendBufData")[0]);
            }
        }

        [Fact]
        public void SaveButtonsWriteTheCsv()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                // All four buttons write the same file. Deleting it before each click shows that
                // the lines read back come from that click, and no message box may appear.
                foreach (string button in new[] { "btnDataSave", "button2", "button3", "button5" })
                {
                    File.Delete(Harness.SavedFile);
                    Assert.Empty(Harness.ClosingMessageBoxes(() => h.Click(button)));
                    // Read with code page 932 so the Japanese header and judgment text compare
                    // correctly.
                    string[] lines = File.ReadAllLines(Harness.SavedFile, Encoding.GetEncoding(932));
                    Assert.Equal(2, lines.Length);
                    Assert.Equal(MainForm.DefText.TrimEnd(), lines[0]);
                    Assert.EndsWith(",45.00,D12345,右回し,OK,45.00,40.00,50.00,上下限", lines[1]);
                }
            }
        }

        [Fact]
        public void QuitAsksAndNoCloses()
        {
            using (Harness h = new Harness())
            {
                h.Click("btnQuit");
                QuitForm quit = h.Get<QuitForm>("QuitCheckForm");
                Assert.True(quit.Visible);
                // Answering No still leaves the main form disposed.
                Harness.Click(Harness.Get<Button>(quit, "btnNo"));
                Assert.True(h.Form.IsDisposed);
            }
        }

        [Fact]
        public void ButtonsSwitchTheScreens()
        {
            using (Harness h = new Harness())
            {
                string[] panels = { "panel1", "panel2", "panel3", "panel6" };
                // Each of these buttons leaves exactly one of the four screen panels visible.
                foreach (var pick in new[] { Tuple.Create("button1", "panel1"), Tuple.Create("button8", "panel2"), Tuple.Create("button9", "panel6") })
                {
                    h.Click(pick.Item1);
                    Assert.Equal(new[] { pick.Item2 }, panels.Where(p => h.Get<Panel>(p).Visible));
                }
                // panel4 is separate from the screen panels: button7 opens it and btnHostNo hides
                // it.
                Assert.False(h.Get<Panel>("panel4").Visible);
                h.Click("button7");
                Assert.True(h.Get<Panel>("panel4").Visible);
                h.Click("btnHostNo");
                Assert.False(h.Get<Panel>("panel4").Visible);
            }
        }

        [Fact]
        public void PictureShowsAndHidesTheVersion()
        {
            using (Harness h = new Harness())
            {
                h.Click("pictureBox6");
                Assert.Equal("Ver.GED-F07Z-00 170201", h.Text("Version"));
                h.Click("pictureBox6");
                Assert.Equal("", h.Text("Version"));
            }
        }

        [Fact]
        public void TimerDialogSetsTheInterval()
        {
            using (Harness h = new Harness())
            {
                h.Click("button10");
                TimerForm dialog = h.Get<TimerForm>("TimerFm");
                Assert.True(dialog.Visible);
                // Pressing btnYes turns the typed text into timer1.Interval in milliseconds and
                // hides the dialog.
                Harness.Get<TextBox>(dialog, "textBox1").Text = "500";
                Harness.Click(Harness.Get<Button>(dialog, "btnYes"));
                Assert.Equal(500, h.Form.timer1.Interval);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void SecondCopyTellsAndCloses()
        {
            // Another process of this one's name stands for the running copy.
            string copy = Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName);
            // A copy of /bin/sleep under this process's name runs for 30 seconds, so a second
            // process of that name exists while MainForm starts.
            File.Copy("/bin/sleep", copy, true);
            using (Process running = Process.Start(copy, "30"))
            {
                try
                {
                    MainForm form = new MainForm();
                    var boxes = Harness.ClosingMessageBoxes(() =>
                    {
                        form.Show();
                        Harness.Pump(() => form.IsDisposed);
                    });
                    Assert.Equal(new[] { "既に起動しています。" }, boxes);
                    // The closed copy's Load stops before the host search.
                    Assert.False(Harness.Get<System.Windows.Forms.Timer>(form, "PortSearchtimer").Enabled);
                }
                finally
                {
                    running.Kill();
                    File.Delete(copy);
                    // MainForm.closeflag is static and shared by every test, so it is set back to
                    // true here whatever the outcome.
                    MainForm.closeflag = true;
                }
            }
        }

        [Fact]
        public void StartScreenShowsTodaysDate()
        {
            using (Harness h = new Harness())
            {
                Assert.True(h.Get<Panel>("panel3").Visible);
                // The start screen's date uses the same layout as the date half of DateData mode
                // 0.
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), h.Text("lblDate2"));
            }
        }
    }
}
