using System;
using System.Windows.Forms;

namespace ZalraTor
{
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
}
