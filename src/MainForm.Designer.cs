namespace ZalraTor
{
	partial class MainForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnHostNo = new System.Windows.Forms.Button();
			this.btnComm = new System.Windows.Forms.Button();
			this.lblHostNo7 = new System.Windows.Forms.Label();
			this.lblHostNo6 = new System.Windows.Forms.Label();
			this.lblHostNo5 = new System.Windows.Forms.Label();
			this.lblHostNo4 = new System.Windows.Forms.Label();
			this.lblHostNo3 = new System.Windows.Forms.Label();
			this.lblHostNo2 = new System.Windows.Forms.Label();
			this.lblHostNo1 = new System.Windows.Forms.Label();
			this.lblHostNo0 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.SetTool10 = new System.Windows.Forms.Label();
			this.SetTool9 = new System.Windows.Forms.Label();
			this.SetTool8 = new System.Windows.Forms.Label();
			this.SetTool7 = new System.Windows.Forms.Label();
			this.SetTool6 = new System.Windows.Forms.Label();
			this.SetTool5 = new System.Windows.Forms.Label();
			this.SetTool4 = new System.Windows.Forms.Label();
			this.SetTool3 = new System.Windows.Forms.Label();
			this.SetTool2 = new System.Windows.Forms.Label();
			this.SetTool1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.label36 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.lblBigJudge = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.trqbar3 = new System.Windows.Forms.Label();
			this.trqbar2 = new System.Windows.Forms.Label();
			this.trqbar1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.LvBar3 = new System.Windows.Forms.Label();
			this.LvBar2 = new System.Windows.Forms.Label();
			this.LvBar1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button4 = new System.Windows.Forms.Button();
			this.Version = new System.Windows.Forms.Label();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.button5 = new System.Windows.Forms.Button();
			this.gridResult1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblDate2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.btnDataSave = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.Sendtimer = new System.Windows.Forms.Timer(this.components);
			this.PortSearchtimer = new System.Windows.Forms.Timer(this.components);
			this.HostEndtimer = new System.Windows.Forms.Timer(this.components);
			this.EEPROM = new System.Windows.Forms.Timer(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridResult1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnHostNo);
			this.panel4.Controls.Add(this.btnComm);
			this.panel4.Controls.Add(this.lblHostNo7);
			this.panel4.Controls.Add(this.lblHostNo6);
			this.panel4.Controls.Add(this.lblHostNo5);
			this.panel4.Controls.Add(this.lblHostNo4);
			this.panel4.Controls.Add(this.lblHostNo3);
			this.panel4.Controls.Add(this.lblHostNo2);
			this.panel4.Controls.Add(this.lblHostNo1);
			this.panel4.Controls.Add(this.lblHostNo0);
			this.panel4.Controls.Add(this.label4);
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Location = new System.Drawing.Point(430, 40);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(240, 120);
			this.panel4.TabIndex = 0;
			this.panel4.Visible = false;
			// 
			// btnHostNo
			// 
			this.btnHostNo.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnHostNo.Location = new System.Drawing.Point(126, 78);
			this.btnHostNo.Name = "btnHostNo";
			this.btnHostNo.Size = new System.Drawing.Size(100, 30);
			this.btnHostNo.TabIndex = 1;
			this.btnHostNo.Text = "閉じる";
			this.btnHostNo.UseVisualStyleBackColor = true;
			this.btnHostNo.Click += new System.EventHandler(this.btnHostNo_Click_1);
			// 
			// btnComm
			// 
			this.btnComm.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnComm.Location = new System.Drawing.Point(12, 78);
			this.btnComm.Name = "btnComm";
			this.btnComm.Size = new System.Drawing.Size(100, 30);
			this.btnComm.TabIndex = 2;
			this.btnComm.Text = "再検索";
			this.btnComm.UseVisualStyleBackColor = true;
			this.btnComm.Click += new System.EventHandler(this.btnComm_Click);
			// 
			// lblHostNo7
			// 
			this.lblHostNo7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo7.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo7.Location = new System.Drawing.Point(201, 36);
			this.lblHostNo7.Name = "lblHostNo7";
			this.lblHostNo7.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo7.TabIndex = 3;
			this.lblHostNo7.Text = "-";
			this.lblHostNo7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo6
			// 
			this.lblHostNo6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo6.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo6.Location = new System.Drawing.Point(174, 36);
			this.lblHostNo6.Name = "lblHostNo6";
			this.lblHostNo6.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo6.TabIndex = 4;
			this.lblHostNo6.Text = "-";
			this.lblHostNo6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo5
			// 
			this.lblHostNo5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo5.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo5.Location = new System.Drawing.Point(147, 36);
			this.lblHostNo5.Name = "lblHostNo5";
			this.lblHostNo5.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo5.TabIndex = 5;
			this.lblHostNo5.Text = "-";
			this.lblHostNo5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo4
			// 
			this.lblHostNo4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo4.Location = new System.Drawing.Point(120, 36);
			this.lblHostNo4.Name = "lblHostNo4";
			this.lblHostNo4.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo4.TabIndex = 6;
			this.lblHostNo4.Text = "-";
			this.lblHostNo4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo3
			// 
			this.lblHostNo3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo3.Location = new System.Drawing.Point(93, 36);
			this.lblHostNo3.Name = "lblHostNo3";
			this.lblHostNo3.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo3.TabIndex = 7;
			this.lblHostNo3.Text = "-";
			this.lblHostNo3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo2
			// 
			this.lblHostNo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo2.Location = new System.Drawing.Point(66, 36);
			this.lblHostNo2.Name = "lblHostNo2";
			this.lblHostNo2.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo2.TabIndex = 8;
			this.lblHostNo2.Text = "-";
			this.lblHostNo2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo1
			// 
			this.lblHostNo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo1.Location = new System.Drawing.Point(39, 36);
			this.lblHostNo1.Name = "lblHostNo1";
			this.lblHostNo1.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo1.TabIndex = 9;
			this.lblHostNo1.Text = "-";
			this.lblHostNo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHostNo0
			// 
			this.lblHostNo0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHostNo0.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblHostNo0.Location = new System.Drawing.Point(12, 36);
			this.lblHostNo0.Name = "lblHostNo0";
			this.lblHostNo0.Size = new System.Drawing.Size(24, 28);
			this.lblHostNo0.TabIndex = 10;
			this.lblHostNo0.Text = "-";
			this.lblHostNo0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(10, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 20);
			this.label4.TabIndex = 11;
			this.label4.Text = "ホスト番号";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.SetTool10);
			this.panel1.Controls.Add(this.SetTool9);
			this.panel1.Controls.Add(this.SetTool8);
			this.panel1.Controls.Add(this.SetTool7);
			this.panel1.Controls.Add(this.SetTool6);
			this.panel1.Controls.Add(this.SetTool5);
			this.panel1.Controls.Add(this.SetTool4);
			this.panel1.Controls.Add(this.SetTool3);
			this.panel1.Controls.Add(this.SetTool2);
			this.panel1.Controls.Add(this.SetTool1);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(10, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(660, 490);
			this.panel1.TabIndex = 12;
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button2.Location = new System.Drawing.Point(540, 440);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 36);
			this.button2.TabIndex = 13;
			this.button2.Text = "保存";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// SetTool10
			// 
			this.SetTool10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool10.Location = new System.Drawing.Point(20, 398);
			this.SetTool10.Name = "SetTool10";
			this.SetTool10.Size = new System.Drawing.Size(300, 36);
			this.SetTool10.TabIndex = 14;
			this.SetTool10.Text = "";
			this.SetTool10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool9
			// 
			this.SetTool9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool9.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool9.Location = new System.Drawing.Point(20, 356);
			this.SetTool9.Name = "SetTool9";
			this.SetTool9.Size = new System.Drawing.Size(300, 36);
			this.SetTool9.TabIndex = 15;
			this.SetTool9.Text = "";
			this.SetTool9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool8
			// 
			this.SetTool8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool8.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool8.Location = new System.Drawing.Point(20, 314);
			this.SetTool8.Name = "SetTool8";
			this.SetTool8.Size = new System.Drawing.Size(300, 36);
			this.SetTool8.TabIndex = 16;
			this.SetTool8.Text = "";
			this.SetTool8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool7
			// 
			this.SetTool7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool7.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool7.Location = new System.Drawing.Point(20, 272);
			this.SetTool7.Name = "SetTool7";
			this.SetTool7.Size = new System.Drawing.Size(300, 36);
			this.SetTool7.TabIndex = 17;
			this.SetTool7.Text = "";
			this.SetTool7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool6
			// 
			this.SetTool6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool6.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool6.Location = new System.Drawing.Point(20, 230);
			this.SetTool6.Name = "SetTool6";
			this.SetTool6.Size = new System.Drawing.Size(300, 36);
			this.SetTool6.TabIndex = 18;
			this.SetTool6.Text = "";
			this.SetTool6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool5
			// 
			this.SetTool5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool5.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool5.Location = new System.Drawing.Point(20, 188);
			this.SetTool5.Name = "SetTool5";
			this.SetTool5.Size = new System.Drawing.Size(300, 36);
			this.SetTool5.TabIndex = 19;
			this.SetTool5.Text = "";
			this.SetTool5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool4
			// 
			this.SetTool4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool4.Location = new System.Drawing.Point(20, 146);
			this.SetTool4.Name = "SetTool4";
			this.SetTool4.Size = new System.Drawing.Size(300, 36);
			this.SetTool4.TabIndex = 20;
			this.SetTool4.Text = "";
			this.SetTool4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool3
			// 
			this.SetTool3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool3.Location = new System.Drawing.Point(20, 104);
			this.SetTool3.Name = "SetTool3";
			this.SetTool3.Size = new System.Drawing.Size(300, 36);
			this.SetTool3.TabIndex = 21;
			this.SetTool3.Text = "";
			this.SetTool3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool2
			// 
			this.SetTool2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool2.Location = new System.Drawing.Point(20, 62);
			this.SetTool2.Name = "SetTool2";
			this.SetTool2.Size = new System.Drawing.Size(300, 36);
			this.SetTool2.TabIndex = 22;
			this.SetTool2.Text = "";
			this.SetTool2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTool1
			// 
			this.SetTool1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SetTool1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.SetTool1.Location = new System.Drawing.Point(20, 20);
			this.SetTool1.Name = "SetTool1";
			this.SetTool1.Size = new System.Drawing.Size(300, 36);
			this.SetTool1.TabIndex = 23;
			this.SetTool1.Text = "";
			this.SetTool1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.button3);
			this.panel2.Controls.Add(this.label36);
			this.panel2.Controls.Add(this.label33);
			this.panel2.Controls.Add(this.label13);
			this.panel2.Controls.Add(this.label34);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.label32);
			this.panel2.Controls.Add(this.label31);
			this.panel2.Controls.Add(this.label30);
			this.panel2.Controls.Add(this.lblBigJudge);
			this.panel2.Controls.Add(this.label29);
			this.panel2.Controls.Add(this.trqbar3);
			this.panel2.Controls.Add(this.trqbar2);
			this.panel2.Controls.Add(this.trqbar1);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.LvBar3);
			this.panel2.Controls.Add(this.LvBar2);
			this.panel2.Controls.Add(this.LvBar1);
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Location = new System.Drawing.Point(10, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(660, 490);
			this.panel2.TabIndex = 24;
			// 
			// button3
			// 
			this.button3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button3.Location = new System.Drawing.Point(540, 446);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(100, 36);
			this.button3.TabIndex = 25;
			this.button3.Text = "保存";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label36
			// 
			this.label36.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label36.Location = new System.Drawing.Point(490, 410);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(80, 36);
			this.label36.TabIndex = 26;
			this.label36.Text = "";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label33
			// 
			this.label33.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label33.Location = new System.Drawing.Point(490, 360);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(80, 36);
			this.label33.TabIndex = 27;
			this.label33.Text = "";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label13.Location = new System.Drawing.Point(490, 310);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 36);
			this.label13.TabIndex = 28;
			this.label13.Text = "";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label34
			// 
			this.label34.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label34.Location = new System.Drawing.Point(490, 130);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(80, 60);
			this.label34.TabIndex = 29;
			this.label34.Text = "";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label3.Location = new System.Drawing.Point(200, 410);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 36);
			this.label3.TabIndex = 30;
			this.label3.Text = "目標値";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(200, 360);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 36);
			this.label2.TabIndex = 31;
			this.label2.Text = "下限値";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(200, 310);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 36);
			this.label1.TabIndex = 32;
			this.label1.Text = "上限値";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label32
			// 
			this.label32.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label32.Location = new System.Drawing.Point(300, 410);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(180, 36);
			this.label32.TabIndex = 33;
			this.label32.Text = "---.--";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label31
			// 
			this.label31.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label31.Location = new System.Drawing.Point(300, 360);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(180, 36);
			this.label31.TabIndex = 34;
			this.label31.Text = "---.--";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label30.Location = new System.Drawing.Point(300, 310);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(180, 36);
			this.label30.TabIndex = 35;
			this.label30.Text = "---.--";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBigJudge
			// 
			this.lblBigJudge.BackColor = System.Drawing.Color.Gray;
			this.lblBigJudge.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 64F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblBigJudge.ForeColor = System.Drawing.Color.White;
			this.lblBigJudge.Location = new System.Drawing.Point(200, 200);
			this.lblBigJudge.Name = "lblBigJudge";
			this.lblBigJudge.Size = new System.Drawing.Size(370, 90);
			this.lblBigJudge.TabIndex = 36;
			this.lblBigJudge.Text = "";
			this.lblBigJudge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBigJudge.Visible = false;
			// 
			// label29
			// 
			this.label29.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label29.Location = new System.Drawing.Point(200, 130);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(280, 60);
			this.label29.TabIndex = 37;
			this.label29.Text = "---.--";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// trqbar3
			// 
			this.trqbar3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.trqbar3.Location = new System.Drawing.Point(90, 390);
			this.trqbar3.Name = "trqbar3";
			this.trqbar3.Size = new System.Drawing.Size(20, 0);
			this.trqbar3.TabIndex = 38;
			this.trqbar3.Text = "";
			// 
			// trqbar2
			// 
			this.trqbar2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.trqbar2.Location = new System.Drawing.Point(90, 390);
			this.trqbar2.Name = "trqbar2";
			this.trqbar2.Size = new System.Drawing.Size(20, 0);
			this.trqbar2.TabIndex = 39;
			this.trqbar2.Text = "";
			// 
			// trqbar1
			// 
			this.trqbar1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.trqbar1.Location = new System.Drawing.Point(90, 390);
			this.trqbar1.Name = "trqbar1";
			this.trqbar1.Size = new System.Drawing.Size(20, 0);
			this.trqbar1.TabIndex = 40;
			this.trqbar1.Text = "";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Red;
			this.label7.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(60, 80);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 20);
			this.label7.TabIndex = 41;
			this.label7.Text = "上限";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Orange;
			this.label8.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(60, 140);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 20);
			this.label8.TabIndex = 42;
			this.label8.Text = "下限";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LvBar3
			// 
			this.LvBar3.BackColor = System.Drawing.Color.LightPink;
			this.LvBar3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.LvBar3.Location = new System.Drawing.Point(40, 90);
			this.LvBar3.Name = "LvBar3";
			this.LvBar3.Size = new System.Drawing.Size(20, 60);
			this.LvBar3.TabIndex = 43;
			this.LvBar3.Text = "";
			// 
			// LvBar2
			// 
			this.LvBar2.BackColor = System.Drawing.Color.LightGreen;
			this.LvBar2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.LvBar2.Location = new System.Drawing.Point(40, 150);
			this.LvBar2.Name = "LvBar2";
			this.LvBar2.Size = new System.Drawing.Size(20, 96);
			this.LvBar2.TabIndex = 44;
			this.LvBar2.Text = "";
			// 
			// LvBar1
			// 
			this.LvBar1.BackColor = System.Drawing.Color.Khaki;
			this.LvBar1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.LvBar1.Location = new System.Drawing.Point(40, 246);
			this.LvBar1.Name = "LvBar1";
			this.LvBar1.Size = new System.Drawing.Size(20, 144);
			this.LvBar1.TabIndex = 45;
			this.LvBar1.Text = "";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.button4);
			this.panel3.Controls.Add(this.Version);
			this.panel3.Controls.Add(this.pictureBox6);
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Location = new System.Drawing.Point(10, 40);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(660, 490);
			this.panel3.TabIndex = 46;
			// 
			// button4
			// 
			this.button4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button4.Location = new System.Drawing.Point(540, 440);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(100, 36);
			this.button4.TabIndex = 47;
			this.button4.Text = "終了";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// Version
			// 
			this.Version.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.Version.Location = new System.Drawing.Point(180, 280);
			this.Version.Name = "Version";
			this.Version.Size = new System.Drawing.Size(300, 24);
			this.Version.TabIndex = 48;
			this.Version.Text = "";
			this.Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = System.Drawing.Color.White;
			this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox6.Location = new System.Drawing.Point(180, 120);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(300, 150);
			this.pictureBox6.TabIndex = 49;
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.button5);
			this.panel6.Controls.Add(this.gridResult1);
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Location = new System.Drawing.Point(10, 40);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(660, 490);
			this.panel6.TabIndex = 50;
			// 
			// button5
			// 
			this.button5.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button5.Location = new System.Drawing.Point(540, 440);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(100, 36);
			this.button5.TabIndex = 51;
			this.button5.Text = "保存";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// gridResult1
			// 
			this.gridResult1.AllowUserToAddRows = false;
			this.gridResult1.AllowUserToDeleteRows = false;
			this.gridResult1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridResult1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2,
			this.Column3,
			this.Column4,
			this.Column5,
			this.Column6,
			this.Column7,
			this.Column8,
			this.Column9,
			this.Column10});
			this.gridResult1.Location = new System.Drawing.Point(0, 0);
			this.gridResult1.Name = "gridResult1";
			this.gridResult1.ReadOnly = true;
			this.gridResult1.RowHeadersVisible = false;
			this.gridResult1.Size = new System.Drawing.Size(658, 430);
			this.gridResult1.TabIndex = 52;
			// 
			// Column1
			// 
			this.Column1.HeaderText = "時刻";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 150;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "トルク値";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Width = 60;
			// 
			// Column3
			// 
			this.Column3.HeaderText = "工具番号";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 70;
			// 
			// Column4
			// 
			this.Column4.HeaderText = "方向";
			this.Column4.Name = "Column4";
			this.Column4.ReadOnly = true;
			this.Column4.Width = 50;
			// 
			// Column5
			// 
			this.Column5.HeaderText = "判定";
			this.Column5.Name = "Column5";
			this.Column5.ReadOnly = true;
			this.Column5.Width = 60;
			// 
			// Column6
			// 
			this.Column6.HeaderText = "目標値";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			this.Column6.Width = 60;
			// 
			// Column7
			// 
			this.Column7.HeaderText = "下限値";
			this.Column7.Name = "Column7";
			this.Column7.ReadOnly = true;
			this.Column7.Width = 60;
			// 
			// Column8
			// 
			this.Column8.HeaderText = "上限値";
			this.Column8.Name = "Column8";
			this.Column8.ReadOnly = true;
			this.Column8.Width = 60;
			// 
			// Column9
			// 
			this.Column9.HeaderText = "使用モード";
			this.Column9.Name = "Column9";
			this.Column9.ReadOnly = true;
			this.Column9.Width = 80;
			// 
			// Column10
			// 
			this.Column10.HeaderText = "単位";
			this.Column10.Name = "Column10";
			this.Column10.ReadOnly = true;
			this.Column10.Width = 50;
			// 
			// lblDate2
			// 
			this.lblDate2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.lblDate2.Location = new System.Drawing.Point(10, 10);
			this.lblDate2.Name = "lblDate2";
			this.lblDate2.Size = new System.Drawing.Size(150, 20);
			this.lblDate2.TabIndex = 53;
			this.lblDate2.Text = "";
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.textBox1.Location = new System.Drawing.Point(170, 8);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(150, 22);
			this.textBox1.TabIndex = 54;
			// 
			// textBox2
			// 
			this.textBox2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.textBox2.Location = new System.Drawing.Point(330, 8);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(100, 22);
			this.textBox2.TabIndex = 55;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button1.Location = new System.Drawing.Point(680, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(110, 40);
			this.button1.TabIndex = 56;
			this.button1.Text = "工具一覧";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button8
			// 
			this.button8.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button8.Location = new System.Drawing.Point(680, 88);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(110, 40);
			this.button8.TabIndex = 57;
			this.button8.Text = "計測画面";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button9
			// 
			this.button9.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button9.Location = new System.Drawing.Point(680, 136);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(110, 40);
			this.button9.TabIndex = 58;
			this.button9.Text = "結果一覧";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button7
			// 
			this.button7.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button7.Location = new System.Drawing.Point(680, 184);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(110, 40);
			this.button7.TabIndex = 59;
			this.button7.Text = "ホスト番号";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button10
			// 
			this.button10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.button10.Location = new System.Drawing.Point(680, 232);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(110, 40);
			this.button10.TabIndex = 60;
			this.button10.Text = "タイマー";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// btnDataSave
			// 
			this.btnDataSave.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnDataSave.Location = new System.Drawing.Point(680, 280);
			this.btnDataSave.Name = "btnDataSave";
			this.btnDataSave.Size = new System.Drawing.Size(110, 40);
			this.btnDataSave.TabIndex = 61;
			this.btnDataSave.Text = "データ保存";
			this.btnDataSave.UseVisualStyleBackColor = true;
			this.btnDataSave.Click += new System.EventHandler(this.btnDataSave_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.btnQuit.Location = new System.Drawing.Point(680, 490);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(110, 40);
			this.btnQuit.TabIndex = 62;
			this.btnQuit.Text = "終了";
			this.btnQuit.UseVisualStyleBackColor = true;
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// serialPort1
			// 
			this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
			// 
			// Sendtimer
			// 
			this.Sendtimer.Enabled = true;
			this.Sendtimer.Interval = 1;
			this.Sendtimer.Tick += new System.EventHandler(this.Sendtimer_Tick);
			// 
			// PortSearchtimer
			// 
			this.PortSearchtimer.Interval = 500;
			this.PortSearchtimer.Tick += new System.EventHandler(this.PortSearchtimer_Tick);
			// 
			// HostEndtimer
			// 
			this.HostEndtimer.Interval = 3000;
			this.HostEndtimer.Tick += new System.EventHandler(this.HostEndtimer_Tick);
			// 
			// EEPROM
			// 
			this.EEPROM.Interval = 2000;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
			this.ClientSize = new System.Drawing.Size(800, 540);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.btnDataSave);
			this.Controls.Add(this.button10);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.lblDate2);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridResult1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnHostNo;
		private System.Windows.Forms.Button btnComm;
		private System.Windows.Forms.Label lblHostNo7;
		private System.Windows.Forms.Label lblHostNo6;
		private System.Windows.Forms.Label lblHostNo5;
		private System.Windows.Forms.Label lblHostNo4;
		private System.Windows.Forms.Label lblHostNo3;
		private System.Windows.Forms.Label lblHostNo2;
		private System.Windows.Forms.Label lblHostNo1;
		private System.Windows.Forms.Label lblHostNo0;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label SetTool10;
		private System.Windows.Forms.Label SetTool9;
		private System.Windows.Forms.Label SetTool8;
		private System.Windows.Forms.Label SetTool7;
		private System.Windows.Forms.Label SetTool6;
		private System.Windows.Forms.Label SetTool5;
		private System.Windows.Forms.Label SetTool4;
		private System.Windows.Forms.Label SetTool3;
		private System.Windows.Forms.Label SetTool2;
		private System.Windows.Forms.Label SetTool1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label lblBigJudge;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label trqbar3;
		private System.Windows.Forms.Label trqbar2;
		private System.Windows.Forms.Label trqbar1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label LvBar3;
		private System.Windows.Forms.Label LvBar2;
		private System.Windows.Forms.Label LvBar1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label Version;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.DataGridView gridResult1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
		private System.Windows.Forms.Label lblDate2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button btnDataSave;
		private System.Windows.Forms.Button btnQuit;
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.Timer Sendtimer;
		private System.Windows.Forms.Timer PortSearchtimer;
		private System.Windows.Forms.Timer HostEndtimer;
		private System.Windows.Forms.Timer EEPROM;
		public System.Windows.Forms.Timer timer1;
	}
}
