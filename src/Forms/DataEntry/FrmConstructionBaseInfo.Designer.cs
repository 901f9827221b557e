namespace ProcessManagement.Forms.DataEntry
{
    partial class FrmConstructionBaseInfo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblConstructionCode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbEstimateType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtConstructionName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOrderersName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPlace = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSalesPerson = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbConstrPerson = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numExpectedOrder = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numOrdersPrice = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.dtpDeadline = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbConstructionType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbOrderers = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "工事コード";
            this.label1.AutoSize = true;
            // 
            // lblConstructionCode
            // 
            this.lblConstructionCode.Location = new System.Drawing.Point(130, 20);
            this.lblConstructionCode.Name = "lblConstructionCode";
            this.lblConstructionCode.Size = new System.Drawing.Size(150, 22);
            this.lblConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConstructionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(320, 24);
            this.label2.Name = "label2";
            this.label2.Text = "工事状態";
            this.label2.AutoSize = true;
            // 
            // cmbStatus
            // 
            this.cmbStatus.Location = new System.Drawing.Point(400, 20);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(160, 20);
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(580, 24);
            this.label3.Name = "label3";
            this.label3.Text = "案件種別";
            this.label3.AutoSize = true;
            // 
            // cmbEstimateType
            // 
            this.cmbEstimateType.Location = new System.Drawing.Point(660, 20);
            this.cmbEstimateType.Name = "cmbEstimateType";
            this.cmbEstimateType.Size = new System.Drawing.Size(160, 20);
            this.cmbEstimateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 64);
            this.label4.Name = "label4";
            this.label4.Text = "工事名称";
            this.label4.AutoSize = true;
            // 
            // txtConstructionName
            // 
            this.txtConstructionName.Location = new System.Drawing.Point(130, 60);
            this.txtConstructionName.Name = "txtConstructionName";
            this.txtConstructionName.Size = new System.Drawing.Size(690, 19);
            this.txtConstructionName.MaxLength = 120;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 98);
            this.label5.Name = "label5";
            this.label5.Text = "発注者名";
            this.label5.AutoSize = true;
            // 
            // txtOrderersName
            // 
            this.txtOrderersName.Location = new System.Drawing.Point(130, 94);
            this.txtOrderersName.Name = "txtOrderersName";
            this.txtOrderersName.Size = new System.Drawing.Size(690, 19);
            this.txtOrderersName.MaxLength = 120;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 132);
            this.label6.Name = "label6";
            this.label6.Text = "施工場所";
            this.label6.AutoSize = true;
            // 
            // txtPlace
            // 
            this.txtPlace.Location = new System.Drawing.Point(130, 128);
            this.txtPlace.Name = "txtPlace";
            this.txtPlace.Size = new System.Drawing.Size(690, 19);
            this.txtPlace.MaxLength = 120;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 166);
            this.label7.Name = "label7";
            this.label7.Text = "営業担当者";
            this.label7.AutoSize = true;
            // 
            // cmbSalesPerson
            // 
            this.cmbSalesPerson.Location = new System.Drawing.Point(130, 162);
            this.cmbSalesPerson.Name = "cmbSalesPerson";
            this.cmbSalesPerson.Size = new System.Drawing.Size(200, 20);
            this.cmbSalesPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(360, 166);
            this.label8.Name = "label8";
            this.label8.Text = "工事担当者";
            this.label8.AutoSize = true;
            // 
            // cmbConstrPerson
            // 
            this.cmbConstrPerson.Location = new System.Drawing.Point(460, 162);
            this.cmbConstrPerson.Name = "cmbConstrPerson";
            this.cmbConstrPerson.Size = new System.Drawing.Size(200, 20);
            this.cmbConstrPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(20, 200);
            this.label9.Name = "label9";
            this.label9.Text = "見込受注度(%)";
            this.label9.AutoSize = true;
            // 
            // numExpectedOrder
            // 
            this.numExpectedOrder.Location = new System.Drawing.Point(130, 196);
            this.numExpectedOrder.Name = "numExpectedOrder";
            this.numExpectedOrder.Size = new System.Drawing.Size(80, 19);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(360, 200);
            this.label10.Name = "label10";
            this.label10.Text = "受注金額";
            this.label10.AutoSize = true;
            // 
            // numOrdersPrice
            // 
            this.numOrdersPrice.Location = new System.Drawing.Point(460, 196);
            this.numOrdersPrice.Name = "numOrdersPrice";
            this.numOrdersPrice.Size = new System.Drawing.Size(200, 19);
            this.numOrdersPrice.Maximum = new decimal(new int[] { 1215752191, 23, 0, 0});
            this.numOrdersPrice.ThousandsSeparator = true;
            this.numOrdersPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(20, 234);
            this.label11.Name = "label11";
            this.label11.Text = "見積提出期限";
            this.label11.AutoSize = true;
            // 
            // dtpDeadline
            // 
            this.dtpDeadline.Location = new System.Drawing.Point(120, 230);
            this.dtpDeadline.Name = "dtpDeadline";
            this.dtpDeadline.Size = new System.Drawing.Size(140, 19);
            this.dtpDeadline.ShowCheckBox = true;
            this.dtpDeadline.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(290, 234);
            this.label12.Name = "label12";
            this.label12.Text = "着工日";
            this.label12.AutoSize = true;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Location = new System.Drawing.Point(390, 230);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(140, 19);
            this.dtpStartDate.ShowCheckBox = true;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(560, 234);
            this.label13.Name = "label13";
            this.label13.Text = "完工日";
            this.label13.AutoSize = true;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(660, 230);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(140, 19);
            this.dtpEndDate.ShowCheckBox = true;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(20, 268);
            this.label14.Name = "label14";
            this.label14.Text = "工事種別";
            this.label14.AutoSize = true;
            // 
            // cmbConstructionType
            // 
            this.cmbConstructionType.Location = new System.Drawing.Point(130, 264);
            this.cmbConstructionType.Name = "cmbConstructionType";
            this.cmbConstructionType.Size = new System.Drawing.Size(200, 20);
            this.cmbConstructionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(360, 268);
            this.label15.Name = "label15";
            this.label15.Text = "発注者";
            this.label15.AutoSize = true;
            // 
            // cmbOrderers
            // 
            this.cmbOrderers.Location = new System.Drawing.Point(460, 264);
            this.cmbOrderers.Name = "cmbOrderers";
            this.cmbOrderers.Size = new System.Drawing.Size(360, 20);
            this.cmbOrderers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderers.SelectionChangeCommitted += new System.EventHandler(this.cmbOrderers_SelectionChangeCommitted);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Location = new System.Drawing.Point(540, 310);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(130, 32);
            this.btnDataEntry.Text = "登　録";
            this.btnDataEntry.UseVisualStyleBackColor = true;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(690, 310);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(130, 32);
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // FrmConstructionBaseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 370);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.cmbOrderers);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cmbConstructionType);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dtpDeadline);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.numOrdersPrice);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numExpectedOrder);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmbConstrPerson);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbSalesPerson);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtPlace);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOrderersName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtConstructionName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbEstimateType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblConstructionCode);
            this.Controls.Add(this.label1);
            this.Name = "FrmConstructionBaseInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工事情報入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConstructionBaseInfo_FormClosing);
            this.Load += new System.EventHandler(this.FrmConstructionBaseInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblConstructionCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbEstimateType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtConstructionName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOrderersName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPlace;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSalesPerson;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbConstrPerson;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numExpectedOrder;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numOrdersPrice;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dtpDeadline;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbConstructionType;
        private System.Windows.Forms.Label label15;
        private ProcessManagement.Forms.CustomControls.ComboBoxEX cmbOrderers;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
    }
}
