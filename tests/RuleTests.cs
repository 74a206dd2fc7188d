// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalraTor.Tests
{
    /// <summary>
    /// Drives MainForm through a Harness to check the behaviour the jobs rely on: frame assembly
    /// and repeat filtering, device slots, torque scaling and judgement, bar sizing, the memory
    /// download, hex numbering, rounding, the timer dialog and saving on quit. Each test builds a
    /// fresh Harness in a using block, so the form from one test is disposed before the next test
    /// runs. Input goes in either as built frames through Feed or as payloads through Receive.
    /// Results are read back through Text, Slot, Rows and the reflective Get and Call. Tests that
    /// change the static MainForm.chflg or the file system undo the change in finally, so later
    /// tests start from the defaults.
    /// </summary>
    public class RuleTests
    {
        // addTextHex, RevDataCheck and the host acknowledgements.

        [Fact]
        public void FrameIsAssembledAcrossChunksAfterABrokenHeader()
        {
            using (Harness h = new Harness())
            {
                byte[] frame = h.Frame(Harness.Registration());
                // Three stray bytes come first, then the real frame is split into 5, 20 and the
                // remaining bytes, so the registration only lands if the receiver skips the junk
                // and keeps partial bytes between calls.
                h.Feed(0x0F, 0x00, 0xAA);
                h.Feed(frame.Take(5).ToArray());
                h.Feed(frame.Skip(5).Take(20).ToArray());
                h.Feed(frame.Skip(25).ToArray());
                // The registered tool id showing in SetTool1 proves the whole frame was parsed
                // after reassembly.
                Assert.Equal("D12345", h.Text("SetTool1"));
            }
        }

        [Theory]
        [InlineData(0x10, 1)]
        [InlineData(0x00, 2)]
        [InlineData(0x12, 2)]
        public void RepeatOfARecentFrameIsDroppedExceptKinds00And12(byte kind, int rows)
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                byte[] frame = h.Frame(Harness.Result("43", "5000", "4000", "4500", 6));
                // Byte 3 of the framed result is overwritten with the kind under test before the
                // same bytes are fed twice, so kind 0x10 gives one row while 0x00 and 0x12 give
                // two.
                frame[3] = kind;
                h.Feed(frame);
                h.Feed(frame);
                Assert.Equal(rows, h.Rows.Count);
            }
        }

        [Fact]
        public void SeventeenByteAcknowledgementArmsThenPops()
        {
            using (Harness h = new Harness())
            {
                byte[] corrupt = h.Frame(Harness.Short("51"));
                // XOR with 0xFF changes every bit of the last byte, so the fed frame no longer
                // matches what Frame produced.
                corrupt[corrupt.Length - 1] ^= 0xFF;
                h.Feed(corrupt);
                byte[] acknowledgement = new byte[17];
                acknowledgement[0] = 0x0F;
                acknowledgement[1] = 0x5A;
                acknowledgement[2] = 17;
                // With PriorityFlag set to 1, the first copy of the 17-byte acknowledgement leaves
                // SendBufCount at 1 and the identical second copy brings it to 0.
                h.Set("PriorityFlag", 1);
                h.Feed(acknowledgement);
                Assert.Equal(1, h.Get<int>("SendBufCount"));
                h.Feed(acknowledgement);
                Assert.Equal(0, h.Get<int>("SendBufCount"));
            }
        }

        [Fact]
        public void NoHostShowsAMessageAndCloses()
        {
            using (Harness h = new Harness())
            {
                var boxes = Harness.ClosingMessageBoxes(() =>
                {
                    // Enabling HostEndtimer and pumping messages until the form is disposed must
                    // raise exactly one message box on the way to closing.
                    h.Get<System.Windows.Forms.Timer>("HostEndtimer").Enabled = true;
                    Harness.Pump(() => h.Form.IsDisposed);
                });
                Assert.Single(boxes);
            }
        }

        // DeviceRegistration and DevicePowerOFF.

        [Fact]
        public void RegistrationKeepsAKnownSerialsSlotAndIgnoresAnEleventh()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration("00000001"));
                h.Receive(Harness.Registration("00000002"));
                // Registering serial 00000001 a second time keeps DeviceCount at 2, so a known
                // serial reuses its slot instead of taking a new one.
                h.Receive(Harness.Registration("00000001"));
                Assert.Equal(2, h.Get<int>("DeviceCount"));
                for (int i = 3; i <= 11; i++)
                    h.Receive(Harness.Registration(i.ToString("00000000")));
                // Serials 3 to 11 add nine more devices, but the count stops at 10 and the slots
                // hold serials 1 to 10 in order, so the eleventh serial changes nothing.
                Assert.Equal(10, h.Get<int>("DeviceCount"));
                Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString("00000000")), Enumerable.Range(0, 10).Select(s => h.Slot(s, "SerialNo")));
            }
        }

        [Fact]
        public void PowerOffInTheMiddleMovesLaterSlotsAndTheirMemoryDown()
        {
            using (Harness h = new Harness())
            {
                foreach (string serial in new[] { "00001111", "00002222", "00003333" })
                    h.Receive(Harness.Registration(serial));
                // Only the third device gets a header count of 0005, which makes its memory count
                // easy to spot after it moves.
                h.Receive(Harness.Header("0005", "00003333"));
                // Command 51 for the middle serial removes it. Slot 1 then holds 00003333 with
                // count 5, its tool text and presets 1000 to 5000. Slot 2 and the last slot read
                // 00000000 and SetTool3 is empty.
                h.Receive(Harness.Short("51", "00002222"));
                Assert.Equal("00003333", h.Slot(1, "SerialNo"));
                Assert.Equal("00000000", h.Slot(2, "SerialNo"));
                Assert.Equal("00000000", h.Slot(9, "SerialNo"));
                Assert.Equal(new[] { 0, 5, 0 }, h.Get<int[]>("EEPROM_Count").Take(3));
                Assert.Equal(new[] { "D12345", "D12345", "" }, new[] { "SetTool1", "SetTool2", "SetTool3" }.Select(h.Text));
                Assert.Equal(new[] { "1000", "2000", "3000", "4000", "5000" }, Enumerable.Range(1, 5).Select(i => h.Slot(1, "Preset" + i)));
                Assert.Equal(2, h.Get<int>("DeviceCount"));
            }
        }

        // RcvTrqParameter as it shows in the displayed value.

        [Theory]
        [InlineData("01", "0005", "0450", "45.0")]
        [InlineData("09", "F005", "0450", "45.0")]
        public void ScaleFactorFollowsUnitAndLength(string length, string goodCount, string value, string shown)
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // Both rows pair different length and good-count fields with the raw value 0450,
                // and both must show 45.0 in label29, i.e. one decimal place.
                h.Receive(Harness.Result("54", "9000", "0100", value, 6, length, goodCount));
                Assert.Equal(shown, h.Text("label29"));
            }
        }

        // The judgement of TrqResultDisp.

        [Theory]
        [InlineData("43", 6, "4000", "OK")]
        [InlineData("43", 6, "5000", "OK")]
        [InlineData("43", 6, "3999", "NG")]
        [InlineData("43", 6, "5001", "NG")]
        [InlineData("43", 3, "3999", "LOW")]
        [InlineData("43", 3, "4000", "JUST")]
        [InlineData("43", 3, "4001", "HIGH")]
        [InlineData("63", 6, "4500", "逆回し")]
        [InlineData("43", 0, "4500", "")]
        public void ResultIsJudgedByModeAndDirection(string command, int setMode, string value, string judge)
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // The upper limit is 5000 and the lower is 4000. Set mode 6 gives OK for values
                // inside the range including both ends, and NG for 3999 and 5001. Set mode 3
                // compares against 4000 and gives LOW, JUST or HIGH. Command 63 gives its own
                // label, and set mode 0 gives no judgement at all.
                h.Receive(Harness.Result(command, "5000", "4000", value, setMode));
                Assert.Equal(judge, h.Text("lblBigJudge"));
                // The big judgement label must be hidden exactly when its text is empty.
                Assert.Equal(judge != "", h.Get<Label>("lblBigJudge").Visible);
            }
        }

        [Fact]
        public void EnglishResultIsDatedWithSlashesAndColons()
        {
            // chflg is static and shared by every test. Setting it to 1 selects the
            // slash-and-colon timestamp, and the finally block puts it back to 0.
            MainForm.chflg = 1;
            try
            {
                using (Harness h = new Harness())
                {
                    h.Receive(Harness.Registration());
                    string before = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                    // The time is read both before and after the result, so the check still passes
                    // if the clock ticks to a new second in between.
                    Assert.Contains((string)h.Rows[0].Cells[0].Value, new[] { before, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") });
                }
            }
            finally
            {
                MainForm.chflg = 0;
            }
        }

        [Fact]
        public void ResentResultIsListedOnlyWhenItDiffersFromTheLast()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                // Command 52 with the same value as the last listed result adds no row.
                h.Receive(Harness.Result("52", "5000", "4000", "4500", 6));
                Assert.Equal(1, h.Rows.Count);
                h.Receive(Harness.Result("52", "5000", "4000", "4700", 6));
                // A differing value adds a second row. Values are shown divided by 100 with two
                // decimals, so 4500 becomes 45.00 and 4700 becomes 47.00.
                Assert.Equal(new object[] { "45.00", "47.00" }, h.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            }
        }

        // RealTimeView and the bars.

        [Theory]
        [InlineData(0, true, true)]
        [InlineData(3, true, false)]
        public void LiveReadingPicksTheBarBySetMode(int setMode, bool upperMarkerParked, bool lowerMarkerParked)
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // A live reading (command 54) with set mode 0 leaves both markers at Point.Empty.
                // Set mode 3 moves the lower marker, label8, and leaves only the upper marker,
                // label7, parked.
                h.Receive(Harness.Result("54", "5000", "4000", "4500", setMode));
                Assert.Equal(upperMarkerParked, h.Get<Label>("label7").Location == Point.Empty);
                Assert.Equal(lowerMarkerParked, h.Get<Label>("label8").Location == Point.Empty);
            }
        }

        [Theory]
        [InlineData("BarMode1", 50.0, 120, 0, 0)]
        [InlineData("BarMode1", 100.0, 120, 120, 0)]
        [InlineData("BarMode1", 112.5, 120, 120, 30)]
        [InlineData("BarMode1", 150.0, 120, 120, 60)]
        [InlineData("BarMode2", 50.0, 180, 0, 0)]
        [InlineData("BarMode2", 66.0, 180, 57, 0)]
        [InlineData("BarMode2", 100.0, 180, 120, 0)]
        [InlineData("BarMode3", 30.0, 150, 0, 0)]
        [InlineData("BarMode3", 90.0, 300, 0, 0)]
        public void BarZonesAndTheClampAboveTheTop(string mode, double trq, int yellow, int green, int red)
        {
            // Upper limit 100, lower 50; BarMode3 scales against MaxTrq 60.
            using (Harness h = new Harness())
            {
                // Yellow has a fixed height per mode: 120 in BarMode1 and 180 in BarMode2. In
                // BarMode1 green is 0 at 50 and 120 at 100, and red is 30 at 112.5. Red stops at
                // 60 at 150, which is the clamp. BarMode3 gives yellow 150 at 30 and 300 at 90
                // with no green or red.
                h.Call(mode, trq, 100.0, 50.0, 75.0, 0);
                Assert.Equal(new[] { yellow, green, red }, new[] { "trqbar1", "trqbar2", "trqbar3" }.Select(b => h.Get<Label>(b).Height));
            }
        }

        [Fact]
        public void GreenBarComesBackAfterALowReading()
        {
            using (Harness h = new Harness())
            {
                h.Call("BarMode2", 10.0, 100.0, 50.0, 75.0, 0);
                // A reading of 10 shrinks green to nothing first. The reading of 100 must then
                // restore both its height of 120 and the width of LvBar3.
                h.Call("BarMode2", 100.0, 100.0, 50.0, 75.0, 0);
                Assert.Equal(new Size(h.Get<Label>("LvBar3").Width, 120), h.Get<Label>("trqbar2").Size);
            }
        }

        // The memory download.

        [Fact]
        public void RecordCountIsCappedAt200()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                // A header count above 200 is stored as 200 in the first slot's memory count.
                h.Receive(Harness.Header("0350"));
                Assert.Equal(200, h.Get<int[]>("EEPROM_Count")[0]);
            }
        }

        [Fact]
        public void TimeRequestAfterAMemoryRecordAsksForTheNextRecordAgain()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Header("0002"));
                h.Receive(Harness.Result("50", "5000", "4000", "4200", 6));
                // After a memory record (command 50), a time request (command 78) must re-ask for
                // the next record through the third entry of SendBufData2. The ordinary
                // SendBufData queue stays empty.
                h.Receive(Harness.Short("78"));
                Assert.Contains(",42,00,01,", h.Get<string[]>("SendBufData2")[2]);
                Assert.Null(h.Get<string[]>("SendBufData")[0]);
            }
        }

        // clDectoHex, which numbers the frames the PC sends.

        [Theory]
        [InlineData(0x123, "0123")]
        [InlineData(0x1234, "1234")]
        public void HexDigitsComeMostSignificantFirst(int value, string hex)
        {
            // clDectoHex is reached by reflection through MainForm's assembly, so the test needs
            // only the type name.
            object converter = Activator.CreateInstance(typeof(MainForm).Assembly.GetType("ZalraTor.clDectoHex"));
            // With width 4, 0x123 is padded with a leading zero to "0123", and the most
            // significant digit always comes first.
            Assert.Equal(hex, Harness.CallOn(converter, "DectoHex", value, 4));
        }

        // FigureAlignment(double).

        [Theory]
        [InlineData(2.995, "3.00")]
        [InlineData(10.095, "10.10")]
        public void TwoDecimalsCarryIntoTheWholeNumber(double value, string shown)
        {
            using (Harness h = new Harness())
            {
                // 2.995 and 10.095 are not exact in binary, yet both must round up, carrying into
                // the whole number as "3.00" and "10.10".
                Assert.Equal(shown, h.Call("FigureAlignment", value));
            }
        }

        // TimerForm.

        [Theory]
        [InlineData("10", 10)]
        [InlineData("10000", 10000)]
        [InlineData("9", 100)]
        [InlineData("10001", 100)]
        [InlineData("ten", 100)]
        public void TimerDialogTakes10To10000Only(string text, int interval)
        {
            using (Harness h = new Harness())
            {
                // button10 opens the TimerFm dialog. Accepted values, 10 and 10000 inclusive,
                // become timer1's interval with no message box.
                h.Click("button10");
                TimerForm dialog = h.Get<TimerForm>("TimerFm");
                Harness.Get<TextBox>(dialog, "textBox1").Text = text;
                var boxes = Harness.ClosingMessageBoxes(() => Harness.Click(Harness.Get<Button>(dialog, "btnYes")));
                Assert.Equal(interval, h.Form.timer1.Interval);
                // Values outside the range or not numeric leave the interval at 100, raise one
                // message box and keep the dialog open.
                Assert.Equal(interval == 100 ? 1 : 0, boxes.Count);
                Assert.Equal(interval == 100, dialog.Visible);
            }
        }

        // FileSave and QuitForm.

        [Fact]
        public void SecondSaveRewritesTheFile()
        {
            using (Harness h = new Harness())
            {
                h.Receive(Harness.Registration());
                h.Receive(Harness.Result("43", "5000", "4000", "4500", 6));
                Assert.Empty(Harness.ClosingMessageBoxes(() =>
                {
                    h.Click("btnDataSave");
                    h.Click("btnDataSave");
                }));
                // Two saves in a row must raise no message box and leave two lines in the file, so
                // the second save rewrites the file rather than adding to it.
                Assert.Equal(2, File.ReadAllLines(Harness.SavedFile).Length);
            }
        }

        [Fact]
        public void YesSavesThenCloses()
        {
            using (Harness h = new Harness())
            {
                // The file is deleted first, so its existence afterwards proves the Yes path saved
                // before closing.
                File.Delete(Harness.SavedFile);
                h.Click("button4");
                Assert.Empty(Harness.ClosingMessageBoxes(() => Harness.Click(Harness.Get<Button>(h.Get<QuitForm>("QuitCheckForm"), "btnYes"))));
                Assert.True(File.Exists(Harness.SavedFile));
                Assert.True(h.Form.IsDisposed);
            }
        }

        [Fact]
        public void YesStaysOpenWhenTheSaveFails()
        {
            string file = Harness.SavedFile;
            File.Delete(file);
            // A directory at the save path makes writing the file fail.
            Directory.CreateDirectory(file);
            try
            {
                using (Harness h = new Harness())
                {
                    h.Click("btnQuit");
                    var boxes = Harness.ClosingMessageBoxes(() => Harness.Click(Harness.Get<Button>(h.Get<QuitForm>("QuitCheckForm"), "btnYes")));
                    // The failed save raises one message box, leaves SaveExec false and keeps the
                    // form open.
                    Assert.Single(boxes);
                    Assert.False(h.Get<bool>("SaveExec"));
                    Assert.False(h.Form.IsDisposed);
                }
            }
            finally
            {
                // Removing the directory lets later tests save to that path again.
                Directory.Delete(file);
            }
        }

        [Fact]
        public void ClosingTheWindowAsksAndCancelHidesTheQuestion()
        {
            using (Harness h = new Harness())
            {
                // Closing the main window shows QuitCheckForm instead of closing at once. Cancel
                // hides the question and leaves the main form visible.
                h.Form.Close();
                QuitForm quit = h.Get<QuitForm>("QuitCheckForm");
                Assert.True(quit.Visible);
                Harness.Click(Harness.Get<Button>(quit, "btnCancel"));
                Assert.False(quit.Visible);
                Assert.True(h.Form.Visible);
            }
        }

        [Fact]
        public void QuitButtonsShowTheirHintWhileTheMouseIsOver()
        {
            using (Harness h = new Harness())
            {
                h.Click("btnQuit");
                QuitForm quit = h.Get<QuitForm>("QuitCheckForm");
                Label hint = Harness.Get<Label>(quit, "label2");
                foreach (var pair in new[] { Tuple.Create("btnYes", "データを保存してから終了します。"), Tuple.Create("btnNo", "データを保存せずに終了します。"), Tuple.Create("btnCancel", "メイン画面に戻ります。") })
                {
                    Button button = Harness.Get<Button>(quit, pair.Item1);
                    // OnMouseEnter and OnMouseLeave are protected, so they are invoked by
                    // reflection. Each button's hint appears in label2 on enter and is cleared to
                    // empty on leave.
                    Harness.CallOn(button, "OnMouseEnter", EventArgs.Empty);
                    Assert.Equal(pair.Item2, hint.Text);
                    Harness.CallOn(button, "OnMouseLeave", EventArgs.Empty);
                    Assert.Equal("", hint.Text);
                }
            }
        }
    }
}
