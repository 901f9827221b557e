/*
 * Finishes the menu form's designer setup: the master tab, footer buttons and form properties,
 * then resumes layout and ends grid and chart initialization.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using log4net;

namespace ProcessManagement.Forms {
    public partial class FrmMenu : Form {

      #region ●初期化
      private void InitializeComponentPart9() {
            this.btnDocApp0501.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0502
            // 
            this.btnDocApp0502.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.btnDocApp0502.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0502.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0502.Location = new System.Drawing.Point(766, 443);
            this.btnDocApp0502.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0502.Name = "btnDocApp0502";
            this.btnDocApp0502.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0502.TabIndex = 17;
            this.btnDocApp0502.UseVisualStyleBackColor = false;
            this.btnDocApp0502.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // tabPage21
            // 
            this.tabPage21.BackColor = System.Drawing.Color.Blue;
            this.tabPage21.Controls.Add(this.pnlMaster01);
            this.tabPage21.Location = new System.Drawing.Point(4, 56);
            this.tabPage21.Name = "tabPage21";
            this.tabPage21.Size = new System.Drawing.Size(1202, 510);
            this.tabPage21.TabIndex = 4;
            this.tabPage21.Text = "BOSSマスタ";
            // 
            // pnlMaster01
            // 
            this.pnlMaster01.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.pnlMaster01.AutoScroll = true;
            this.pnlMaster01.Controls.Add(this.tblLayoutMaster);
            this.pnlMaster01.Location = new System.Drawing.Point(4, 2);
            this.pnlMaster01.Name = "pnlMaster01";
            this.pnlMaster01.Size = new System.Drawing.Size(1190, 500);
            this.pnlMaster01.TabIndex = 14;
            // 
            // tblLayoutMaster
            //
            this.tblLayoutMaster.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right));
            this.tblLayoutMaster.AutoSize = true;
            this.tblLayoutMaster.ColumnCount = 7;
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutMaster.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutMaster.Name = "tblLayoutMaster";
            this.tblLayoutMaster.RowCount = 1;
            this.tblLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tblLayoutMaster.Size = new System.Drawing.Size(1170, 44);
            this.tblLayoutMaster.TabIndex = 14;
            this.tblLayoutMaster.MouseEnter += new System.EventHandler(this.tblLayoutMaster_MouseEnter);

            #endregion

            #region ●メイン画面下部
            // 
            // btnReLoadData
            // 
            this.btnReLoadData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnReLoadData.BackColor = System.Drawing.Color.SpringGreen;
            this.btnReLoadData.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReLoadData.Location = new System.Drawing.Point(1086, 638);
            this.btnReLoadData.Name = "btnReLoadData";
            this.btnReLoadData.Size = new System.Drawing.Size(120, 30);
            this.btnReLoadData.TabIndex = 29;
            this.btnReLoadData.TabStop = false;
            this.btnReLoadData.Text = "最新状態に更新";
            this.btnReLoadData.UseVisualStyleBackColor = false;
            this.btnReLoadData.Click += new System.EventHandler(this.btnReLoadData_Click);
            // 
            // MainProgressBar
            // 
            this.MainProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.MainProgressBar.Location = new System.Drawing.Point(5, 632);
            this.MainProgressBar.Name = "MainProgressBar";
            this.MainProgressBar.Size = new System.Drawing.Size(600, 43);
            this.MainProgressBar.TabIndex = 44;
            this.MainProgressBar.Visible = false;
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right))); 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(1030, 10);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(150, 23);
            this.lblDate.TabIndex = 19;
            this.lblDate.Text = "2015年12月31日";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Century", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(5, 5);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(86, 16);
            this.lblVersion.TabIndex = 20;
            this.lblVersion.Text = "Version 1.0.0";
            // 
            // btnLogOut
            // 
            this.btnLogOut.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left))); 
            this.btnLogOut.BackColor = System.Drawing.Color.SpringGreen;
            this.btnLogOut.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLogOut.Location = new System.Drawing.Point(5, 638);
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.Size = new System.Drawing.Size(120, 30);
            this.btnLogOut.TabIndex = 26;
            this.btnLogOut.TabStop = false;
            this.btnLogOut.Text = "ログアウト";
            this.btnLogOut.UseVisualStyleBackColor = false;
            this.btnLogOut.Click += new System.EventHandler(this.btnLogOut_Click);
            // 
            // btnDataCopy
            // 
            this.btnDataCopy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDataCopy.BackColor = System.Drawing.Color.DarkOrange;
            this.btnDataCopy.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataCopy.ForeColor = System.Drawing.Color.Black;
            this.btnDataCopy.Location = new System.Drawing.Point(820, 638);
            this.btnDataCopy.Name = "btnDataCopy";
            this.btnDataCopy.Size = new System.Drawing.Size(260, 30);
            this.btnDataCopy.TabIndex = 29;
            this.btnDataCopy.Text = "既存工事からコピー登録";
            this.btnDataCopy.UseVisualStyleBackColor = false;
            this.btnDataCopy.Visible = false;
            this.btnDataCopy.Click += new System.EventHandler(this.btnDataCopy_Click);
            // 
            // btnConstrSearch
            // 
            this.btnConstrSearch.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnConstrSearch.BackColor = System.Drawing.Color.Olive;
            this.btnConstrSearch.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConstrSearch.ForeColor = System.Drawing.Color.White;
            this.btnConstrSearch.Location = new System.Drawing.Point(133, 638);
            this.btnConstrSearch.Name = "btnConstrSearch";
            this.btnConstrSearch.Size = new System.Drawing.Size(120, 30);
            this.btnConstrSearch.TabIndex = 29;
            this.btnConstrSearch.TabStop = false;
            this.btnConstrSearch.Text = "工事検索";
            this.btnConstrSearch.UseVisualStyleBackColor = false;
            this.btnConstrSearch.Click += new System.EventHandler(this.btnConstrSearch_Click);
            // 
            // lblUpdateNotice
            // 
            this.lblUpdateNotice.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblUpdateNotice.AutoSize = true;
            this.lblUpdateNotice.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUpdateNotice.ForeColor = System.Drawing.Color.Red;
            this.lblUpdateNotice.Location = new System.Drawing.Point(680, 36);
            this.lblUpdateNotice.Name = "lblUpdateNotice";
            this.lblUpdateNotice.Size = new System.Drawing.Size(535, 16);
            this.lblUpdateNotice.TabIndex = 45;
            this.lblUpdateNotice.Text = "※システムがアップデートされました終了後、再起動してください。";
            this.lblUpdateNotice.Visible = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1190, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 107;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1220, 682);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblUpdateNotice);
            this.Controls.Add(this.btnConstrSearch);
            this.Controls.Add(this.btnReLoadData);
            this.Controls.Add(this.btnLogOut);
            this.Controls.Add(this.btnDataCopy);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.tabMenu);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.MainProgressBar);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FrmMenu";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMenu_FormClosing);
            this.Load += new System.EventHandler(this.FormMenu_Load);
            this.Shown += new System.EventHandler(this.FrmMenu_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmMenu_SizeChanged);
            this.tabMenu.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusinessMessage)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessageBoard)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvApproval)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonApp)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInProjects)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenders)).EndInit();
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBudgetUp)).EndInit();
            this.tabPage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructionProjects)).EndInit();
            this.tabPage9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFluctuationProjects)).EndInit();
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDNonOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNonOrders)).EndInit();
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCompletion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompletionOfConstruction)).EndInit();
            this.tabPage12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionSchedule)).EndInit();
            this.tabPage13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStaffAssignment)).EndInit();
            this.tabPage14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SalseGraphNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSalesGraph)).EndInit();
            this.tabPage15.ResumeLayout(false);
            this.tblLayoutOrder.ResumeLayout(false);
            this.tblLayoutOrder.PerformLayout();
            this.tabPage16.ResumeLayout(false);
            this.pnlConstruction.ResumeLayout(false);
            this.pnlConstruction.PerformLayout();
            this.tblLayoutConstruction.ResumeLayout(false);
            this.tblLayoutConstruction.PerformLayout();
            this.tabPage17.ResumeLayout(false);
            this.pnlAffairs.ResumeLayout(false);
            this.tblLayoutAffairs.ResumeLayout(false);
            this.tblLayoutAffairs.PerformLayout();
            this.tabPage18.ResumeLayout(false);
            this.tblLyoutMassProduction1.ResumeLayout(false);
            this.tblLyoutMassProduction1.PerformLayout();
            this.tabPage19.ResumeLayout(false);
            this.tabPage19.PerformLayout();
            this.tblLyoutMassProduction2.ResumeLayout(false);
            this.tabPage20.ResumeLayout(false);
            this.tableLayoutDocuments.ResumeLayout(false);
            this.tabPage21.ResumeLayout(false);
            this.pnlMaster01.ResumeLayout(false);
            this.pnlMaster01.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            #endregion
        }
    }
}
