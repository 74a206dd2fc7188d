using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;

namespace ZalraTor
{
	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	/// 
	public partial class MainForm : System.Windows.Forms.Form
	{
		public static int CommMode0 = 0;// 現在のシリアルポート操作モード  0=通常状態  1=工具番号取得   2=全データ送信
		public static string AppName = "[メモルク] トルク マネージメント システム";
		public static string SeriesForName = "GED-F07Z-00 ";
		public static string CreateDate = "170201";
		/// <summary>
		/// CSV header lines ending in CRLF. Both have the same nine columns in the same order, so
		/// Japanese and English output share one layout.
		/// </summary>
		public static string DefText = "時刻,トルク値,工具番号,方向,判定,目標値,下限値,上限値,使用モード\r\n";
		public static string DefText_Eng = "Time,Torque,Tool No,Turning,Decision,Target, Lower,Upper,Mode\r\n";
		/// <summary>
		/// While true, QuitForm and TimerForm cancel their own close and only hide. This keeps one
		/// instance of each for reuse, so set it to false before those dialogs must really close.
		/// </summary>
		public static bool closeflag = true;

		public struct mstrListChenger
		{
			public string [] str_lblList;
			public string [] str_btnList;
			public string [] str_dataGridList;
			public string [] str_otherList;
			public System.Drawing.Font Changer_Font;
		};
		/// <summary>
		/// Language index handed to QuitForm.QuitLangCheng: 0 selects the Japanese strings, 1 the
		/// English ones.
		/// </summary>
		public static int chflg = 0;

		//　デリゲートの宣言
		public delegate void myDelegate(byte[] revdata);


		struct stDataElement
		{
			public String GetYear;			// 計測日時情報(年)
			public String GetMonth;			// 計測日時情報(月)
			public String GetDay;			// 計測日時情報(日)
			public String GetHour;			// 計測日時情報(時)
			public String GetMin;			// 計測日時情報(分)
			public String GetSec;			// 計測日時情報(秒)
			public String GetSerial;			// シリアル番号
			public String GetUSpec;			// 上限値
			public String GetLSpec;			// 下限値
			public String GetData;			// 測定値
			public String GetDevNo;			// 装置番号 
			public String GetToolSerial;		// 工具固有情報
			public int GetLength;			// 受信データ長
			public int GetSetMode;			// 判定モード  0=単方向　1=双方向
			public int GetJudgeFlag;		// 判定フラグ  0=OK　1=LOW 2=HIGH 3=IN
			public int GetGoodCount;		// OKカウンター
			public bool GetCheckSum;			// チェックサム
			public String GetPreset1;		// プリセット情報1
			public String GetPreset2;		// プリセット情報2
			public String GetPreset3;		// プリセット情報3
			public String GetPreset4;		// プリセット情報4
			public String GetPreset5;		// プリセット情報5
			public int GetRec;			// レコード
			public int GetAcquisitionLimit;	// 取得制限
			public int GetClearNextOperation;	// クリア後動作
			public int GetBuzzer;			// ブザー
			public int GetMeasuremertMode;	// 計測モード
			public int GetOperationMode;		// 動作モード
			public int GetClrTime;		// クリア時間
			public int GetAutoOffTime;		// 自動OFF時間
			public int GetRealTime;		// リアルタイム
			public int GetUnit;			// 単位
		};

