/*
 * Reassembles framed messages from received bytes and acts on them. addTextHex turns each byte
 * into a two-character hex token and collects tokens that follow a 0F 5A header until the expected
 * frame length is reached. It passes each complete frame in RcvHexData, after RevDataCheck filters
 * repeats, to msg. msg picks a branch by frame length and, for checked frames, by the command that
 * GetElements, setCommand and setDataElement extract into RcvCommand and DataElement. Those
 * branches register or drop wrenches in the ten DeviceStatus slots, show torque results, fetch
 * stored EEPROM records one request at a time, and pop the two send queues when short reply frames
 * arrive. All methods share form fields, so setCommand must run before setDataElement, and
 * RcvHexData is emptied after every frame.
 */
using System;
using System.Windows.Forms;

namespace ZalraTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds frames across calls: RcvHexCount and RcvHexData persist between calls, so a frame
        /// split over several receive events is still joined before msg runs.
        /// </summary>
        private void addTextHex(byte[] revdata)
        {
            // BitConverter.ToString gives upper-case pairs joined by '-', e.g. {0x0F, 0x5A}
            // becomes "0F-5A"; an empty array gives "", whose split is one empty token that the
            // check below skips.
            string hexString = BitConverter.ToString(revdata);
            string[] hexBytes = hexString.Split('-');
            string hex;

            for (int index = 0; index < hexBytes.Length; ++index)
            {
                hex = hexBytes[index];
                if (hex != "")
                {
                    // Only CommMode 0 and 1 assemble frames; in any other mode every byte is
                    // dropped.
                    switch (CommMode)
                    {
                        case 0:
                        case 1:
                            // DataDestruction is recomputed for each byte: position 0 must be 0F
                            // and position 1 must be 5A, and any other byte there discards the
                            // partial frame. The rejected byte is not retried as a new header, so
                            // after 0F 0F the second 0F is lost and the next 0F is needed.
                            DataDestruction = 0;
                            if (RcvHexCount == 0 && hex != "0F")
                                ++DataDestruction;
                            if (RcvHexCount == 1 && hex != "5A")
                                ++DataDestruction;
                            // The third byte gives the frame length in bytes, header included;
                            // only CommMode 0 reads it, so in mode 1 whatever RcvByteSet already
                            // holds stays in force.
                            if (RcvHexCount == 2 && CommMode == 0)
                            {
                                clHextoDec hexConverter = new clHextoDec();
                                RcvByteSet = hexConverter.HextoDec(hex);
                            }
                            if (DataDestruction == 0)
                            {
                                // The count rises before the compare, so RcvByteSet counts every
                                // byte: with RcvByteSet 16 the frame closes on the 16th token and
                                // RcvHexData holds 32 characters.
                                ++RcvHexCount;
                                if (RcvHexCount == RcvByteSet)
                                {
                                    RcvHexData += hex;
                                    RcvHexCount = 0;
                                    // RevDataCheck may reject a recent repeat; either way the
                                    // buffer is emptied so the next header starts fresh.
                                    if (RevDataCheck())
                                        msg();
                                    RcvHexData = "";
                                    continue;
                                }
                                RcvHexData += hex;
                                continue;
                            }
                            // Header mismatch: nothing of the partial frame is kept and counting
                            // restarts at position 0.
                            RcvHexData = "";
                            RcvHexCount = 0;
                            continue;
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches the frame in RcvHexData first by its byte length RcvByteSet, then, for 16-,
        /// 18-, 36- and 42-byte frames, by RcvCommand.
        /// </summary>
        private void msg()
        {
            // 100 marks "no slot found"; the branches below test it before indexing the per-slot
            // arrays.
            int deviceIndex = 100;
            clHextoDec hexConverter = new clHextoDec();
            switch (CommMode)
            {
                case 0:
                case 1:
                    // Only 42-, 36- and 16-byte frames are CRC-checked and parsed here. An 18-byte
                    // frame skips this, so it runs the command switch with the RcvCommand,
                    // DataElement and GetCheckSum left by the previous frame and with deviceIndex
                    // still 100.
                    if (RcvByteSet == 42 || RcvByteSet == 36 || RcvByteSet == 16)
                    {
                        GetElements();
                        // Finds the slot whose registered serial equals the serial parsed from
                        // this frame.
                        for (int index = 0; index < 10; ++index)
                        {
                            if (DeviceStatus[index].SerialNo == DataElement.GetSerial)
                                deviceIndex = index;
                        }
                        break;
                    }
                    break;
            }
            switch (RcvByteSet)
            {
                case 16:
                case 18:
                case 36:
                case 42:
                    // TrqX is refreshed only from a frame that passed its CRC; the torque values
                    // below are divided by it.
                    if (DataElement.GetCheckSum)
                        TrqX = RcvTrqParameter();
                    switch (RcvCommand)
                    {
                        // Registration replies release the wait for an answer in every case, but
                        // DeviceRegistration runs only for a frame that passed its CRC.
                        case 1:
                        case 2:
                            SendWaitOkFlag = false;
                            switch (CommMode)
                            {
                                case 0:
                                case 1:
                                    if (DataElement.GetCheckSum)
                                    {
                                        DeviceRegistration();
                                        break;
                                    }
                                    break;
                            }
                            RcvHexData = "";
                            break;
                        case 3:
                        case 4:
                            // Real-time readings: the bars and panel2 are shown for any known
                            // wrench, but the reading is stored and drawn only when the slot is
                            // registered (RxOK) and the CRC matched.
                            if (deviceIndex != 100)
                            {
                                trqbar3.Visible = true;
                                trqbar2.Visible = true;
                                trqbar1.Visible = true;
                                label7.Visible = true;
                                label8.Visible = true;
                                LvBar3.Visible = true;
                                LvBar2.Visible = true;
                                LvBar1.Visible = true;
                                panel1.Visible = false;
                                panel2.Visible = true;
                                panel3.Visible = false;
                                panel6.Visible = false;
                                DeviceStatus[deviceIndex].SetMode = DataElement.GetSetMode;
                                // The four-character fields are parsed as decimal text, so "0125"
                                // with TrqX 10 gives 12.5; a field holding A–F makes double.Parse
                                // throw.
                                TData[0] = double.Parse(DataElement.GetData) / TrqX;
                                TData[1] = double.Parse(DataElement.GetUSpec) / TrqX;
                                TData[2] = double.Parse(DataElement.GetLSpec) / TrqX;
                                switch (CommMode)
                                {
                                    case 0:
                                    case 1:
                                        if (deviceIndex != 100 && DeviceStatus[deviceIndex].RxOK && DataElement.GetCheckSum)
                                        {
                                            DeviceStatus[deviceIndex].Trq_Data = TData[0];
                                            DeviceStatus[deviceIndex].High_Spec = TData[1];
                                            DeviceStatus[deviceIndex].Low_Spec = TData[2];
                                            RealTimeView(deviceIndex, TData[0], TData[1], TData[2]);
                                            break;
                                        }
                                        break;
                                }
                            }
                            RcvHexData = "";
                            break;
                        case 5:
                        case 6:
                            // Final results: the raw frame is kept in TemporaryRevData so later
                            // command 13 and 16–19 frames can read its command code or compare
                            // their data with it.
                            if (deviceIndex != 100)
                            {
                                panel1.Visible = false;
                                panel2.Visible = true;
                                panel3.Visible = false;
                                panel6.Visible = false;
                                if (DeviceStatus[deviceIndex].RxOK && DataElement.GetCheckSum)
                                {
                                    TData[0] = double.Parse(DataElement.GetData) / TrqX;
                                    TData[1] = double.Parse(DataElement.GetUSpec) / TrqX;
                                    TData[2] = double.Parse(DataElement.GetLSpec) / TrqX;
                                    DeviceStatus[deviceIndex].GoodCount = DataElement.GetGoodCount;
                                    // When the slot's RealTime setting from registration is 0, the
                                    // live bars are hidden before the result is drawn.
                                    if (DeviceStatus[deviceIndex].RealTime == 0)
                                    {
                                        trqbar3.Visible = false;
                                        trqbar2.Visible = false;
                                        trqbar1.Visible = false;
                                        label7.Visible = false;
                                        label8.Visible = false;
                                        LvBar3.Visible = false;
                                        LvBar2.Visible = false;
                                        LvBar1.Visible = false;
                                    }
                                    TrqResultDisp(deviceIndex, TData[0], TData[1], TData[2]);
                                    TemporaryRevData[deviceIndex] = RcvHexData;
                                }
                            }
                            RcvHexData = "";
                            break;
                        case 7:
                        case 8:
                            // Stored EEPROM records: each accepted record restarts the EEPROM
                            // timer, is saved, and either the next record is requested or, after
                            // the last one, all records are shown and the transfer ends.
                            if (deviceIndex != 100 && DeviceStatus[deviceIndex].RxOK && DataElement.GetCheckSum)
                            {
                                // Disabling before enabling restarts the Windows Forms timer, so
                                // its 2000 ms count begins again from this record.
                                EEPROM.Enabled = false;
                                EEPROM.Interval = 2000;
                                EEPROM.Enabled = true;
                                // EEPsetSerial is set to the slot index, not to a serial.
                                EEPsetSerial = deviceIndex;
                                double[] values = new double[3]
                {
          double.Parse(DataElement.GetData) / TrqX,
          double.Parse(DataElement.GetUSpec) / TrqX,
          double.Parse(DataElement.GetLSpec) / TrqX
                };
                                DeviceStatus[deviceIndex].GoodCount = DataElement.GetGoodCount;
                                EEPROM_BackUpFileSave(deviceIndex, values[0], values[1], values[2]);
                                TemporaryRevData[deviceIndex] = RcvHexData;
                                EEPROM_BackUpFlag[deviceIndex] = false;
                                // Records are requested by index 0 to EEPROM_Count − 1: with a
                                // count of 3, records 0, 1 and 2 are asked for, and the one
                                // arriving while RcvCount is 2 ends the transfer.
                                if (EEPROM_RcvCount[deviceIndex] == EEPROM_Count[deviceIndex] - 1)
                                {
                                    // The values in EEPDATAElement are text and are parsed here
                                    // without dividing by TrqX.
                                    for (int index = 0; index < EEPROM_Count[deviceIndex]; ++index)
                                        EEPROMTrqResultDisp(deviceIndex, double.Parse(EEPDATAElement[deviceIndex, index].Trq_Data), double.Parse(EEPDATAElement[deviceIndex, index].High_Spec), double.Parse(EEPDATAElement[deviceIndex, index].Low_Spec), index);
                                    EEPROM_Count[deviceIndex] = 0;
                                    EEPROM_RcvCount[deviceIndex] = 0;
                                    // After the last record SendEEP gets 500 where it otherwise
                                    // gets a record index, and this transfer's unit of Polling is
                                    // released.
                                    SendEEP(DataElement.GetSerial, "42", 500);
                                    if (0 < Polling)
                                        --Polling;
                                    SendLookTimeCount2 = 0;
                                    EEPROM.Enabled = false;
                                }
                                else
                                {
                                    ++EEPROM_RcvCount[deviceIndex];
                                    SendEEP(DataElement.GetSerial, "42", EEPROM_RcvCount[deviceIndex]);
                                }
                            }
                            RcvHexData = "";
                            break;
                        case 9:
                            // Record-count header: starts a transfer by setting EEPROM_Count and
                            // requesting record 0; this branch raises Polling only while it is
                            // below 11.
                            if (deviceIndex != 100)
                            {
                                SendLookTimeCount2 = 0;
                                TemporaryRevData[deviceIndex] = RcvHexData;
                                if (Polling < 11)
                                    ++Polling;
                                // The count is four decimal characters at positions 28–31, clamped
                                // to the second dimension of EEPDATAElement; "0350" gives 350, or
                                // that bound if smaller. int.Parse throws on A–F.
                                EEPROM_Count[deviceIndex] = Math.Min(int.Parse(RcvHexData.Substring(28, 4)), EEPDATAElement.GetLength(1));
                                EEPROM_RcvCount[deviceIndex] = 0;
                                SendEEP(DataElement.GetSerial, "42", EEPROM_RcvCount[deviceIndex]);
                            }
                            RcvHexData = "";
                            break;
                        case 999:
                            // A frame that failed its CRC: command "72" is sent to the serial that
                            // GetElements copied out.
                            Send_Command(DataElement.GetSerial, "72");
                            break;
                        case 13:
                            // Acts on the command code saved from the wrench's last stored frame:
                            // after a result ("43"/"63") sendTimeValue is called, after an EEPROM
                            // record ("50"/"70") the current record is requested again, and any
                            // other code does nothing.
                            if (deviceIndex == 100)
                                break;
                            if (TemporaryRevData[deviceIndex].Substring(26, 2) == "43" || TemporaryRevData[deviceIndex].Substring(26, 2) == "63")
                                sendTimeValue(DeviceStatus[deviceIndex].SerialNo);
                            else if (TemporaryRevData[deviceIndex].Substring(26, 2) == "50" || TemporaryRevData[deviceIndex].Substring(26, 2) == "70")
                                SendEEP(DataElement.GetSerial, "42", EEPROM_RcvCount[deviceIndex]);
                            break;
                        case 16:
                            // If positions 28–67 (every result field from the date through the
                            // good count) match the stored frame, it is a repeat and is ignored;
                            // otherwise its code is rewritten to "43", it is re-parsed in the
                            // result layout and handled as command 5.
                            if (deviceIndex != 100 && TemporaryRevData[deviceIndex].Substring(28, 40) != RcvHexData.Substring(28, 40))
                            {
                                RcvCommand = 5;
                                RcvHexData = RcvHexData.Substring(0, 26) + "43" + RcvHexData.Substring(28, RcvHexData.Length - 28);
                                setDataElement();
                                goto case 5;
                            }
                            else
                                break;
                        case 17:
                            // As for 16, but rewritten to "63" and handled as command 6 through
                            // the shared 5/6 branch.
                            if (deviceIndex != 100 && TemporaryRevData[deviceIndex].Substring(28, 40) != RcvHexData.Substring(28, 40))
                            {
                                RcvCommand = 6;
                                RcvHexData = RcvHexData.Substring(0, 26) + "63" + RcvHexData.Substring(28, RcvHexData.Length - 28);
                                setDataElement();
                                goto case 5;
                            }
                            else
                                break;
                        case 18:
                            // As for 16, but rewritten to "50" and handled through the 7/8 branch,
                            // so it also moves the record transfer forward.
                            if (deviceIndex != 100 && TemporaryRevData[deviceIndex].Substring(28, 40) != RcvHexData.Substring(28, 40))
                            {
                                RcvCommand = 7;
                                RcvHexData = RcvHexData.Substring(0, 26) + "50" + RcvHexData.Substring(28, RcvHexData.Length - 28);
                                setDataElement();
                                goto case 7;
                            }
                            else
                                break;
                        case 19:
                            // As for 18, but with code "70" and command 8.
                            if (deviceIndex != 100 && TemporaryRevData[deviceIndex].Substring(28, 40) != RcvHexData.Substring(28, 40))
                            {
                                RcvCommand = 8;
                                RcvHexData = RcvHexData.Substring(0, 26) + "70" + RcvHexData.Substring(28, RcvHexData.Length - 28);
                                setDataElement();
                                goto case 7;
                            }
                            else
                                break;
                        case 55:
                            // Makes a four-digit year by prefixing "20" to the two-digit field,
                            // and shows the time after a message text chosen by chflg.
                            string dateText = "20" + DataElement.GetYear + "/";
                            dateText = dateText + DataElement.GetMonth + "/";
                            dateText = dateText + DataElement.GetDay + " ";
                            dateText = dateText + DataElement.GetHour + ":";
                            dateText = dateText + DataElement.GetMin + ":";
                            dateText = dateText + DataElement.GetSec;
                            MessageBox.Show(mstrListchenger[chflg].str_otherList[3] + dateText);
                            RcvHexData = "";
                            break;
                        case 0:
                            // Power-off: the slot is removed only if DevicePowerOFF finds it
                            // registered and the CRC matched.
                            if (deviceIndex != 100)
                                DevicePowerOFF(deviceIndex);
                            RcvHexData = "";
                            break;
                        // Codes 10, 11, 12, 14 and 15 are accepted with no action.
                        case 10:
                            break;
                        case 11:
                            break;
                        case 12:
                            break;
                        case 14:
                            break;
                        case 15:
                            break;
                    }
                    RcvHexData = "";
                    break;
                case 44:
                    // 44-byte frame: empties the whole first send queue, stops port searching and
                    // reads the host number from single characters of the frame.
                    for (int index = 0; index < SendBufData.Length; ++index)
                        SendBufData[index] = null;
                    SendBufCount = 0;
                    SendWaitOkFlag = false;
                    PortSearchtimer.Enabled = false;
                    // Each character is converted alone: host digits come from positions 72, 73
                    // and 75–79, position 74 is skipped, and entry 7 is fixed to "4".
                    strHostNo[0] = hexConverter.HextoDec(RcvHexData.Substring(72, 1)).ToString();
                    strHostNo[1] = hexConverter.HextoDec(RcvHexData.Substring(73, 1)).ToString();
                    for (int index = 75; index < 80; ++index)
                        strHostNo[index - 73] = hexConverter.HextoDec(RcvHexData.Substring(index, 1)).ToString();
                    strHostNo[7] = "4";
                    HostNoGetOK = true;
                    AutoSearchFlag = false;
                    sendHexData3(NEC_DevSetting);
                    HostNoDisp();
                    HostEndtimer.Enabled = false;
                    break;
                case 17:
                    // 17-byte frame: PriorityFlag 2 becomes 3 so that the pop below takes the
                    // second queue and also releases a unit of Polling.
                    SendLookTimeCount = 0;
                    SendLookTimeCount2 = 0;
                    if (PriorityFlag == 2)
                        PriorityFlag = 3;
                    if (0 < Retrycount)
                    {
                        if (PriorityFlag == 1)
                        {
                            // Rebuilds a serial from the queued head text, taking two characters
                            // each at 15, 18, 21 and 24, three apart, to match it to a slot.
                            string serial = SendBufData[0].Substring(15, 2) + SendBufData[0].Substring(18, 2) + SendBufData[0].Substring(21, 2) + SendBufData[0].Substring(24, 2);
                            for (int index = 0; index < 10; ++index)
                            {
                                if (DeviceStatus[index].SerialNo == serial)
                                    deviceIndex = index;
                            }
                            // If the wrench's last stored frame was a result, only the newest grid
                            // row whose third cell equals its tool serial is removed.
                            if (deviceIndex != 100 && (TemporaryRevData[deviceIndex].Substring(26, 2) == "43" || TemporaryRevData[deviceIndex].Substring(26, 2) == "63"))
                            {
                                for (int index = gridResult1.Rows.Count - 1; 0 <= index; --index)
                                {
                                    if (gridResult1.Rows[index].Cells[2].Value.ToString() == DeviceStatus[deviceIndex].ToolSerial)
                                    {
                                        gridResult1.Rows.RemoveAt(index);
                                        break;
                                    }
                                }
                            }
                            // Pops the head by shifting entries down; the copy reads entry
                            // SendBufCount, so the array must have at least SendBufCount + 1
                            // entries.
                            for (int index = 0; index < SendBufCount; ++index)
                                SendBufData[index] = SendBufData[index + 1];
                            if (SendBufCount != 0)
                                --SendBufCount;
                        }
                        else if (PriorityFlag == 3)
                        {
                            for (int index = 0; index < SendBufCount2; ++index)
                                SendBufData2[index] = SendBufData2[index + 1];
                            if (SendBufCount2 != 0)
                                --SendBufCount2;
                            if (0 < Polling)
                                --Polling;
                        }
                        Retrycount = 0;
                        PriorityFlag = 0;
                    }
                    // The first such frame after Retrycount reaches 0 only arms the counter and
                    // pops nothing. After that, every one pops a queue head, resets the counter
                    // and leaves it at 1 again.
                    ++Retrycount;
                    SendWaitOkFlag = false;
                    RcvHexData = "";
                    break;
                case 13:
                case 15:
                    // 13- and 15-byte frames pop the head of the queue that PriorityFlag names,
                    // with no Retrycount gate; unlike the 17-byte path, flag 2 pops the second
                    // queue directly and Polling stays unchanged.
                    if (PriorityFlag == 1)
                    {
                        for (int index = 0; index < SendBufCount; ++index)
                            SendBufData[index] = SendBufData[index + 1];
                        if (SendBufCount != 0)
                            --SendBufCount;
                    }
                    else if (PriorityFlag == 2)
                    {
                        for (int index = 0; index < SendBufCount2; ++index)
                            SendBufData2[index] = SendBufData2[index + 1];
                        if (SendBufCount2 != 0)
                            --SendBufCount2;
                    }
                    SendLookTimeCount = 0;
                    PriorityFlag = 0;
                    SendWaitOkFlag = false;
                    RcvHexData = "";
                    break;
            }
            RcvHexData = "";
        }

        /// <summary>
        /// Checks the CRC of a 16-, 36- or 42-byte frame and, on a match, fills RcvCommand and
        /// DataElement from it.
        /// </summary>
        private void GetElements()
        {
            string crc;
            // The CRC covers the bytes from the command byte up to the trailing four CRC
            // characters: 42 bytes cover positions 26–79 with the CRC at 80–83, 16 bytes cover
            // 26–27 with the CRC at 28–31, and any other size, used for 36, covers 26–67 with the
            // CRC at 68–71.
            if (RcvByteSet == 42)
                crc = fCRC(RcvHexData.Substring(26, 54)).ToUpper();
            else if (RcvByteSet == 16)
                crc = fCRC(RcvHexData.Substring(26, 2)).ToUpper();
            else
                crc = fCRC(RcvHexData.Substring(26, 42)).ToUpper();
            // fCRC's result is upper-cased to compare with the upper-case hex from BitConverter.
            if (RcvHexData.Substring(RcvHexData.Length - 4, 4) == crc)
            {
                DataElement.GetCheckSum = true;
                switch (CommMode)
                {
                    case 0:
                    case 1:
                        // setCommand must run first because setDataElement chooses its field
                        // layout from RcvCommand.
                        setCommand();
                        setDataElement();
                        break;
                }
            }
            else
            {
                // On a CRC mismatch only the serial (positions 18–25) is taken, and RcvCommand 999
                // sends msg to the branch that replies with "72".
                DataElement.GetCheckSum = false;
                RcvCommand = 999;
                DataElement.GetSerial = RcvHexData.Substring(18, 8);
            }
        }

        private void setCommand()
        {
            // Maps the command byte at positions 26–27 to RcvCommand: "51" gives 0 (power-off),
            // "44"/"64" registration, "54"/"74" real time, "43"/"63" result, "50"/"70" EEPROM
            // record, "61" record count. An unknown code leaves RcvCommand as the previous frame
            // set it.
            if (RcvHexData.Substring(26, 2) == "51")
                RcvCommand = 0;
            else if (RcvHexData.Substring(26, 2) == "44")
                RcvCommand = 1;
            else if (RcvHexData.Substring(26, 2) == "64")
                RcvCommand = 2;
            else if (RcvHexData.Substring(26, 2) == "54")
                RcvCommand = 3;
            else if (RcvHexData.Substring(26, 2) == "74")
                RcvCommand = 4;
            else if (RcvHexData.Substring(26, 2) == "43")
                RcvCommand = 5;
            else if (RcvHexData.Substring(26, 2) == "63")
                RcvCommand = 6;
            else if (RcvHexData.Substring(26, 2) == "50")
                RcvCommand = 7;
            else if (RcvHexData.Substring(26, 2) == "70")
                RcvCommand = 8;
            else if (RcvHexData.Substring(26, 2) == "61")
                RcvCommand = 9;
            else if (RcvHexData.Substring(26, 2) == "72")
                RcvCommand = 12;
            else if (RcvHexData.Substring(26, 2) == "78")
                RcvCommand = 13;
            else if (RcvHexData.Substring(26, 2) == "52")
                RcvCommand = 16;
            else if (RcvHexData.Substring(26, 2) == "62")
                RcvCommand = 17;
            else if (RcvHexData.Substring(26, 2) == "71")
                RcvCommand = 18;
            else if (RcvHexData.Substring(26, 2) == "41")
                RcvCommand = 19;
        }

        private void setDataElement()
        {
            // The serial is always positions 18–25, four bytes of the frame.
            DataElement.GetSerial = RcvHexData.Substring(18, 8);
            // Commands 1 and 2 use the registration layout, 0, 13 and 14 (16-byte frames) set only
            // the serial, and all others use the result layout.
            if (RcvCommand != 1 && RcvCommand != 2 && (RcvCommand != 0 && RcvCommand != 13 && RcvCommand != 14))
            {
                // Result layout: date and time as six two-character fields, then upper spec, lower
                // spec and reading as four characters each, kept as text for msg to parse.
                DataElement.GetYear = RcvHexData.Substring(28, 2);
                DataElement.GetMonth = RcvHexData.Substring(30, 2);
                DataElement.GetDay = RcvHexData.Substring(32, 2);
                DataElement.GetHour = RcvHexData.Substring(34, 2);
                DataElement.GetMin = RcvHexData.Substring(36, 2);
                DataElement.GetSec = RcvHexData.Substring(38, 2);
                DataElement.GetUSpec = RcvHexData.Substring(40, 4);
                DataElement.GetLSpec = RcvHexData.Substring(44, 4);
                DataElement.GetData = RcvHexData.Substring(48, 4);
                // The byte at 52–53 becomes one character, followed by six raw characters: "52"
                // with "123456" gives "R123456".
                DataElement.GetToolSerial = ((char)Convert.ToInt32(RcvHexData.Substring(52, 2), 16)).ToString() + RcvHexData.Substring(54, 6);
                // Length is decimal text, while judge flag, set mode and good count are hex, so
                // "00FF" at 64–67 is a good count of 255.
                DataElement.GetLength = int.Parse(RcvHexData.Substring(60, 2));
                DataElement.GetJudgeFlag = Convert.ToInt32(RcvHexData.Substring(62, 1), 16);
                DataElement.GetSetMode = Convert.ToInt32(RcvHexData.Substring(63, 1), 16);
                DataElement.GetGoodCount = Convert.ToInt32(RcvHexData.Substring(64, 4), 16);
                // Position 64 is also the top hex digit of the good count, so any count from
                // 0xF000 up sets Unit 4; otherwise only a tool serial starting with "R" in an
                // EEPROM record (7 or 8) gets Unit 4 and a length one higher.
                if (RcvHexData.Substring(64, 1) == "F")
                    DataElement.GetUnit = 4;
                else if (DataElement.GetToolSerial.Substring(0, 1) == "R")
                {
                    if (RcvCommand == 7 || RcvCommand == 8)
                    {
                        DataElement.GetUnit = 4;
                        ++DataElement.GetLength;
                    }
                    else
                        DataElement.GetUnit = 0;
                }
                else
                    DataElement.GetUnit = 0;
            }
            else
            {
                if (RcvCommand == 0 || RcvCommand == 13 || RcvCommand == 14)
                    return;
                // Registration layout: the same date fields, then five four-character presets at
                // positions 40–59.
                DataElement.GetYear = RcvHexData.Substring(28, 2);
                DataElement.GetMonth = RcvHexData.Substring(30, 2);
                DataElement.GetDay = RcvHexData.Substring(32, 2);
                DataElement.GetHour = RcvHexData.Substring(34, 2);
                DataElement.GetMin = RcvHexData.Substring(36, 2);
                DataElement.GetSec = RcvHexData.Substring(38, 2);
                DataElement.GetPreset1 = RcvHexData.Substring(40, 4);
                DataElement.GetPreset2 = RcvHexData.Substring(44, 4);
                DataElement.GetPreset3 = RcvHexData.Substring(48, 4);
                DataElement.GetPreset4 = RcvHexData.Substring(52, 4);
                DataElement.GetPreset5 = RcvHexData.Substring(56, 4);
                // Here the tool serial's leading byte is at 60–61 and five characters follow at
                // 63–67, skipping 62. Length and good count are read as decimal, unlike the hex
                // good count of the result layout.
                DataElement.GetToolSerial = ((char)Convert.ToInt32(RcvHexData.Substring(60, 2), 16)).ToString() + RcvHexData.Substring(63, 5);
                DataElement.GetLength = int.Parse(RcvHexData.Substring(68, 2));
                DataElement.GetGoodCount = int.Parse(RcvHexData.Substring(70, 4));
                // Bit 0 Rec, 1 AcquisitionLimit, 2 ClearNextOperation, 3–4 MeasurementMode, 5
                // Buzzer, 6–7 OperationMode. For example, 0xB5 gives 1, 0, 1, 2, 1, 2.
                int settingBits = Convert.ToInt32(RcvHexData.Substring(74, 2), 16);
                DataElement.GetRec = settingBits & 1;
                DataElement.GetAcquisitionLimit = (settingBits & 2) >> 1;
                DataElement.GetClearNextOperation = (settingBits & 4) >> 2;
                DataElement.GetMeasurementMode = (settingBits & 24) >> 3;
                DataElement.GetBuzzer = (settingBits & 32) >> 5;
                DataElement.GetOperationMode = (settingBits & 192) >> 6;
                // Clear time and auto-off time are one hex digit each.
                DataElement.GetClrTime = Convert.ToInt32(RcvHexData.Substring(76, 1), 16);
                DataElement.GetAutoOffTime = Convert.ToInt32(RcvHexData.Substring(77, 1), 16);
                // This field is parsed as decimal, not hex: "05" gives RealTime 1 and Unit (5 &
                // 15) >> 1 = 2, and "13" gives 13, so RealTime 1 and Unit 6.
                int displayBits = int.Parse(RcvHexData.Substring(78, 2));
                DataElement.GetRealTime = displayBits & 1;
                DataElement.GetUnit = (displayBits & 15) >> 1;
            }
        }
        /// <summary>
        /// Returns false for a frame already seen among the last 20 recorded, true otherwise.
        /// </summary>
        private bool RevDataCheck()
        {
            bool isNew = true;
            // Frames whose byte 3 is "12" or "00" skip the duplicate check and are never recorded
            // in DataCheckBuf.
            if (RcvHexData.Substring(6, 2) == "12" || RcvHexData.Substring(6, 2) == "00")
                return true;
            // A frame identical to any of the last 20 recorded is rejected and not recorded again.
            for (int index = 0; index < 20; ++index)
            {
                if (RcvHexData == DataCheckBuf[index])
                {
                    isNew = false;
                    break;
                }
            }
            if (!isNew)
                return false;
            // New frames are pushed to the front and entry 19 drops out, so after 20 other
            // recorded frames an old frame is accepted again.
            for (int index = 18; 0 <= index; --index)
                DataCheckBuf[index + 1] = DataCheckBuf[index];
            DataCheckBuf[0] = RcvHexData;
            return true;
        }

        /// <summary>
        /// Registers the wrench of a registration frame in the slot that already holds its serial,
        /// else in the first free one. With all ten slots taken nothing changes.
        /// </summary>
        private void DeviceRegistration()
        {
            int slot = 100;
            // A known serial reuses its slot and leaves DeviceCount alone; only taking a free slot
            // (serial "00000000") counts a new wrench.
            for (int index = 0; index < 10 && slot == 100; ++index)
            {
                if (DeviceStatus[index].SerialNo == DataElement.GetSerial)
                    slot = index;
            }
            for (int index = 0; index < 10 && slot == 100; ++index)
            {
                if (DeviceStatus[index].SerialNo == "00000000")
                {
                    slot = index;
                    ++DeviceCount;
                }
            }
            if (slot == 100)
                return;
            DeviceStatus[slot].SerialNo = DataElement.GetSerial;
            DeviceStatus[slot].ToolSerial = DataElement.GetToolSerial;
            // ToolNo follows the slot: slot 0 gets "01" and slot 9 gets "10".
            DeviceStatus[slot].ToolNo = (slot + 1).ToString("00");
            DeviceStatus[slot].RxOK = true;
            DeviceStatus[slot].LengthMode = DataElement.GetLength;
            DeviceStatus[slot].Unit = DataElement.GetUnit;
            // Torque limits come from the length mode and unit that the frame reported.
            DeviceStatus[slot].MaxTrq = MaxTrqValue(DataElement.GetLength, DataElement.GetUnit);
            DeviceStatus[slot].MinTrq = MinTrqValue(DataElement.GetLength, DataElement.GetUnit);
            DeviceStatus[slot].GoodCount = DataElement.GetGoodCount;
            // Presets and settings are filled here because commands 1 and 2 are parsed with the
            // registration layout.
            DeviceStatus[slot].Preset1 = DataElement.GetPreset1;
            DeviceStatus[slot].Preset2 = DataElement.GetPreset2;
            DeviceStatus[slot].Preset3 = DataElement.GetPreset3;
            DeviceStatus[slot].Preset4 = DataElement.GetPreset4;
            DeviceStatus[slot].Preset5 = DataElement.GetPreset5;
            DeviceStatus[slot].Rec = DataElement.GetRec;
            DeviceStatus[slot].AcquisitionLimit = DataElement.GetAcquisitionLimit;
            DeviceStatus[slot].ClearNextOperation = DataElement.GetClearNextOperation;
            DeviceStatus[slot].MeasurementMode = DataElement.GetMeasurementMode;
            DeviceStatus[slot].Buzzer = DataElement.GetBuzzer;
            DeviceStatus[slot].OperationMode = DataElement.GetOperationMode;
            DeviceStatus[slot].ClrTime = DataElement.GetClrTime;
            DeviceStatus[slot].AutoOffTime = DataElement.GetAutoOffTime;
            DeviceStatus[slot].RealTime = DataElement.GetRealTime;
            DeviceStatus[slot].yyyy = DataElement.GetYear;
            DeviceStatus[slot].mm = DataElement.GetMonth;
            DeviceStatus[slot].dd = DataElement.GetDay;
            DeviceStatus[slot].hour = DataElement.GetHour;
            DeviceStatus[slot].min = DataElement.GetMin;
            DeviceStatus[slot].sec = DataElement.GetSec;
            DevNoLabelChange(slot);
        }

        private void DevicePowerOFF(int workserial)
        {
            // Does nothing unless the slot is registered and the current frame passed its CRC.
            if (DeviceStatus[workserial].RxOK && DataElement.GetCheckSum)
            {
                DeviceStatus[workserial].SerialNo = "00000000";
                DeviceStatus[workserial].ToolNo = "00";
                DeviceStatus[workserial].ToolSerial = "000000";
                DeviceStatus[workserial].RxOK = false;
                DeviceStatus[workserial].Trq_Data = 0.0;
                DeviceStatus[workserial].Low_Spec = 0.0;
                DeviceStatus[workserial].High_Spec = 0.0;
                DeviceStatus[workserial].OKCount = 0;
                DeviceStatus[workserial].LengthMode = 0;
                DeviceStatus[workserial].MaxTrq = 60.0;
                DeviceStatus[workserial].MinTrq = 12.0;
                DeviceStatus[workserial].SetMode = 0;
                DeviceStatus[workserial].GoodCount = 0;
                DeviceStatus[workserial].sendData = "0";
                DeviceStatus[workserial].sendCheckData1 = "0";
                DeviceStatus[workserial].sendCheckData2 = "0";
                DeviceStatus[workserial].DefaultTarget = "0";
                DeviceStatus[workserial].DefaultLowSpec = "0";
                DeviceStatus[workserial].DefaultHighSpec = "0";
                DeviceStatus[workserial].yyyy = "00";
                DeviceStatus[workserial].mm = "00";
                DeviceStatus[workserial].dd = "00";
                DeviceStatus[workserial].hour = "00";
                DeviceStatus[workserial].min = "00";
                DeviceStatus[workserial].sec = "00";
                DeviceStatus[workserial].Direction = 0;
                DeviceStatus[workserial].Preset1 = "0";
                DeviceStatus[workserial].Preset2 = "0";
                DeviceStatus[workserial].Preset3 = "0";
                DeviceStatus[workserial].Preset4 = "0";
                DeviceStatus[workserial].Preset5 = "0";
                DeviceStatus[workserial].Rec = 0;
                DeviceStatus[workserial].AcquisitionLimit = 0;
                DeviceStatus[workserial].ClearNextOperation = 0;
                DeviceStatus[workserial].MeasurementMode = 0;
                DeviceStatus[workserial].Buzzer = 0;
                DeviceStatus[workserial].OperationMode = 0;
                DeviceStatus[workserial].ClrTime = 0;
                DeviceStatus[workserial].AutoOffTime = 0;
                DeviceStatus[workserial].RealTime = 0;
                DeviceStatus[workserial].Unit = 0;
                // Slots above the removed one move down one place, so registered wrenches stay
                // packed from slot 0. Each field is copied as is, so a moved wrench keeps its
                // ToolNo: the wrench in slot 3 keeps "04" in slot 2.
                for (int index = workserial; index < 9; ++index)
                {
                    DeviceStatus[index].SerialNo = DeviceStatus[index + 1].SerialNo;
                    DeviceStatus[index].ToolNo = DeviceStatus[index + 1].ToolNo;
                    DeviceStatus[index].ToolSerial = DeviceStatus[index + 1].ToolSerial;
                    DeviceStatus[index].RxOK = DeviceStatus[index + 1].RxOK;
                    DeviceStatus[index].Trq_Data = DeviceStatus[index + 1].Trq_Data;
                    DeviceStatus[index].Low_Spec = DeviceStatus[index + 1].Low_Spec;
                    DeviceStatus[index].High_Spec = DeviceStatus[index + 1].High_Spec;
                    DeviceStatus[index].OKCount = DeviceStatus[index + 1].OKCount;
                    DeviceStatus[index].LengthMode = DeviceStatus[index + 1].LengthMode;
                    DeviceStatus[index].MaxTrq = DeviceStatus[index + 1].MaxTrq;
                    DeviceStatus[index].MinTrq = DeviceStatus[index + 1].MinTrq;
                    DeviceStatus[index].SetMode = DeviceStatus[index + 1].SetMode;
                    DeviceStatus[index].GoodCount = DeviceStatus[index + 1].GoodCount;
                    DeviceStatus[index].sendData = DeviceStatus[index + 1].sendData;
                    DeviceStatus[index].sendCheckData1 = DeviceStatus[index + 1].sendCheckData1;
                    DeviceStatus[index].sendCheckData2 = DeviceStatus[index + 1].sendCheckData2;
                    DeviceStatus[index].DefaultTarget = DeviceStatus[index + 1].DefaultTarget;
                    DeviceStatus[index].DefaultLowSpec = DeviceStatus[index + 1].DefaultLowSpec;
                    DeviceStatus[index].DefaultHighSpec = DeviceStatus[index + 1].DefaultHighSpec;
                    DeviceStatus[index].yyyy = DeviceStatus[index + 1].yyyy;
                    DeviceStatus[index].mm = DeviceStatus[index + 1].mm;
                    DeviceStatus[index].dd = DeviceStatus[index + 1].dd;
                    DeviceStatus[index].hour = DeviceStatus[index + 1].hour;
                    DeviceStatus[index].min = DeviceStatus[index + 1].min;
                    DeviceStatus[index].sec = DeviceStatus[index + 1].sec;
                    DeviceStatus[index].Direction = DeviceStatus[index + 1].Direction;
                    DeviceStatus[index].Preset1 = DeviceStatus[index + 1].Preset1;
                    DeviceStatus[index].Preset2 = DeviceStatus[index + 1].Preset2;
                    DeviceStatus[index].Preset3 = DeviceStatus[index + 1].Preset3;
                    DeviceStatus[index].Preset4 = DeviceStatus[index + 1].Preset4;
                    DeviceStatus[index].Preset5 = DeviceStatus[index + 1].Preset5;
                    DeviceStatus[index].Rec = DeviceStatus[index + 1].Rec;
                    DeviceStatus[index].AcquisitionLimit = DeviceStatus[index + 1].AcquisitionLimit;
                    DeviceStatus[index].ClearNextOperation = DeviceStatus[index + 1].ClearNextOperation;
                    DeviceStatus[index].MeasurementMode = DeviceStatus[index + 1].MeasurementMode;
                    DeviceStatus[index].Buzzer = DeviceStatus[index + 1].Buzzer;
                    DeviceStatus[index].OperationMode = DeviceStatus[index + 1].OperationMode;
                    DeviceStatus[index].ClrTime = DeviceStatus[index + 1].ClrTime;
                    DeviceStatus[index].AutoOffTime = DeviceStatus[index + 1].AutoOffTime;
                    DeviceStatus[index].RealTime = DeviceStatus[index + 1].RealTime;
                    DeviceStatus[index].Unit = DeviceStatus[index + 1].Unit;
                }
                // The top slot is then reset to the empty values, so its serial reads "00000000"
                // and DeviceRegistration can reuse it.
                DeviceStatus[9].SerialNo = "00000000";
                DeviceStatus[9].ToolNo = "00";
                DeviceStatus[9].ToolSerial = "000000";
                DeviceStatus[9].RxOK = false;
                DeviceStatus[9].Trq_Data = 0.0;
                DeviceStatus[9].Low_Spec = 0.0;
                DeviceStatus[9].High_Spec = 0.0;
                DeviceStatus[9].OKCount = 0;
                DeviceStatus[9].LengthMode = 0;
                DeviceStatus[9].MaxTrq = 60.0;
                DeviceStatus[9].MinTrq = 12.0;
                DeviceStatus[9].SetMode = 0;
                DeviceStatus[9].GoodCount = 0;
                DeviceStatus[9].sendData = "0";
                DeviceStatus[9].sendCheckData1 = "0";
                DeviceStatus[9].sendCheckData2 = "0";
                DeviceStatus[9].DefaultTarget = "0";
                DeviceStatus[9].DefaultLowSpec = "0";
                DeviceStatus[9].DefaultHighSpec = "0";
                DeviceStatus[9].yyyy = "00";
                DeviceStatus[9].mm = "00";
                DeviceStatus[9].dd = "00";
                DeviceStatus[9].hour = "00";
                DeviceStatus[9].min = "00";
                DeviceStatus[9].sec = "00";
                DeviceStatus[9].Direction = 0;
                DeviceStatus[9].Preset1 = "0";
                DeviceStatus[9].Preset2 = "0";
                DeviceStatus[9].Preset3 = "0";
                DeviceStatus[9].Preset4 = "0";
                DeviceStatus[9].Preset5 = "0";
                DeviceStatus[9].Rec = 0;
                DeviceStatus[9].AcquisitionLimit = 0;
                DeviceStatus[9].ClearNextOperation = 0;
                DeviceStatus[9].MeasurementMode = 0;
                DeviceStatus[9].Buzzer = 0;
                DeviceStatus[9].OperationMode = 0;
                DeviceStatus[9].ClrTime = 0;
                DeviceStatus[9].AutoOffTime = 0;
                DeviceStatus[9].RealTime = 0;
                DeviceStatus[9].Unit = 0;
                // This method shifts only DeviceStatus; per-slot arrays such as TemporaryRevData
                // and EEPROM_Count are not moved here.
                EEPROM_PowerOFF(workserial);
                --DeviceCount;
                DevNoLabelChange(workserial);
            }
        }

        private void EEPROM_init()
        {
            // Resets Polling and, for all ten slots, the backup flag, both counts and every one of
            // the 200 records to empty text.
            Polling = 0;
            for (int slot = 0; slot < 10; ++slot)
            {
                EEPROM_BackUpFlag[slot] = false;
                EEPROM_Count[slot] = 0;
                EEPROM_RcvCount[slot] = 0;
                for (int record = 0; record < 200; ++record)
                {
                    EEPDATAElement[slot, record].ToolSerial = "";
                    EEPDATAElement[slot, record].EEPROM_Count = "";
                    EEPDATAElement[slot, record].EEPROM_RcvCount = "";
                    EEPDATAElement[slot, record].Date = "";
                    EEPDATAElement[slot, record].RcvCommand = "";
                    EEPDATAElement[slot, record].SetMode = "";
                    EEPDATAElement[slot, record].Trq_Data = "";
                    EEPDATAElement[slot, record].High_Spec = "";
                    EEPDATAElement[slot, record].Low_Spec = "";
                    EEPDATAElement[slot, record].Unit = "";
                }
            }
        }

        /// <summary>
        /// Empties the 200 stored records of one slot and leaves its EEPROM_Count, EEPROM_RcvCount
        /// and backup flag as they are.
        /// </summary>
        private void EEPROM_backUpClear(int hdl)
        {
            for (int index = 0; index < 200; ++index)
            {
                EEPDATAElement[hdl, index].ToolSerial = "";
                EEPDATAElement[hdl, index].EEPROM_Count = "";
                EEPDATAElement[hdl, index].EEPROM_RcvCount = "";
                EEPDATAElement[hdl, index].Date = "";
                EEPDATAElement[hdl, index].RcvCommand = "";
                EEPDATAElement[hdl, index].SetMode = "";
                EEPDATAElement[hdl, index].Trq_Data = "";
                EEPDATAElement[hdl, index].High_Spec = "";
                EEPDATAElement[hdl, index].Low_Spec = "";
                EEPDATAElement[hdl, index].Unit = "";
            }
        }
    }
}
