/*
 * Turns a torque reading into the on-screen bar, the label text and fixed-width digit strings for
 * one tool slot. RealTimeView picks one of three bar layouts from the slot's SetMode. Each layout
 * sizes the limit strips LvBar1–3, fills the reading strips trqbar1–3 beside them, then places or
 * parks the arrow labels that ControlImage shapes. RcvTrqParameter and SendTrqParameter store a
 * decimal scale of 1, 10 or 100 in the shared TrqX field, which the FigureAlignment(string, int)
 * calls then use as their Mode. SendToCheck and readToCheck use the same unit and length grouping
 * to pack and unpack digit strings. The lookup tables give range limits and range text, and the
 * DataReceived handler hands each chunk of serial bytes to the UI thread.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZalraTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Three-zone bar. The upper limit TrqRangeU sits 240 px above the bottom edge at y 390,
        /// and a 60 px red zone above it covers readings up to 1.25 times the upper limit. The
        /// yellow zone below the lower limit is 240·L/U px high and the green band between the
        /// limits takes the rest. Example with L 30 and U 50: green 96 px, yellow 144 px; a reading
        /// of 45 scales to 216 px, filling all of yellow plus 72 px of green. TrqRangeU must be
        /// nonzero and not below TrqRangeL, or the green height goes negative.
        /// </summary>
        private void BarMode1(double Trq, double TrqRangeU, double TrqRangeL, double TargetTrq, int hdl)
        {
            // All bar layouts share a 300 px column that starts at y 90, so its bottom edge is at
            // y 390. Limit strips sit at LvBar3's X, and reading strips sit 50 px to the right of
            // them.
            int barTop = 90;
            int barHeight = 300;
            int redHeight = 60;
            int upperHeight = barHeight - redHeight;
            double lowRatio = TrqRangeL / TrqRangeU;
            // The cast truncates. With L 30 and U 70 the green band is (int)(240 × 0.5714…) = 137
            // px and not 137.14.
            int greenHeight = (int)(upperHeight * (1.0 - lowRatio));
            double trqRatio = Trq / TrqRangeU;
            // LvBar3 is the red strip at the top. LvBar2 and LvBar1 are stacked under it by
            // reading back the sizes just set, so these assignments must stay in this order.
            this.LvBar3.Location = new Point(this.LvBar3.Location.X, barTop);
            this.LvBar3.Size = new Size(20, redHeight);
            this.LvBar2.Location = new Point(this.LvBar3.Location.X, barTop + this.LvBar3.Size.Height);
            this.LvBar2.Size = new Size(this.LvBar3.Size.Width, greenHeight);
            this.LvBar1.Location = new Point(this.LvBar3.Location.X, barTop + this.LvBar3.Size.Height + this.LvBar2.Size.Height);
            // LvBar1 takes whatever remains of the 240 px, so yellow plus green always add up to
            // exactly 240 even after the truncation above.
            this.LvBar1.Size = new Size(this.LvBar3.Size.Width, upperHeight - this.LvBar2.Size.Height);
            // TrqRangeU maps to 240 px. A reading of 55 with U 50 gives (int)(240 × 1.1) = 264 px,
            // which lands in the third branch.
            int trqHeight = (int)(upperHeight * trqRatio);
            this.trqbar1.BackColor = Color.Yellow;
            this.trqbar2.BackColor = Color.Green;
            this.trqbar3.BackColor = Color.Red;
            // The branches test cumulative heights: up to the yellow height, up to 240, up to 300,
            // and beyond. Each later branch fills the lower zones completely and sizes only the
            // topmost one from the reading.
            if (trqHeight <= upperHeight - greenHeight)
            {
                // Yellow grows up from the bottom edge, so its top is at 390 − trqHeight.
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, this.LvBar1.Location.Y + this.LvBar1.Size.Height - trqHeight);
                this.trqbar1.Size = new Size(this.LvBar3.Size.Width, trqHeight);
                // Unused strips are shrunk to zero size because they keep the position from an
                // earlier reading.
                this.trqbar2.Size = new Size(0, 0);
                this.trqbar3.Size = new Size(0, 0);
            }
            else if (trqHeight <= upperHeight)
            {
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height + this.LvBar2.Size.Height);
                // Yellow copies LvBar1's size so it shows exactly full, and green then covers only
                // the part of the reading above it.
                this.trqbar1.Size = this.LvBar1.Size;
                this.trqbar2.Location = new Point(this.LvBar3.Location.X + 50, this.LvBar1.Location.Y + this.LvBar1.Size.Height - trqHeight);
                this.trqbar2.Size = new Size(this.LvBar3.Size.Width, trqHeight - this.trqbar1.Size.Height);
                this.trqbar3.Size = new Size(0, 0);
            }
            else if (trqHeight <= barHeight)
            {
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height + this.LvBar2.Size.Height);
                this.trqbar1.Size = this.LvBar1.Size;
                this.trqbar2.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height);
                this.trqbar2.Size = this.LvBar2.Size;
                // Red grows upward from the red/green boundary at y 150. For the 264 px example it
                // is 24 px tall and starts at y 126.
                this.trqbar3.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height - (trqHeight - upperHeight));
                this.trqbar3.Size = new Size(this.LvBar3.Size.Width, trqHeight - upperHeight);
            }
            else
            {
                // A trqHeight above 300 is capped: every zone is drawn full and red tops out at y
                // 90.
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height + this.LvBar2.Size.Height);
                this.trqbar1.Size = this.LvBar1.Size;
                this.trqbar2.Location = new Point(this.LvBar3.Location.X + 50, barTop + this.LvBar3.Size.Height);
                this.trqbar2.Size = this.LvBar2.Size;
                this.trqbar3.Location = new Point(this.LvBar3.Location.X + 50, barTop);
                this.trqbar3.Size = new Size(this.LvBar3.Size.Width, redHeight);
            }
            // The markers are 20 px tall with their tip at half height (see ControlImage). Placing
            // them 10 px above a zone's top puts the tip on that boundary.
            this.label7.Location = new Point(this.LvBar2.Location.X + 20, this.LvBar2.Location.Y - 10);
            // label7 ends on the green/red boundary (upper limit) and label8 on the yellow/green
            // boundary (lower limit). Their tips sit at x + 20, the right edge of the 20 px
            // strips.
            this.label8.Location = new Point(this.LvBar1.Location.X + 20, this.LvBar1.Location.Y - 10);
        }

        /// <summary>
        /// Two-zone bar with no upper marker. The lower limit TrqRangeL sits 180 px above the
        /// bottom, so a reading is scaled by 180/L. Yellow is capped at 180 px and green at 120 px,
        /// which is reached at 5/3 of L. Example with L 30: a reading of 45 gives 270 px, yellow
        /// 180 plus green 90. TrqRangeL must be nonzero.
        /// </summary>
        private void BarMode2(
          double Trq,
          double TrqRangeU,
          double TrqRangeL,
          double TargetTrq,
          int hdl)
        {
            int barTop = 90;
            int barHeight = 300;
            int greenHeight = 120;
            double trqRatio = Trq / TrqRangeL;
            // There is no red strip here. LvBar3 gets zero height, but its X and width still
            // anchor the other strips.
            this.LvBar3.Height = 0;
            this.LvBar2.Location = new Point(this.LvBar3.Location.X, barTop);
            this.LvBar2.Size = new Size(this.LvBar3.Size.Width, greenHeight);
            this.LvBar1.Location = new Point(this.LvBar3.Location.X, barTop + this.LvBar2.Size.Height);
            this.LvBar1.Size = new Size(this.LvBar3.Size.Width, barHeight - this.LvBar2.Size.Height);
            int trqHeight = (int)((barHeight - greenHeight) * trqRatio);
            this.trqbar1.BackColor = Color.Yellow;
            this.trqbar2.BackColor = Color.Green;
            this.trqbar3.BackColor = Color.Red;
            // Red is never shown in this layout.
            this.trqbar3.Size = new Size(0, 0);
            // This 180 equals barHeight − greenHeight and has to change along with them.
            if (trqHeight <= 180)
            {
                // Below 180 px only yellow shows, rising from y 390. With L 30 a reading of 15
                // gives 90 px, with its top at y 300.
                this.trqbar1.Height = trqHeight;
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height);
                this.trqbar2.Size = new Size(0, 0);
            }
            else if (trqHeight <= barHeight)
            {
                // Green sits on top of the full yellow strip, so its top is 390 − 180 − its own
                // height.
                this.trqbar1.Height = 180;
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height);
                this.trqbar2.Size = new Size(this.LvBar3.Size.Width, trqHeight - this.trqbar1.Height);
                this.trqbar2.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height - this.trqbar2.Height);
            }
            else
            {
                this.trqbar1.Height = 180;
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height);
                // At the cap, green's top lands at y 90, the top of the column.
                this.trqbar2.Size = new Size(this.LvBar3.Size.Width, greenHeight);
                this.trqbar2.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height - this.trqbar2.Height);
            }
            // label7 is parked at the form origin, which leaves only the lower-limit marker.
            // label8 points at y 210, where green meets yellow.
            this.label7.Location = new Point(0, 0);
            this.label8.Location = new Point(this.LvBar1.Location.X + 20, this.LvBar1.Location.Y - 10);
        }

        /// <summary>
        /// Plain peak bar with no limits. The reading is scaled against the slot's MaxTrq over the
        /// full 300 px in a single yellow strip, capped at the top. With the ValueInit default
        /// MaxTrq of 60, a reading of 45 gives 225 px with its top at y 165. MaxTrq must be
        /// nonzero.
        /// </summary>
        private void BarMode3(
          double Trq,
          double TrqRangeU,
          double TrqRangeL,
          double TargetTrq,
          int hdl)
        {
            int barTop = 90;
            int barHeight = 300;
            double trqRatio = Trq / this.DeviceStatus[hdl].MaxTrq;
            // Both upper zones are collapsed, so LvBar1 alone spans the column from y 90 to 390.
            this.LvBar3.Height = 0;
            this.LvBar2.Height = 0;
            this.LvBar1.Location = new Point(this.LvBar3.Location.X, barTop);
            this.LvBar1.Size = new Size(this.LvBar3.Size.Width, barHeight);
            int trqHeight = (int)(barHeight * trqRatio);
            this.trqbar1.BackColor = Color.Yellow;
            this.trqbar2.BackColor = Color.Green;
            this.trqbar3.BackColor = Color.Red;
            // The green and red strips are hidden in this layout.
            this.trqbar2.Size = new Size(0, 0);
            this.trqbar3.Size = new Size(0, 0);
            if (trqHeight <= barHeight)
            {
                this.trqbar1.Height = trqHeight;
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height);
            }
            else
            {
                // Readings above MaxTrq fill the column and stop at y 90.
                this.trqbar1.Height = barHeight;
                this.trqbar1.Location = new Point(this.LvBar3.Location.X + 50, barTop + barHeight - this.trqbar1.Height);
            }
            // Both markers are parked at the origin because there are no limits to point at.
            this.label7.Location = new Point(0, 0);
            this.label8.Location = new Point(0, 0);
        }

        /// <summary>
        /// Live reading on the bar chosen by the slot's SetMode: 0 peak (BarMode3), 1–5 preset
        /// threshold (BarMode2), 6 and up both limits (BarMode1), with the value in label29.
        /// </summary>
        private void RealTimeView(int hdl, double Trq, double SMax, double SMin)
        {
            // TargetTrq is the midpoint of the limits, so 30 and 50 give 40. It is passed to
            // whichever bar method runs.
            double TargetTrq = (SMax + SMin) / 2;
            if (this.DeviceStatus[hdl].SetMode == 0)
                this.BarMode3(Trq, SMax, SMin, TargetTrq, hdl);
            else if (this.DeviceStatus[hdl].SetMode < 6)
                this.BarMode2(Trq, SMax, SMin, TargetTrq, hdl);
            else
                this.BarMode1(Trq, SMax, SMin, TargetTrq, hdl);
            // label29 shows the raw reading padded by the shared TrqX scale, so TrqX must already
            // match this slot's unit and length. With TrqX 10 a reading of 5 shows as " 5.0".
            this.label29.Text = this.FigureAlignment(Trq.ToString(), this.TrqX);
            // This refreshes the unit captions so they match the slot after the value changes.
            this.UnitChange(this.DeviceStatus[hdl].Unit);
        }

        /// <summary>
        /// Clips both marker labels to one arrow outline. The polygon runs from the point at (0,
        /// 10) along the top and bottom edges to a flat right end at x 60. Each point type 1 joins
        /// a point to the previous one with a straight line. Each label gets its own Region built
        /// from the shared path.
        /// </summary>
        private void ControlImage()
        {
            Point[] points = new Point[5]
            {
        new Point(0, 10),
        new Point(10, 0),
        new Point(60, 0),
        new Point(60, 20),
        new Point(10, 20)
            };
            byte[] types = new byte[5] { 1, 1, 1, 1, 1 };
            GraphicsPath path = new GraphicsPath(points, types);
            this.label7.Region = new Region(path);
            this.label8.Region = new Region(path);
        }

        /// <summary>
        /// Resets all ten DeviceStatus slots to idle values: serial "00000000", tool number "00",
        /// no data received, SetMode 0 (the plain peak bar) and a default range of 12 to 60.
        /// DevNoLabelChange treats ToolNo "00" as an empty slot. Unit and ToolSerial are not set
        /// here.
        /// </summary>
        private void ValueInit()
        {
            // Indexes 0 to 9 cover the whole ten-element DeviceStatus array.
            for (int index = 0; index <= 9; ++index)
            {
                this.DeviceStatus[index].SerialNo = "00000000";
                this.DeviceStatus[index].ToolNo = "00";
                this.DeviceStatus[index].RxOK = false;
                this.DeviceStatus[index].Trq_Data = 0.0;
                this.DeviceStatus[index].Low_Spec = 0.0;
                this.DeviceStatus[index].High_Spec = 0.0;
                this.DeviceStatus[index].LengthMode = 0;
                this.DeviceStatus[index].MaxTrq = 60.0;
                this.DeviceStatus[index].MinTrq = 12.0;
                this.DeviceStatus[index].OKCount = 0;
                this.DeviceStatus[index].SetMode = 0;
                this.DeviceStatus[index].GoodCount = 0;
                this.DeviceStatus[index].sendData = "0";
                this.DeviceStatus[index].sendCheckData1 = "0";
                this.DeviceStatus[index].sendCheckData2 = "0";
                this.DeviceStatus[index].DefaultTarget = "0";
                this.DeviceStatus[index].DefaultLowSpec = "0";
                this.DeviceStatus[index].DefaultHighSpec = "0";
                this.DeviceStatus[index].yyyy = "00";
                this.DeviceStatus[index].mm = "00";
                this.DeviceStatus[index].dd = "00";
                this.DeviceStatus[index].hour = "00";
                this.DeviceStatus[index].min = "00";
                this.DeviceStatus[index].sec = "00";
                this.DeviceStatus[index].Direction = 0;
                this.DeviceStatus[index].Preset1 = "0";
                this.DeviceStatus[index].Preset2 = "0";
                this.DeviceStatus[index].Preset3 = "0";
                this.DeviceStatus[index].Preset4 = "0";
                this.DeviceStatus[index].Preset5 = "0";
                this.DeviceStatus[index].Rec = 0;
                this.DeviceStatus[index].AcquisitionLimit = 0;
                this.DeviceStatus[index].ClearNextOperation = 0;
                this.DeviceStatus[index].MeasurementMode = 0;
                this.DeviceStatus[index].Buzzer = 0;
                this.DeviceStatus[index].OperationMode = 0;
                this.DeviceStatus[index].ClrTime = 0;
                this.DeviceStatus[index].AutoOffTime = 0;
                this.DeviceStatus[index].RealTime = 0;
            }
        }

        /// <summary>
        /// Runs only for CommMode 0. It sets the host read frame, the device setting frame and
        /// 38400 baud, then shows the host controls. It reads lblDeviceNo, so DispInit, which
        /// builds that array and sets CommMode, must run first.
        /// </summary>
        private void HostInit()
        {
            if (this.CommMode != 0)
                return;
            // These assignments replace the field initialisers. For CommMode 0, an edit to these
            // frames has to be made here, not only in the field declarations.
            this.HostDefaultReadCommand = "0F,5A,0D,7D,01,FF,FF,FF,FF,FF,FF,FF,FF";
            this.NEC_DevSetting = "0F,5A,23,2A,01,FF,FF,FF,FF,FF,FF,FF,FF,00,0F,00,08,08,01,15,0F,05,03,05,FF,FF,00,00,00,01,51,00,00,00,00";
            this.BR = 38400;
            // Only the first seven of the ten device labels are made visible.
            for (int index = 0; index < 7; ++index)
                this.lblDeviceNo[index].Visible = true;
            this.btnHostNo.Visible = true;
        }

        /// <summary>
        /// Returns the top of the measuring range for a Unit code and a LengthMode code, looked up
        /// in nested switches. An unlisted LengthMode keeps its Unit's fallback, which is that
        /// unit's LengthMode 0 value (60, 6.12, 531, 44.25). Unit 4 lists only LengthMode 8, 9 and
        /// 10, and any other pair under Unit 4, like any Unit outside 0 to 4, gives the outer 60.
        /// Examples: Unit 2 with LengthMode 3 gives 1770, and Unit 1 with LengthMode 9 gives 6.12.
        /// </summary>
        private double MaxTrqValue(int LengthMode, int Unit)
        {
            double maxTrq = 60.0;
            switch (Unit)
            {
                case 0:
                    maxTrq = 60.0;
                    switch (LengthMode)
                    {
                        case 0:
                            maxTrq = 60.0;
                            break;
                        case 1:
                            maxTrq = 85.0;
                            break;
                        case 2:
                            maxTrq = 135.0;
                            break;
                        case 3:
                            maxTrq = 200.0;
                            break;
                        case 4:
                            maxTrq = 320.0;
                            break;
                        case 5:
                            maxTrq = 30.0;
                            break;
                        case 6:
                            maxTrq = 40.0;
                            break;
                        case 7:
                            maxTrq = 560.0;
                            break;
                        case 8:
                            maxTrq = 0.6;
                            break;
                        case 9:
                            maxTrq = 2.5;
                            break;
                        case 10:
                            maxTrq = 5.0;
                            break;
                        case 12:
                            maxTrq = 240.0;
                            break;
                        case 13:
                            maxTrq = 360.0;
                            break;
                    }
                    break;
                case 1:
                    maxTrq = 6.12;
                    switch (LengthMode)
                    {
                        case 0:
                            maxTrq = 6.12;
                            break;
                        case 1:
                            maxTrq = 8.67;
                            break;
                        case 2:
                            maxTrq = 13.77;
                            break;
                        case 3:
                            maxTrq = 20.39;
                            break;
                        case 4:
                            maxTrq = 36.71;
                            break;
                        case 5:
                            maxTrq = 3.06;
                            break;
                        case 6:
                            maxTrq = 4.08;
                            break;
                        case 7:
                            maxTrq = 57.1;
                            break;
                        case 12:
                            maxTrq = 24.47;
                            break;
                        case 13:
                            maxTrq = 36.71;
                            break;
                    }
                    break;
                case 2:
                    maxTrq = 531.0;
                    switch (LengthMode)
                    {
                        case 0:
                            maxTrq = 531.0;
                            break;
                        case 1:
                            maxTrq = 752.2;
                            break;
                        case 2:
                            maxTrq = 1195.0;
                            break;
                        case 3:
                            maxTrq = 1770.0;
                            break;
                        case 4:
                            maxTrq = 3186.0;
                            break;
                        case 5:
                            maxTrq = 265.5;
                            break;
                        case 6:
                            maxTrq = 354.0;
                            break;
                        case 7:
                            maxTrq = 4956.0;
                            break;
                        case 12:
                            maxTrq = 2124.0;
                            break;
                        case 13:
                            maxTrq = 3186.0;
                            break;
                    }
                    break;
                case 3:
                    maxTrq = 44.25;
                    switch (LengthMode)
                    {
                        case 0:
                            maxTrq = 44.25;
                            break;
                        case 1:
                            maxTrq = 62.68;
                            break;
                        case 2:
                            maxTrq = 99.6;
                            break;
                        case 3:
                            maxTrq = 147.5;
                            break;
                        case 4:
                            maxTrq = 265.5;
                            break;
                        case 5:
                            maxTrq = 22.12;
                            break;
                        case 6:
                            maxTrq = 29.5;
                            break;
                        case 7:
                            maxTrq = 413.0;
                            break;
                        case 12:
                            maxTrq = 177.0;
                            break;
                        case 13:
                            maxTrq = 265.5;
                            break;
                    }
                    break;
                case 4:
                    switch (LengthMode)
                    {
                        case 8:
                            maxTrq = 60.0;
                            break;
                        case 9:
                            maxTrq = 250.0;
                            break;
                        case 10:
                            maxTrq = 500.0;
                            break;
                    }
                    break;
            }
            return maxTrq;
        }

        /// <summary>
        /// Bottom of the range on the same codes. Most entries are a tenth of MaxTrqValue for the
        /// same pair, such as 6 for 60 and 25 for 250. Unknown codes fall back in the same way,
        /// with 6 as the outer default.
        /// </summary>
        private double MinTrqValue(int LengthMode, int Unit)
        {
            double minTrq = 6.0;
            switch (Unit)
            {
                case 0:
                    minTrq = 6.0;
                    switch (LengthMode)
                    {
                        case 0:
                            minTrq = 6.0;
                            break;
                        case 1:
                            minTrq = 8.5;
                            break;
                        case 2:
                            minTrq = 13.5;
                            break;
                        case 3:
                            minTrq = 20.0;
                            break;
                        case 4:
                            minTrq = 32.0;
                            break;
                        case 5:
                            minTrq = 2.0;
                            break;
                        case 6:
                            minTrq = 4.0;
                            break;
                        case 7:
                            minTrq = 56.0;
                            break;
                        case 8:
                            minTrq = 0.06;
                            break;
                        case 9:
                            minTrq = 0.25;
                            break;
                        case 10:
                            minTrq = 0.5;
                            break;
                        case 12:
                            minTrq = 24.0;
                            break;
                        case 13:
                            minTrq = 36.0;
                            break;
                    }
                    break;
                case 1:
                    minTrq = 0.61;
                    switch (LengthMode)
                    {
                        case 0:
                            minTrq = 0.61;
                            break;
                        case 1:
                            minTrq = 0.87;
                            break;
                        case 2:
                            minTrq = 1.38;
                            break;
                        case 3:
                            minTrq = 2.04;
                            break;
                        case 4:
                            minTrq = 3.67;
                            break;
                        case 5:
                            minTrq = 0.2;
                            break;
                        case 6:
                            minTrq = 0.41;
                            break;
                        case 7:
                            minTrq = 5.71;
                            break;
                        case 12:
                            minTrq = 2.45;
                            break;
                        case 13:
                            minTrq = 3.67;
                            break;
                    }
                    break;
                case 2:
                    minTrq = 53.1;
                    switch (LengthMode)
                    {
                        case 0:
                            minTrq = 53.1;
                            break;
                        case 1:
                            minTrq = 75.2;
                            break;
                        case 2:
                            minTrq = 119.0;
                            break;
                        case 3:
                            minTrq = 177.0;
                            break;
                        case 4:
                            minTrq = 319.0;
                            break;
                        case 5:
                            minTrq = 17.7;
                            break;
                        case 6:
                            minTrq = 35.4;
                            break;
                        case 7:
                            minTrq = 496.0;
                            break;
                        case 12:
                            minTrq = 212.0;
                            break;
                        case 13:
                            minTrq = 319.0;
                            break;
                    }
                    break;
                case 3:
                    minTrq = 4.42;
                    switch (LengthMode)
                    {
                        case 0:
                            minTrq = 4.42;
                            break;
                        case 1:
                            minTrq = 6.27;
                            break;
                        case 2:
                            minTrq = 10.0;
                            break;
                        case 3:
                            minTrq = 14.7;
                            break;
                        case 4:
                            minTrq = 26.5;
                            break;
                        case 5:
                            minTrq = 1.47;
                            break;
                        case 6:
                            minTrq = 2.95;
                            break;
                        case 7:
                            minTrq = 41.3;
                            break;
                        case 12:
                            minTrq = 17.7;
                            break;
                        case 13:
                            minTrq = 26.5;
                            break;
                    }
                    break;
                // Unit 4 sets no fallback of its own, so LengthMode 0 there returns the outer 6.
                case 4:
                    switch (LengthMode)
                    {
                        case 8:
                            minTrq = 6.0;
                            break;
                        case 9:
                            minTrq = 25.0;
                            break;
                        case 10:
                            minTrq = 50.0;
                            break;
                    }
                    break;
            }
            return minTrq;
        }

        /// <summary>
        /// Returns the range as literal "low-high" text for a Unit and LengthMode pair. Unlisted
        /// pairs, and Units outside 0 to 4, return an empty string. The strings are typed in here
        /// and not built from MaxTrqValue or MinTrqValue, so editing one table leaves the others
        /// unchanged. In Unit 0 most lows are a fifth of the high, as in 12-60; LengthMode 8 to 10
        /// and Unit 4 use a tenth, as in 0.5-5.
        /// </summary>
        private string GuarantyTrq(int LengthMode, int Unit)
        {
            string range = "";
            switch (Unit)
            {
                case 0:
                    switch (LengthMode)
                    {
                        case 0:
                            range = "12-60";
                            break;
                        case 1:
                            range = "17-85";
                            break;
                        case 2:
                            range = "27-135";
                            break;
                        case 3:
                            range = "40-200";
                            break;
                        case 4:
                            range = "64-320";
                            break;
                        case 5:
                            range = "6-30";
                            break;
                        case 6:
                            range = "8-40";
                            break;
                        case 7:
                            range = "112-560";
                            break;
                        case 8:
                            range = "0.06-0.6";
                            break;
                        case 9:
                            range = "0.25-2.5";
                            break;
                        case 10:
                            range = "0.5-5";
                            break;
                        case 12:
                            range = "48-240";
                            break;
                        case 13:
                            range = "72-360";
                            break;
                    }
                    break;
                case 1:
                    switch (LengthMode)
                    {
                        case 0:
                            range = "1.22-6.12";
                            break;
                        case 1:
                            range = "1.73-8.67";
                            break;
                        case 2:
                            range = "2.75-13.77";
                            break;
                        case 3:
                            range = "4.08-20.39";
                            break;
                        case 4:
                            range = "6.53-32.63";
                            break;
                        case 5:
                            range = "0.61-3.06";
                            break;
                        case 6:
                            range = "0.82-4.08";
                            break;
                        case 7:
                            range = "11.42-57.1";
                            break;
                        case 12:
                            range = "4.89-24.47";
                            break;
                        case 13:
                            range = "7.34-36.71";
                            break;
                    }
                    break;
                case 2:
                    switch (LengthMode)
                    {
                        case 0:
                            range = "106.2-531";
                            break;
                        case 1:
                            range = "150.4-752.2";
                            break;
                        case 2:
                            range = "239-1195";
                            break;
                        case 3:
                            range = "354-1770";
                            break;
                        case 4:
                            range = "566-2832";
                            break;
                        case 5:
                            range = "53.1-265.5";
                            break;
                        case 6:
                            range = "70.8-354";
                            break;
                        case 7:
                            range = "991-4956";
                            break;
                        case 12:
                            range = "425-2124";
                            break;
                        case 13:
                            range = "637-3186";
                            break;
                    }
                    break;
                case 3:
                    switch (LengthMode)
                    {
                        case 0:
                            range = "4.42-22.12";
                            break;
                        case 1:
                            range = "5.9-29.5";
                            break;
                        case 2:
                            range = "8.85-44.25";
                            break;
                        case 3:
                            range = "19.9-99.6";
                            break;
                        case 4:
                            range = "47.2-236";
                            break;
                        case 5:
                            range = "4.42-22.12";
                            break;
                        case 6:
                            range = "5.9-29.5";
                            break;
                        case 7:
                            range = "82.6-413";
                            break;
                        case 12:
                            range = "35.4-177";
                            break;
                        case 13:
                            range = "53.1-265.5";
                            break;
                    }
                    break;
                case 4:
                    switch (LengthMode)
                    {
                        case 8:
                            range = "6-60";
                            break;
                        case 9:
                            range = "25-250";
                            break;
                        case 10:
                            range = "50-500";
                            break;
                    }
                    break;
            }
            return range;
        }

        /// <summary>
        /// label36, label13 and label33 copy label34 so the four unit captions always match.
        /// TrqResultDisp later puts label34's text into the grid's unit column.
        /// </summary>
        private void UnitChange(int Unit)
        {
            this.label34.Text = "N\uFF65m";
            this.label36.Text = this.label34.Text;
            this.label13.Text = this.label34.Text;
            this.label33.Text = this.label34.Text;
        }

        /// <summary>
        /// Derives the display scale from the unit and length codes of the last parsed DataElement
        /// and stores it in the shared TrqX. A value of 100 gives two decimals, 10 gives one and 1
        /// gives none, matching the Mode cases of FigureAlignment(string, int). Pairs that no case
        /// covers leave TrqX as it was, so the previous scale carries over. Examples: Unit 0 with
        /// LengthMode 3 gives 10, so a reading shows as 45.0; Unit 2 with LengthMode 3 gives 1.
        /// </summary>
        private int RcvTrqParameter()
        {
            switch (this.DataElement.GetUnit)
            {
                case 0:
                    switch (this.DataElement.GetLength)
                    {
                        case 0:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 10;
                            break;
                        case 8:
                            this.TrqX = 10;
                            break;
                        case 9:
                        case 10:
                            this.TrqX = 100;
                            break;
                    }
                    break;
                // Unit 1 always uses two decimals, whatever the length code.
                case 1:
                    this.TrqX = 100;
                    break;
                case 2:
                    switch (this.DataElement.GetLength)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            this.TrqX = 10;
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 1;
                            break;
                    }
                    break;
                case 3:
                    switch (this.DataElement.GetLength)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 10;
                            break;
                    }
                    break;
                case 4:
                    switch (this.DataElement.GetLength)
                    {
                        case 8:
                            this.TrqX = 100;
                            break;
                        case 9:
                        case 10:
                            this.TrqX = 10;
                            break;
                    }
                    break;
                // Units outside 0 to 4 use Unit 0's grouping, minus its cases 8, 9 and 10.
                default:
                    switch (this.DataElement.GetLength)
                    {
                        case 0:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 1:
                            this.TrqX = 10;
                            break;
                        case 2:
                            this.TrqX = 10;
                            break;
                        case 3:
                            this.TrqX = 10;
                            break;
                        case 4:
                            this.TrqX = 10;
                            break;
                        case 7:
                            this.TrqX = 10;
                            break;
                        case 12:
                            this.TrqX = 10;
                            break;
                        case 13:
                            this.TrqX = 10;
                            break;
                    }
                    break;
            }
            return this.TrqX;
        }

        /// <summary>
        /// Sets the same kind of scale as RcvTrqParameter, but from a DeviceStatus slot. There is
        /// no Unit 4 case, so Unit 4 falls to the default branch. Unit 0 with codes 8 to 10 matches
        /// nothing and keeps the previous TrqX. TrqX is shared, so this call also changes how later
        /// readings are displayed until either method runs again. setNo must be 0 to 9.
        /// </summary>
        private int SendTrqParameter(int setNo)
        {
            switch (this.DeviceStatus[setNo].Unit)
            {
                case 0:
                    switch (this.DeviceStatus[setNo].LengthMode)
                    {
                        case 0:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 10;
                            break;
                    }
                    break;
                case 1:
                    this.TrqX = 100;
                    break;
                case 2:
                    switch (this.DeviceStatus[setNo].LengthMode)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            this.TrqX = 10;
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 1;
                            break;
                    }
                    break;
                case 3:
                    switch (this.DeviceStatus[setNo].LengthMode)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            this.TrqX = 10;
                            break;
                    }
                    break;
                default:
                    switch (this.DeviceStatus[setNo].LengthMode)
                    {
                        case 0:
                        case 5:
                        case 6:
                            this.TrqX = 100;
                            break;
                        case 1:
                            this.TrqX = 10;
                            break;
                        case 2:
                            this.TrqX = 10;
                            break;
                        case 3:
                            this.TrqX = 10;
                            break;
                        case 4:
                            this.TrqX = 10;
                            break;
                        case 7:
                            this.TrqX = 10;
                            break;
                        case 12:
                            this.TrqX = 10;
                            break;
                        case 13:
                            this.TrqX = 10;
                            break;
                    }
                    break;
            }
            return this.TrqX;
        }

        /// <summary>
        /// Pads a number's text to the decimals its scale Mode implies. Mode 1 adds up to two
        /// leading spaces. Mode 10 ensures one decimal and Mode 100 two, and each then adds one
        /// space if the text is still under four characters. Any other Mode returns the text
        /// unchanged. Examples: Mode 1 turns 12 into "  12", Mode 10 turns 5 into " 5.0", and Mode
        /// 100 turns 7.5 into 7.50. Extra decimals are never trimmed.
        /// </summary>
        private string FigureAlignment(string str, int Mode)
        {
            // The split is taken from the text as passed in, before any padding. It relies on the
            // current culture writing '.' as the decimal point, since double.ToString follows that
            // culture.
            string[] strArray = str.Split('.');
            switch (Mode)
            {
                case 1:
                    if (str.Length < 3)
                        str = " " + str;
                    if (str.Length < 4)
                    {
                        str = " " + str;
                        break;
                    }
                    break;
                case 10:
                    // For Modes 10 and 100 a second pass over an already padded value changes
                    // nothing, because the text has a '.' and at least four characters.
                    // TrqResultDisp formats Buf[1] this way a second time for label29.
                    if (strArray.Length < 2)
                        str += ".0";
                    if (str.Length < 4)
                    {
                        str = " " + str;
                        break;
                    }
                    break;
                case 100:
                    // A whole number gains .00. A single decimal digit gains one trailing zero, so
                    // 12.5 becomes 12.50. Two or more decimals are left as they are.
                    if (strArray.Length < 2)
                    {
                        str += ".00";
                    }
                    else if (strArray[1].Length < 2)
                        str += "0";
                    if (str.Length < 4)
                    {
                        str = " " + str;
                        break;
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Rounds to two decimals by working on the number's text, looking only at the third
        /// decimal digit, and always returns two decimals. 40 gives 40.00 and 40.5 gives 40.50.
        /// 1.2349 gives 1.23, because the 4 decides and the digits after it are ignored.
        /// TrqResultDisp uses this for the midpoint target, which therefore always shows two
        /// decimals whatever TrqX is.
        /// </summary>
        public string FigureAlignment(double TrqValue)
        {
            string str = TrqValue.ToString();
            string[] strArray = str.Split('.');
            if (strArray.Length < 2)
            {
                str += ".00";
            }
            else
            {
                if (strArray[1].Length > 2)
                {
                    // A third digit of 5 or more adds one to the first two decimals, kept two
                    // wide, so the fraction "045" becomes "05" and "095" becomes "10".
                    if (int.Parse(strArray[1].Substring(2, 1)) > 4)
                    {
                        strArray[1] = (int.Parse(strArray[1].Substring(0, 2)) + 1).ToString("00");
                    }
                    else
                        strArray[1] = strArray[1].Substring(0, 2);
                }
                else if (strArray[1].Length == 1)
                    strArray[1] += "0";
                // A carry out of 99 gives "100". It is turned into 00 and one is added to the
                // whole part, so 12.995 gives 13.00.
                if (strArray[1] == "100")
                {
                    strArray[1] = "00";
                    // The whole part is parsed as an int, so it must fit in that range.
                    strArray[0] = (int.Parse(strArray[0]) + 1).ToString();
                }
                str = strArray[0] + "." + strArray[1];
            }
            return str;
        }

        /// <summary>
        /// One-decimal version of the same text rounding. Only the second decimal digit decides, so
        /// 12.34 gives 12.3 and 12.35 gives 12.4. A whole number gains .0.
        /// </summary>
        public string FigureAlignment2(double TrqValue)
        {
            string str = TrqValue.ToString();
            string[] strArray = str.Split('.');
            if (strArray.Length < 2)
            {
                str += ".0";
            }
            else
            {
                if (strArray[1].Length > 1)
                    strArray[1] = int.Parse(strArray[1].Substring(1, 1)) <= 4 ? strArray[1].Substring(0, 1) : (int.Parse(strArray[1].Substring(0, 1)) + 1).ToString();
                // A first decimal of 9 plus one gives "10", which becomes 0 with one added to the
                // whole part, so 12.96 gives 13.0.
                if (strArray[1] == "10")
                {
                    strArray[1] = "0";
                    strArray[0] = (int.Parse(strArray[0]) + 1).ToString();
                }
                str = strArray[0] + "." + strArray[1];
            }
            return str;
        }

        /// <summary>
        /// Rounds to a whole number with halves going away from zero (2.5 gives 3), then left-pads
        /// with zeros to four characters. 7 gives 0007 and 123.4 gives 0123. Values of five or more
        /// digits come back unpadded.
        /// </summary>
        public string FigureAlignment4(double TrqValue)
        {
            TrqValue = Math.Round(TrqValue, MidpointRounding.AwayFromZero);
            string str = TrqValue.ToString();
            if (str.Split('.').Length < 2)
            {
                if (str.Length < 1)
                    str = "0" + str;
                if (str.Length < 2)
                    str = "0" + str;
                if (str.Length < 3)
                    str = "0" + str;
                if (str.Length < 4)
                    str = "0" + str;
            }
            return str;
        }

        /// <summary>
        /// Packs a decimal value into a digit string without the point, ready to send. The whole
        /// part is zero-padded according to Unit and LengthMode, and the fraction is appended as it
        /// is. Unit 0 examples: LengthMode 0 turns 5.25 into 0525, and LengthMode 1 turns 45.5 into
        /// 0455. Text without exactly one '.', and Units other than 0, 2 and 3, come back
        /// unchanged, point included. The fraction is not padded, so it must already have the right
        /// number of digits.
        /// </summary>
        private string SendToCheck(string Trq, int SetNo)
        {
            string[] strArray = Trq.Split('.');
            switch (this.DeviceStatus[SetNo].Unit)
            {
                case 0:
                    if (strArray.Length == 2)
                    {
                        switch (this.DeviceStatus[SetNo].LengthMode)
                        {
                            case 0:
                            case 5:
                            case 6:
                                if (strArray[0].Length < 2)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                            case 12:
                            case 13:
                                if (strArray[0].Length < 2)
                                    strArray[0] = "0" + strArray[0];
                                if (strArray[0].Length < 3)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                        }
                        // Joining the two parts drops the point. readToCheck reinserts it at the
                        // position the same codes give.
                        Trq = strArray[0] + strArray[1];
                        break;
                    }
                    break;
                case 2:
                    if (strArray.Length == 2)
                    {
                        switch (this.DeviceStatus[SetNo].LengthMode)
                        {
                            case 0:
                            case 1:
                            case 5:
                            case 6:
                                if (strArray[0].Length < 2)
                                    strArray[0] = "0" + strArray[0];
                                if (strArray[0].Length < 3)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                            case 12:
                            case 13:
                                // Each step adds one zero only while the whole part is shorter
                                // than the step's length, so at most two zeros are added: 12.5
                                // becomes 00125.
                                if (strArray[0].Length < 3)
                                    strArray[0] = "0" + strArray[0];
                                if (strArray[0].Length < 4)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                        }
                        Trq = strArray[0] + strArray[1];
                        break;
                    }
                    break;
                case 3:
                    if (strArray.Length == 2)
                    {
                        switch (this.DeviceStatus[SetNo].LengthMode)
                        {
                            case 0:
                            case 1:
                            case 5:
                            case 6:
                                if (strArray[0].Length < 2)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                            case 12:
                            case 13:
                                if (strArray[0].Length < 2)
                                    strArray[0] = "0" + strArray[0];
                                if (strArray[0].Length < 3)
                                {
                                    strArray[0] = "0" + strArray[0];
                                    break;
                                }
                                break;
                        }
                        Trq = strArray[0] + strArray[1];
                        break;
                    }
                    break;
            }
            return Trq;
        }

        /// <summary>
        /// Reverses SendToCheck for a fixed-width digit string. The point is reinserted after two
        /// or three digits according to the same codes; for Unit 2 with LengthMode 2 and up, only
        /// the first four digits are kept. One leading zero is then dropped. For Unit 0 with
        /// LengthMode 0, 0525 becomes 05.25 and then 5.25. Trq must have at least four characters
        /// for the listed layouts and must never be empty, or Substring throws.
        /// </summary>
        private string readToCheck(string Trq, int SetNo)
        {
            switch (this.DeviceStatus[SetNo].Unit)
            {
                case 0:
                    switch (this.DeviceStatus[SetNo].LengthMode)
                    {
                        case 0:
                        case 5:
                        case 6:
                            Trq = Trq.Substring(0, 2) + "." + Trq.Substring(2, 2);
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            Trq = Trq.Substring(0, 3) + "." + Trq.Substring(3, 1);
                            break;
                    }
                    break;
                case 2:
                    switch (this.DeviceStatus[SetNo].LengthMode)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            Trq = Trq.Substring(0, 3) + "." + Trq.Substring(3, 1);
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            Trq = Trq.Substring(0, 4);
                            break;
                    }
                    break;
                case 3:
                    switch (this.DeviceStatus[SetNo].LengthMode)
                    {
                        case 0:
                        case 1:
                        case 5:
                        case 6:
                            Trq = Trq.Substring(0, 2) + "." + Trq.Substring(2, 2);
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                        case 12:
                        case 13:
                            Trq = Trq.Substring(0, 3) + "." + Trq.Substring(3, 1);
                            break;
                    }
                    break;
            }
            // Only the first character is checked, so at most one leading zero is removed.
            if (Trq.Substring(0, 1) == "0")
                Trq = Trq.Substring(1, Trq.Length - 1);
            return Trq;
        }
        /// <summary>
        /// SerialPort raises DataReceived on a worker thread. The handler reads whatever bytes are
        /// waiting into an array of exactly that size, then uses Invoke to run addTextHex with it
        /// on the UI thread, blocking until that call returns. A byte[] is not an object[], so
        /// Invoke passes it as the single argument. Any exception, such as one from a port closed
        /// in the meantime, is dropped along with that chunk of bytes.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                MainForm.myDelegate myDelegate = new MainForm.myDelegate(this.addTextHex);
                byte[] buffer = new byte[this.serialPort1.BytesToRead];
                this.serialPort1.Read(buffer, 0, buffer.Length);
                this.Invoke(myDelegate, buffer);
            }
            catch
            {
            }
        }
    }
}
