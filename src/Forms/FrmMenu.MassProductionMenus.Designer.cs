using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        private void InitializeComponentPart8()
        {
            btnType1_12.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnType1_12.Location = new System.Drawing.Point(286, 91);
            btnType1_12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnType1_12.Name = "btnType1_12";
            btnType1_12.Size = new System.Drawing.Size(231, 38);
            btnType1_12.TabIndex = 7;
            btnType1_12.Text = "工事詳細台帳";
            btnType1_12.UseVisualStyleBackColor = false;
            btnType1_12.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_21
            // 
            this.btnType1_21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_21.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_21, 2);
            this.btnType1_21.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_21.Location = new System.Drawing.Point(568, 3);
            this.btnType1_21.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_21.Name = "btnType1_21";
            this.btnType1_21.Size = new System.Drawing.Size(230, 38);
            this.btnType1_21.TabIndex = 12;
            this.btnType1_21.Text = "出来高請求データ作成";
            this.btnType1_21.UseVisualStyleBackColor = false;
            this.btnType1_21.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_22
            // 
            this.btnType1_22.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_22, 2);
            this.btnType1_22.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_22.Location = new System.Drawing.Point(568, 91);
            this.btnType1_22.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_22.Name = "btnType1_22";
            this.btnType1_22.Size = new System.Drawing.Size(230, 38);
            this.btnType1_22.TabIndex = 13;
            this.btnType1_22.Text = "出来高請求書印刷";
            this.btnType1_22.UseVisualStyleBackColor = false;
            this.btnType1_22.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_23
            // 
            this.btnType1_23.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_23.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_23, 2);
            this.btnType1_23.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_23.Location = new System.Drawing.Point(568, 179);
            this.btnType1_23.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_23.Name = "btnType1_23";
            this.btnType1_23.Size = new System.Drawing.Size(230, 38);
            this.btnType1_23.TabIndex = 14;
            this.btnType1_23.Text = "出来高請求書発送確認";
            this.btnType1_23.UseVisualStyleBackColor = false;
            this.btnType1_23.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_6
            // 
            this.btnType1_6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_6.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_6.Location = new System.Drawing.Point(4, 443);
            this.btnType1_6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_6.Name = "btnType1_6";
            this.btnType1_6.Size = new System.Drawing.Size(231, 38);
            this.btnType1_6.TabIndex = 5;
            this.btnType1_6.UseVisualStyleBackColor = false;
            this.btnType1_6.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_16
            // 
            this.btnType1_16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType1_16.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_16.Location = new System.Drawing.Point(286, 443);
            this.btnType1_16.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_16.Name = "btnType1_16";
            this.btnType1_16.Size = new System.Drawing.Size(231, 38);
            this.btnType1_16.TabIndex = 11;
            this.btnType1_16.UseVisualStyleBackColor = false;
            this.btnType1_16.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label32.ForeColor = System.Drawing.Color.Blue;
            this.label32.Location = new System.Drawing.Point(93, 44);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(52, 44);
            this.label32.TabIndex = 10;
            this.label32.Text = "↓";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label34.ForeColor = System.Drawing.Color.Blue;
            this.label34.Location = new System.Drawing.Point(93, 132);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(52, 44);
            this.label34.TabIndex = 10;
            this.label34.Text = "↓";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label33.ForeColor = System.Drawing.Color.Lime;
            this.label33.Location = new System.Drawing.Point(375, 44);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(52, 44);
            this.label33.TabIndex = 10;
            this.label33.Text = "↓";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label44.AutoSize = true;
            this.tblLyoutMassProduction1.SetColumnSpan(this.label44, 2);
            this.label44.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label44.ForeColor = System.Drawing.Color.Yellow;
            this.label44.Location = new System.Drawing.Point(657, 44);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(52, 44);
            this.label44.TabIndex = 10;
            this.label44.Text = "↓";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnType1_31
            // 
            this.btnType1_31.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_31, 2);
            this.btnType1_31.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_31.Location = new System.Drawing.Point(849, 3);
            this.btnType1_31.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_31.Name = "btnType1_31";
            this.btnType1_31.Size = new System.Drawing.Size(237, 38);
            this.btnType1_31.TabIndex = 17;
            this.btnType1_31.Text = "完了後請求データ作成";
            this.btnType1_31.UseVisualStyleBackColor = false;
            this.btnType1_31.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_32
            // 
            this.btnType1_32.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_32.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_32, 2);
            this.btnType1_32.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_32.Location = new System.Drawing.Point(849, 91);
            this.btnType1_32.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_32.Name = "btnType1_32";
            this.btnType1_32.Size = new System.Drawing.Size(237, 38);
            this.btnType1_32.TabIndex = 17;
            this.btnType1_32.Text = "完了後請求書印刷";
            this.btnType1_32.UseVisualStyleBackColor = false;
            this.btnType1_32.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_33
            // 
            this.btnType1_33.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_33.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_33, 2);
            this.btnType1_33.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_33.Location = new System.Drawing.Point(849, 179);
            this.btnType1_33.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_33.Name = "btnType1_33";
            this.btnType1_33.Size = new System.Drawing.Size(237, 38);
            this.btnType1_33.TabIndex = 17;
            this.btnType1_33.Text = "完了後請求書発送確認";
            this.btnType1_33.UseVisualStyleBackColor = false;
            this.btnType1_33.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // label48
            // 
            this.label48.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label48.AutoSize = true;
            this.tblLyoutMassProduction1.SetColumnSpan(this.label48, 2);
            this.label48.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label48.ForeColor = System.Drawing.Color.Yellow;
            this.label48.Location = new System.Drawing.Point(657, 132);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(52, 44);
            this.label48.TabIndex = 10;
            this.label48.Text = "↓";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label47.AutoSize = true;
            this.tblLyoutMassProduction1.SetColumnSpan(this.label47, 2);
            this.label47.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label47.ForeColor = System.Drawing.Color.Yellow;
            this.label47.Location = new System.Drawing.Point(941, 44);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(52, 44);
            this.label47.TabIndex = 10;
            this.label47.Text = "↓";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label45.AutoSize = true;
            this.tblLyoutMassProduction1.SetColumnSpan(this.label45, 2);
            this.label45.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label45.ForeColor = System.Drawing.Color.Yellow;
            this.label45.Location = new System.Drawing.Point(941, 132);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(52, 44);
            this.label45.TabIndex = 10;
            this.label45.Text = "↓";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label53
            // 
            this.label53.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label53.ForeColor = System.Drawing.Color.Yellow;
            this.label53.Location = new System.Drawing.Point(805, 220);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(37, 44);
            this.label53.TabIndex = 10;
            this.label53.Text = "↓";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label58
            // 
            this.label58.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("ＭＳ 明朝", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label58.ForeColor = System.Drawing.Color.Yellow;
            this.label58.Location = new System.Drawing.Point(805, 308);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(37, 44);
            this.label58.TabIndex = 10;
            this.label58.Text = "↓";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnType1_24
            // 
            this.btnType1_24.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_24, 3);
            this.btnType1_24.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_24.Location = new System.Drawing.Point(687, 267);
            this.btnType1_24.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_24.Name = "btnType1_24";
            this.btnType1_24.Size = new System.Drawing.Size(273, 38);
            this.btnType1_24.TabIndex = 15;
            this.btnType1_24.Text = "請求状況確認";
            this.btnType1_24.UseVisualStyleBackColor = false;
            this.btnType1_24.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_25
            // 
            this.btnType1_25.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_25.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_25, 3);
            this.btnType1_25.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_25.Location = new System.Drawing.Point(687, 355);
            this.btnType1_25.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_25.Name = "btnType1_25";
            this.btnType1_25.Size = new System.Drawing.Size(273, 38);
            this.btnType1_25.TabIndex = 16;
            this.btnType1_25.Text = "取　引　先　入　金";
            this.btnType1_25.UseVisualStyleBackColor = false;
            this.btnType1_25.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_26
            // 
            this.btnType1_26.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_26.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_26, 2);
            this.btnType1_26.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_26.Location = new System.Drawing.Point(568, 443);
            this.btnType1_26.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_26.Name = "btnType1_26";
            this.btnType1_26.Size = new System.Drawing.Size(230, 38);
            this.btnType1_26.TabIndex = 17;
            this.btnType1_26.UseVisualStyleBackColor = false;
            this.btnType1_26.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // btnType1_36
            // 
            this.btnType1_36.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnType1_36.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tblLyoutMassProduction1.SetColumnSpan(this.btnType1_36, 2);
            this.btnType1_36.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnType1_36.Location = new System.Drawing.Point(849, 443);
            this.btnType1_36.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType1_36.Name = "btnType1_36";
            this.btnType1_36.Size = new System.Drawing.Size(237, 38);
            this.btnType1_36.TabIndex = 17;
            this.btnType1_36.UseVisualStyleBackColor = false;
            this.btnType1_36.Click += new System.EventHandler(this.btnType1_Click);
            // 
            // tabPage19
            // 
            this.tabPage19.BackColor = System.Drawing.Color.DodgerBlue;
            this.tabPage19.Controls.Add(this.tblLyoutMassProduction2);
            this.tabPage19.Location = new System.Drawing.Point(4, 56);
            this.tabPage19.Name = "tabPage19";
            this.tabPage19.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage19.Size = new System.Drawing.Size(1202, 510);
            this.tabPage19.TabIndex = 24;
            this.tabPage19.Text = "施工管理";
            // 
            // tblLyoutMassProduction2
            // 
            this.tblLyoutMassProduction2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblLyoutMassProduction2.AutoSize = true;
            this.tblLyoutMassProduction2.ColumnCount = 7;
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.3241F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.237294F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.3241F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.233159F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.3241F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.233159F));
            this.tblLyoutMassProduction2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.3241F));
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_1, 0, 0);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_2, 2, 0);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_3, 4, 0);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_4, 6, 0);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_11, 0, 2);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_12, 2, 2);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_13, 4, 2);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_14, 6, 2);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_21, 0, 4);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_22, 2, 4);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_23, 4, 4);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_24, 6, 4);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_31, 0, 6);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_32, 2, 6);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_33, 4, 6);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_34, 6, 6);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_41, 0, 8);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_42, 2, 8);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_43, 4, 8);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_44, 6, 8);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_51, 0, 10);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_52, 2, 10);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_53, 4, 10);
            this.tblLyoutMassProduction2.Controls.Add(this.btnType2_54, 6, 10);
            this.tblLyoutMassProduction2.Controls.Add(this.button1, 0, 12);
            this.tblLyoutMassProduction2.Controls.Add(this.button2, 2, 12);
            this.tblLyoutMassProduction2.Controls.Add(this.button3, 4, 12);
            this.tblLyoutMassProduction2.Controls.Add(this.button4, 6, 12);
            this.tblLyoutMassProduction2.Location = new System.Drawing.Point(6, 12);
            this.tblLyoutMassProduction2.Name = "tblLyoutMassProduction2";
            this.tblLyoutMassProduction2.RowCount = 13;
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLyoutMassProduction2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblLyoutMassProduction2.Size = new System.Drawing.Size(1190, 474);
            this.tblLyoutMassProduction2.TabIndex = 16;
            // 
            // btnType2_1
            // 
            this.btnType2_1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_1.Location = new System.Drawing.Point(4, 3);
            this.btnType2_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_1.Name = "btnType2_1";
            this.btnType2_1.Size = new System.Drawing.Size(269, 36);
            this.btnType2_1.TabIndex = 0;
            this.btnType2_1.Text = "工事予算書作成";
            this.btnType2_1.UseVisualStyleBackColor = false;
            this.btnType2_1.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_2
            // 
            this.btnType2_2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_2.Location = new System.Drawing.Point(307, 3);
            this.btnType2_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_2.Name = "btnType2_2";
            this.btnType2_2.Size = new System.Drawing.Size(269, 36);
            this.btnType2_2.TabIndex = 7;
            this.btnType2_2.Text = "工事予算書承認";
            this.btnType2_2.UseVisualStyleBackColor = false;
            this.btnType2_2.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_3
            // 
            this.btnType2_3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_3.Location = new System.Drawing.Point(610, 3);
            this.btnType2_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_3.Name = "btnType2_3";
            this.btnType2_3.Size = new System.Drawing.Size(269, 36);
            this.btnType2_3.TabIndex = 14;
            this.btnType2_3.UseVisualStyleBackColor = false;
            this.btnType2_3.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_4
            // 
            this.btnType2_4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_4.Location = new System.Drawing.Point(913, 3);
            this.btnType2_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_4.Name = "btnType2_4";
            this.btnType2_4.Size = new System.Drawing.Size(273, 36);
            this.btnType2_4.TabIndex = 21;
            this.btnType2_4.UseVisualStyleBackColor = false;
            this.btnType2_4.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_11
            // 
            this.btnType2_11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_11.Location = new System.Drawing.Point(4, 75);
            this.btnType2_11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_11.Name = "btnType2_11";
            this.btnType2_11.Size = new System.Drawing.Size(269, 36);
            this.btnType2_11.TabIndex = 1;
            this.btnType2_11.Text = "工事詳細台帳";
            this.btnType2_11.UseVisualStyleBackColor = false;
            this.btnType2_11.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_12
            // 
            this.btnType2_12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_12.Location = new System.Drawing.Point(307, 75);
            this.btnType2_12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_12.Name = "btnType2_12";
            this.btnType2_12.Size = new System.Drawing.Size(269, 36);
            this.btnType2_12.TabIndex = 8;
            this.btnType2_12.UseVisualStyleBackColor = false;
            this.btnType2_12.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_13
            // 
            this.btnType2_13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_13.Location = new System.Drawing.Point(610, 75);
            this.btnType2_13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_13.Name = "btnType2_13";
            this.btnType2_13.Size = new System.Drawing.Size(269, 36);
            this.btnType2_13.TabIndex = 15;
            this.btnType2_13.UseVisualStyleBackColor = false;
            this.btnType2_13.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_14
            // 
            this.btnType2_14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_14.Location = new System.Drawing.Point(913, 75);
            this.btnType2_14.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_14.Name = "btnType2_14";
            this.btnType2_14.Size = new System.Drawing.Size(273, 36);
            this.btnType2_14.TabIndex = 22;
            this.btnType2_14.UseVisualStyleBackColor = false;
            this.btnType2_14.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_21
            // 
            this.btnType2_21.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_21.Location = new System.Drawing.Point(4, 147);
            this.btnType2_21.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_21.Name = "btnType2_21";
            this.btnType2_21.Size = new System.Drawing.Size(269, 36);
            this.btnType2_21.TabIndex = 2;
            this.btnType2_21.Text = "注文書作成";
            this.btnType2_21.UseVisualStyleBackColor = false;
            this.btnType2_21.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_22
            // 
            this.btnType2_22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_22.Location = new System.Drawing.Point(307, 147);
            this.btnType2_22.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_22.Name = "btnType2_22";
            this.btnType2_22.Size = new System.Drawing.Size(269, 36);
            this.btnType2_22.TabIndex = 9;
            this.btnType2_22.Text = "注文書承認";
            this.btnType2_22.UseVisualStyleBackColor = false;
            this.btnType2_22.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_23
            // 
            this.btnType2_23.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_23.Location = new System.Drawing.Point(610, 147);
            this.btnType2_23.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_23.Name = "btnType2_23";
            this.btnType2_23.Size = new System.Drawing.Size(269, 36);
            this.btnType2_23.TabIndex = 16;
            this.btnType2_23.Text = "注文書印刷";
            this.btnType2_23.UseVisualStyleBackColor = false;
            this.btnType2_23.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_24
            // 
            this.btnType2_24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_24.Location = new System.Drawing.Point(913, 147);
            this.btnType2_24.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_24.Name = "btnType2_24";
            this.btnType2_24.Size = new System.Drawing.Size(273, 36);
            this.btnType2_24.TabIndex = 23;
            this.btnType2_24.Text = "注文書状況確認";
            this.btnType2_24.UseVisualStyleBackColor = false;
            this.btnType2_24.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_31
            // 
            this.btnType2_31.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_31.Location = new System.Drawing.Point(4, 219);
            this.btnType2_31.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_31.Name = "btnType2_31";
            this.btnType2_31.Size = new System.Drawing.Size(269, 36);
            this.btnType2_31.TabIndex = 3;
            this.btnType2_31.Text = "出来高　請求データ作成";
            this.btnType2_31.UseVisualStyleBackColor = false;
            this.btnType2_31.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_32
            // 
            this.btnType2_32.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_32.Location = new System.Drawing.Point(307, 219);
            this.btnType2_32.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_32.Name = "btnType2_32";
            this.btnType2_32.Size = new System.Drawing.Size(269, 36);
            this.btnType2_32.TabIndex = 10;
            this.btnType2_32.Text = "出来高　請求承認";
            this.btnType2_32.UseVisualStyleBackColor = false;
            this.btnType2_32.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_33
            // 
            this.btnType2_33.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_33.Location = new System.Drawing.Point(610, 219);
            this.btnType2_33.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_33.Name = "btnType2_33";
            this.btnType2_33.Size = new System.Drawing.Size(269, 36);
            this.btnType2_33.TabIndex = 17;
            this.btnType2_33.Text = "出来高　請求書印刷";
            this.btnType2_33.UseVisualStyleBackColor = false;
            this.btnType2_33.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_34
            // 
            this.btnType2_34.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_34.Location = new System.Drawing.Point(913, 219);
            this.btnType2_34.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_34.Name = "btnType2_34";
            this.btnType2_34.Size = new System.Drawing.Size(273, 36);
            this.btnType2_34.TabIndex = 24;
            this.btnType2_34.UseVisualStyleBackColor = false;
            this.btnType2_34.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_41
            // 
            this.btnType2_41.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_41.Location = new System.Drawing.Point(4, 291);
            this.btnType2_41.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_41.Name = "btnType2_41";
            this.btnType2_41.Size = new System.Drawing.Size(269, 36);
            this.btnType2_41.TabIndex = 4;
            this.btnType2_41.Text = "完了後　請求データ作成";
            this.btnType2_41.UseVisualStyleBackColor = false;
            this.btnType2_41.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_42
            // 
            this.btnType2_42.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_42.Location = new System.Drawing.Point(307, 291);
            this.btnType2_42.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_42.Name = "btnType2_42";
            this.btnType2_42.Size = new System.Drawing.Size(269, 36);
            this.btnType2_42.TabIndex = 11;
            this.btnType2_42.Text = "完了後　請求承認";
            this.btnType2_42.UseVisualStyleBackColor = false;
            this.btnType2_42.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_43
            // 
            this.btnType2_43.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_43.Location = new System.Drawing.Point(610, 291);
            this.btnType2_43.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_43.Name = "btnType2_43";
            this.btnType2_43.Size = new System.Drawing.Size(269, 36);
            this.btnType2_43.TabIndex = 18;
            this.btnType2_43.Text = "完了後　請求書印刷";
            this.btnType2_43.UseVisualStyleBackColor = false;
            this.btnType2_43.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_44
            // 
            this.btnType2_44.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_44.Location = new System.Drawing.Point(913, 291);
            this.btnType2_44.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_44.Name = "btnType2_44";
            this.btnType2_44.Size = new System.Drawing.Size(273, 36);
            this.btnType2_44.TabIndex = 25;
            this.btnType2_44.UseVisualStyleBackColor = false;
            this.btnType2_44.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_51
            // 
            this.btnType2_51.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_51.Location = new System.Drawing.Point(4, 363);
            this.btnType2_51.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_51.Name = "btnType2_51";
            this.btnType2_51.Size = new System.Drawing.Size(269, 36);
            this.btnType2_51.TabIndex = 5;
            this.btnType2_51.UseVisualStyleBackColor = false;
            this.btnType2_51.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_52
            // 
            this.btnType2_52.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_52.Location = new System.Drawing.Point(307, 363);
            this.btnType2_52.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_52.Name = "btnType2_52";
            this.btnType2_52.Size = new System.Drawing.Size(269, 36);
            this.btnType2_52.TabIndex = 12;
            this.btnType2_52.UseVisualStyleBackColor = false;
            this.btnType2_52.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_53
            // 
            this.btnType2_53.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_53.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_53.Location = new System.Drawing.Point(610, 363);
            this.btnType2_53.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_53.Name = "btnType2_53";
            this.btnType2_53.Size = new System.Drawing.Size(269, 36);
            this.btnType2_53.TabIndex = 19;
            this.btnType2_53.Text = "請求書郵送・手渡し確認";
            this.btnType2_53.UseVisualStyleBackColor = false;
            this.btnType2_53.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // btnType2_54
            // 
            this.btnType2_54.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnType2_54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnType2_54.Location = new System.Drawing.Point(913, 363);
            this.btnType2_54.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnType2_54.Name = "btnType2_54";
            this.btnType2_54.Size = new System.Drawing.Size(273, 36);
            this.btnType2_54.TabIndex = 26;
            this.btnType2_54.Text = "取引先入金確認";
            this.btnType2_54.UseVisualStyleBackColor = false;
            this.btnType2_54.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(4, 435);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(269, 36);
            this.button1.TabIndex = 6;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Location = new System.Drawing.Point(307, 435);
            this.button2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(269, 36);
            this.button2.TabIndex = 13;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.Location = new System.Drawing.Point(610, 435);
            this.button3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(269, 36);
            this.button3.TabIndex = 20;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.button4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button4.Location = new System.Drawing.Point(913, 435);
            this.button4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(273, 36);
            this.button4.TabIndex = 27;
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.btnType2_Click);
            // 
            // tabPage20
            // 
            this.tabPage20.BackColor = System.Drawing.Color.ForestGreen;
            this.tabPage20.Controls.Add(this.tableLayoutDocuments);
            this.tabPage20.ForeColor = System.Drawing.Color.White;
            this.tabPage20.Location = new System.Drawing.Point(4, 56);
            this.tabPage20.Name = "tabPage20";
            this.tabPage20.Size = new System.Drawing.Size(1202, 510);
            this.tabPage20.TabIndex = 14;
            this.tabPage20.Text = "各種提出書類";
            // 
            // tableLayoutDocuments
            // 
            this.tableLayoutDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutDocuments.ColumnCount = 5;
            this.tableLayoutDocuments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutDocuments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutDocuments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutDocuments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutDocuments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0000, 0, 0);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0001, 2, 0);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0100, 0, 2);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0200, 0, 4);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0300, 0, 6);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0400, 0, 8);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0401, 2, 8);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0301, 2, 6);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0201, 2, 4);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0101, 2, 2);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0002, 4, 0);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0102, 4, 2);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0202, 4, 4);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0302, 4, 6);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0402, 4, 8);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0500, 0, 10);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0501, 2, 10);
            this.tableLayoutDocuments.Controls.Add(this.btnDocApp0502, 4, 10);
            this.tableLayoutDocuments.Location = new System.Drawing.Point(54, 12);
            this.tableLayoutDocuments.Name = "tableLayoutDocuments";
            this.tableLayoutDocuments.RowCount = 11;
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutDocuments.Size = new System.Drawing.Size(1090, 484);
            this.tableLayoutDocuments.TabIndex = 11;
            // 
            // btnDocApp0000
            // 
            this.btnDocApp0000.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0000.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0000.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0000.Location = new System.Drawing.Point(4, 3);
            this.btnDocApp0000.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0000.Name = "btnDocApp0000";
            this.btnDocApp0000.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0000.TabIndex = 0;
            this.btnDocApp0000.Text = "顧客登録シート";
            this.btnDocApp0000.UseVisualStyleBackColor = false;
            this.btnDocApp0000.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0001
            // 
            this.btnDocApp0001.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0001.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0001.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0001.Location = new System.Drawing.Point(385, 3);
            this.btnDocApp0001.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0001.Name = "btnDocApp0001";
            this.btnDocApp0001.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0001.TabIndex = 6;
            this.btnDocApp0001.Text = "振替休日届";
            this.btnDocApp0001.UseVisualStyleBackColor = false;
            this.btnDocApp0001.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0100
            // 
            this.btnDocApp0100.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0100.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0100.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0100.Location = new System.Drawing.Point(4, 91);
            this.btnDocApp0100.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0100.Name = "btnDocApp0100";
            this.btnDocApp0100.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0100.TabIndex = 1;
            this.btnDocApp0100.Text = "協力業者登録シート";
            this.btnDocApp0100.UseVisualStyleBackColor = false;
            this.btnDocApp0100.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0200
            // 
            this.btnDocApp0200.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0200.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0200.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0200.Location = new System.Drawing.Point(4, 179);
            this.btnDocApp0200.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0200.Name = "btnDocApp0200";
            this.btnDocApp0200.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0200.TabIndex = 2;
            this.btnDocApp0200.UseVisualStyleBackColor = false;
            this.btnDocApp0200.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0300
            // 
            this.btnDocApp0300.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0300.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0300.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0300.Location = new System.Drawing.Point(4, 267);
            this.btnDocApp0300.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0300.Name = "btnDocApp0300";
            this.btnDocApp0300.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0300.TabIndex = 3;
            this.btnDocApp0300.UseVisualStyleBackColor = false;
            this.btnDocApp0300.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0400
            // 
            this.btnDocApp0400.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0400.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0400.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0400.Location = new System.Drawing.Point(4, 355);
            this.btnDocApp0400.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0400.Name = "btnDocApp0400";
            this.btnDocApp0400.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0400.TabIndex = 4;
            this.btnDocApp0400.UseVisualStyleBackColor = false;
            this.btnDocApp0400.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0401
            // 
            this.btnDocApp0401.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0401.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0401.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0401.Location = new System.Drawing.Point(385, 355);
            this.btnDocApp0401.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0401.Name = "btnDocApp0401";
            this.btnDocApp0401.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0401.TabIndex = 10;
            this.btnDocApp0401.Text = "遅刻届・早退届";
            this.btnDocApp0401.UseVisualStyleBackColor = false;
            this.btnDocApp0401.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0301
            // 
            this.btnDocApp0301.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0301.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0301.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0301.Location = new System.Drawing.Point(385, 267);
            this.btnDocApp0301.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0301.Name = "btnDocApp0301";
            this.btnDocApp0301.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0301.TabIndex = 9;
            this.btnDocApp0301.Text = "早出届・残業届";
            this.btnDocApp0301.UseVisualStyleBackColor = false;
            this.btnDocApp0301.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0201
            // 
            this.btnDocApp0201.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0201.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0201.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0201.Location = new System.Drawing.Point(385, 179);
            this.btnDocApp0201.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0201.Name = "btnDocApp0201";
            this.btnDocApp0201.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0201.TabIndex = 8;
            this.btnDocApp0201.Text = "有給休暇届・欠勤届";
            this.btnDocApp0201.UseVisualStyleBackColor = false;
            this.btnDocApp0201.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0101
            // 
            this.btnDocApp0101.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0101.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0101.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0101.Location = new System.Drawing.Point(385, 91);
            this.btnDocApp0101.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0101.Name = "btnDocApp0101";
            this.btnDocApp0101.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0101.TabIndex = 7;
            this.btnDocApp0101.Text = "休日出勤届";
            this.btnDocApp0101.UseVisualStyleBackColor = false;
            this.btnDocApp0101.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0002
            // 
            this.btnDocApp0002.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0002.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0002.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0002.Location = new System.Drawing.Point(766, 3);
            this.btnDocApp0002.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0002.Name = "btnDocApp0002";
            this.btnDocApp0002.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0002.TabIndex = 12;
            this.btnDocApp0002.UseVisualStyleBackColor = false;
            this.btnDocApp0002.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0102
            // 
            this.btnDocApp0102.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0102.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0102.Location = new System.Drawing.Point(766, 91);
            this.btnDocApp0102.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0102.Name = "btnDocApp0102";
            this.btnDocApp0102.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0102.TabIndex = 13;
            this.btnDocApp0102.UseVisualStyleBackColor = false;
            this.btnDocApp0102.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0202
            // 
            this.btnDocApp0202.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0202.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0202.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0202.Location = new System.Drawing.Point(766, 179);
            this.btnDocApp0202.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0202.Name = "btnDocApp0202";
            this.btnDocApp0202.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0202.TabIndex = 14;
            this.btnDocApp0202.UseVisualStyleBackColor = false;
            this.btnDocApp0202.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0302
            // 
            this.btnDocApp0302.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0302.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0302.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0302.Location = new System.Drawing.Point(766, 267);
            this.btnDocApp0302.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0302.Name = "btnDocApp0302";
            this.btnDocApp0302.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0302.TabIndex = 15;
            this.btnDocApp0302.UseVisualStyleBackColor = false;
            this.btnDocApp0302.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0402
            // 
            this.btnDocApp0402.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0402.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0402.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0402.Location = new System.Drawing.Point(766, 355);
            this.btnDocApp0402.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0402.Name = "btnDocApp0402";
            this.btnDocApp0402.Size = new System.Drawing.Size(320, 38);
            this.btnDocApp0402.TabIndex = 16;
            this.btnDocApp0402.UseVisualStyleBackColor = false;
            this.btnDocApp0402.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0500
            // 
            this.btnDocApp0500.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0500.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0500.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0500.Location = new System.Drawing.Point(4, 443);
            this.btnDocApp0500.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0500.Name = "btnDocApp0500";
            this.btnDocApp0500.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0500.TabIndex = 5;
            this.btnDocApp0500.UseVisualStyleBackColor = false;
            this.btnDocApp0500.Click += new System.EventHandler(this.btnNotification_Click);
            // 
            // btnDocApp0501
            // 
            this.btnDocApp0501.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocApp0501.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDocApp0501.ForeColor = System.Drawing.Color.Black;
            this.btnDocApp0501.Location = new System.Drawing.Point(385, 443);
            this.btnDocApp0501.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDocApp0501.Name = "btnDocApp0501";
            this.btnDocApp0501.Size = new System.Drawing.Size(319, 38);
            this.btnDocApp0501.TabIndex = 11;
            this.btnDocApp0501.UseVisualStyleBackColor = false;
        }
    }
}
