using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ProcessManagement.DB;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmOnHandVolume : System.Windows.Forms.Form
    {
        #region デリゲート作成
        private delegate void SetProgressValueDelegate(int num); // 印刷ボタンプログレスバー値変更
        private delegate void ThreadCompletedDelegate();         // スレッド終了通知
        private delegate void ThreadCanceledDelegate();          // スレッド中断通知
        #endregion

        #region コントロール定義
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.NumericUpDown numUDYear;
        private System.Windows.Forms.Label label4;
        private ProcessManagement.Forms.CustomControls.GroupBoxEx groupBox1;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numUDMonth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMessageB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnExecProc1;
        private System.Windows.Forms.Button btnExecProc2;
        private System.Windows.Forms.ProgressBar PrintProgress;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnCancel;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmOnHandVolume()
        {
            InitializeComponent();
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FrmOnHandVolume()
        {
            try
            {
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region フォームデザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExecProc1 = new System.Windows.Forms.Button();
            this.btnExecProc2 = new System.Windows.Forms.Button();
            this.PrintProgress = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.lblMessageB = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numUDMonth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numUDYear = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(140, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "手　持　工　事　高　印　刷";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(749, 1);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 108;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(623, 6);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(140, 40);
            this.btnEnd.TabIndex = 8;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnExecProc1);
            this.panel1.Controls.Add(this.btnExecProc2);
            this.panel1.Controls.Add(this.btnEnd);
            this.panel1.Location = new System.Drawing.Point(5, 200);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 50);
            this.panel1.TabIndex = 109;
            // 
            // btnExecProc1
            // 
            this.btnExecProc1.BackColor = System.Drawing.Color.Black;
            this.btnExecProc1.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExecProc1.ForeColor = System.Drawing.Color.White;
            this.btnExecProc1.Location = new System.Drawing.Point(327, 6);
            this.btnExecProc1.Name = "btnExecProc1";
            this.btnExecProc1.Size = new System.Drawing.Size(140, 40);
            this.btnExecProc1.TabIndex = 0;
            this.btnExecProc1.Text = "印刷のみ";
            this.btnExecProc1.UseVisualStyleBackColor = false;
            this.btnExecProc1.Click += new System.EventHandler(this.btnExecProc1_Click);
            // 
            // btnExecProc2
            // 
            this.btnExecProc2.BackColor = System.Drawing.Color.Green;
            this.btnExecProc2.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExecProc2.ForeColor = System.Drawing.Color.White;
            this.btnExecProc2.Location = new System.Drawing.Point(475, 6);
            this.btnExecProc2.Name = "btnExecProc2";
            this.btnExecProc2.Size = new System.Drawing.Size(140, 40);
            this.btnExecProc2.TabIndex = 1;
            this.btnExecProc2.Text = "保存のみ";
            this.btnExecProc2.UseVisualStyleBackColor = false;
            this.btnExecProc2.Click += new System.EventHandler(this.btnExecProc2_Click);
            // 
            // PrintProgress
            // 
            this.PrintProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrintProgress.Location = new System.Drawing.Point(5, 200);
            this.PrintProgress.Name = "PrintProgress";
            this.PrintProgress.Size = new System.Drawing.Size(620, 50);
            this.PrintProgress.TabIndex = 146;
            this.PrintProgress.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.BorderColor = System.Drawing.Color.Black;
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.lblMessageB);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numUDMonth);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numUDYear);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(5, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(770, 155);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2.ForeColor = System.Drawing.Color.Black;
            this.radioButton2.Location = new System.Drawing.Point(397, 62);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(147, 31);
            this.radioButton2.TabIndex = 45;
            this.radioButton2.Text = "銀 行 用";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("ＭＳ 明朝", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1.ForeColor = System.Drawing.Color.Black;
            this.radioButton1.Location = new System.Drawing.Point(226, 62);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(147, 31);
            this.radioButton1.TabIndex = 45;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "前 金 用";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // lblMessageB
            // 
            this.lblMessageB.AutoSize = true;
            this.lblMessageB.Font = new System.Drawing.Font("ＭＳ 明朝", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMessageB.ForeColor = System.Drawing.Color.Black;
            this.lblMessageB.Location = new System.Drawing.Point(20, 124);
            this.lblMessageB.Name = "lblMessageB";
            this.lblMessageB.Size = new System.Drawing.Size(539, 21);
            this.lblMessageB.TabIndex = 5;
            this.lblMessageB.Text = "【印刷のみ】、【保存のみ】を選択してください。";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(337, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 16);
            this.label3.TabIndex = 44;
            this.label3.Text = "月現在";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // numUDMonth
            // 
            this.numUDMonth.BackColor = System.Drawing.Color.White;
            this.numUDMonth.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numUDMonth.ForeColor = System.Drawing.Color.Black;
            this.numUDMonth.Location = new System.Drawing.Point(269, 18);
            this.numUDMonth.Name = "numUDMonth";
            this.numUDMonth.ReadOnly = true;
            this.numUDMonth.Size = new System.Drawing.Size(60, 27);
            this.numUDMonth.TabIndex = 43;
            this.numUDMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDMonth.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(236, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 16);
            this.label2.TabIndex = 42;
            this.label2.Text = "年";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(20, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 25);
            this.label4.TabIndex = 42;
            this.label4.Text = "対 象 年 月";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            // 
            // numUDYear
            // 
            this.numUDYear.BackColor = System.Drawing.Color.White;
            this.numUDYear.Font = new System.Drawing.Font("Century", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numUDYear.ForeColor = System.Drawing.Color.Black;
            this.numUDYear.Location = new System.Drawing.Point(148, 18);
            this.numUDYear.Name = "numUDYear";
            this.numUDYear.ReadOnly = true;
            this.numUDYear.Size = new System.Drawing.Size(80, 27);
            this.numUDYear.TabIndex = 0;
            this.numUDYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDYear.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(628, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 40);
            this.btnCancel.TabIndex = 148;
            this.btnCancel.Text = "印刷中止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            // 
            // FrmOnHandVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(780, 257);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PrintProgress);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOnHandVolume";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOnHandVolume_FormClosing);
            this.Load += new System.EventHandler(this.FrmOnHandVolume_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region フォームイベント

        /// <summary>
        /// フォームの初期表示処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param>
        private void FrmOnHandVolume_Load(object sender, EventArgs e)
        {
            SetnumUDYearOrMonth();
        }

        /// <summary>
        /// フォームを閉じる時の処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param>
        private void FrmOnHandVolume_FormClosing(object sender, FormClosingEventArgs e)
        {
            Common.ClsExcute.BackProcess();
        }

        /// <summary>
        /// 終了ボタン押下時の処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            //終了ボタン
            Close();
        }

        /// <summary>
        /// ヘルプボタンクリック処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param> 
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //ヘルプボタンクリック時ヘルプ画面表示
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();

                // 終了時処理(イベントハンドラ追加)
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);

                helpfrm.ProcessNo = 1;
                helpfrm.SubExecNo = m_ExecuteFlg;

                // メニュー画面を表示
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        /// <summary>
        /// ヘルプ画面クローズ処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param> 
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.helpfrm.Dispose();
                this.helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region 印刷ボタン押下時の処理

        /// <summary>
        /// 印刷ボタン押下時の処理
        /// </summary>
        /// <param name="sender">呼出の親画面</param>
        /// <param name="e">パラメータ</param>
        private void btnExecProc1_Click(object sender, EventArgs e)
        {
            ReportPrint(false);
        }

        private void btnExecProc2_Click(object sender, EventArgs e)
        {
            ReportPrint(true);
        }

        #endregion

        #region 印刷スレッド
        /// <summary>
        /// スレッド
        /// </summary>
        public void PrintMain()
        {
            // デリゲート初期化
            m_progressDlg = new SetProgressValueDelegate(SetProgressValue);
            m_completeDlg = new ThreadCompletedDelegate(ThreadCompleted);
            m_canceledDlg = new ThreadCanceledDelegate(ThreadCanceled);

            try
            {
                // 表計算の初期化
                m_UsedExcel = new Common.UsedExcel();

                // プログレスカウンター初期化 
                m_ProgressCount = 0;

                // プログレスバー表示
                this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });

                // Excelの起動
                if (!m_UsedExcel.ExcelBookOpen(System.Environment.CurrentDirectory + Common.CommonDefine.s_ExcelOriginalFileName))
                {
                    // 戻り値設定
                    m_rtAns = Common.CommonDefine.RetunAnswer.Answer5;//構成上取得ファイル無
                    return;
                }

                // プログレスバー表示
                this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });

                if (m_SelectSheet == (int)SheetNameDef.手持工事残高１)
                {
                    // タイプ１
                    Common.CommonDefine.RetunAnswer nRet = PrintType1();
                    if (nRet != Common.CommonDefine.RetunAnswer.Answer0)    // エラー有
                    {
                        // 戻り値設定
                        m_rtAns = nRet;
                        return;
                    }
                }
                else
                {
                    // タイプ２
                    Common.CommonDefine.RetunAnswer nRet = PrintType2();
                    if (nRet != Common.CommonDefine.RetunAnswer.Answer0)    // エラー有
                    {
                        // 戻り値設定
                        m_rtAns = nRet;
                        return;
                    }
                }

                if (m_Canceled)
                {
                    return;
                }
                if (m_PrintresRet == System.Windows.Forms.DialogResult.Yes)
                {
                    m_UsedExcel.ExcelSheetPrint();
                }
                else
                {
                    if (m_PrintresRet == System.Windows.Forms.DialogResult.No)
                    {
                        string sExportPrefix = m_SelectSaveExcel;  // Excelファイル(A)
                        if (Common.CommonMotions.ChkDirPath(sExportPrefix, true))
                        {
                            sExportPrefix = m_SelectSaveExcel + @"\" +
                                string.Format("{0}_{1}"
                                , DateTime.Today.ToString("yyyyMM")
                                , s_SheetName[m_SelectSheet]    // 出力ファイル名
                                );
                            m_UsedExcel.SaveSwitch = true;
                            m_UsedExcel.ExcelSaveBook(sExportPrefix);
                        }
                    }
                }

                // 戻り値設定
                m_rtAns = Common.CommonDefine.RetunAnswer.Answer0;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);

                // 戻り値設定
                m_rtAns = Common.CommonDefine.RetunAnswer.Answer1;//システムエラー
            }
            finally
            {
                // デリゲートを呼び出して、処理が終了したことを通知する
                this.Invoke(m_completeDlg);

                // EXCEL解放
                if (m_UsedExcel != null)
                {
                    m_UsedExcel.ExcelBookClose();
                }

                m_UsedExcel = null;

                // デリゲート初期化
                m_progressDlg = null;
                m_completeDlg = null;
                m_canceledDlg = null;

                System.GC.Collect();
                if (m_PrintresRet == System.Windows.Forms.DialogResult.No)
                {
                    // ダイアログ表示
                    if (m_rtAns == ProcessManagement.Common.CommonDefine.RetunAnswer.Answer0)
                    {
                        MessageBox.Show("保存が終了しました。", "終　了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

        }
        #endregion
        #region コントロール変更

        /// <summary>
        /// プログレスバー変更
        /// </summary>
        /// <param name="num"></param>
        private void SetProgressValue(int num)
        {
            this.PrintProgress.Value = num;
            this.PrintProgress.Update();
        }

        /// <summary>
        /// 終了ボタン変更
        /// </summary>
        private void ThreadCompleted()
        {
            try
            {
                // コントロール表示制御
                PrintButtonVisbleControl(false);
                if (m_rtAns == ProcessManagement.Common.CommonDefine.RetunAnswer.Answer0)          // 正常
                {
                    return;
                }

                string sMessage = "";           //　メッセージ
                switch ((int)m_rtAns)
                {
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer1:
                        sMessage = "システムエラー";
                        break;
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer2:
                        sMessage = "工事詳細台帳データ取得エラー";
                        break;
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer3:
                        sMessage = "出勤日報データ印刷データ無";
                        break;
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer4:
                        sMessage = "出勤交通費データ取得エラー";
                        break;
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer5:
                        sMessage = "出勤交通費データ印刷データ無";
                        break;
                    case (int)ProcessManagement.Common.CommonDefine.RetunAnswer.Answer6:
                        sMessage = "印刷エラー";
                        break;
                }
                MessageBox.Show(sMessage, "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);

                // 戻り値設定
                m_rtAns = Common.CommonDefine.RetunAnswer.Answer1;//システムエラー
            }
        }

        /// <summary>
        /// 終了ボタン変更
        /// </summary>
        private void ThreadCanceled()
        {
            // コントロール表示制御
            PrintButtonVisbleControl(false);
        }
        #endregion

        #region 印刷メイン

        /// <summary>
        /// 印刷メイン処理
        /// </summary>
        private Common.CommonDefine.RetunAnswer PrintType1()
        {
            try
            {
                ArrayList GetData = new ArrayList();
                if (!FetchData(ref GetData))
                {
                    return Common.CommonDefine.RetunAnswer.Answer2; // データ取得エラー
                }

                int nInitCode = 0;
                List<int> lstConstrCode = new List<int>();
                foreach (object[] tmpData in GetData)
                {
                    System.Int32 nConstrCode = Common.CommonMotions.cnvInt(tmpData[(int)GetDataDef.ConstrCode]);
                    if (nInitCode != nConstrCode)
                    {
                        lstConstrCode.Add(nConstrCode);
                        nInitCode = nConstrCode;
                    }
                }

                string sSheetName = s_SheetName[(int)SheetNameDef.手持工事残高１];
                object[,] objPrint = new object[s_PrintType1MaxRows, s_PrintType1MaxColumns];

                int nPrintLine = 0;
                int nPageCnt = 1;
                foreach (int nConstrCode in lstConstrCode)
                {
                    //印刷データ作成
                    SetArrayRowData(nConstrCode, GetData, objPrint, ref nPrintLine);

                    if (nPrintLine >= s_PrintType1MaxRows)    // 行最大値設定時
                    {
                        // 指定シートのアクティブ化
                        if (nPageCnt == 1)
                        {
                            // 指定シートのアクティブ化
                            m_UsedExcel.ExcelSheetGet(sSheetName, true, sSheetName);

                            // 印刷日付の挿入
                            m_UsedExcel.ExcelCellSet("AF2", GetHeadDate(), "");

                            SetHeaderMonth((nPageCnt - 1) * s_Type1MaxRows);
                        }
                        else
                        {
                            // 指定シートのアクティブ化
                            m_UsedExcel.ExcelSheetGet(sSheetName, false, "");
                            
                            NextPageCopy(sSheetName, (nPageCnt - 1), s_Type1MaxRows);            //次ページ作成
                        }

                        int nStartPo = (nPageCnt - 1) * s_Type1MaxRows + s_PrintStartLine;
                        //印刷データにセット
                        SetExcelRowData(nStartPo, objPrint, s_PrintType1MaxRows);

                        objPrint = new object[s_PrintType1MaxRows, s_PrintType1MaxColumns];

                        nPrintLine = 0;
                        nPageCnt++;

                    }

                    // プログレスバー表示
                    this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });
                }

                // 最終ページ追加
                if (nPrintLine > 0)
                {
                    if (nPageCnt == 1)
                    {
                        // 指定シートのアクティブ化
                        m_UsedExcel.ExcelSheetGet(sSheetName, true, sSheetName);

                        // 印刷日付の挿入
                        m_UsedExcel.ExcelCellSet("AF2", GetHeadDate(), "");

                        SetHeaderMonth((nPageCnt - 1) * s_Type1MaxRows);
                    }
                    else
                    {
                        // 指定シートのアクティブ化
                        m_UsedExcel.ExcelSheetGet(sSheetName, false, "");
                        
                        NextPageCopy(sSheetName, (nPageCnt - 1), s_Type1MaxRows);     //次ページ作成
                    }

                    int nStartPo = (nPageCnt - 1) * s_Type1MaxRows + s_PrintStartLine;
                    //印刷データにセット
                    SetExcelRowData(nStartPo, objPrint, s_PrintType1MaxRows);

                }

                return Common.CommonDefine.RetunAnswer.Answer0; // 正常
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return Common.CommonDefine.RetunAnswer.Answer2;
            }
        }

        /// <summary>
        /// 印刷日付作成
        /// </summary>
        private string GetHeadDate()
        {
            try
            {
                //印刷タイトル日付
                DateTime clTargetTime = DateTime.Today.AddMonths(-1);
                string tmpdate = Common.CommonMotions.cnvJapaneseCalendar(clTargetTime);
                return string.Format("{0}末 現在", tmpdate.Substring(0, tmpdate.IndexOf("月") + 1));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 印刷メイン処理
        /// </summary>
        private Common.CommonDefine.RetunAnswer PrintType2()
        {
            try
            {
                ArrayList GetData = new ArrayList();
                if (!FetchData(ref GetData))
                {
                    return Common.CommonDefine.RetunAnswer.Answer2; // データ取得エラー
                }

                int nInitCode = 0;
                List<int> lstConstrCode = new List<int>();
                foreach (object[] tmpData in GetData)
                {
                    System.Int32 nConstrCode = Common.CommonMotions.cnvInt(tmpData[(int)GetDataDef.ConstrCode]);
                    if (nInitCode != nConstrCode)
                    {
                        lstConstrCode.Add(nConstrCode);
                        nInitCode = nConstrCode;
                    }
                }

                string sSheetName = s_SheetName[(int)SheetNameDef.手持工事残高２];
                object[,] objPrint = new object[s_PrintType2MaxRows, s_PrintType2MaxColumns];

                int nPrintLine = 0;
                int nPageCnt = 1;
                foreach (int nConstrCode in lstConstrCode)
                {
                    //印刷データ作成
                    SetArrayRowData(nConstrCode, GetData, objPrint, ref nPrintLine);

                    if (nPrintLine >= s_PrintType2MaxRows)    // 行最大値設定時
                    {
                        // 指定シートのアクティブ化
                        if (nPageCnt == 1)
                        {
                            // 指定シートのアクティブ化
                            m_UsedExcel.ExcelSheetGet(sSheetName, true, sSheetName);

                            // 印刷日付の挿入
                            m_UsedExcel.ExcelCellSet("AF2", GetHeadDate(), "");

                            SetHeaderMonth((nPageCnt - 1) * s_Type2MaxRows);
                        }
                        else
                        {
                            // 指定シートのアクティブ化
                            m_UsedExcel.ExcelSheetGet(sSheetName, false, "");

                            NextPageCopy(sSheetName, (nPageCnt - 1), s_Type2MaxRows);            //次ページ作成
                        }

                        int nStartPo = (nPageCnt - 1) * s_Type2MaxRows + s_PrintStartLine;
                        //印刷データにセット
                        SetExcelRowData(nStartPo, objPrint, s_PrintType2MaxRows);

                        objPrint = new object[s_PrintType2MaxRows, s_PrintType2MaxColumns];

                        nPrintLine = 0;
                        nPageCnt++;

                    }

                    // プログレスバー表示
                    this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });
                }

                // 最終ページ追加
                if (nPrintLine > 0)
                {
                    if (nPageCnt == 1)
                    {
                        // 指定シートのアクティブ化
                        m_UsedExcel.ExcelSheetGet(sSheetName, true, sSheetName);

                        // 印刷日付の挿入
                        m_UsedExcel.ExcelCellSet("AF2", GetHeadDate(), "");

                        SetHeaderMonth((nPageCnt - 1) * s_Type2MaxRows);
                    }
                    else
                    {
                        // 指定シートのアクティブ化
                        m_UsedExcel.ExcelSheetGet(sSheetName, false, "");

                        NextPageCopy(sSheetName, (nPageCnt - 1), s_Type2MaxRows);     //次ページ作成
                    }

                    int nStartPo = (nPageCnt - 1) * s_Type2MaxRows + s_PrintStartLine;
                    //印刷データにセット
                    SetExcelRowData(nStartPo, objPrint, s_PrintType2MaxRows);

                }

                return Common.CommonDefine.RetunAnswer.Answer0; // 正常
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return Common.CommonDefine.RetunAnswer.Answer2;
            }
        }

        /// <summary>
        /// 次ページのコピー
        /// </summary>
        /// <param name="strSheetName">次ページ名称</param>
        /// <param name="nPageCnt">現ページ数(zero origin)</param>
        /// <param name="nMaxRows">行最大値</param>
        private void NextPageCopy(string strSheetName, int nPageCnt, int nMaxRows)
        {
            try
            {
                string strTarget = "1:" + nMaxRows.ToString();   // シート始点

                int nMinRows = nMaxRows * nPageCnt + 1;
                int nMaxRowsCnt = nMaxRows * (nPageCnt + 1);
                string strPrintRows = nMinRows + ":" + nMaxRowsCnt;   // シート終点
                string strPrintHead = string.Format("$A$1:$AL${0}", nMaxRowsCnt);   // 印刷タイトル

                m_UsedExcel.ExcelCopyRow(strTarget
                                    , strPrintRows
                                    , strPrintHead
                                    , (nPageCnt + 1));

                //印刷タイトル日付
                m_UsedExcel.ExcelCellSet(string.Format("$AF${0}", nPageCnt * nMaxRows + 2), GetHeadDate(), "");

                SetHeaderMonth(nPageCnt * nMaxRows);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Excel印刷データ作成
        /// </summary>
        /// <param name="nConstrCode">工事番号</param>
        /// <param name="arList">集計対象配列</param>
        /// <param name="objPrint">印刷データ作成配列</param>
        /// <param name="PrintLine">印刷行</param>
        private void SetArrayRowData(int nConstrCode, ArrayList arList, object[,] objPrint, ref int PrintLine)
        {

            try
            {
                //印刷データの列挙
                ArrayList arConstrList = new ArrayList();
                foreach (object[] objData in arList)
                {
                    if (Common.CommonMotions.cnvInt(objData[(int)GetDataDef.ConstrCode]) == nConstrCode)
                    {
                        arConstrList.Add(objData);
                    }
                }

                if (arConstrList.Count < 1)
                {
                    return;
                }

                object[] objSetConstrData = (object[])arConstrList[0];
                //工事ヘッダ部印刷データ作成
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns2] = Common.CommonMotions.cnvString(objSetConstrData[(int)GetDataDef.OrderersName]);      //発注者
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns3] = Common.CommonMotions.cnvString(objSetConstrData[(int)GetDataDef.ConstrName]);      // 工事名称

                System.Int32 nUpDownFlg = Common.CommonMotions.cnvInt(objSetConstrData[(int)GetDataDef.UpDownFlg]);
                DateTime StartDate = DateTime.MinValue; 
                DateTime EndDate = DateTime.MinValue;
                switch (nUpDownFlg)
                {
                    case 0:
                    case 1: // 契約工期
                        StartDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodStart]);           // 契約工期開始
                        EndDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodEnd]);              // 契約工期完了
                        break;
                    case 2: // 契約工期延長
                        StartDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodStart2]);          // 延長契約工期開始
                        if (StartDate.Date == DateTime.MinValue.Date)
                        {
                            StartDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodStart]);       // 契約工期開始
                        }
                        EndDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodEnd2]);           // 延長契約工期完了
                        if (EndDate.Date == DateTime.MinValue.Date)
                        {
                            EndDate = Common.CommonMotions.cnvDate(objSetConstrData[(int)GetDataDef.PeriodEnd]);          // 契約工期完了
                        }
                        break;
                }

                string strSDate = string.Empty;
                if (StartDate.Date != DateTime.MinValue.Date)      // 契約開始日
                {
                    strSDate = StartDate.ToString("MM/dd");
                }
                string strEDate = string.Empty;
                if (EndDate.Date != DateTime.MinValue.Date)        // 契約完了日
                {
                    strEDate = EndDate.ToString("MM/dd");
                }
                string strPeriod = string.Format("{0}～{1}", strSDate, strEDate);
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns4] = strPeriod;                                         // 契約工期

                long lngDecisionPrice = Common.CommonMotions.cnvLong(objSetConstrData[(int)GetDataDef.DecisionPrice]);       // 受注金額
                long lngSumBudVal = Common.CommonMotions.cnvLong(objSetConstrData[(int)GetDataDef.SumBudVal]);       // 予算総合計
                long lngSumExeVal = Common.CommonMotions.cnvLong(objSetConstrData[(int)GetDataDef.SumExeVal]);       // 予算実行総合計
                int nRate = 0;
                long lngSumAmount = Common.CommonMotions.cnvLong(objSetConstrData[(int)GetDataDef.DepositVal]);       // 入金金額
                if (lngSumBudVal > 0)            // 工事進捗率
                {
                    nRate = Common.CommonMotions.cnvRoundUp((double)lngSumExeVal / (double)lngSumBudVal * 100);
                }
                else
                {
                    nRate = Common.CommonMotions.cnvRoundUp((double)lngSumExeVal / (double)lngDecisionPrice * 100);
                }
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns5] = lngDecisionPrice;   // 受注金額
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns6] = nRate;   // 手持工事進捗率
                objPrint[PrintLine, (int)ColumnCountType1.T1Columns7] = lngSumAmount;       // 既収入金額

                System.Int32 nStartMonth = DateTime.Today.AddMonths(-1).Year * 100 + DateTime.Today.AddMonths(-1).Month;
                System.Int32 nEndMonth = DateTime.Today.AddMonths(2).Year * 100 + DateTime.Today.AddMonths(2).Month;

                foreach (object[] objData in arConstrList)
                {
                    DateTime clTargetMonth = Common.CommonMotions.cnvDate(objData[(int)GetDataDef.DepositMonth]);
                    System.Int32 dtTargetDate = Common.CommonMotions.cnvTruncate(Common.CommonMotions.cnvInt(clTargetMonth.ToShortDateString().Replace("/", "")) / 100);
                    if (nStartMonth <= dtTargetDate && dtTargetDate <= nEndMonth)
                    {
                        int nColumnCount = (dtTargetDate / 100 - nStartMonth / 100) * 12 + (dtTargetDate % 100 - nStartMonth % 100);     // 差月
                        int nColumn = (int)ColumnCountType1.T1Columns8 + nColumnCount;
                        long lngMonthAmount = Common.CommonMotions.cnvLong(objData[(int)GetDataDef.MonthAmount]);
                        objPrint[PrintLine, nColumn] = lngMonthAmount;
                    }
                }

                // 工期完了翌月に残りを算出
                System.Int32 nEndAMonth = 0;
                if (EndDate.Date != DateTime.MinValue.Date)     // 工期完了日有
                {
                    nEndAMonth = EndDate.AddMonths(1).Year * 100 + EndDate.AddMonths(1).Month;
                }
                if(nStartMonth <= nEndAMonth && nEndAMonth <= nEndMonth && (lngDecisionPrice - lngSumAmount) > 0)
                {
                    int nColumn = (int)ColumnCountType1.T1Columns8 + (nEndAMonth / 100 - nStartMonth / 100) * 12 + (nEndAMonth % 100 - nStartMonth % 100);
                    objPrint[PrintLine, nColumn] = (lngDecisionPrice - lngSumAmount);
                }
                PrintLine++;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Excelにデータをセットする
        /// </summary>
        /// <param name="nStartPo">開始行</param>
        /// <param name="objPrint">画面表示用データ配列</param>
        /// <param name="MaxRows">行最大値</param>
        private void SetExcelRowData(int nStartPo, object[,] objPrint, int MaxRows)
        {
            // 指定シートのデータを更新
            try
            {
                for (int i = 0; i < MaxRows; i++)
                {
                    m_UsedExcel.ExcelCellSet(string.Format("B{0}", nStartPo), Common.CommonMotions.cnvString(objPrint[i, (int)ColumnCountType1.T1Columns2]), "");           //発注者
                    m_UsedExcel.ExcelCellSet(string.Format("G{0}", nStartPo), Common.CommonMotions.cnvString(objPrint[i, (int)ColumnCountType1.T1Columns3]), "");           //工事名
                    m_UsedExcel.ExcelCellSet(string.Format("P{0}", nStartPo), Common.CommonMotions.cnvString(objPrint[i, (int)ColumnCountType1.T1Columns4]), "");           //工期
                    m_UsedExcel.ExcelCellSet(string.Format("T{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns5]).ToString("#,#"), "");             //受注金額
                    m_UsedExcel.ExcelCellSet(string.Format("V{0}", nStartPo), Common.CommonMotions.cnvString(objPrint[i, (int)ColumnCountType1.T1Columns6]), "");   //進捗率
                    m_UsedExcel.ExcelCellSet(string.Format("X{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns7]).ToString("#,#"), "");   //既収入金額
                    m_UsedExcel.ExcelCellSet(string.Format("Z{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns8]).ToString("#,#"), "");                //月別入金（１か月目）
                    m_UsedExcel.ExcelCellSet(string.Format("AB{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns9]).ToString("#,#"), "");               //月別入金（２か月目）
                    m_UsedExcel.ExcelCellSet(string.Format("AD{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns10]).ToString("#,#"), "");               //月別入金（３か月目）
                    m_UsedExcel.ExcelCellSet(string.Format("AF{0}", nStartPo), Common.CommonMotions.cnvInt(objPrint[i, (int)ColumnCountType1.T1Columns11]).ToString("#,#"), "");               //月別入金（４か月目）
                    m_UsedExcel.ExcelCellSet(string.Format("AH{0}", nStartPo), Common.CommonMotions.cnvString(objPrint[i, (int)ColumnCountType1.T1Columns12]), "");     //摘要

                    nStartPo++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// Excelの見出し（入金月）を設定する
        /// </summary>
        /// <param name="PageTop">改ページ行数</param>
        private void SetHeaderMonth(int PageTop = 0)
        {
            try
            {
                int nHeNewLine = PageTop + s_PrintHeadLine;
                DateTime clTargetTime = DateTime.Today.AddMonths(-1);
                for (int i = 0; i < 4; i++)
                {
                    int nMonth = clTargetTime.AddMonths(i).Month;
                    switch (i)
                    { 
                        case 0:
                            m_UsedExcel.ExcelCellSet(string.Format("Z{0}", nHeNewLine), nMonth.ToString(), "");        //１月目
                            break;
                        case 1:
                            m_UsedExcel.ExcelCellSet(string.Format("AB{0}", nHeNewLine), nMonth.ToString(), "");        //２月目
                            break;
                        case 2:
                            m_UsedExcel.ExcelCellSet(string.Format("AD{0}", nHeNewLine), nMonth.ToString(), "");        //３月目
                            break;
                        case 3:
                            m_UsedExcel.ExcelCellSet(string.Format("AF{0}", nHeNewLine), nMonth.ToString(), "");        //４月目
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Excel出力データ取得
        /// </summary>
        /// <param name="GetData">取得データ</param>
        /// <returns>処理結果：</returns>
        private bool FetchData(ref ArrayList GetData)
        {
            DB.IOAccess.IOAllFreeSQL clGetSQLIO = new DB.IOAccess.IOAllFreeSQL();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" Case");
                sb.Append("   When Char_Length(D.OrderersName2) < 1 Then D.OrderersName1");
                sb.Append("   Else Concat(D.OrderersName1, ' ', D.OrderersName2) End As 発注者名");
                sb.Append(", C.ConstructionCode As 工事番号");
                sb.Append(", CC.DetailString As 工事名称");
                sb.Append(", C.OrdersDecisionPrice As 受注金額");
                int[] nReflectionConstrStatus = {
                 ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key    // 一般補修工事
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("仮 受 注")).Key       // 仮 受 注
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("受　　注")).Key         // 受　　注
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("部署引継")).Key         // 部署引継
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工準備")).Key         // 施工準備
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工開始")).Key         // 施工開始
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("施工完了")).Key         // 施工完了
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key         // 請求準備
                };

                sb.Append(", Case C.ConstructionStatusFlg");
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[0], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[0]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[1], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[1]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[2], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[2]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[3], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[3]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[4], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[4]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[5], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[5]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[6], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[6]]);
                sb.AppendFormat(" When {0} Then '{1}'", nReflectionConstrStatus[7], ProcessManagement.Common.CommonDefine.ProjectsStatus[nReflectionConstrStatus[7]]);
                sb.Append("  End As 施工状態");

                sb.Append(", C.TyingFlg");
                sb.Append(", C.ConstructionPeriodStart As 契約工期開始");
                sb.Append(", C.ConstructionPeriodStart2 As 延長契約工期開始");
                sb.Append(", C.ConstructionPeriodEnd As 契約工期完了");
                sb.Append(", C.ConstructionPeriodEnd2 As 延長契約工期完了");
                sb.Append(", ifnull(A1.BillVal, 0) As 請求金額");
                sb.Append(", ifnull(A2.DepositVal, 0) As 入金金額");
                sb.Append(", ifnull(Deposit.TargetMonth, 0) As 入金月");
                sb.Append(", ifnull(Deposit.PaymentAmount, 0) As 月別入金");
                sb.Append(", progress.SumBudVal");
                sb.Append(", progress.SumExeVal");
                sb.Append(" From constructionbaseinfo As C");
                sb.Append("      Inner Join constructionbaseinfodetail As CC");
                sb.Append("            On CC.ConstructionCode = C.ConstructionCode");
                sb.AppendFormat("      And CC.DetailNo = {0}", 2);       // 適用フラグ：定義
                sb.Append("      Inner Join orderersmaster AS D");
                sb.Append("            On D.OrderCotegory = C.OrderersDivision");
                sb.Append("            And D.OrderersCode = C.OrderersCode");
                sb.Append("      Left Join constructionledger As A");
                sb.Append("            On A.ConstructionCode = C.ConstructionCode");

                // 集計基準日（２か月前の月末）
                DateTime clBaseDate = DateTime.Today.AddMonths(-2);
                string sBaseDate = string.Format("{0}/{1}/{2}", clBaseDate.Year, clBaseDate.Month, Common.DateTimeUtil.DaysInMonth(clBaseDate));

                sb.Append("      Left Join (Select");
                sb.Append("                   AX1.ConstructionCode");
                sb.Append("                   , sum(AX1.PaymentAmount) As BillVal");
                sb.Append("                 From constructionledgerexcute As AX1");
                sb.AppendFormat("           Where AX1.GroupCount = {0}", 14);       // 請求売上
                sb.AppendFormat("           And DATE(AX1.TargetMonth) > DATE('{0}')", sBaseDate);
                sb.Append("                 Group By AX1.ConstructionCode");
                sb.Append("                        , AX1.GroupCount) As A1");
                sb.Append("            On A1.ConstructionCode = A.ConstructionCode");
                sb.Append("      Left Join (Select");
                sb.Append("                   AX2.ConstructionCode");
                sb.Append("                   , sum(AX2.PaymentAmount) As DepositVal");
                sb.Append("                 From constructionledgerexcute As AX2");
                sb.AppendFormat("           Where AX2.GroupCount = {0}", 16);       // 入金確定
                sb.AppendFormat("           And DATE(AX2.TargetMonth) > DATE('{0}')", sBaseDate);
                sb.Append("                 Group By AX2.ConstructionCode");
                sb.Append("                        , AX2.GroupCount) As A2");
                sb.Append("            On A2.ConstructionCode = A.ConstructionCode");
                sb.Append("      Left Join constructionledgerexcute As Deposit");
                sb.Append("            On Deposit.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat("      And Deposit.GroupCount = {0}", 16);       // 入金確定
                sb.Append("      Left Join(Select detail.ConstructionCode");
                sb.Append("                     , detail.GroupCount");
                sb.Append("                     , ifnull(sum(detail.ExecutionAmount), 0) as SumbudVal");
                sb.Append("                     , ifnull(sum(exe.PaymentAmount), 0) as SumExeVal");
                sb.Append("                From constructionledgerdetail As detail");
                sb.Append("                     Left Join constructionledgerexcute As exe");
                sb.Append("                           On exe.ConstructionCode = detail.ConstructionCode");
                sb.Append("                           And detail.GroupCount = exe.GroupCount");
                sb.Append("                           And detail.LineCount = exe.LineCount");
                sb.AppendFormat("          Where detail.GroupCount = {0}", 2);       // 工事進捗
                sb.AppendFormat("          And detail.InvalidLine = {0}", 0);       // 有効行
                sb.Append("                Group by detail.ConstructionCode) As progress");
                sb.Append("            On progress.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat(" Where ({0} <= C.ConstructionStatusFlg", nReflectionConstrStatus[0]);
                sb.AppendFormat("      And C.ConstructionStatusFlg <= {0})", nReflectionConstrStatus[7]);
                sb.Append("            And C.OrdersDecisionPrice > 100000");
                sb.Append(" And(DATE(C.ConstructionPeriodStart) != DATE('0001/01/01')");
                sb.Append("     And DATE(C.ConstructionPeriodEnd) != DATE('0001/01/01'))");
                sb.Append(" Group By C.ConstructionCode, Deposit.TargetMonth");
                sb.Append(" Order By 発注者名, 工事番号, 入金月");

                // 出力データ取得
                if (!clGetSQLIO.ExecuteReader(sb.ToString(), ref GetData, true))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                clGetSQLIO.close();
                clGetSQLIO = null;
            }
        }

        /// <summary>
        /// プログレスバーのMaximum指定のために件数を返す
        /// </summary>
        /// <returns></returns>
        private int GetDataCount()
        {
            DB.IOAccess.IOAllFreeSQL clGetSQLIO = new DB.IOAccess.IOAllFreeSQL();
            try
            {
                int[] nReflectionConstrStatus = {
                 ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("一般補修工事")).Key    // 一般補修工事
                 ,ProcessManagement.Common.CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求準備")).Key         // 請求準備
                };

                StringBuilder sb = new StringBuilder();
                sb.Append("Select C.ConstructionCode, Count(*) From constructionledger As A");
                sb.Append("      Inner Join constructionbaseinfo As C");
                sb.Append("            On A.ConstructionCode = C.ConstructionCode");
                sb.AppendFormat("      And ({0} <= C.ConstructionStatusFlg", nReflectionConstrStatus[0]);
                sb.AppendFormat("      And C.ConstructionStatusFlg <= {0})", nReflectionConstrStatus[1]);
                sb.Append("            And C.OrdersDecisionPrice > 1");
                sb.Append("      Inner Join constructionbaseinfodetail As AA");
                sb.Append("            On C.ConstructionCode = AA.ConstructionCode");
                sb.AppendFormat("      And AA.DetailNo = {0}", 2);       // 適用フラグ：定義
                sb.Append("      Inner Join orderersmaster AS D");
                sb.Append("            On D.OrderCotegory = C.OrderersDivision");
                sb.Append("            And D.OrderersCode = C.OrderersCode");
                sb.Append("      Left Join (Select");
                sb.Append("                   AX1.ConstructionCode");
                sb.Append("                   , sum(AX1.PaymentAmount) As BillVal");
                sb.Append("                 From constructionledgerexcute As AX1");
                sb.AppendFormat("           Where AX1.GroupCount = {0}", 14);       // 請求売上
                sb.Append("                 Group By AX1.ConstructionCode");
                sb.Append("                        , AX1.GroupCount) As A1");
                sb.Append("            On A1.ConstructionCode = A.ConstructionCode");
                sb.Append("      Left Join (Select");
                sb.Append("                   AX2.ConstructionCode");
                sb.Append("                   , sum(AX2.PaymentAmount) As DepositVal");
                sb.Append("                 From constructionledgerexcute As AX2");
                sb.AppendFormat("           Where AX2.GroupCount = {0}", 16);       // 入金確定
                sb.Append("                 Group By AX2.ConstructionCode");
                sb.Append("                        , AX2.GroupCount) As A2");
                sb.Append("            On A2.ConstructionCode = A.ConstructionCode");
                sb.Append("      Left Join constructionledgerexcute As Deposit");
                sb.Append("            On Deposit.ConstructionCode = A.ConstructionCode");
                sb.AppendFormat("      And Deposit.GroupCount = {0}", 16);       // 入金確定
                sb.Append(" Group By C.ConstructionCode");
                sb.Append(" Union (Select DA.ConstructionCode, Count(*) From constructionlink As BB");
                sb.Append("      Inner Join constructionbaseinfo As DA");
                sb.Append("            On BB.FluctuationCode = DA.ConstructionCode");
                sb.AppendFormat("      And ({0} <= DA.ConstructionStatusFlg", nReflectionConstrStatus[0]);
                sb.AppendFormat("      And DA.ConstructionStatusFlg <= {0})", nReflectionConstrStatus[1]);
                sb.Append("            And DA.OrdersDecisionPrice > 1");
                sb.Append("      Inner Join constructionbaseinfodetail As DD");
                sb.Append("            On DA.ConstructionCode = DD.ConstructionCode");
                sb.AppendFormat("      And DD.DetailNo = {0}", 2);       // 適用フラグ：定義
                sb.Append("      Inner Join orderersmaster AS D");
                sb.Append("            On D.OrderCotegory = DA.OrderersDivision");
                sb.Append("            And D.OrderersCode = DA.OrderersCode");
                sb.Append(" Group by DA.ConstructionCode");
                sb.Append(" )");

                // 取引先明細取得
                ArrayList clGetData = new ArrayList();
                if (!clGetSQLIO.ExecuteReader(sb.ToString(), ref clGetData, true))
                {
                    return 0;
                }

                return clGetData.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                clGetSQLIO.close();
                clGetSQLIO = null;
            }
        }
        #endregion
    }
}