		struct stDeviceStatus
		{
			public String SerialNo;			// シリアル番号
			public String ToolNo;			// 工具番号
			public String ToolSerial;		// 工具固有情報
			public bool RxOK;
			/// <summary>
			/// Unlike stDataElement, the measured value and both limits are held here as doubles
			/// rather than text.
			/// </summary>
			public double Trq_Data;			// 測定値
			public double Low_Spec;			// 下限値
			public double High_Spec;		// 上限値
			public int LengthMode;
			public double MaxTrq;
			public double MinTrq;
			public int OKCount;
			public int SetMode;
			public int GoodCount;
			public String sendData;
			public String sendCheckData1;
			public String sendCheckData2;
			public String DefaultTarget;
			public String DefaultLowSpec;
			public String DefaultHighSpec;
			public String yyyy;
			public String mm;
			public String dd;
			public String hour;
			public String min;
			public String sec;
			public int Direction;
			public String Preset1;			// プリセット情報1
			public String Preset2;			// プリセット情報2
			public String Preset3;			// プリセット情報3
			public String Preset4;			// プリセット情報4
			public String Preset5;			// プリセット情報5
			public int Rec;				// レコード
			public int AcquisitionLimit;		// 取得制限
			public int ClearNextOperation;	// クリア後動作
			public int MeasuremertMode;		// 計測モード
			public int Buzzer;			// ブザー
			public int OperationMode;		// 動作モード
			public int ClrTime;			// クリア時間
			public int AutoOffTime;		// 自動OFF時間
			public int RealTime;			// リアルタイム
			public int Unit;			// 単位
		};

		struct stEEPDATAElement
		{
			public String ToolSerial;
			public String EEPROM_Count;
			public String EEPROM_RcvCount;
			public String Date;
			public String RcvCommand;
			public String SetMode;
			public String Trq_Data;
			public String Low_Spec;
			public String High_Spec;
			public String Unit;
		};
	}

	static class Program
	{
		public static int FormMode = 0;	//  有効ウインドウ指定用

