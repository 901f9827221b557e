/*
 * Configures four tab pages' grids, colour legend labels, combo boxes and event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// Every control referenced here must already be constructed, or assignments throw.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle58 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle93 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle94 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle95 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle96 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle97 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle98 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle99 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle100 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle101 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle102 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle103 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle104 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle105 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle129 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle130 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle131 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle132 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle133 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle134 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle135 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle136 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle137 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle138 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle139 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle140 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle141 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle142 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle143 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle144 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle76 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle77 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle78 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle79 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle80 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle81 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle82 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle83 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle84 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle85 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle86 = new System.Windows.Forms.DataGridViewCellStyle();

            this.Column01.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column01.Width = 300;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column02.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column02.Frozen = true;
            this.Column02.HeaderText = "伝　　言　　タ　イ　ト　ル";
            this.Column02.Name = "Column02";
            this.Column02.ReadOnly = true;
            this.Column02.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column02.Width = 570;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column04.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column04.Frozen = true;
            this.Column04.HeaderText = "書　込　日　付";
            this.Column04.Name = "Column04";
            this.Column04.ReadOnly = true;
            this.Column04.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column04.Width = 150;
            this.Column07.Frozen = true;
            this.Column07.HeaderText = "書込み者";
            this.Column07.Name = "Column07";
            this.Column07.ReadOnly = true;
            this.Column07.Visible = false;
            this.Column07.Width = 5;

            //
            // tabPage3
            //
            this.tabPage3.BackColor = Color.Black;
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.dgvApproval);

            this.tabPage3.Location = new System.Drawing.Point(4, 56);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1202, 510);
            this.tabPage3.TabIndex = 19;
            this.tabPage3.Text = "工事承認";

            // レイアウト
            // label31
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label31.BackColor = Color.FromArgb(255, 255, 128);
            this.label31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(351, 5);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(500, 20);
            this.label31.TabIndex = 36;
            this.label31.Text = "工　　事　　承　　認　　申　　請　　一　　覧";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label27
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.BackColor = System.Drawing.Color.Red;
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label27.Location = new System.Drawing.Point(1126, 5);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(70, 28);
            this.label27.TabIndex = 35;
            this.label27.Text = "不承認";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label26
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.BackColor = System.Drawing.Color.Yellow;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label26.Location = new System.Drawing.Point(1048, 5);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 28);
            this.label26.TabIndex = 35;
            this.label26.Text = "保　留";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label29
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label29.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label29.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.Location = new System.Drawing.Point(892, 5);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(70, 28);
            this.label29.TabIndex = 35;
            this.label29.Text = "確認中";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label25
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(970, 5);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(70, 28);
            this.label25.TabIndex = 35;
            this.label25.Text = "承　認";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // dgvApproval
            this.dgvApproval.AllowUserToAddRows = false;
            this.dgvApproval.AllowUserToDeleteRows = false;
            this.dgvApproval.AllowUserToResizeRows = false;
            dataGridViewCellStyle48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvApproval.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle48;
            this.dgvApproval.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvApproval.BackgroundColor = System.Drawing.Color.White;
            this.dgvApproval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle49.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle49.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle49.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle49.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvApproval.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle49;
            this.dgvApproval.ColumnHeadersHeight = 20;
            this.dgvApproval.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvApproval.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ApprovalColumn02,
            this.ApprovalColumn12,
            this.Column32,
            this.ApprovalColumn01,
            this.ApprovalColumn03,
            this.ApprovalColumn04,
            this.ApprovalColumn05,
            this.ApprovalColumn06,
            this.ApprovalColumn07,
            this.ApprovalColumn08,
            this.ApprovalColumn09,
            this.ApprovalColumn10,
            this.ApprovalColumn11,
            this.Column47});
            this.dgvApproval.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvApproval.EnableHeadersVisualStyles = false;
            this.dgvApproval.Location = new System.Drawing.Point(6, 36);
            this.dgvApproval.MultiSelect = false;
            this.dgvApproval.Name = "dgvApproval";
            this.dgvApproval.ReadOnly = true;
            this.dgvApproval.RowHeadersVisible = false;
            this.dgvApproval.RowHeadersWidth = 20;
            this.dgvApproval.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvApproval.RowTemplate.Height = 20;
            this.dgvApproval.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvApproval.Size = new System.Drawing.Size(1190, 462);
            this.dgvApproval.TabIndex = 6;
            this.dgvApproval.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvApproval_CellDoubleClick);
            this.dgvApproval.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);

            // ApprovalColumn02
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle51.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle51.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn02.DefaultCellStyle = dataGridViewCellStyle51;
            this.ApprovalColumn02.Frozen = true;
            this.ApprovalColumn02.HeaderText = "工事コード";
            this.ApprovalColumn02.Name = "ApprovalColumn02";
            this.ApprovalColumn02.ReadOnly = true;
            this.ApprovalColumn02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ApprovalColumn02.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn02.Visible = false;
            this.ApprovalColumn02.Width = 5;

            // ApprovalColumn12
            this.ApprovalColumn12.Frozen = true;
            this.ApprovalColumn12.HeaderText = "承認機能番号";
            this.ApprovalColumn12.Name = "ApprovalColumn12";
            this.ApprovalColumn12.ReadOnly = true;
            this.ApprovalColumn12.Visible = false;
            this.ApprovalColumn12.Width = 5;

            // Column32
            this.Column32.Frozen = true;
            this.Column32.HeaderText = "受付番号";
            this.Column32.Name = "Column32";
            this.Column32.ReadOnly = true;
            this.Column32.Visible = false;
            this.Column32.Width = 5;

            // ApprovalColumn01
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle52.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle52.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn01.DefaultCellStyle = dataGridViewCellStyle52;
            this.ApprovalColumn01.Frozen = true;
            this.ApprovalColumn01.HeaderText = "№";
            this.ApprovalColumn01.Name = "ApprovalColumn01";
            this.ApprovalColumn01.ReadOnly = true;
            this.ApprovalColumn01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ApprovalColumn01.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn01.Width = s_MentenanceRowHeight;

            // ApprovalColumn03
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle53.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle53.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn03.DefaultCellStyle = dataGridViewCellStyle53;
            this.ApprovalColumn03.Frozen = true;
            this.ApprovalColumn03.HeaderText = "工　事　名　称";
            this.ApprovalColumn03.Name = "ApprovalColumn03";
            this.ApprovalColumn03.ReadOnly = true;
            this.ApprovalColumn03.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn03.Width = 320;

            // ApprovalColumn04
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle54.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle54.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn04.DefaultCellStyle = dataGridViewCellStyle54;
            this.ApprovalColumn04.Frozen = true;
            this.ApprovalColumn04.HeaderText = "申請項目";
            this.ApprovalColumn04.Name = "ApprovalColumn04";
            this.ApprovalColumn04.ReadOnly = true;
            this.ApprovalColumn04.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn04.Width = 130;

            // ApprovalColumn05
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle55.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle55.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn05.DefaultCellStyle = dataGridViewCellStyle55;
            this.ApprovalColumn05.Frozen = true;
            this.ApprovalColumn05.HeaderText = "申　請　者";
            this.ApprovalColumn05.Name = "ApprovalColumn05";
            this.ApprovalColumn05.ReadOnly = true;
            this.ApprovalColumn05.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn05.Width = 80;

            // ApprovalColumn06
            dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle56.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle56.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn06.DefaultCellStyle = dataGridViewCellStyle56;
            this.ApprovalColumn06.Frozen = true;
            this.ApprovalColumn06.HeaderText = "申　請　日";
            this.ApprovalColumn06.Name = "ApprovalColumn06";
            this.ApprovalColumn06.ReadOnly = true;
            this.ApprovalColumn06.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ApprovalColumn06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // ApprovalColumn07
            dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle57.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle57.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn07.DefaultCellStyle = dataGridViewCellStyle57;
            this.ApprovalColumn07.Frozen = true;
            this.ApprovalColumn07.HeaderText = "承認希望日";
            this.ApprovalColumn07.Name = "ApprovalColumn07";
            this.ApprovalColumn07.ReadOnly = true;
            this.ApprovalColumn07.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ApprovalColumn07.SortMode = DataGridViewColumnSortMode.NotSortable;

            // ApprovalColumn08
            dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle58.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle58.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn08.DefaultCellStyle = dataGridViewCellStyle58;
            this.ApprovalColumn08.HeaderText = "承認者１";
            this.ApprovalColumn08.Name = "ApprovalColumn08";
            this.ApprovalColumn08.ReadOnly = true;
            this.ApprovalColumn08.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn08.Width = 80;

            // ApprovalColumn09
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle59.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle59.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn09.DefaultCellStyle = dataGridViewCellStyle59;
            this.ApprovalColumn09.HeaderText = "承認者２";
            this.ApprovalColumn09.Name = "ApprovalColumn09";
            this.ApprovalColumn09.ReadOnly = true;
            this.ApprovalColumn09.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn09.Width = 80;

            // ApprovalColumn10
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle60.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle60.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn10.DefaultCellStyle = dataGridViewCellStyle60;
            this.ApprovalColumn10.HeaderText = "承認者３";
            this.ApprovalColumn10.Name = "ApprovalColumn10";
            this.ApprovalColumn10.ReadOnly = true;
            this.ApprovalColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn10.Width = 80;

            // ApprovalColumn11
            dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle61.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle61.ForeColor = System.Drawing.Color.Black;
            this.ApprovalColumn11.DefaultCellStyle = dataGridViewCellStyle61;
            this.ApprovalColumn11.HeaderText = "承認者４";
            this.ApprovalColumn11.Name = "ApprovalColumn11";
            this.ApprovalColumn11.ReadOnly = true;
            this.ApprovalColumn11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ApprovalColumn11.Width = 80;

            // Column47
            dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle62.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle62.ForeColor = System.Drawing.Color.Black;
            this.Column47.DefaultCellStyle = dataGridViewCellStyle62;
            this.Column47.HeaderText = "承認者５";
            this.Column47.Name = "Column47";
            this.Column47.ReadOnly = true;
            this.Column47.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column47.Width = 80;



            //
            // tabPage4
            //
            this.tabPage4.BackColor = System.Drawing.Color.Black;
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.dgvPersonApp);
            this.tabPage4.Controls.Add(this.label4);

            this.tabPage4.Location = new System.Drawing.Point(4, 56);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1202, 510);
            this.tabPage4.TabIndex = 23;
            this.tabPage4.Text = "担当者承認";

            // レイアウト
            // label5
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.BackColor = System.Drawing.Color.Red;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(1126, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 28);
            this.label5.TabIndex = 109;
            this.label5.Text = "不承認";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label6
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.Yellow;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(1048, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 28);
            this.label6.TabIndex = 110;
            this.label6.Text = "保　留";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label7
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(892, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 28);
            this.label7.TabIndex = 111;
            this.label7.Text = "確認中";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label8
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(970, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 28);
            this.label8.TabIndex = 112;
            this.label8.Text = "承　認";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // dgvPersonApp
            this.dgvPersonApp.AllowUserToAddRows = false;
            this.dgvPersonApp.AllowUserToDeleteRows = false;
            this.dgvPersonApp.AllowUserToResizeRows = false;
            dataGridViewCellStyle93.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvPersonApp.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle93;
            this.dgvPersonApp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPersonApp.BackgroundColor = System.Drawing.Color.White;
            this.dgvPersonApp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle94.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle94.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle94.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle94.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle94.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle94.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle94.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPersonApp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle94;
            this.dgvPersonApp.ColumnHeadersHeight = 20;
            this.dgvPersonApp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPersonApp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn53,
            this.Column52,
            this.Column42,
            this.Column49,
            this.Column43,
            this.Column45,
            this.Column46,
            this.dataGridViewTextBoxColumn54,
            this.dataGridViewTextBoxColumn55,
            this.dataGridViewTextBoxColumn57,
            this.Column44,
            this.dataGridViewTextBoxColumn58,
            this.Column41,
            this.dataGridViewTextBoxColumn59,
            this.dataGridViewTextBoxColumn60,
            this.dataGridViewTextBoxColumn61,
            this.dataGridViewTextBoxColumn62,
            this.Column48});
            this.dgvPersonApp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPersonApp.EnableHeadersVisualStyles = false;
            this.dgvPersonApp.Location = new System.Drawing.Point(6, 36);
            this.dgvPersonApp.MultiSelect = false;
            this.dgvPersonApp.Name = "dgvPersonApp";
            this.dgvPersonApp.ReadOnly = true;
            this.dgvPersonApp.RowHeadersVisible = false;
            this.dgvPersonApp.RowHeadersWidth = 20;
            this.dgvPersonApp.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPersonApp.RowTemplate.Height = 20;
            this.dgvPersonApp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPersonApp.Size = new System.Drawing.Size(1190, 462);
            this.dgvPersonApp.TabIndex = 106;
            this.dgvPersonApp.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPersonApp_CellDoubleClick);
            this.dgvPersonApp.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);

            // dataGridViewTextBoxColumn53
            dataGridViewCellStyle95.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle95.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle95.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn53.DefaultCellStyle = dataGridViewCellStyle95;
            this.dataGridViewTextBoxColumn53.Frozen = true;
            this.dataGridViewTextBoxColumn53.HeaderText = "担当者コード";
            this.dataGridViewTextBoxColumn53.Name = "dataGridViewTextBoxColumn53";
            this.dataGridViewTextBoxColumn53.ReadOnly = true;
            this.dataGridViewTextBoxColumn53.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn53.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn53.Visible = false;
            this.dataGridViewTextBoxColumn53.Width = 5;

            // Column52
            this.Column52.Frozen = true;
            this.Column52.HeaderText = "部署コード";
            this.Column52.Name = "Column52";
            this.Column52.ReadOnly = true;
            this.Column52.Visible = false;
            this.Column52.Width = 5;

            // Column42
            this.Column42.Frozen = true;
            this.Column42.HeaderText = "承認機能番号";
            this.Column42.Name = "Column42";
            this.Column42.ReadOnly = true;
            this.Column42.Visible = false;
            this.Column42.Width = 5;

            // Column49
            this.Column49.Frozen = true;
            this.Column49.HeaderText = "受付日";
            this.Column49.Name = "Column49";
            this.Column49.ReadOnly = true;
            this.Column49.Visible = false;
            this.Column49.Width = 5;

            // Column43
            this.Column43.Frozen = true;
            this.Column43.HeaderText = "受付番号";
            this.Column43.Name = "Column43";
            this.Column43.ReadOnly = true;
            this.Column43.Visible = false;
            this.Column43.Width = 5;

            // Column45
            this.Column45.Frozen = true;
            this.Column45.HeaderText = "データ検索キー１";
            this.Column45.Name = "Column45";
            this.Column45.ReadOnly = true;
            this.Column45.Visible = false;
            this.Column45.Width = 5;

            // Column46
            this.Column46.Frozen = true;
            this.Column46.HeaderText = "データ検索キー２";
            this.Column46.Name = "Column46";
            this.Column46.ReadOnly = true;
            this.Column46.Visible = false;
            this.Column46.Width = 5;

            // dataGridViewTextBoxColumn54
            dataGridViewCellStyle96.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle96.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle96.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn54.DefaultCellStyle = dataGridViewCellStyle96;
            this.dataGridViewTextBoxColumn54.Frozen = true;
            this.dataGridViewTextBoxColumn54.HeaderText = "№";
            this.dataGridViewTextBoxColumn54.Name = "dataGridViewTextBoxColumn54";
            this.dataGridViewTextBoxColumn54.ReadOnly = true;
            this.dataGridViewTextBoxColumn54.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn54.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn54.Width = s_MentenanceRowHeight;

            // dataGridViewTextBoxColumn55
            this.dataGridViewTextBoxColumn55.Frozen = true;
            this.dataGridViewTextBoxColumn55.HeaderText = "申　請　内　容";
            this.dataGridViewTextBoxColumn55.Name = "dataGridViewTextBoxColumn55";
            this.dataGridViewTextBoxColumn55.ReadOnly = true;
            this.dataGridViewTextBoxColumn55.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn55.Width = 320;

            // dataGridViewTextBoxColumn57
            dataGridViewCellStyle97.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle97.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle97.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn57.DefaultCellStyle = dataGridViewCellStyle97;
            this.dataGridViewTextBoxColumn57.Frozen = true;
            this.dataGridViewTextBoxColumn57.HeaderText = "申請項目";
            this.dataGridViewTextBoxColumn57.Name = "dataGridViewTextBoxColumn57";
            this.dataGridViewTextBoxColumn57.ReadOnly = true;
            this.dataGridViewTextBoxColumn57.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn57.Width = 130;

            // Column44
            dataGridViewCellStyle98.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column44.DefaultCellStyle = dataGridViewCellStyle98;
            this.Column44.Frozen = true;
            this.Column44.HeaderText = "申　請　者";
            this.Column44.Name = "Column44";
            this.Column44.ReadOnly = true;
            this.Column44.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column44.Width = 80;

            // dataGridViewTextBoxColumn58
            dataGridViewCellStyle99.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle99.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle99.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn58.DefaultCellStyle = dataGridViewCellStyle99;
            this.dataGridViewTextBoxColumn58.Frozen = true;
            this.dataGridViewTextBoxColumn58.HeaderText = "申　請　日";
            this.dataGridViewTextBoxColumn58.Name = "dataGridViewTextBoxColumn58";
            this.dataGridViewTextBoxColumn58.ReadOnly = true;
            this.dataGridViewTextBoxColumn58.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn58.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // Column41
            dataGridViewCellStyle100.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle100.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle100.ForeColor = System.Drawing.Color.Black;
            this.Column41.DefaultCellStyle = dataGridViewCellStyle100;
            this.Column41.Frozen = true;
            this.Column41.HeaderText = "承認希望日";
            this.Column41.Name = "Column41";
            this.Column41.ReadOnly = true;
            this.Column41.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn59
            dataGridViewCellStyle101.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle101.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle101.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn59.DefaultCellStyle = dataGridViewCellStyle101;
            this.dataGridViewTextBoxColumn59.HeaderText = "承認者１";
            this.dataGridViewTextBoxColumn59.Name = "dataGridViewTextBoxColumn59";
            this.dataGridViewTextBoxColumn59.ReadOnly = true;
            this.dataGridViewTextBoxColumn59.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn59.Width = 80;

            // dataGridViewTextBoxColumn60
            dataGridViewCellStyle102.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle102.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle102.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn60.DefaultCellStyle = dataGridViewCellStyle102;
            this.dataGridViewTextBoxColumn60.HeaderText = "承認者２";
            this.dataGridViewTextBoxColumn60.Name = "dataGridViewTextBoxColumn60";
            this.dataGridViewTextBoxColumn60.ReadOnly = true;
            this.dataGridViewTextBoxColumn60.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn60.Width = 80;

            // dataGridViewTextBoxColumn61
            dataGridViewCellStyle103.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle103.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle103.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn61.DefaultCellStyle = dataGridViewCellStyle103;
            this.dataGridViewTextBoxColumn61.HeaderText = "承認者３";
            this.dataGridViewTextBoxColumn61.Name = "dataGridViewTextBoxColumn61";
            this.dataGridViewTextBoxColumn61.ReadOnly = true;
            this.dataGridViewTextBoxColumn61.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn61.Width = 80;

            // dataGridViewTextBoxColumn62
            dataGridViewCellStyle104.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle104.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle104.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn62.DefaultCellStyle = dataGridViewCellStyle104;
            this.dataGridViewTextBoxColumn62.HeaderText = "承認者４";
            this.dataGridViewTextBoxColumn62.Name = "dataGridViewTextBoxColumn62";
            this.dataGridViewTextBoxColumn62.ReadOnly = true;
            this.dataGridViewTextBoxColumn62.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn62.Width = 80;

            // Column48
            dataGridViewCellStyle105.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle105.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle105.ForeColor = System.Drawing.Color.Black;
            this.Column48.DefaultCellStyle = dataGridViewCellStyle105;
            this.Column48.HeaderText = "承認者５";
            this.Column48.Name = "Column48";
            this.Column48.ReadOnly = true;
            this.Column48.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column48.Width = 80;

            // label4
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.label4.BackColor = Color.FromArgb(255, 255, 128);
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(351, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(500, 20);
            this.label4.TabIndex = 37;
            this.label4.Text = "担　　当　　者　　承　　認　　申　　請　　一　　覧";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


            //
            // tabPage5
            //
            this.tabPage5.BackColor = System.Drawing.Color.Black;
            this.tabPage5.Controls.Add(this.comboBox1);
            this.tabPage5.Controls.Add(this.dgvSalesInProjects);
            this.tabPage5.Controls.Add(this.btnDataEntry);
            this.tabPage5.Controls.Add(this.label11);

            this.tabPage5.Location = new System.Drawing.Point(4, 56);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1202, 510);
            this.tabPage5.TabIndex = 6;
            this.tabPage5.Text = "工事案件";

            // レイアウト
            // comboBox1
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(896, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(300, 24);
            this.comboBox1.TabIndex = 30;
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);

            // dgvSalesInProjects
            this.dgvSalesInProjects.AllowUserToAddRows = false;
            this.dgvSalesInProjects.AllowUserToDeleteRows = false;
            this.dgvSalesInProjects.AllowUserToResizeColumns = false;
            this.dgvSalesInProjects.AllowUserToResizeRows = false;
            dataGridViewCellStyle129.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvSalesInProjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle129;
            this.dgvSalesInProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSalesInProjects.BackgroundColor = System.Drawing.Color.White;
            this.dgvSalesInProjects.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle130.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle130.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle130.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle130.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle130.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle130.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle130.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalesInProjects.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle130;
            this.dgvSalesInProjects.ColumnHeadersHeight = 20;
            this.dgvSalesInProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSalesInProjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column15,
            this.Column10,
            this.Column2,
            this.Column53,
            this.Column9,
            this.Column29,
            this.Column19,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dgvSalesInProjects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSalesInProjects.EnableHeadersVisualStyles = false;
            this.dgvSalesInProjects.Location = new System.Drawing.Point(6, 36);
            this.dgvSalesInProjects.MultiSelect = false;
            this.dgvSalesInProjects.Name = "dgvSalesInProjects";
            this.dgvSalesInProjects.RowHeadersVisible = false;
            this.dgvSalesInProjects.RowHeadersWidth = 20;
            this.dgvSalesInProjects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSalesInProjects.RowTemplate.Height = 20;
            this.dgvSalesInProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSalesInProjects.Size = new System.Drawing.Size(1190, 440);
            this.dgvSalesInProjects.TabIndex = 6;
            this.dgvSalesInProjects.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInProjects_CellDoubleClick);
            this.dgvSalesInProjects.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);

            // Column1
            dataGridViewCellStyle131.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle131;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "工事コード";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Visible = false;
            this.Column1.Width = 5;

            // Column15
            dataGridViewCellStyle132.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle132.ForeColor = System.Drawing.Color.Black;
            this.Column15.DefaultCellStyle = dataGridViewCellStyle132;
            this.Column15.Frozen = true;
            this.Column15.HeaderText = "№";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column15.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column15.Width = s_MentenanceRowHeight;

            // Column10
            dataGridViewCellStyle133.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column10.DefaultCellStyle = dataGridViewCellStyle133;
            this.Column10.Frozen = true;
            this.Column10.HeaderText = "営業期";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 50;

            // Column2
            dataGridViewCellStyle134.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle134;
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "現　　場　　名　　・　　工　　事　　名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 480;

            // Column53
            dataGridViewCellStyle135.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle135.Font = new System.Drawing.Font("Century", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle135.ForeColor = System.Drawing.Color.Black;
            this.Column53.DefaultCellStyle = dataGridViewCellStyle135;
            this.Column53.HeaderText = "期待％";
            this.Column53.Name = "Column53";
            this.Column53.ReadOnly = true;
            this.Column53.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column53.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column53.Width = 60;

            // Column9
            dataGridViewCellStyle136.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle136;
            this.Column9.HeaderText = "進捗状態";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column29
            dataGridViewCellStyle137.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle137.Font = new System.Drawing.Font("ＭＳ 明朝", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column29.DefaultCellStyle = dataGridViewCellStyle137;
            this.Column29.HeaderText = "承認状況";
            this.Column29.Name = "Column29";
            this.Column29.ReadOnly = true;
            this.Column29.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column29.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column19
            dataGridViewCellStyle138.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column19.DefaultCellStyle = dataGridViewCellStyle138;
            this.Column19.HeaderText = "見積提出期限";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            this.Column19.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column19.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column3
            dataGridViewCellStyle139.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle139;
            this.Column3.HeaderText = "営業担当者";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column4
            dataGridViewCellStyle140.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle140;
            this.Column4.HeaderText = "工事予定者";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column5
            dataGridViewCellStyle141.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle141;
            this.Column5.HeaderText = "着工予定日";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column6
            dataGridViewCellStyle142.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle142;
            this.Column6.HeaderText = "完了予定日";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column7
            dataGridViewCellStyle143.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle143;
            this.Column7.HeaderText = "現場住所";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 400;

            // Column8
            dataGridViewCellStyle144.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle144;
            this.Column8.HeaderText = "取　引　先";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 350;

            // btnDataEntry
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataEntry.BackColor = System.Drawing.Color.PaleGreen;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.Black;
            this.btnDataEntry.Location = new System.Drawing.Point(396, 478);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(410, 30);
            this.btnDataEntry.TabIndex = 29;
            this.btnDataEntry.Text = "新規工事を登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);


            // label11
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.label11.BackColor = Color.FromArgb(255, 255, 128);
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(351, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(500, 20);
            this.label11.TabIndex = 7;
            this.label11.Text = "工　　事　　案　　件　　状　　況　　一　　覧";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;



            //
            // tabPage6
            //
            this.tabPage6.BackColor = System.Drawing.Color.Black;
            this.tabPage6.Controls.Add(this.comboBox2);
            this.tabPage6.Controls.Add(this.label21);
            this.tabPage6.Controls.Add(this.dgvTenders);

            this.tabPage6.Location = new System.Drawing.Point(4, 56);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1202, 510);
            this.tabPage6.TabIndex = 15;
            this.tabPage6.Text = "入札案件";

            // レイアウト
            // comboBox2
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox2.ForeColor = System.Drawing.Color.Black;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(896, 6);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(300, 24);
            this.comboBox2.TabIndex = 31;
            this.comboBox2.TextChanged += new System.EventHandler(this.comboBox2_TextChanged);

            // label21
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.label21.BackColor = Color.LemonChiffon;
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(351, 5);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(500, 20);
            this.label21.TabIndex = 9;
            this.label21.Text = "入　　札　　案　　件　　状　　況　　一　　覧";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // dgvTenders
            this.dgvTenders.AllowUserToAddRows = false;
            this.dgvTenders.AllowUserToDeleteRows = false;
            this.dgvTenders.AllowUserToResizeColumns = false;
            this.dgvTenders.AllowUserToResizeRows = false;
            dataGridViewCellStyle76.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgvTenders.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle76;
            this.dgvTenders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTenders.BackgroundColor = System.Drawing.Color.White;
            this.dgvTenders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle77.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle77.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle77.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle77.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle77.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle77.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle77.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTenders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle77;
            this.dgvTenders.ColumnHeadersHeight = 20;
            this.dgvTenders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTenders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.Column54,
            this.Column21,
            this.Column30,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn31});
            this.dgvTenders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvTenders.EnableHeadersVisualStyles = false;
            this.dgvTenders.Location = new System.Drawing.Point(6, 36);
            this.dgvTenders.MultiSelect = false;
            this.dgvTenders.Name = "dgvTenders";
            this.dgvTenders.RowHeadersVisible = false;
            this.dgvTenders.RowHeadersWidth = 20;
            this.dgvTenders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTenders.RowTemplate.Height = 20;
            this.dgvTenders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTenders.Size = new System.Drawing.Size(1190, 460);
            this.dgvTenders.TabIndex = 8;
            this.dgvTenders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalesInProjects_CellDoubleClick);
            this.dgvTenders.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridHeader_ColumnHeaderMouseClick);

            // dataGridViewTextBoxColumn20
            dataGridViewCellStyle78.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle78;
            this.dataGridViewTextBoxColumn20.Frozen = true;
            this.dataGridViewTextBoxColumn20.HeaderText = "工事コード";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn20.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn20.Visible = false;
            this.dataGridViewTextBoxColumn20.Width = 5;

            // dataGridViewTextBoxColumn21
            dataGridViewCellStyle79.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle79.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle79;
            this.dataGridViewTextBoxColumn21.Frozen = true;
            this.dataGridViewTextBoxColumn21.HeaderText = "№";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn21.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn21.Width = s_MentenanceRowHeight;

            // dataGridViewTextBoxColumn22
            dataGridViewCellStyle80.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle80;
            this.dataGridViewTextBoxColumn22.Frozen = true;
            this.dataGridViewTextBoxColumn22.HeaderText = "営業期";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn22.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn22.Width = 50;

            // dataGridViewTextBoxColumn23
            dataGridViewCellStyle81.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle81;
            this.dataGridViewTextBoxColumn23.Frozen = true;
            this.dataGridViewTextBoxColumn23.HeaderText = "現　　場　　名　　・　　工　　事　　名";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn23.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn23.Width = 480;

            // Column54
            dataGridViewCellStyle82.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle82.Font = new System.Drawing.Font("Century", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle82.ForeColor = System.Drawing.Color.Black;
            this.Column54.DefaultCellStyle = dataGridViewCellStyle82;
            this.Column54.HeaderText = "期待％";
            this.Column54.Name = "Column54";
            this.Column54.ReadOnly = true;
            this.Column54.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column54.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column54.Width = 60;

            // Column21
            dataGridViewCellStyle83.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column21.DefaultCellStyle = dataGridViewCellStyle83;
            this.Column21.HeaderText = "進捗状態";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            this.Column21.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column21.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column30
            dataGridViewCellStyle84.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle84.Font = new System.Drawing.Font("ＭＳ 明朝", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Column30.DefaultCellStyle = dataGridViewCellStyle84;
            this.Column30.HeaderText = "承認状況";
            this.Column30.Name = "Column30";
            this.Column30.ReadOnly = true;
            this.Column30.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column30.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn25
            dataGridViewCellStyle85.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn25.DefaultCellStyle = dataGridViewCellStyle85;
            this.dataGridViewTextBoxColumn25.HeaderText = "見積提出期限";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn25.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn26
            dataGridViewCellStyle86.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn26.DefaultCellStyle = dataGridViewCellStyle86;
            this.dataGridViewTextBoxColumn26.HeaderText = "営業担当者";
        }
    }
}
