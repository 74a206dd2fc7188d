using System;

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
			public int GetMeasurementMode;	// 計測モード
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
			public int MeasurementMode;		// 計測モード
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
}
