/*
 * Asks which follow-up process to run after data is saved. The caller fills strProcessText before
 * showing the form. On Load a checked "registration only" radio button is created, followed by one
 * button for each text, up to five, stacked and centred in groupBox1. The execute button sets
 * EndButton to Yes and fills ExecProcess with one bool per button, in button order. Cancelling or
 * closing the form any other way leaves EndButton as Cancel and ExecProcess empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using log4net;
using System.Drawing;

namespace ProcessManagement.Forms.SubForms
{
	public class FrmRadioButtonNextProcess : Form
	{
		private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private List<string> m_strProcessText = new List<string>();
		private List<RadioButton> m_RadioButtonList = new List<RadioButton>();
		private List<bool> m_ExecProcess = new List<bool>();
		/// <summary>
		/// Stays None until a button press or the form closing sets it.
		/// </summary>
		private DialogResult m_EndButton;
		public DialogResult	EndButton{ get { return m_EndButton; } }
		/// <summary>
		/// Read only during Load, so changes made after the form loads do not affect the buttons.
		/// </summary>
		public List<string> strProcessText
		{
			get { return m_strProcessText; }
			set { m_strProcessText = value; }
		}
		/// <summary>
		/// Index 0 is the registration-only choice; the following indexes match strProcessText.
		/// </summary>
		public List<bool> ExecProcess { get { return m_ExecProcess; } }

		private System.ComponentModel.IContainer components = null;
		private Button btnCancel;
		private Button btnExecProc;
		private Panel panel1;
		private Label lblMessageA;
		private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
		private Label label1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FrmRadioButtonNextProcess()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 終了ボタンのセット
		/// </summary>
		private void FrmRadioButtonNextProcess_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Closing by any other means than the two buttons counts as Cancel.
			if ( m_EndButton == DialogResult.None )
				m_EndButton = DialogResult.Cancel;
		}
		/// <summary>
		/// 初期処理
		/// </summary>
		private void FrmCostStructureDiag_Load( object sender, EventArgs e )
		{
			MaximizedBounds = new Rectangle( Left, Top, Width, Height );		//20170331 最大化による表示ぶれ防止

			CreateRadioButton( );
		}

		/// <summary>
		/// 実行しない
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			m_EndButton = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// 次処理実行確認
		/// </summary>
		private void btnExecProc_Click( object sender, EventArgs e )
		{
			m_EndButton = DialogResult.Yes;
			// All the buttons share groupBox1, so at most one is checked and at most one entry is
			// true.
			foreach ( RadioButton frButton in m_RadioButtonList )
			{
				if ( frButton.Checked )
					m_ExecProcess.Add( true );
				else
					m_ExecProcess.Add( false );
			}
			Close();
		}
		/// <summary>
		/// 実行処理一覧設定
		/// </summary>
		/// <param name="icnt">インデックス</param>
		/// <param name="oneName">ラジオボタン名</param>
		/// <param name="wrhRadioButton">ラジオボタンコントロール</param>
		private void SetRadioButtonSetting( int icnt, string oneName, ref RadioButton wrhRadioButton)
		{
			try{
				// The position set here is temporary; CreateRadioButton sets the final location
				// afterwards. Only index 0 starts checked.
				groupBox1.Controls.Add(wrhRadioButton);
				wrhRadioButton.AutoSize = true;
				wrhRadioButton.Location = new Point( 264, 20 );
				wrhRadioButton.Name = String.Format( "RadioButton{0}", icnt );
				wrhRadioButton.Size = new System.Drawing.Size( 137, 25 );
				wrhRadioButton.TabIndex = 0;
				wrhRadioButton.Text = oneName;
				wrhRadioButton.UseVisualStyleBackColor = true;
				if ( icnt == 0 )
					wrhRadioButton.Checked = true;
			}
			catch ( Exception e )
			{
				logger.ErrorFormat( "システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName( 1 ),e.Message );
			}
		}
		/// <summary>
		/// ラジオボタン作成
		/// </summary>
		private void CreateRadioButton()
		{
			try{
				int icnt = 0;
				RadioButton wrhRadioButton = new RadioButton();
				SetRadioButtonSetting( icnt, "データ登録のみ", ref wrhRadioButton );
				m_RadioButtonList.Add( wrhRadioButton );

				int widMax = 0;
				foreach ( string wrstr in m_strProcessText )
				{
					icnt += 1;
					// Caps the list at five process entries, so there are at most six buttons;
					// seven texts would give five process buttons.
					if ( icnt > 5 ) break;
					wrhRadioButton = new RadioButton();
					SetRadioButtonSetting( icnt, wrstr,ref wrhRadioButton );
					if ( widMax < wrhRadioButton.Width )
						widMax = wrhRadioButton.Width;
					m_RadioButtonList.Add( wrhRadioButton );
				}
				// Centres on the widest process button; for example, a group box 660 wide and
				// widMax 200 gives x = 230.
				int xpos = groupBox1.Width / 2 - widMax / 2;
				int ypos = 20;
				foreach ( RadioButton frButton in m_RadioButtonList )
				{
					Point po = new Point( xpos, ypos );
					frButton.Location = po;
					// With six buttons the tops run from 20 to 195, inside the 240-high group box.
					ypos += 35;
				}
			}
			catch ( Exception e )
			{
				logger.ErrorFormat( "システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName( 1 ), e.Message );
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 画面構成
		/// </summary>
		private void InitializeComponent()
		{
			btnCancel = new Button();
			btnExecProc = new Button();
			panel1 = new Panel();
			lblMessageA = new Label();
			groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
			label1 = new Label();
			panel1.SuspendLayout();
			SuspendLayout();
			// btnCancel
			btnCancel.BackColor = Color.Red;
			btnCancel.Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold );
			btnCancel.ForeColor = Color.White;
			btnCancel.Location = new Point( 560, 10 );
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size( 120, 40 );
			btnCancel.TabIndex = 3;
			btnCancel.Text = "キャンセル";
			btnCancel.UseVisualStyleBackColor = false;
			btnCancel.Click += new EventHandler( btnCancel_Click );
			// btnExecProc
			btnExecProc.BackColor = Color.Green;
			btnExecProc.Font = new Font( "ＭＳ 明朝", 12F, FontStyle.Bold );
			btnExecProc.ForeColor = Color.White;
			btnExecProc.Location = new Point( 432, 10 );
			btnExecProc.Name = "btnExecProc";
			btnExecProc.Size = new System.Drawing.Size( 120, 40 );
			btnExecProc.TabIndex = 1;
			btnExecProc.Text = "実\u3000行";
			btnExecProc.UseVisualStyleBackColor = false;
			btnExecProc.Click += new EventHandler( btnExecProc_Click );
			// panel1
			panel1.BackColor = Color.WhiteSmoke;
			panel1.Controls.Add( btnCancel );
			panel1.Controls.Add( btnExecProc );
			panel1.Location = new Point( -3, 302 );
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size( 700, 60 );
			panel1.TabIndex = 3;
			// lblMessageA
			lblMessageA.Font = new Font( "ＭＳ 明朝", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			lblMessageA.Location = new Point( 47, 3 );
			lblMessageA.Name = "lblMessageA";
			lblMessageA.Size = new System.Drawing.Size( 600, 20 );
			lblMessageA.TabIndex = 4;
			lblMessageA.Text = "データ保存後、次チェックされた処理を実行します。";
			lblMessageA.TextAlign = ContentAlignment.MiddleCenter;
			// groupBox1
			groupBox1.BackColor = Color.WhiteSmoke;
			groupBox1.BorderColor = Color.Black;
			groupBox1.Location = new Point( 17, 50 );
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size( 660, 240 );
			groupBox1.TabIndex = 6;
			groupBox1.TabStop = false;
			// label1
			label1.BackColor = Color.White;
			label1.Font = new Font( "ＭＳ 明朝", 18F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			label1.ForeColor = Color.Green;
			label1.Location = new Point( 47, 23 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 600, 24 );
			label1.TabIndex = 7;
			label1.Text = "実行する処理をチェックしてください。";
			label1.TextAlign = ContentAlignment.MiddleCenter;
			// FrmRadioButtonNextProcess
			AutoScaleDimensions = new SizeF( 96F, 96F );
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.White;
			ClientSize = new System.Drawing.Size( 694, 361 );
			Controls.Add( label1 );
			Controls.Add( lblMessageA );
			Controls.Add( groupBox1 );
			Controls.Add( panel1 );
			Font = new Font( "ＭＳ 明朝", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 128 ) ) );
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmRadioButtonNextProcess";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "登録後処理確認";
			FormClosed += new FormClosedEventHandler( FrmRadioButtonNextProcess_FormClosed );
			Load += new EventHandler( FrmCostStructureDiag_Load );
			panel1.ResumeLayout( false );
			ResumeLayout( false );
		}
	}
}
