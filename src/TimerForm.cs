/*
 * Dialog that sets the owner MainForm's timer1 interval, in milliseconds, from a typed value. Yes
 * checks the value and applies it, and Cancel only hides the dialog. While MainForm.closeflag is
 * set, a close request is turned into hiding.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace ZalraTor
{
	/// <summary>
	/// TimerForm の概要の説明です。
	/// </summary>
	public class TimerForm : System.Windows.Forms.Form
	{
		private int Qchflg =0;
		private bool Q_open_flg = false;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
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
		public TimerForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
			#region フォーム
		// 閉じるとき
		private void TimerForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Same close-to-hide rule as the quit dialog, keeping this instance for reuse.
			if(MainForm.closeflag == true)
			{
				e.Cancel=true;
				this.Hide();
			}
		}
		#endregion
		// ok
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			int intV = 0;
			// The text must parse as an int within 10 to 10000 inclusive. For example, "250" sets
			// Interval to 250 and hides the form. "5" or "20000" show the range message, and "abc"
			// shows the numbers message. On either failure the form stays open and the interval is
			// unchanged.
			if (int.TryParse(textBox1.Text, out intV))
			{
				if (10 <= intV && intV <= 10000)
				{
					((ZalraTor.MainForm)this.Owner).timer1.Interval = intV;
					// Hidden only after a valid value is applied, so invalid input keeps the
					// dialog up for another try.
					this.Hide();
				}
				else
				{
					MessageBox.Show("Please enter the number of 10-10,000(ms)");
				}
			}
			else
			{
				MessageBox.Show("Please enter the numbers");
			}
        }
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Hide(); // CANCELボタンクリック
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimerForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnCancel.Location = new System.Drawing.Point(20, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnYes
			// 
			this.btnYes.BackColor = System.Drawing.SystemColors.Control;
			this.btnYes.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnYes.Location = new System.Drawing.Point(240, 88);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(80, 30);
			this.btnYes.TabIndex = 1;
			this.btnYes.Text = "Yes";
			this.btnYes.UseVisualStyleBackColor = false;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(157, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(163, 28);
			this.label1.TabIndex = 4;
			this.label1.Text = "Set Limit: 10 ～　10000(ms)";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(20, 12);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(283, 31);
			this.textBox1.TabIndex = 5;
			// 
			// TimerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.ClientSize = new System.Drawing.Size(333, 139);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(2, 2);
			this.MaximizeBox = false;
			this.Name = "TimerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
