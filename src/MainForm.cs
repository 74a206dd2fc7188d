/*
 * Runs the main window for tools that report torque readings over a serial port. It keeps per-slot
 * device and stored-record state, finds the host port, frames and queues outgoing commands, shows
 * each result and saves the result grid. On load it sets up the word lists, labels and slots, then
 * PortHostSearch opens each port in turn every 500 ms and writes the host read frame straight to
 * it. Command frames get a message number from mn and a CRC from sCRC, then go into one of two
 * string queues. Sendtimer_Tick writes one queue head at a time and holds further writes while
 * SendWaitOkFlag is set. Results pass through TrqResultDisp into gridResult1, which FileSave
 * writes out as the day's CSV file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.IO.Ports;

namespace ZalraTor {
    public partial class MainForm : Form {
        /// <summary>
        /// Word lists per language, indexed by chflg everywhere. Chenge_Init fills only entries 0
        /// and 1, so chflg must be 0 or 1 before any list is read.
        /// </summary>
        mstrListChenger[] mstrListchenger = new mstrListChenger[6];
        /// <summary>
        /// Code page 932 text encoding, used both for reading LootSet.csv and for writing the
        /// result CSV.
        /// </summary>
        private Encoding Encode = Encoding.GetEncoding(932);
        QuitForm QuitCheckForm = new QuitForm();
        TimerForm TimerFm = new TimerForm();
        /// <summary>
        /// Baud rate used for every port that Port_Search tries.
        /// </summary>
        private int BR = 38400;
        /// <summary>
        /// Written to each candidate port as raw bytes, without the send queue or a CRC. HostInit
        /// assigns the same text again.
        /// </summary>
        private string HostDefaultReadCommand = "0F,5A,0D,7D,01,FF,FF,FF,FF,FF,FF,FF,FF";
        /// <summary>
        /// Eight host number parts that HostNoDisp shows on lblHostNo0 to lblHostNo7.
        /// </summary>
        private string[] strHostNo = new string[8];
        //---------------------------------------------------
        private string NEC_DevSetting = "0F,5A,23,2A,01,FF,FF,FF,FF,FF,FF,FF,FF,00,0F,00,08,08,01,05,0F,05,03,05,FF,FF,00,00,00,01,51,00,00,00,00";
        private string RcvHexData = "";
        double[] TData = new double[3];
        /// <summary>
        /// Decimal scale of 1, 10 or 100, shared by RcvTrqParameter, SendTrqParameter and every
        /// FigureAlignment(string, int) call that passes it as Mode.
        /// </summary>
        private int TrqX = 100;
        /// <summary>
        /// Ten tool slots addressed by hdl or setNo. Every loop over them runs from 0 to 9.
        /// </summary>
        private stDeviceStatus[] DeviceStatus = new stDeviceStatus[10];
        /// <summary>
        /// Last message number handed out by mn, so the first frame gets 2.
        /// </summary>
        private int Send_MsgNo = 1;
        /// <summary>
        /// Main send queue of comma-separated hex frames with 50 entries. SendBufCount is the next
        /// free index, and Sendtimer_Tick writes entry 0.
        /// </summary>
        private string[] SendBufData = new string[50];
        /// <summary>
        /// Second queue, which SendEEP uses for every count except 500. It is sent only when the
        /// main queue is empty and SendBufCount2 equals Polling, or when PriorityFlag is 3.
        /// </summary>
        private string[] SendBufData2 = new string[50];
        private string[] DataCheckBuf = new string[20];
        private int SerialRepetition = -1;
        private int GARREREL_EDIT = 10;
        //---------------------------------------------------
        //********* 新規記録用 *********
        clGetDateData GetDate = new clGetDateData();
        private string TrqSettingNumber = "";
        //******************************
        private stEEPDATAElement[,] EEPDATAElement = new stEEPDATAElement[10, 200];
        /// <summary>
        /// Per-slot bookkeeping for stored records. EEPROM_RcvCount[hdl] is the row of
        /// EEPDATAElement that EEPROM_BackUpFileSave writes next, so it must stay below 200.
        /// </summary>
        private bool[] EEPROM_BackUpFlag = new bool[10];
        private int[] EEPROM_Count = new int[10];
        private int[] EEPROM_RcvCount = new int[10];
        private string[] TemporaryRevData = new string[10];
        /// <summary>
        /// Filled by MasterLootLoad, which appends alternate lines of LootSet.csv to LootSet and
        /// BPLootSet.
        /// </summary>
        private string LootSet = "";
        private string BPLootSet = "";
        //---------------------------------------------------
        private int CommMode = 0;
        private int RcvByteSet = 0;
        private int RcvHexCount = 0;
        private int DataDestruction = 0;
        private int RcvCommand = 0;
        private int EEPsetSerial = 0;
        /// <summary>
        /// Countdown that Sendtimer_Tick lowers by one every 202 ticks. The second queue is
        /// released when its count matches this value.
        /// </summary>
        private int Polling = 0;
        /// <summary>
        /// Ticks counted on every pass while a frame is pending or nothing is queued. At 200 the
        /// count resets and SendWaitOkFlag goes false.
        /// </summary>
        private int SendLookTimeCount = 0;
        private int SendLookTimeCount2 = 0;
        /// <summary>
        /// Which queue the last send came from: 1 for the main queue and 2 for the second. A value
        /// of 3 sends the second queue's head on the next free tick.
        /// </summary>
        private int PriorityFlag = 0;
        private int Retrycount = 0;
        private int SendBufCount = 0;
        private int SendBufCount2 = 0;
        /// <summary>
        /// Index into CommPort of the next port that Port_Search will try.
        /// </summary>
        private int AutoSearchCount = 0;
        private int InitPortCount = 0;
        private int DeviceCount = 0;
        /// <summary>
        /// Set when a frame is written and cleared by the 200-tick timeout. While it is set,
        /// nothing more is written from the queues.
        /// </summary>
        private bool SendWaitOkFlag = false;
        /// <summary>
        /// Set once a host number has been read. While it is set, AutoSearch tries no further
        /// ports.
        /// </summary>
        private bool HostNoGetOK = false;
        private bool AutoSearchFlag = false;
        /// <summary>
        /// Result of the latest FileSave. TrqDataSaveExec closes the form only if it is true.
        /// </summary>
        private bool SaveExec = false;
        private stDataElement DataElement;
        private string[] CommPort;
        private Label[] lblDeviceNo;
        /// <summary>
        /// Midpoint of the last upper and lower limits, computed in TrqResultDisp for the target
        /// column.
        /// </summary>
        private double Nm_Spec_Trq = 0;

        // constructor
        public MainForm() {
            InitializeComponent();
        }
        //////////////////////////////////
        private void EEPROM_PowerOFF(int hdl) {
            // Removes slot hdl from the stored-record tables by moving slots hdl+1 to 9 down one
            // place and clearing slot 9. For hdl 3, slot 4 moves to 3 and so on up to slot 9
            // moving to 8. Only EEPROM_Count, EEPROM_RcvCount, TemporaryRevData and EEPDATAElement
            // move. hdl must be 0 to 9; with 9 the slot is only cleared.
            for (int i = hdl; i < 10; i++) {
                if (i < 9) {
                    EEPROM_Count[i] = EEPROM_Count[i + 1];
                    EEPROM_RcvCount[i] = EEPROM_RcvCount[i + 1];
                    TemporaryRevData[i] = TemporaryRevData[i + 1];
                    // All 200 rows are copied, one field at a time for each of the ten string
                    // fields.
                    for (int j = 0; j < 200; j++) {
                        EEPDATAElement[i, j].ToolSerial = EEPDATAElement[i + 1, j].ToolSerial;
                        EEPDATAElement[i, j].EEPROM_Count = EEPDATAElement[i + 1, j].EEPROM_Count;
                        EEPDATAElement[i, j].EEPROM_RcvCount = EEPDATAElement[i + 1, j].EEPROM_RcvCount;
                        EEPDATAElement[i, j].Date = EEPDATAElement[i + 1, j].Date;
                        EEPDATAElement[i, j].RcvCommand = EEPDATAElement[i + 1, j].RcvCommand;
                        EEPDATAElement[i, j].SetMode = EEPDATAElement[i + 1, j].SetMode;
                        EEPDATAElement[i, j].Trq_Data = EEPDATAElement[i + 1, j].Trq_Data;
                        EEPDATAElement[i, j].High_Spec = EEPDATAElement[i + 1, j].High_Spec;
                        EEPDATAElement[i, j].Low_Spec = EEPDATAElement[i + 1, j].Low_Spec;
                        EEPDATAElement[i, j].Unit = EEPDATAElement[i + 1, j].Unit;
                    }
                } else {
                    // The last slot is blanked with empty strings, which EEPROMTrqResultDisp
                    // cannot parse, so cleared rows must not be replayed.
                    EEPROM_Count[i] = 0;
                    EEPROM_RcvCount[i] = 0;
                    TemporaryRevData[i] = "";
                    for (int j = 0; j < 200; j++) {
                        EEPDATAElement[i, j].ToolSerial = "";
                        EEPDATAElement[i, j].EEPROM_Count = "";
                        EEPDATAElement[i, j].EEPROM_RcvCount = "";
                        EEPDATAElement[i, j].Date = "";
                        EEPDATAElement[i, j].RcvCommand = "";
                        EEPDATAElement[i, j].SetMode = "";
                        EEPDATAElement[i, j].Trq_Data = "";
                        EEPDATAElement[i, j].High_Spec = "";
                        EEPDATAElement[i, j].Low_Spec = "";
                        EEPDATAElement[i, j].Unit = "";
                    }
                }
            }
        }
        //---------------------------------------------------
        private void EEPROM_BackUpFileSave(int hdl, double Trq, double SMax, double SMin) {
            // Stores the result as text in row EEPROM_RcvCount[hdl] of slot hdl. The row index is
            // not advanced here, so a second call before it is incremented overwrites the same
            // row. RcvCommand and SetMode are stored from ints so that EEPROMTrqResultDisp can
            // int.Parse them back.
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].ToolSerial = DeviceStatus[hdl].ToolSerial;
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].EEPROM_Count = EEPROM_Count[hdl].ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].EEPROM_RcvCount = EEPROM_RcvCount[hdl].ToString();
            // The date is joined from DataElement's date fields as year/month/day hour:min:sec.
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].Date = DataElement.GetYear + "/" + DataElement.GetMonth + "/" + DataElement.GetDay + " " +
                                                             DataElement.GetHour + ":" + DataElement.GetMin + ":" + DataElement.GetSec;
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].RcvCommand = RcvCommand.ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].SetMode = DataElement.GetSetMode.ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].Trq_Data = Trq.ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].High_Spec = SMax.ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].Low_Spec = SMin.ToString();
            EEPDATAElement[hdl, EEPROM_RcvCount[hdl]].Unit = DataElement.GetUnit + "";
        }
        //---------------------------------------------------
        private void EEPROMTrqResultDisp(int hdl, double Trq, double SMax, double SMin, int loadNo) {
            // Replays a stored row. The date, rotation command and set mode come from row loadNo
            // of slot hdl, while the torque and limits come from the caller. int.Parse throws on a
            // row that was never written or has been cleared.
            TrqResultDisp(hdl, Trq, SMax, SMin, EEPDATAElement[hdl, loadNo].Date, int.Parse(EEPDATAElement[hdl, loadNo].RcvCommand), int.Parse(EEPDATAElement[hdl, loadNo].SetMode));
        }
        //---------------------------------------------------
        private void TrqResultDisp(int hdl, double Trq, double SMax, double SMin) {
            // 新規記録はPCの時計で日時を付ける
            TrqResultDisp(hdl, Trq, SMax, SMin, GetDate.DateData(chflg), RcvCommand, DataElement.GetSetMode);
        }
        //---------------------------------------------------
        // Shows one result, live or from memory, and adds it to the result grid.
        private void TrqResultDisp(int hdl, double Trq, double SMax, double SMin, string Date, int Command, int SetMode) {
            // Buf holds the grid fields by index: 0 serial, 1 torque, 2 upper, 3 lower, 4 target,
            // 6 decision, 7 OK count, 8 direction, 10 date and 11 mode.
            string[] Buf = new string[12];
            Buf[10] = Date;
            // ゼロ回転時の処理
            for (int i = 0; i < 8; i++) {
                // Entries 0 to 7 start as "-", so a field that no branch fills shows a dash.
                Buf[i] = "-";
            }
            Buf[0] = DeviceStatus[hdl].ToolSerial;
            textBox1.Text = Buf[0];   // 上下画面共通のシリアル表示用
            // When torque and both limits add up to zero, Buf 2 to 6 become empty strings. Fields
            // the later branch leaves alone, such as upper and lower in SetMode 0, then appear
            // blank instead of "-".
            if ((Trq + SMax + SMin) == 0) {
                Buf[1] = mstrListchenger[chflg].str_dataGridList[9];
                for (int i = 2; i < 7; i++) {
                    Buf[i] = "";
                }
            }
            // An odd command number is shown as entry 10 of the word list (Right) and an even one
            // as entry 11 (Left).
            if (Command % 2 == 1)
                Buf[8] = mstrListchenger[chflg].str_dataGridList[10];
            else
                Buf[8] = mstrListchenger[chflg].str_dataGridList[11];
            textBox2.Text = Buf[8];   // 上下画面共通の回転方向表示用
            // The mode column is empty for SetMode 0. For 1 to 5 it is the preset word followed by
            // DataElement.GetSetMode, and for 6 and up it is the upper/lower word.
            if (SetMode == 0)
                Buf[11] = "";
            else if (SetMode < 6)
                Buf[11] = mstrListchenger[chflg].str_dataGridList[12] + DataElement.GetSetMode;
            else
                Buf[11] = mstrListchenger[chflg].str_dataGridList[13];
            // SetMode 0 shows only the peak: the three limit labels show dashes and the judge
            // label is hidden.
            if (SetMode == 0) {
                Buf[1] = FigureAlignment(Trq.ToString(), TrqX);
                label29.Text = FigureAlignment(Buf[1], TrqX);   // 大画面にピーク値を表示
                label30.Text = "---.--";
                label31.Text = "---.--";
                label32.Text = "---.--";
                Buf[6] = "-";
                setJudgeDisp("");
            } else if (SetMode < 6) {
                // Threshold modes 1 to 5 judge against SMin alone, with exact equality. With SMin
                // 30, 29.9 is LOW, 30 is JUST and 30.1 is HIGH. SMin goes into the target column
                // and onto label32.
                Buf[1] = FigureAlignment(Trq.ToString(), TrqX);
                Buf[4] = FigureAlignment(SMin.ToString(), TrqX);
                label29.Text = FigureAlignment(Buf[1], TrqX);   // 大画面にピーク値を表示
                label30.Text = "---.--";
                label31.Text = "---.--";
                // 閾値設定には、規定値は存在しないので、下限をそのまま表示ボードにセットする
                label32.Text = FigureAlignment(Buf[4], TrqX);
                Buf[6] = "-";
                if (Trq < SMin)
                    setJudgeDisp("LOW");
                else if (Trq == SMin)
                    setJudgeDisp("JUST");
                else
                    setJudgeDisp("HIGH");
            } else {
                // (SetMode + 1) % 2 is the parity a correct command must have, so SetMode 6
                // expects an odd Command and SetMode 7 an even one. A mismatch is shown as entry
                // 14 (Reverse), with no limits and no OK count.
                if ((Command % 2 != (SetMode + 1) % 2)) {
                    Buf[1] = FigureAlignment(Trq.ToString(), TrqX);
                    // のぞき締め機能のゼロ回転対応のため、回転方向の値番チェック
                    Buf[6] = mstrListchenger[chflg].str_dataGridList[14];
                    label29.Text = FigureAlignment(Buf[1], TrqX);   // 大画面にピーク値を表示
                    label30.Text = "---.--";
                    label31.Text = "---.--";
                    label32.Text = "---.--";
                    setJudgeDisp(mstrListchenger[chflg].str_dataGridList[14]);
                } else {
                    // Both limits are inclusive, so with 30 and 50 a reading of 50 is OK. Each OK
                    // adds one to the slot's OKCount, and the new value goes into Buf 7.
                    if ((SMin <= Trq) && (Trq <= SMax)) {
                        DeviceStatus[hdl].OKCount++;
                        Buf[6] = "OK";
                        Buf[7] = DeviceStatus[hdl].OKCount.ToString();
                        setJudgeDisp("OK");
                    } else {
                        Buf[6] = "NG";
                        setJudgeDisp("NG");
                    }
                    // The target is the midpoint, so 30 and 50 give 40.00. It is formatted to two
                    // decimals by FigureAlignment(double), not by TrqX.
                    Nm_Spec_Trq = (SMax + SMin) / 2;
                    Buf[1] = FigureAlignment(Trq.ToString(), TrqX);
                    Buf[2] = FigureAlignment(SMax.ToString(), TrqX);
                    Buf[3] = FigureAlignment(SMin.ToString(), TrqX);
                    Buf[4] = FigureAlignment(Nm_Spec_Trq);
                    label29.Text = FigureAlignment(Buf[1], TrqX);   // 大画面にピーク値を表示
                    label30.Text = FigureAlignment(Buf[2], TrqX);
                    label31.Text = FigureAlignment(Buf[3], TrqX);
                    label32.Text = FigureAlignment(Buf[4], TrqX);
                }
            }
            // UnitChange runs before the row is added because the row's unit column takes
            // label34's text.
            UnitChange(DeviceStatus[hdl].Unit);
            // The argument order follows the grid's columns: date, torque, serial, direction,
            // decision, target, lower, upper, mode and unit.
            setResultGrid1(Buf[10], Buf[1], Buf[0], Buf[8], Buf[6], Buf[4], Buf[3], Buf[2], Buf[11], label34.Text);

            setDateDisp();
        }
        //---------------------------------------------------
        private void setResultGrid1(string Time, string Trq, string ToolNo, string Turning, string Decision, string Target, string Lower, string Upper, string Mode, string Unit) {
            // Each row has ten cells, but FileSave writes only the first nine, so the unit column
            // is not saved.
            gridResult1.Rows.Add(Time, Trq, ToolNo, Turning, Decision, Target, Lower, Upper, Mode, Unit);
            gridResult1.FirstDisplayedScrollingRowIndex = gridResult1.Rows.Count - 1;   // 最新行を表示
        }
        //---------------------------------------------------
        private void SendEEP(string DevNo, string command, int No) {
            // Builds a frame for tool serial DevNo with a one-byte command and a two-byte count
            // No, then queues it. DevNo must have at least eight characters, read as four
            // two-character fields. A count of exactly 500 goes to the main queue and any other
            // count to the second queue.
            string[] Buf = new string[10];
            string[] SerialBuf = new string[4];
            // No becomes lowercase hex padded to four digits, so it must be 0 to 65535. For
            // example, 300 gives 012c, which is sent as 01,2c.
            string Count = Convert.ToString(No, 16);
            for (int i = Count.Length; i < 4; i++) {
                Count = "0" + Count;
            }
            Count = Count.Substring(0, 2) + "," + Count.Substring(2, 2);
            SerialBuf[0] = DevNo.Substring(0, 2);
            SerialBuf[1] = DevNo.Substring(2, 2);
            SerialBuf[2] = DevNo.Substring(4, 2);
            SerialBuf[3] = DevNo.Substring(6, 2);
            Buf[1] = "0F,5A,12,11,(msgNo),";
            Buf[2] = SerialBuf[0] + "," +
                     SerialBuf[1] + "," +
                     SerialBuf[2] + "," +
                     SerialBuf[3] + ",";
            Buf[3] = "FF,FF,FF,FF," + command + ",";
            Buf[4] = Count + ",";
            // Each frame takes the next message number when it is built.
            Buf[1] = Buf[1].Replace("(msgNo)", mn());
            Buf[0] = "";
            for (int i = 1; i < 5; i++) {
                Buf[0] = Buf[0] + Buf[i];
            }
            // sCRC skips the fixed 13-byte header and covers the command and count bytes. The last
            // part ends in a comma, so the CRC text joins the list directly.
            Buf[0] = Buf[0] + sCRC(Buf[0]);
            if (No == 500) {
                sendHexData(Buf[0]);
            } else {
                sendHexData2(Buf[0]);
            }
        }
        private int SerialPort1_Open(string PortNo, int BaudRate, int Mode)
                            //シリアルポートの接続
        {
            // Returns 0 when the port opened and −1 when serialPort1 was already open, with a
            // message box only when Mode is 1. It returns −2 when any step threw, such as for a
            // missing or busy port. Both buffers are emptied after opening so that earlier bytes
            // are not taken as replies.
            try {
                if (serialPort1.IsOpen == true) {
                    if (Mode == 1)
                        MessageBox.Show(mstrListchenger[chflg].str_otherList[5], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                serialPort1.PortName = PortNo;
                serialPort1.BaudRate = BaudRate;
                serialPort1.Open();
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                return 0;
            }
            catch {
                return -2;
            }
        }
        ////////////////////////////
        #region PortHostSearch
        //---------------------------------------------------
        private void PortHostSearch() {
            // Starts a fresh search: the current port is closed and the port names are read again.
            // With no ports, HostEndtimer is started, which later reports the failure and closes
            // the form; otherwise the search begins at the first name.
            serialPort1.Close();
            CommPort = SerialPort.GetPortNames();
            InitPortCount = CommPort.Length;
            HostNoGetOK = false;
            AutoSearchFlag = true;
            if (InitPortCount == 0) {
                HostEndtimer.Enabled = true;
            }
            if (InitPortCount != 0) {
                AutoSearchFlag = true;
                AutoSearchCount = 0;
                Port_Search();
            } else {
                HostEndtimer.Enabled = true;
            }
        }
        //---------------------------------------------------
        private void PortSearchtimer_Tick(object sender, EventArgs e) {
            AutoSearch();
        }
        //---------------------------------------------------
        private void AutoSearch() {
            // Called on each PortSearchtimer tick. While ports remain and no host number has been
            // read, it closes the last port and tries the next one. Once the index has passed the
            // last port, the search timer stops and HostEndtimer starts.
            if (AutoSearchFlag) {
                if (AutoSearchCount < InitPortCount) {
                    if (!this.HostNoGetOK) {
                        serialPort1.Close();
                        AutoSearchFlag = true;
                        Port_Search();
                    }
                } else {
                    HostEndtimer.Enabled = true;
                    PortSearchtimer.Enabled = false;
                }
            }
        }
        //-------------------------------------------
        private void Port_Search() {
            // Each attempt re-arms the 500 ms timer, so AutoSearch tries the next port after that
            // time unless HostNoGetOK has been set.
            PortSearchtimer.Interval = 500;
            PortSearchtimer.Enabled = true;
            // A port that cannot be opened is passed over without a message.
            if (SerialPort1_Open(CommPort[AutoSearchCount], BR, 1) == 0) {
                if (CommMode == 0) {
                    // The frame is written with sendHexData3, bypassing the queues and the wait
                    // flag. SendWaitOkFlag is then cleared so that queued frames are not held
                    // back.
                    sendHexData3(HostDefaultReadCommand);
                }
                SendWaitOkFlag = false;
            }
            // The index moves on whether or not the port opened.
            AutoSearchCount++;
        }
        //-------------------------------------------
        #endregion
        private void sendTimeValue(string DevSerial) {
            // Sends the PC's current date and time to the tool with serial DevSerial. Six
            // two-character pieces are cut from DateData(2) at offsets 2, 5, 8, 11, 14 and 17, so
            // that string must have at least 19 characters. Each piece is later parsed as hex, so
            // the digits 23 go out as the byte 0x23. The frame goes to the main queue.
            string[] sendBuf = new string[5];
            string[] buf = new string[8];
            string[] SendTimeBuf = new string[8];
            clGetDateData clGD = new clGetDateData();
            SendTimeBuf[0] = "";
            SendTimeBuf[1] = clGD.DateData(2).Substring(2, 2);
            SendTimeBuf[2] = clGD.DateData(2).Substring(5, 2);
            SendTimeBuf[3] = clGD.DateData(2).Substring(8, 2);
            SendTimeBuf[4] = clGD.DateData(2).Substring(11, 2);
            SendTimeBuf[5] = clGD.DateData(2).Substring(14, 2);
            SendTimeBuf[6] = clGD.DateData(2).Substring(17, 2);

            // This builds "p1,p2,…,p6," with a trailing comma so the CRC can follow.
            for (int i = 1; i < 7; i++) {
                SendTimeBuf[0] += SendTimeBuf[i];
                SendTimeBuf[0] += ",";
            }
            sendBuf[0] = "";
            sendBuf[1] = DevSerial.Substring(0, 2);
            sendBuf[2] = DevSerial.Substring(2, 2);
            sendBuf[3] = DevSerial.Substring(4, 2);
            sendBuf[4] = DevSerial.Substring(6, 2);
            for (int i = 1; i < 5; i++) {
                sendBuf[0] += sendBuf[i];
                sendBuf[0] += ",";
            }

            buf[1] = "0F,5A,16,11,(msgNo),";
            buf[2] = sendBuf[0];
            buf[3] = "FF,FF,FF,FF,52,";
            buf[4] = SendTimeBuf[0];
            buf[1] = buf[1].Replace("(msgNo)", mn());
            buf[0] = "";
            for (int i = 1; i < 5; i++) {
                buf[0] = buf[0] + buf[i];
            }
            buf[0] += sCRC(buf[0]);
            sendHexData(buf[0]);
        }

        //---------------------------------------------------
        private void getTimeValue(string DevSerial) {
            // Builds a frame with the serial and a one-byte command only and queues it on the main
            // queue. It has the same layout as Send_Command apart from the third byte.
            string[] Buf = new string[10];
            string[] SerialBuf = new string[4];

            SerialBuf[0] = DevSerial.Substring(0, 2);
            SerialBuf[1] = DevSerial.Substring(2, 2);
            SerialBuf[2] = DevSerial.Substring(4, 2);
            SerialBuf[3] = DevSerial.Substring(6, 2);
            Buf[1] = "0F,5A,15,11,(msgNo),";
            Buf[2] = SerialBuf[0] + "," + SerialBuf[1] + "," +
                     SerialBuf[2] + "," + SerialBuf[3] + ",";
            Buf[3] = "FF,FF,FF,FF,72,";
            Buf[1] = Buf[1].Replace("(msgNo)", mn());
            Buf[0] = "";
            for (int i = 1; i < 5; i++) {
                Buf[0] = Buf[0] + Buf[i];
            }
            Buf[0] = Buf[0] + sCRC(Buf[0]);
            sendHexData(Buf[0]);
        }
        //---------------------------------------------------
        private void Send_Command(string DevNo, string command) {
            // Builds the generic one-command frame: fixed header, message number, four serial
            // bytes, four FF bytes and the command. Because sCRC skips the first 13 bytes, the CRC
            // covers the command byte alone.
            string[] Buf = new string[10];
            string[] SerialBuf = new string[4];
            SerialBuf[0] = DevNo.Substring(0, 2);
            SerialBuf[1] = DevNo.Substring(2, 2);
            SerialBuf[2] = DevNo.Substring(4, 2);
            SerialBuf[3] = DevNo.Substring(6, 2);
            Buf[1] = "0F,5A,10,11,(msgNo),";
            Buf[2] = SerialBuf[0] + "," +
                     SerialBuf[1] + "," +
                     SerialBuf[2] + "," +
                     SerialBuf[3] + ",";
            Buf[3] = "FF,FF,FF,FF," + command + ",";
            Buf[1] = Buf[1].Replace("(msgNo)", mn());
            Buf[0] = "";
            for (int i = 1; i < 5; i++) {
                Buf[0] = Buf[0] + Buf[i];
            }
            Buf[0] = Buf[0] + sCRC(Buf[0]);
            sendHexData(Buf[0]);
        }
        //---------------------------------------------------
        private string mn() //メッセージ番号
        {
            // Advances the message number through 1 to 255 and wraps 255 back to 1, so 0 is never
            // used and the first call returns 2. The number is passed to clDectoHex.DectoHex with
            // argument 2 for the frame text.
            clDectoHex clDH = new clDectoHex();
            if (Send_MsgNo == 255) {
                Send_MsgNo = 1;
            } else {
                Send_MsgNo++;
            }
            return (clDH.DectoHex(Send_MsgNo, 2));
        }
        //---------------------------------------------------
        private string fCRC(string dat)        // コマンド送信時のCRC倍長方式で算出
        {
            // Uses the same shift-register CRC as sCRC, but over a plain hex string with no commas
            // and no header removed. The result is four lowercase hex digits without a comma.
            dat = dat + "0000";
            int[] buf = new int[40];
            int len;
            int crc;
            string strSUB;
            len = 0;
            crc = 0;
            len = 0;
            for (int i = 0; i < dat.Length - 2; i += 2) {
                buf[len] = Convert.ToInt16(dat.Substring(i, 2), 16);
                len++;
            }
            for (int i = 0; i < len + 1; i++) {
                for (int h = 0; h < 8; h++) {
                    if ((crc & 0x8000) == 0x8000) {
                        crc = crc << 1;
                        crc = crc ^ 0x1021;
                    } else {
                        crc <<= 1;
                    }
                    if ((buf[i] & 0x80) == 0x80) {
                        crc = (crc ^ 0x01);
                    }
                    buf[i] = buf[i] << 1;
                }
                buf[i] = buf[i] << 1;
            }
            strSUB = Convert.ToString(((crc) & 0xffff), 16);
            if (strSUB.Length == 1) {
                strSUB = "0" + strSUB;
            }
            if (strSUB.Length == 2) {
                strSUB = "0" + strSUB;
            }
            if (strSUB.Length == 3) {
                strSUB = "0" + strSUB;
            }
            return (strSUB);
        }
        //---------------------------------------------------
        private string sCRC(string dat)        // コマンド送信時のCRC倍長方式で算出
        {
            // Commas are removed first so that every two characters form one byte.
            string Buf = "";
            for (int i = 0; i < dat.Length; i++) {
                if (dat[i] != ',') {
                    Buf += dat[i];
                }
            }
            //バイナリ部のみ取り出ししてCRC算出しています
            Buf = Buf.Substring(26, Buf.Length - 26);
            // Two zero bytes are appended so the message bytes are shifted fully through the
            // 16-bit register.
            dat = Buf + "0000";
            int[] buf = new int[40];
            int len;
            int crc;
            string strSUB;
            len = 0;
            crc = 0;
            len = 0;
            // The loop stops two characters short, so it stores the message bytes plus the first
            // zero byte. The second zero byte is buf's own default zero, read by the next loop.
            // buf has 40 entries, so at most 38 message bytes fit.
            for (int i = 0; i < dat.Length - 2; i += 2) {
                buf[len] = Convert.ToInt16(dat.Substring(i, 2), 16);
                len++;
            }
            // Bitwise CRC with polynomial 0x1021 and initial value 0. Each of the eight steps
            // shifts the register left and XORs 0x1021 if the bit shifted out was set. It then
            // feeds the next message bit, taken from bit 7 of buf[i], into bit 0.
            for (int i = 0; i < len + 1; i++) {
                for (int h = 0; h < 8; h++) {
                    // crc is an int and keeps growing past 16 bits, but only bit 15 is tested and
                    // the result is masked to 16 bits, so the extra bits have no effect.
                    if ((crc & 0x8000) == 0x8000) {
                        crc = crc << 1;
                        crc = crc ^ 0x1021;
                    } else {
                        crc <<= 1;
                    }
                    if ((buf[i] & 0x80) == 0x80) {
                        crc = (crc ^ 0x01);
                    }
                    buf[i] = buf[i] << 1;
                }
                buf[i] = buf[i] << 1;
            }
            // The lowercase hex is zero-padded to four digits, so a3 becomes 00a3.
            strSUB = Convert.ToString(((crc) & 0xffff), 16);
            if (strSUB.Length == 1) {
                strSUB = "0" + strSUB;
            }
            if (strSUB.Length == 2) {
                strSUB = "0" + strSUB;
            }
            if (strSUB.Length == 3) {
                strSUB = "0" + strSUB;
            }
            // The result is uppercased and split into two comma-separated bytes, so 00a3 becomes
            // 00,A3, ready to append to a frame that ends in a comma.
            strSUB = strSUB.Substring(0, 2).ToUpper() + "," + strSUB.Substring(2, 2).ToUpper();
            return (strSUB);
        }
        //---------------------------------------------------
        private void sendHexData(string sData) {
            // The queue has 50 entries and the index is not checked, so at most 50 frames can be
            // pending.
            SendBufData[SendBufCount] = sData;
            SendBufCount++;
        }

        private void sendHexData2(string sData) {
            SendBufData2[SendBufCount2] = sData;
            SendBufCount2++;

        }
        //-------------------------------------------
        private void sendHexData3(string sData) {
            // Writes a comma-separated hex frame straight to the port, parsing each field in base
            // 16 and casting it to a byte. The text must have no empty field, such as after a
            // trailing comma, or Convert.ToInt32 throws.
            string[] array = sData.Split(',');
            byte[] byteData = new byte[array.Length];
            for (int i = 0; i < array.Length; i++) {
                byteData[i] = (byte)Convert.ToInt32(array[i], 16);
            }
            serialPort1.Write(byteData, 0, byteData.Length);
        }
        //-------------------------------------------
        private void Sendtimer_Tick(object sender, EventArgs e) {
            // Sends queued frames one at a time. A frame is written only while SendWaitOkFlag is
            // clear, and writing it sets the flag. The flag clears again when SendLookTimeCount
            // reaches 200.
            if (!SendWaitOkFlag) {
                if (SendBufData[0] != null || SendBufData2[0] != null) {
                    string SendBuf = "";
                    // PriorityFlag 3 sends the second queue's head ahead of the main queue.
                    if (PriorityFlag == 3) {
                        SendBuf = SendBufData2[0];
                        SendLookTimeCount2 = 0;
                    } else if (0 < SendBufCount) {
                        // Otherwise any frame in the main queue goes first.
                        SendBuf = SendBufData[0];
                        PriorityFlag = 1;
                    } else if (0 < SendBufCount2 && SendBufCount2 == (Polling)) {
                        // The second queue goes only when its count equals Polling. With one frame
                        // queued and Polling at 3, it waits until Polling has dropped to 1.
                        SendBuf = SendBufData2[0];
                        PriorityFlag = 2;
                        SendLookTimeCount2 = 0;
                        Retrycount = 0;
                    }
                    if (SendBuf != "") {
                        SendWaitOkFlag = true;
                        // Each comma-separated field becomes one byte, and the whole frame is
                        // written in a single call.
                        string[] array = SendBuf.Split(',');
                        byte[] byteData = new byte[array.Length];
                        for (int i = 0; i < array.Length; i++) {
                            byteData[i] = (byte)Convert.ToInt32(array[i], 16);
                        }
                        serialPort1.Write(byteData, 0, byteData.Length);
                    }
                } else {
                    SendLookTimeCount++;
                }
            } else {
                SendLookTimeCount++;
            }
            if (SendLookTimeCount == 200) {  //0.2秒経過したらOKフラグをオフし送信を継続する
                SendLookTimeCount = 0;
                SendWaitOkFlag = false;
            }
            // This second counter runs on every tick and resets after passing 200, which takes 202
            // ticks. Each reset lowers Polling by one, down to 0.
            if ((200 < SendLookTimeCount2)) {
                if (0 < Polling) {
                    Polling--;
                }
                SendLookTimeCount2 = 0;
            } else {
                SendLookTimeCount2++;
            }
        }
        //-------------------------------------------
        private void MainForm_Load(object sender, EventArgs e) {
            // Chenge_Init runs first because the duplicate-instance message reads its word list.
            Chenge_Init();
            if (Program.PrevInstance()) {
                MessageBox.Show(mstrListchenger[chflg].str_otherList[8]);
                // Setting closeflag to false lets Close pass MainForm_FormClosing instead of
                // opening the quit dialog.
                closeflag = false;
                Close();
                return;
            }
            this.Text = AppName;
            QuitCheckForm.Owner = this;
            TimerFm.Owner = this;
            // DispInit must come before HostInit, which reads the label array DispInit builds and
            // checks the CommMode DispInit sets.
            DispInit();
            ValueInit();
            HostInit();
            // ControlImage shapes the markers before any bar is drawn.
            ControlImage();
            // The port search continues on timers after Load returns. panel3 is the panel shown at
            // start.
            PortHostSearch();
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = true;
            panel6.Visible = false;
            EEPROM_init();
            UnitChange(0);
        }
        //-------------------------------------------
        private void Chenge_Init() {
            // [0] 日本語, [1] English
            mstrListchenger[0].str_dataGridList = new string[] { "時刻", "トルク値", "工具番号", "方向", "判定", "目標値", "下限値", "上限値", "使用モード", "ゼロ回転", "右回し", "左回し", "プリセット", "上下限", "逆回し" };
            // Positions are fixed. TrqResultDisp and setJudgeDisp read entries 9 to 14 of the grid
            // list, and entries 5 and 8 of the other list are the port-open and already-running
            // messages. Both languages must keep the same order.
            mstrListchenger[0].str_otherList = new string[] { "", "", "", "工具の日時：", "", "ポートは既に開いています。", "", "", "既に起動しています。" };
            mstrListchenger[1].str_dataGridList = new string[] { "Time", "Torque", "Tool No", "Turning", "Decision", "Target", "Lower", "Upper", "Mode", "Zero rotation", "Right", "Left", "Preset", "Upper/Lower", "Reverse" };
            mstrListchenger[1].str_otherList = new string[] { "", "", "", "Tool date: ", "", "The port is already open.", "", "", "Already running." };
            // The quit dialog gets the current language as well.
            QuitCheckForm.QuitLangCheng(chflg);
        }
        //-------------------------------------------
        private bool MasterLootLoad() {
            // Reads ..\..\Setting\LootSet.csv relative to the program folder. For a startup path
            // C:\A\B\C the file is C:\A\Setting\LootSet.csv. Each pass reads two lines and appends
            // the first to LootSet and the second to BPLootSet, with no separator. With an odd
            // line count the last ReadLine returns null, which adds nothing. Any exception, such
            // as a missing file, returns false. Both strings are appended to and never reset here.
            string path = Application.StartupPath;
            path = Path.GetDirectoryName(path);
            path = Path.GetDirectoryName(path);
            path += "\\Setting\\LootSet.csv";
            try {
                using (StreamReader sr = new StreamReader(path, Encode)) {
                    while (sr.Peek() > -1) {
                        LootSet += sr.ReadLine();
                        BPLootSet += sr.ReadLine();
                    }
                }
                return true;
            }
            catch {
                return false;
            }
        }
        //-------------------------------------------
        private void DispInit() {
            // Builds the label array, then clears all ten labels. CommMode is taken from CommMode0
            // here.
            Make_lblDeviceNo();
            for (int i = 0; i < 10; i++) {
                lblDeviceNo[i].Text = "";
            }
            CommMode = CommMode0;
            setDateDisp();
        }
        //-------------------------------------------
        private void btnQuit_Click(object sender, EventArgs e) {
            QuitCheckForm.Show();
        }

        private void btnDataSave_Click(object sender, EventArgs e) {
            // Every save button and TrqDataSaveExec call FileSave(0, 0), which always rewrites
            // today's file from the whole grid.
            FileSave(0, 0);
        }

        private void button3_Click(object sender, EventArgs e) {
            FileSave(0, 0);
        }

        private void btnHostNo_Click_1(object sender, EventArgs e) {
            panel4.Visible = false;
        }

        private void button7_Click(object sender, EventArgs e) {
            panel4.Visible = true;
        }

        private void button1_Click(object sender, EventArgs e) {
            // The view buttons each show one of panel1, panel2 and panel6 and hide the others,
            // including panel3.
            panel1.Visible = true;
            panel2.Visible = false;
            panel6.Visible = false;
            panel3.Visible = false;
        }

        private void button8_Click(object sender, EventArgs e) {
            panel1.Visible = false;
            panel2.Visible = true;
            panel6.Visible = false;
            panel3.Visible = false;
        }

        private void button9_Click(object sender, EventArgs e) {
            panel1.Visible = false;
            panel2.Visible = false;
            panel6.Visible = true;
            panel3.Visible = false;
        }

        private void pictureBox6_Click(object sender, EventArgs e) {
            // Each click toggles between the version text and an empty label.
            if (Version.Text == "") {
                Version.Text = "Ver." + SeriesForName + CreateDate;
            } else {
                Version.Text = "";
            }
        }

        private void button4_Click(object sender, EventArgs e) {
            QuitCheckForm.Show();
        }

        private void button5_Click(object sender, EventArgs e) {
            FileSave(0, 0);
        }

        private void button2_Click(object sender, EventArgs e) {
            FileSave(0, 0);
        }
        //-------------------------------------------
        private void setDateDisp() {
            clGetDateData clGD = new clGetDateData();
            // Shows the first 11 characters of DateData(chflg), so that string must be at least 11
            // characters long.
            lblDate2.Text = clGD.DateData(chflg).Substring(0, 11);
        }
        //-------------------------------------------
        private void setJudgeDisp(string Judge) {
            // Empty text hides the label. Other text is shown in white: NG and the reverse word on
            // red, OK and JUST on blue, LOW and HIGH on gray. Any other text keeps the previous
            // background colour.
            lblBigJudge.Text = Judge;
            if (Judge == "") {
                lblBigJudge.Visible = false;
            } else {
                lblBigJudge.Visible = true;
                lblBigJudge.ForeColor = Color.White;
                // The reverse word is compared in the current language, matching what
                // TrqResultDisp passes in.
                if (Judge == "NG" || Judge == mstrListchenger[chflg].str_dataGridList[14]) {
                    lblBigJudge.BackColor = Color.Red;
                } else if (Judge == "OK" || Judge == "JUST") {
                    lblBigJudge.BackColor = Color.Blue;
                } else if (Judge == "LOW" || Judge == "HIGH") {
                    lblBigJudge.BackColor = Color.Gray;
                }
            }
        }
        //-------------------------------------------
        private void DevNoLabelChange(int Offset) {
            // Switches to panel1 and shows the serial of every slot whose ToolNo is not "00" in
            // bold. Idle slots are blanked in regular type. A new Font is created for each label
            // on every call.
            panel1.Visible = true;
            panel2.Visible = false;
            panel3.Visible = false;
            panel6.Visible = false;
            for (int i = 0; i < 10; i++) {
                if (DeviceStatus[i].ToolNo != "00") {
                    lblDeviceNo[i].Text = DeviceStatus[i].ToolSerial;
                    lblDeviceNo[i].Font = new Font("MS Pゴシック", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
                } else {
                    lblDeviceNo[i].Text = "";
                    lblDeviceNo[i].Font = new Font("MS Pゴシック", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
                }
            }
        }
        //-------------------------------------------
        public void MainForm_Close() {
            // Clearing closeflag lets this close pass MainForm_FormClosing without the quit
            // dialog.
            closeflag = false;
            Close();
        }

        public void TrqDataSaveExec() {
            // The form closes only when this save succeeded. On failure FileSave has already shown
            // a message and the form stays open.
            FileSave(0, 0);
            if (SaveExec) {
                MainForm_Close();
            }
        }
        //-------------------------------------------
        private void FileSave(int Mode, int hdl) {
            // 本日のファイル (yyyyMMdd.csv) を実行ファイルと同じフォルダに書き直す
            string path = Path.Combine(Application.StartupPath, GetDate.DateData(3) + ".csv");
            try {
                // With append set to false the file is rewritten from the whole grid each time, so
                // it always matches the rows currently in the grid.
                using (StreamWriter sw = new StreamWriter(path, false, Encode)) {
                    // The header text is written as it is, with no line break added here.
                    sw.Write(chflg == 1 ? DefText_Eng : DefText);
                    foreach (DataGridViewRow row in gridResult1.Rows) {
                        string[] Line = new string[9];
                        for (int i = 0; i < 9; i++) {
                            // Only the first nine cells are saved, and + "" turns a null cell into
                            // an empty string. Values are joined with commas and not quoted.
                            Line[i] = row.Cells[i].Value + "";
                        }
                        sw.Write(string.Join(",", Line) + "\r\n");
                    }
                }
                SaveExec = true;
            }
            catch (Exception ex) {
                // On any error SaveExec goes false, so TrqDataSaveExec keeps the form open.
                MessageBox.Show("データを保存できません。\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SaveExec = false;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            // While closeflag is set, every close request is cancelled and the quit dialog is
            // shown instead. MainForm_Close clears the flag so the close goes through.
            if (closeflag) {
                e.Cancel = true;
                QuitCheckForm.Show();
            }
        }
        //-------------------------------------------
        public void HostSearch() {
            PortHostSearch();
        }
        //-------------------------------------------
        private void Make_lblDeviceNo() {
            // Index i holds label SetTool(i+1), so DeviceStatus slot i is shown on that label.
            lblDeviceNo = new Label[10];
            lblDeviceNo[0] = SetTool1;
            lblDeviceNo[1] = SetTool2;
            lblDeviceNo[2] = SetTool3;
            lblDeviceNo[3] = SetTool4;
            lblDeviceNo[4] = SetTool5;
            lblDeviceNo[5] = SetTool6;
            lblDeviceNo[6] = SetTool7;
            lblDeviceNo[7] = SetTool8;
            lblDeviceNo[8] = SetTool9;
            lblDeviceNo[9] = SetTool10;
        }
        //-------------------------------------------
        private void HostNoDisp() {
            // Shows the eight host number parts stored in strHostNo.
            HostNoDisp(strHostNo[0], strHostNo[1], strHostNo[2], strHostNo[3], strHostNo[4], strHostNo[5], strHostNo[6], strHostNo[7], AutoSearchCount);
        }

        public void HostNoDisp(string h0, string h1, string h2, string h3, string h4, string h5, string h6, string h7, int PortNo) {
            lblHostNo0.Text = h0;
            lblHostNo1.Text = h1;
            lblHostNo2.Text = h2;
            lblHostNo3.Text = h3;
            lblHostNo4.Text = h4;
            lblHostNo5.Text = h5;
            lblHostNo6.Text = h6;
            lblHostNo7.Text = h7;
        }
        //-------------------------------------------
        private void btnComm_Click(object sender, EventArgs e) {
            // The labels are reset to dashes before the new search fills them.
            lblHostNo0.Text = "-";
            lblHostNo1.Text = "-";
            lblHostNo2.Text = "-";
            lblHostNo3.Text = "-";
            lblHostNo4.Text = "-";
            lblHostNo5.Text = "-";
            lblHostNo6.Text = "-";
            lblHostNo7.Text = "-";
            HostSearch();
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // One-shot timer: it turns itself off on its first tick.
            timer1.Enabled = false;
        }

        private void button10_Click(object sender, EventArgs e) {
            TimerFm.Show();
        }

        private void button11_Click(object sender, EventArgs e) {
        }

        private void HostEndtimer_Tick(object sender, EventArgs e) {
            // The timer is stopped before the modal message because a WinForms timer keeps ticking
            // while a message box runs its message loop, which would repeat the message. After the
            // message the form closes without the quit dialog.
            HostEndtimer.Enabled = false;
            MessageBox.Show("注意\tホスト番号が認識できません。\r\n\tホストモジュールの接続確認", "");
            MainForm_Close();
        }
        //-------------------------------------------
        protected override void Dispose(bool disposing) {
            // The designer's components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
