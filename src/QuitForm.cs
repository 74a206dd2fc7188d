/*
 * Confirmation dialog shown when quitting, asking whether to save work data. Yes runs the owner's
 * save routine, No runs the owner's close routine, and Cancel hides the dialog. Q_init fills a
 * per-language string table once, and QuitLangCheng applies the entry for the index it is given.
 * That index is kept so the mouse-enter handlers show hints in the same language in the lower
 * label. While MainForm.closeflag is set, a close request only hides the form, so the same
 * instance can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace ZalraTor
{
	/// <summary>
	/// QuitForm の概要の説明です。
	/// </summary>
	public class QuitForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Language index into mstrquitList, set by QuitLangCheng; Q_init fills only entries 0 and
		/// 1, so the caption and hint lookups need this to be 0 or 1.
		/// </summary>
		private int Qchflg =0;
		/// <summary>
		/// Set once the string table is filled, so Q_init runs only once whether Load or
		/// QuitLangCheng comes first.
		/// </summary>
		private bool Q_open_flg = false;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// str_btnList holds the title, then the Yes, No and Cancel captions; str_lblList holds the
		/// group caption, the question, then the hints for Yes, No and Cancel at indexes 2, 3 and
		/// 4.
		/// </summary>
		private mstrQuitListCheng[] mstrquitList = new mstrQuitListCheng[6]; //  言語チェンジ バッファ

		private struct mstrQuitListCheng
		{
			public string [] str_btnList;
			public string [] str_lblList;
		};

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public QuitForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// Owner must be a MainForm, otherwise this cast throws.
		/// </summary>
		private void btnYes_Click(object sender, System.EventArgs e)
		{

			// YESボタンクリック
			((MainForm)Owner).TrqDataSaveExec();

		}
		private void btnYes_MouseMove(object sender, System.EventArgs e)
		{
			// YESボタンカーソル移動
			label2.Text = mstrquitList[Qchflg].str_lblList[2];
		}
		private void btnYes_MouseEnter(object sender, System.EventArgs e)
		{
			// YESボタン入る
			label2.Text = mstrquitList[Qchflg].str_lblList[2];
		}
		private void btnYes_MouseLeave(object sender, System.EventArgs e)
		{
			// YESボタンカーソル離れる
			label2.Text = "";
		}
		/// <summary>
		/// Needs the same MainForm owner as the Yes button.
		/// </summary>
		private void btnNo_Click(object sender, System.EventArgs e)
		{
			// NOボタンクリック
			((MainForm)this.Owner).MainForm_Close();

		}

		private void btnNo_MouseHover(object sender, System.EventArgs e)
		{
			// NOボタンホバー
			label2.Text = mstrquitList[Qchflg].str_lblList[3];
		}
		private void btnNo_MouseEnter(object sender, System.EventArgs e)
		{
			// NOボタン入る
			label2.Text = mstrquitList[Qchflg].str_lblList[3];
		}
		private void btnNo_MouseLeave(object sender, System.EventArgs e)
		{
			// NOボタンカーソル離れる
			label2.Text = "";
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Hiding keeps the instance and its filled string table for the next showing.
			this.Hide(); // CANCELボタンクリック
		}
		private void btnCancel_MouseMove(object sender, System.EventArgs e)
		{
			// CANCELボタンカーソル移動
			label2.Text = mstrquitList[Qchflg].str_lblList[4];
		}
		private void btnCancel_MouseEnter(object sender, System.EventArgs e)
		{
			// CANCELボタン入る
			label2.Text = mstrquitList[Qchflg].str_lblList[4];
		}
		private void btnCancel_MouseLeave(object sender, System.EventArgs e)
		{
			// CANCELボタンカーソル離れる
			label2.Text = "";
		}

		private void QuitForm_Load(object sender, System.EventArgs e)
		{
			if(Q_open_flg == false)
			{
				this.Text = MainForm.AppName;
				Q_init();
				// Replaces the AppName title set above with the table's title for the language in
				// MainForm.chflg.
				QuitLangCheng(MainForm.chflg);
				Q_open_flg = true;
			}
		}

		#region 言語・文字列
		// 言語切り替え  // MainForm呼び出し
		public void QuitLangCheng(int chflg)
		{
			// Public, so it can run before Load; it then fills the table itself and marks it done
			// so Load will not fill it again.
			if(Q_open_flg == false)
			{
				Q_init();
				Q_open_flg = true;
			}

			// Stored before the lookups below, and reused later by the hint handlers.
			Qchflg = chflg;
			// タイトル
			this.Text = mstrquitList[Qchflg].str_btnList[0];

			// ボタンラベル
			btnYes.Text = mstrquitList[Qchflg].str_btnList[1];
			btnNo.Text = mstrquitList[Qchflg].str_btnList[2];
			btnCancel.Text = mstrquitList[Qchflg].str_btnList[3];

			// パネルラベル
			groupBox1.Text = mstrquitList[Qchflg].str_lblList[0];
			label1.Text = mstrquitList[Qchflg].str_lblList[1];


		}
		// 言語データ初期化
		private void Q_init()
		{
			this.Text = MainForm.AppName;
			mstrquitList[0].str_btnList = new String[] {"[メモルク] トルク マネージメント システム","はい","いいえ","ｷｬﾝｾﾙ"};
			mstrquitList[0].str_lblList = new String[] {"データ保存","作業データを保存しますか？","データを保存してから終了します。","データを保存せずに終了します。","メイン画面に戻ります。"};
			mstrquitList[1].str_btnList = new String[] {"[Memorq] Torque Management System","Yes","No","Cancel" };
			mstrquitList[1].str_lblList = new String[] {"Data save","Do you want to save Working Data?","End after saving the data","End not saving the data","Back main window"};
		}

		#endregion
		// 閉じるとき
		private void QuitForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// While MainForm.closeflag is true, the close is cancelled and the form hidden
			// instead; when it is false the form closes normally.
			if(MainForm.closeflag == true)
			{
				e.Cancel=true;
				this.Hide();
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuitForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnCancel);
			this.groupBox1.Controls.Add(this.btnNo);
			this.groupBox1.Controls.Add(this.btnYes);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.groupBox1.Location = new System.Drawing.Point(4, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(321, 84);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "データの保存";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(225, 51);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(81, 22);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.MouseEnter += new System.EventHandler(this.btnCancel_MouseEnter);
			this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
			// 
			// btnNo
			// 
			this.btnNo.BackColor = System.Drawing.SystemColors.Control;
			this.btnNo.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnNo.Location = new System.Drawing.Point(118, 51);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(81, 22);
			this.btnNo.TabIndex = 2;
			this.btnNo.Text = "いいえ";
			this.btnNo.UseVisualStyleBackColor = false;
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			this.btnNo.MouseEnter += new System.EventHandler(this.btnNo_MouseEnter);
			this.btnNo.MouseLeave += new System.EventHandler(this.btnNo_MouseLeave);
			this.btnNo.MouseHover += new System.EventHandler(this.btnNo_MouseHover);
			// 
			// btnYes
			// 
			this.btnYes.BackColor = System.Drawing.SystemColors.Control;
			this.btnYes.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnYes.Location = new System.Drawing.Point(16, 51);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(81, 22);
			this.btnYes.TabIndex = 1;
			this.btnYes.Text = "はい";
			this.btnYes.UseVisualStyleBackColor = false;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			this.btnYes.MouseEnter += new System.EventHandler(this.btnYes_MouseEnter);
			this.btnYes.MouseLeave += new System.EventHandler(this.btnYes_MouseLeave);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(16, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(290, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "作業データを保存しますか？";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(8, 93);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(318, 19);
			this.label2.TabIndex = 1;
			// 
			// QuitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
			this.ClientSize = new System.Drawing.Size(333, 117);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(2, 2);
			this.MaximizeBox = false;
			this.Name = "QuitForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GARREREL  デジラチェ トルク マネージャー";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuitForm_FormClosing);
			this.Load += new System.EventHandler(this.QuitForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