		/// <summary>
		/// Matches by process name only, so any running process with the same name counts. The list
		/// includes this process, hence more than one entry means another copy is running.
		/// </summary>
		public static bool PrevInstance()
		{
			//同じプロセス名（ファイル名から拡張子を除いた名前）のプロセスを取得
			System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(
				System.Diagnostics.Process.GetCurrentProcess().ProcessName);
			//自分以外に同じ名前のプロセスがあれば
			if (1 < ps.Length)
				return true;

			return false;
		}
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Both calls must come before any window is created; SetCompatibleTextRenderingDefault
			// throws once a control exists.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (ZalraTor.Program.FormMode == 0)//最大化有効フォーム
			{
				if (!Program.PrevInstance())
					Application.Run(new MainForm());
				else
				{
					Application.Run(new ZalraTor.MainForm());
				}
			}
		}
	}

    #region データ操作
    class clGetDateData
    {

        // 現在日時の文字列変換
        public string DateData(int FormatMode)
        {
            // Read once so every field comes from the same instant; separate DateTime.Now calls
            // could mix parts of two seconds or two days.
            DateTime date_info = DateTime.Now;
            string[] buf00 = new string[7];

            // Mode 0 yields "yyyy年MM月dd日 HH時mm分ss秒", mode 1 "yyyy/MM/dd HH:mm:ss", mode 2
            // "yyyy:MM:dd HH:mm:ss" and mode 3 "yyyyMMdd". A mode not listed falls back to
            // DateTime.ToString() in the current culture.
            if (FormatMode == 0)
            {
                buf00[0] = "";
                buf00[1] = date_info.Year.ToString() + "年";
                // Single-digit fields get a leading zero so each part is two characters wide; the
                // year is used as is.
                if (date_info.Month.ToString().Length == 1)
                {
                    buf00[2] = "0" + date_info.Month.ToString() + "月";
                }
                else
                {
                    buf00[2] = date_info.Month.ToString() + "月";
                }
                if (date_info.Day.ToString().Length == 1)
                {
                    buf00[3] = "0" + date_info.Day.ToString() + "日";
                }
                else
                {
                    buf00[3] = date_info.Day.ToString() + "日";
                }

                if (date_info.Hour.ToString().Length == 1)
                {
                    buf00[4] = "0" + date_info.Hour.ToString() + "時";
                }
                else
                {
                    buf00[4] = date_info.Hour.ToString() + "時";
                }
                if (date_info.Minute.ToString().Length == 1)
                {
                    buf00[5] = "0" + date_info.Minute.ToString() + "分";
                }
                else
                {
                    buf00[5] = date_info.Minute.ToString() + "分";
                }
                if (date_info.Second.ToString().Length == 1)
                {
                    buf00[6] = "0" + date_info.Second.ToString() + "秒";
                }
                else
                {
                    buf00[6] = date_info.Second.ToString() + "秒";
                }
                // 年月日を連結
                for (int i = 1; i < 4; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
                // 空白を挿入
                buf00[0] = buf00[0] + " ";
                // 時分秒を連結
                for (int i = 4; i < 7; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
            }
            else if (FormatMode == 1)
            {
                buf00[0] = "";
                buf00[1] = date_info.Year.ToString() + "/";
                if (date_info.Month.ToString().Length == 1)
                {
                    buf00[2] = "0" + date_info.Month.ToString() + "/";
                }
                else
                {
                    buf00[2] = date_info.Month.ToString() + "/";
                }
                if (date_info.Day.ToString().Length == 1)
                {
                    buf00[3] = "0" + date_info.Day.ToString();
                }
                else
                {
                    buf00[3] = date_info.Day.ToString();
                }

                if (date_info.Hour.ToString().Length == 1)
                {
                    buf00[4] = "0" + date_info.Hour.ToString() + ":";
                }
                else
                {
                    buf00[4] = date_info.Hour.ToString() + ":";
                }
                if (date_info.Minute.ToString().Length == 1)
                {
                    buf00[5] = "0" + date_info.Minute.ToString() + ":";
                }
                else
                {
                    buf00[5] = date_info.Minute.ToString() + ":";
                }
                if (date_info.Second.ToString().Length == 1)
                {
                    buf00[6] = "0" + date_info.Second.ToString();
                }
                else
                {
                    buf00[6] = date_info.Second.ToString();
                }
                // 年月日を連結
                for (int i = 1; i < 4; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
                // 空白を挿入
                buf00[0] = buf00[0] + " ";
                // 時分秒を連結
                for (int i = 4; i < 7; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
            }
            else if (FormatMode == 2)
            {
                buf00[0] = "";
                buf00[1] = date_info.Year.ToString() + ":";
                if (date_info.Month.ToString().Length == 1)
                {
                    buf00[2] = "0" + date_info.Month.ToString() + ":";
                }
                else
                {
                    buf00[2] = date_info.Month.ToString() + ":";
                }
                if (date_info.Day.ToString().Length == 1)
                {
                    buf00[3] = "0" + date_info.Day.ToString();
                }
                else
                {
                    buf00[3] = date_info.Day.ToString();
                }


                if (date_info.Hour.ToString().Length == 1)
                {
                    buf00[4] = "0" + date_info.Hour.ToString() + ":";
                }
                else
                {
                    buf00[4] = date_info.Hour.ToString() + ":";
                }
                if (date_info.Minute.ToString().Length == 1)
                {
                    buf00[5] = "0" + date_info.Minute.ToString() + ":";
                }
                else
                {
                    buf00[5] = date_info.Minute.ToString() + ":";
                }
                if (date_info.Second.ToString().Length == 1)
                {
                    buf00[6] = "0" + date_info.Second.ToString();
                }
                else
                {
                    buf00[6] = date_info.Second.ToString();
                }
                // 年月日を連結
                for (int i = 1; i < 4; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
                // 空白を挿入
                buf00[0] = buf00[0] + " ";
                // 時分秒を連結
                for (int i = 4; i < 7; i++)
                    buf00[0] = buf00[0] + buf00[i]; ;
            }
            else if (FormatMode == 3)
            {
                buf00[0] = "";
                buf00[1] = date_info.Year.ToString();
                if (date_info.Month.ToString().Length == 1)
                {
                    buf00[2] = "0" + date_info.Month.ToString();
                }
                else
                {
                    buf00[2] = date_info.Month.ToString();
                }
                if (date_info.Day.ToString().Length == 1)
                {
                    buf00[3] = "0" + date_info.Day.ToString();
                }
                else
                {
                    buf00[3] = date_info.Day.ToString();
                }
                // The loop starts at 0, but buf00[0] is still empty here, so the result is year,
                // month and day with no separators.
                for (int i = 0; i < 4; i++)
                    buf00[0] = buf00[0] + buf00[i];
            }
            else
            {
                buf00[0] = date_info.ToString();
            }


            return (buf00[0]);
        }
    }

    #endregion


    #region クラス　文字列全般処理

    class clSP
    {
        // スペース作成
        public string MakeSP(int spcount)
        {
            // Returns spcount spaces; zero or a negative count returns an empty string.
            string MakeSP = "";
            // スペース作成
            for (int i = 0; i < spcount; i++)
            {
                MakeSP = MakeSP + " ";
            }
            return (MakeSP);
        }
    }

    class clHextoDec
    {
        /// <summary>
        /// 16進数データ　-> 10進数データ
        /// 
        /// </summary>
        /// <param name="HexData">Hexデータ　文字列</param>
        /// <returns></returns>
        /// 
        public int HextoDec(string HexData)
        {
            // Reads the hex string most significant digit first. Only "0" to "9" and uppercase "A"
            // to "F" are matched. Any other character, lowercase included, adds 0 but still takes
            // up a place. An empty string leaves both loops unrun and returns 0.
            string buf00;
            int Count;
            // Holds one term per character, so HexData may be at most 10 characters long; a longer
            // string indexes past this array.
            int[] buf01 = new int[10];
            int buf02 = 0;
            Count = HexData.Length - 1;

            for (int j = 0; j <= Count; j++)
            {
                buf01[j] = 0;
            }

            for (int i = 0; i <= Count; i++)
            {
                buf00 = HexData.Substring(i, 1);
                // Place value of the digit at i, counted from the right. For "1A", i = 0 gives 16
                // and i = 1 gives 1, so the sum is 1*16 + 10 = 26.
                int buf03 = (int)Math.Pow((double)16, (double)(Count - i));
                if (buf00 == "0")
                {
                    buf01[i] = 0;
                }
                else if (buf00 == "1")
                {
                    buf01[i] = 1 * buf03;
                }
                else if (buf00 == "2")
                {
                    buf01[i] = 2 * buf03;
                }
                else if (buf00 == "3")
                {
                    buf01[i] = 3 * buf03;
                }
                else if (buf00 == "4")
                {
                    buf01[i] = 4 * buf03;
                }
                else if (buf00 == "5")
                {
                    buf01[i] = 5 * buf03;
                }
                else if (buf00 == "6")
                {
                    buf01[i] = 6 * buf03;
                }
                else if (buf00 == "7")
                {
                    buf01[i] = 7 * buf03;
                }
                else if (buf00 == "8")
                {
                    buf01[i] = 8 * buf03;
                }
                else if (buf00 == "9")
                {
                    buf01[i] = 9 * buf03;
                }
                else if (buf00 == "A")
                {
                    buf01[i] = 10 * buf03;
                }
                else if (buf00 == "B")
                {
                    buf01[i] = 11 * buf03;
                }
                else if (buf00 == "C")
                {
                    buf01[i] = 12 * buf03;
                }
                else if (buf00 == "D")
                {
                    buf01[i] = 13 * buf03;
                }
                else if (buf00 == "E")
                {
                    buf01[i] = 14 * buf03;
                }
                else if (buf00 == "F")
                {
                    buf01[i] = 15 * buf03;
                }
                buf02 = buf02 + buf01[i];
            }
            return (buf02);
        }
    }

    class clDectoHex
    {
        /// <summary>
        /// 10進　-> 16進　変換クラス
        /// </summary>
        /// <param name="Dec">　10進数値　int</param>
        /// <param name="k">　出力桁数　　int 出力文字列の決定</param>
        /// <returns></returns>
        /// 

        public string DectoHex(int Dec,int k)
        {
            int[] buf00 = new int[6];
            int[] buf01 = new int[4];

            if (Dec > 0x0fff)
            {
                buf00[0] = Dec / 256;
                buf00[1] = buf00[0] / 16;
                buf00[2] = Dec % 256;
                buf00[3] = buf00[0] % 16;
                buf00[4] = buf00[2] / 16;
                buf00[5] = buf00[2] % 16;
            }
            else if (Dec > 0x00ff)
            {
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = Dec % 256;
                buf00[3] = Dec / 256;
                buf00[4] = buf00[2] / 16;
                buf00[5] = buf00[2] % 16;
            }
            else if (Dec > 0x000f)
            {
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = 0;
                buf00[3] = 0;
                buf00[4] = Dec / 16;
                buf00[5] = Dec % 16;
            }
            else
            {
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = 0;
                buf00[3] = 0;
                buf00[4] = 0;
                buf00[5] = Dec % 16;
            }

            buf01[0] = buf00[1];
            buf01[1] = buf00[3];
            buf01[2] = buf00[4];
            buf01[3] = buf00[5];
            string HexStr;
            string Work = "";
            
            for (int i = 0; i < 4; i++)
            {
                HexStr = "";
                if (buf01[i] < 10)
                {
                    HexStr = buf01[i].ToString();
                }
                else if (buf01[i] == 10)
                {
                    HexStr = "A";
                }
                else if (buf01[i] == 11)
                {
                    HexStr = "B";
                }
                else if (buf01[i] == 12)
                {
                    HexStr = "C";
                }
                else if (buf01[i] == 13)
                {
                    HexStr = "D";
                }
                else if (buf01[i] == 14)
                {
                    HexStr = "E";
                }
                else if (buf01[i] == 15)
                {
                    HexStr = "F";
                }
                Work = Work + HexStr;
            }
            // Work always holds four digits, so k must be 0 to 4, and the rightmost k are kept.
            // For 60 (0x3C) the digits are "003C", and k = 2 returns "3C".
            return (Work.Substring(4-k, k));

        }

        /// <summary>
        /// 10進　-> 16進　4桁
        /// </summary>
        /// <param name="Dec">10進値　int</param>
        /// <param name="k">　出力文字列桁数</param>
        /// <returns></returns>
        /// 
        public string D2H(int Dec, int k)
        {
            int[] buf00 = new int[6];
            int[] buf01 = new int[6];
            int[] buf02 = new int[4];
// 処理開始
            buf01[0] = Dec / 4096;
            buf00[0] = buf01[0];
            buf01[1] = Dec - (4096 * buf00[0]);
            buf00[1] = buf01[1] / 256;
            buf01[2] = buf01[1] - (256 * buf00[1]);
            buf00[2] = buf01[2] / 16;
            buf01[3] = buf01[2] - (16 * buf00[2]);
            buf00[3] = buf01[3];

            string HexStr;
            string Work = "";
//  文字列としての16進数変換
            for (int i = 0; i < 4; i++)
            {
                HexStr = "";
                if (buf00[i] < 10)
                {
                    HexStr = buf00[i].ToString();
                }
                else if (buf00[i] == 10)
                {
                    HexStr = "A";
                }
                else if (buf00[i] == 11)
                {
                    HexStr = "B";
                }
                else if (buf00[i] == 12)
                {
                    HexStr = "C";
                }
                else if (buf00[i] == 13)
                {
                    HexStr = "D";
                }
                else if (buf00[i] == 14)
                {
                    HexStr = "E";
                }
                else if (buf00[i] == 15)
                {
                    HexStr = "F";
                }
                Work = Work + HexStr;
            }
            return (Work);

        }
    }
    #endregion
}
