/*
 * Formats the current local time as text in one of four fixed layouts, and converts between
 * integers and uppercase hexadecimal strings. A further helper builds runs of spaces. Every method
 * pads and maps digits with explicit branches and string concatenation, not format strings. The
 * classes share no fields and never call one another, and each call works only on its own locals,
 * so one instance can be reused or a new one made per call. Hex input is read one character at a
 * time against uppercase digits, and hex output never exceeds four places.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;

namespace ZalraTor
{
    #region データ操作
    /// <summary>
    /// Holds no state; every call to DateData reads the clock afresh.
    /// </summary>
    class clGetDateData
    {

        // 現在日時の文字列変換
        public string DateData(int FormatMode)
        {
            // Read once so every field comes from the same instant; separate DateTime.Now calls
            // could mix parts of two seconds or two days.
            DateTime date_info = DateTime.Now;
            // Work array: slot 0 collects the result, slots 1 to 3 hold year, month and day with
            // their trailing separators, and slots 4 to 6 hold hour, minute and second. Modes 0 to
            // 2 join slots 1 to 3, add one space, then join slots 4 to 6; mode 3 fills only slots
            // 1 to 3.
            string[] buf00 = new string[7];

            // Mode 0 yields "yyyy年MM月dd日 HH時mm分ss秒", mode 1 "yyyy/MM/dd HH:mm:ss", mode 2
            // "yyyy:MM:dd HH:mm:ss" and mode 3 "yyyyMMdd". A mode not listed falls back to
            // DateTime.ToString() in the current culture.
            if (FormatMode == 0)
            {
                // Starts the result empty before the joining loops append to it.
                buf00[0] = "";
                buf00[1] = date_info.Year.ToString() + "年";
                // Single-digit fields get a leading zero so each part is two characters wide; the
                // year is used as is.
                if (date_info.Month.ToString().Length == 1)
                {
                    // A month of 3 becomes "03月", while 12 stays "12月".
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

                // DateTime.Hour runs from 0 to 23, so five in the afternoon is written "17時", not
                // "05時".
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
                // Same steps as mode 0 with ASCII separators, but the day and second parts carry
                // no suffix, so the time half reads like "09:05:07".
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
                // Colons here in place of slashes are the only difference from mode 1, so date and
                // time share one separator.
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
                // Only the date is built; the hour, minute and second slots stay null and are
                // never read in this mode.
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


            // Every branch leaves its finished string in slot 0.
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
                // Each pass builds a new string one space longer; for spcount 3 the passes give
                // one, two, then three spaces.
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
            // Count is the index of the last character, so the loops cover every position and
            // Count - i is that digit's power of sixteen.
            int Count;
            // Holds one term per character, so HexData may be at most 10 characters long; a longer
            // string indexes past this array.
            int[] buf01 = new int[10];
            int buf02 = 0;
            Count = HexData.Length - 1;

            for (int j = 0; j <= Count; j++)
            {
                // A character that matches no branch keeps this zero as its term, so it adds
                // nothing to the sum.
                buf01[j] = 0;
            }

            for (int i = 0; i <= Count; i++)
            {
                // Each comparison is against a single-character string. For "0x1A", "0" and "x"
                // add nothing but still occupy places, so the result is 0*4096 + 0*256 + 1*16 + 10
                // = 26.
                buf00 = HexData.Substring(i, 1);
                // Place value of the digit at i, counted from the right. For "1A", i = 0 gives 16
                // and i = 1 gives 1, so the sum is 1*16 + 10 = 26.
                int buf03 = (int)Math.Pow(16, Count - i);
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
                // Running total; for "FF" the terms are 240 and 15, giving 255.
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
            // buf00 holds intermediate quotients and remainders; only slots 1, 3, 4 and 5 become
            // the four output digits, from most to least significant.
            int[] buf00 = new int[6];
            int[] buf01 = new int[4];

            // Above 0x0FFF the value is split into a high byte and a low byte, and each byte into
            // two nibbles. For 4660: 4660 / 256 = 18, 18 / 16 = 1, 4660 % 256 = 52, 18 % 16 = 2,
            // 52 / 16 = 3 and 52 % 16 = 4, giving "1234". Values up to 0xFFFF yield four single
            // digits.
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
                // From 0x100 to 0xFFF the high byte is a single nibble. For 683: 683 % 256 = 171,
                // 683 / 256 = 2, 171 / 16 = 10 and 171 % 16 = 11, giving "02AB".
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = Dec % 256;
                buf00[3] = Dec / 256;
                buf00[4] = buf00[2] / 16;
                buf00[5] = buf00[2] % 16;
            }
            else if (Dec > 0x000f)
            {
                // From 0x10 to 0xFF only the two low nibbles can be nonzero; 60 gives 3 and 12.
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = 0;
                buf00[3] = 0;
                buf00[4] = Dec / 16;
                buf00[5] = Dec % 16;
            }
            else
            {
                // Values 0 to 15 yield one digit after three leading zeros.
                buf00[0] = 0;
                buf00[1] = 0;
                buf00[2] = 0;
                buf00[3] = 0;
                buf00[4] = 0;
                buf00[5] = Dec % 16;
            }

            // Copies the four digit slots in place order, skipping the intermediate byte values
            // held in slots 0 and 2.
            buf01[0] = buf00[1];
            buf01[1] = buf00[3];
            buf01[2] = buf00[4];
            buf01[3] = buf00[5];
            string HexStr;
            string Work = "";
            
            for (int i = 0; i < 4; i++)
            {
                HexStr = "";
                // Digits 0 to 9 use their decimal text, and 10 to 15 map to uppercase letters.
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
            // Peels off place values by repeated division and subtraction: first 4096, then 256,
            // 16 and 1. For 300: 300 / 4096 = 0, 300 / 256 = 1, 300 - 256 = 44, 44 / 16 = 2 and 44
            // - 32 = 12, giving "012C".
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
            // Returns all four digits with leading zeros kept; for 10 this is "000A".
            return (Work);

        }
    }
    #endregion
}
