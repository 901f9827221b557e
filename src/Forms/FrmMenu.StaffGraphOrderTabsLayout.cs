/*
 * Sets the layout of the action-schedule day columns, the staff-assignment grid, the seven-series
 * sales chart and the order and construction button tables.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ProcessManagement.Forms;
using log4net;
using log4net.Config;


namespace ProcessManagement.Forms
{
	public partial class FrmMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only sets properties and wires event handlers, so every field control it touches must
		/// already be constructed before the call.
		/// </summary>
		private void InitializeComponentPart5()
		{
			var dataGridViewCellStyle51 = new DataGridViewCellStyle();
			var dataGridViewCellStyle52 = new DataGridViewCellStyle();
			var dataGridViewCellStyle53 = new DataGridViewCellStyle();
			var dataGridViewCellStyle54 = new DataGridViewCellStyle();
			var dataGridViewCellStyle55 = new DataGridViewCellStyle();
			var dataGridViewCellStyle56 = new DataGridViewCellStyle();
			var dataGridViewCellStyle57 = new DataGridViewCellStyle();
			var dataGridViewCellStyle58 = new DataGridViewCellStyle();
			var dataGridViewCellStyle59 = new DataGridViewCellStyle();
			var dataGridViewCellStyle60 = new DataGridViewCellStyle();

			var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			var legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			var series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
			var series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
			dataGridViewCellStyle51.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle51.ForeColor = Color.Black;
			ActionColDays26.DefaultCellStyle = dataGridViewCellStyle51;
			ActionColDays26.HeaderText = "26日";
			ActionColDays26.Name = "ActionColDays26";
			ActionColDays26.Resizable = DataGridViewTriState.False;
			ActionColDays26.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle52.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle52.ForeColor = Color.Black;
			ActionColDays27.DefaultCellStyle = dataGridViewCellStyle52;
			ActionColDays27.HeaderText = "27日";
			ActionColDays27.Name = "ActionColDays27";
			ActionColDays27.Resizable = DataGridViewTriState.False;
			ActionColDays27.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle53.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle53.ForeColor = Color.Black;
			ActionColDays28.DefaultCellStyle = dataGridViewCellStyle53;
			ActionColDays28.HeaderText = "28日";
			ActionColDays28.Name = "ActionColDays28";
			ActionColDays28.Resizable = DataGridViewTriState.False;
			ActionColDays28.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle54.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle54.ForeColor = Color.Black;
			ActionColDays29.DefaultCellStyle = dataGridViewCellStyle54;
			ActionColDays29.HeaderText = "29日";
			ActionColDays29.Name = "ActionColDays29";
			ActionColDays29.Resizable = DataGridViewTriState.False;
			ActionColDays29.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle55.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle55.ForeColor = Color.Black;
			ActionColDays30.DefaultCellStyle = dataGridViewCellStyle55;
			ActionColDays30.HeaderText = "30日";
			ActionColDays30.Name = "ActionColDays30";
			ActionColDays30.Resizable = DataGridViewTriState.False;
			ActionColDays30.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle56.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle56.ForeColor = Color.Black;
			ActionColDays31.DefaultCellStyle = dataGridViewCellStyle56;
			ActionColDays31.HeaderText = "31日";
			ActionColDays31.Name = "ActionColDays31";
			ActionColDays31.Resizable = DataGridViewTriState.False;
			ActionColDays31.SortMode = DataGridViewColumnSortMode.NotSortable;

			btnVehicleSchdule.BackColor = Color.Green;
			btnVehicleSchdule.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnVehicleSchdule.ForeColor = Color.White;
			btnVehicleSchdule.Location = new Point(132, 5);
			btnVehicleSchdule.Name = "btnVehicleSchdule";
			btnVehicleSchdule.Size = new Size(120, 24);
			btnVehicleSchdule.TabIndex = 50;
			btnVehicleSchdule.TabStop = false;
			btnVehicleSchdule.Text = "車両予約入力";
			btnVehicleSchdule.UseVisualStyleBackColor = false;
			btnVehicleSchdule.Click += new System.EventHandler(btnVehicleSchdule_Click);
			
			btnActionSchdule.BackColor = Color.Green;
			btnActionSchdule.Font = new Font("ＭＳ 明朝", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnActionSchdule.ForeColor = Color.White;
			btnActionSchdule.Location = new Point(6, 5);
			btnActionSchdule.Name = "btnActionSchdule";
			btnActionSchdule.Size = new Size(120, 24);
			btnActionSchdule.TabIndex = 50;
			btnActionSchdule.TabStop = false;
			btnActionSchdule.Text = "行動予定入力";
			btnActionSchdule.UseVisualStyleBackColor = false;
			btnActionSchdule.Click += new System.EventHandler(btnActionSchdule_Click);
			
			label20.Anchor = AnchorStyles.Top;
			label20.BackColor = Color.White;
			label20.ForeColor = Color.Black;
			label20.Location = new Point(351, 5);
			label20.Name = "label20";
			label20.Size = new Size(500, 20);
			label20.TabIndex = 47;
			label20.Text = "行　　動　　予　　定　　一　　覧";
			label20.TextAlign = ContentAlignment.MiddleCenter;
			
			tabPage13.AutoScroll = true;
			tabPage13.BackColor = Color.Black;
			tabPage13.Controls.Add(this.label15);
			tabPage13.Controls.Add(this.dgvStaffAssignment);
			tabPage13.ForeColor = System.Drawing.SystemColors.ControlText;
			tabPage13.Location = new Point(4, 56);
			tabPage13.Name = "tabPage13";
			tabPage13.Size = new Size(1202, 510);
			tabPage13.TabIndex = 9;
			tabPage13.Text = "人員配置";
			
			label15.Anchor = AnchorStyles.Top;
			label15.BackColor = Color.White;
			label15.ForeColor = Color.Black;
			label15.Location = new System.Drawing.Point(351, 5);
			label15.Name = "label15";
			label15.Size = new Size(500, 20);
			label15.TabIndex = 48;
			label15.Text = "人　　員　　配　　置　　一　　覧";
			label15.TextAlign = ContentAlignment.MiddleCenter;
			
			//配置
			this.dgvStaffAssignment.AllowUserToAddRows = false;
			this.dgvStaffAssignment.AllowUserToDeleteRows = false;
			this.dgvStaffAssignment.AllowUserToResizeColumns = false;
			this.dgvStaffAssignment.AllowUserToResizeRows = false;
			this.dgvStaffAssignment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgvStaffAssignment.BackgroundColor = Color.White;
			this.dgvStaffAssignment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvStaffAssignment.ColumnHeadersHeight = 15;
			this.dgvStaffAssignment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvStaffAssignment.ColumnHeadersVisible = false;
			this.dgvStaffAssignment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
																		this.StaffFixColumn00,
			this.StaffFixColumn01,
			this.StaffFixColumn02,
			this.StaffFixColumn03,
			this.StaffFixColumn04,
			this.StaffFixColumn05,
			this.StaffFixColumn06});
			this.dgvStaffAssignment.EnableHeadersVisualStyles = false;
			this.dgvStaffAssignment.Location = new System.Drawing.Point(6, 36);
			this.dgvStaffAssignment.Name = "dgvStaffAssignment";
			this.dgvStaffAssignment.ReadOnly = true;
			this.dgvStaffAssignment.RowHeadersVisible = false;
			this.dgvStaffAssignment.RowHeadersWidth = 20;
			this.dgvStaffAssignment.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle57.BackColor = Color.White;
			this.dgvStaffAssignment.RowsDefaultCellStyle = dataGridViewCellStyle57;
			this.dgvStaffAssignment.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dgvStaffAssignment.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
			this.dgvStaffAssignment.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
			this.dgvStaffAssignment.RowTemplate.Height = 20;
			this.dgvStaffAssignment.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvStaffAssignment.Size = new System.Drawing.Size(1190, 460);
			this.dgvStaffAssignment.TabIndex = 52;
			this.dgvStaffAssignment.TabStop = false;
			this.dgvStaffAssignment.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStaffAssignment_CellDoubleClick);
			this.dgvStaffAssignment.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvStaffAssignment_CellPainting);
			this.dgvStaffAssignment.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvStaffAssignment_Scroll);
			// 
			// StaffFixColumn00
			// 
			this.StaffFixColumn00.Frozen = true;
			this.StaffFixColumn00.HeaderText = "部署コード";
			this.StaffFixColumn00.Name = "StaffFixColumn00";
			this.StaffFixColumn00.ReadOnly = true;
			this.StaffFixColumn00.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn00.Visible = false;
			this.StaffFixColumn00.Width = 5;
			// 
			// StaffFixColumn01
			// 
			dataGridViewCellStyle58.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle58.ForeColor = Color.Black;
			this.StaffFixColumn01.DefaultCellStyle = dataGridViewCellStyle58;
			this.StaffFixColumn01.Frozen = true;
			this.StaffFixColumn01.HeaderText = "部署";
			this.StaffFixColumn01.Name = "StaffFixColumn01";
			this.StaffFixColumn01.ReadOnly = true;
			this.StaffFixColumn01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.StaffFixColumn01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn01.Width = 80;
			// 
			// StaffFixColumn02
			// 
			this.StaffFixColumn02.Frozen = true;
			this.StaffFixColumn02.HeaderText = "担当者コード";
			this.StaffFixColumn02.Name = "StaffFixColumn02";
			this.StaffFixColumn02.ReadOnly = true;
			this.StaffFixColumn02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.StaffFixColumn02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn02.Visible = false;
			this.StaffFixColumn02.Width = 5;
			// 
			// StaffFixColumn03
			// 
			dataGridViewCellStyle59.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle59.ForeColor = Color.Black;
			this.StaffFixColumn03.DefaultCellStyle = dataGridViewCellStyle59;
			this.StaffFixColumn03.Frozen = true;
			this.StaffFixColumn03.HeaderText = "担当名";
			this.StaffFixColumn03.Name = "StaffFixColumn03";
			this.StaffFixColumn03.ReadOnly = true;
			this.StaffFixColumn03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.StaffFixColumn03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn03.Width = 80;
			// 
			// StaffFixColumn04
			// 
			this.StaffFixColumn04.Frozen = true;
			this.StaffFixColumn04.HeaderText = "工事コード";
			this.StaffFixColumn04.Name = "StaffFixColumn04";
			this.StaffFixColumn04.ReadOnly = true;
			this.StaffFixColumn04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn04.Visible = false;
			this.StaffFixColumn04.Width = 5;
			// 
			// StaffFixColumn05
			// 
			this.StaffFixColumn05.Frozen = true;
			this.StaffFixColumn05.HeaderText = "工事名称";
			this.StaffFixColumn05.Name = "StaffFixColumn05";
			this.StaffFixColumn05.ReadOnly = true;
			this.StaffFixColumn05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.StaffFixColumn05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.StaffFixColumn05.Width = 150;
			// 
			// StaffFixColumn06
			// 
			dataGridViewCellStyle60.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle60.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			dataGridViewCellStyle60.ForeColor = System.Drawing.Color.Black;
			this.StaffFixColumn06.DefaultCellStyle = dataGridViewCellStyle60;
			this.StaffFixColumn06.Frozen = true;
			this.StaffFixColumn06.HeaderText = "行動";
			this.StaffFixColumn06.Name = "StaffFixColumn06";
			this.StaffFixColumn06.ReadOnly = true;
			this.StaffFixColumn06.Width = 80;
			
			tabPage14.BackColor = Color.Black;
			tabPage14.Controls.Add(cmbDepartment);
			tabPage14.Controls.Add(label16);
			tabPage14.Controls.Add(this.label36);
			tabPage14.Controls.Add(this.SalseGraphNum);
			tabPage14.Controls.Add(this.label37);
			tabPage14.Controls.Add(this.label38);
			tabPage14.Controls.Add(this.chartSalesGraph);
			tabPage14.Controls.Add(this.label24);
			tabPage14.ForeColor = System.Drawing.Color.Black;
			tabPage14.Location = new System.Drawing.Point(4, 56);
			tabPage14.Name = "tabPage14";
			tabPage14.Size = new System.Drawing.Size(1202, 510);
			tabPage14.TabIndex = 10;
			tabPage14.Text = "売上グラフ";
			
			this.cmbDepartment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmbDepartment.BackColor = Color.White;
			this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDepartment.FlatStyle = FlatStyle.Popup;
			this.cmbDepartment.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.cmbDepartment.FormattingEnabled = true;
			this.cmbDepartment.Location = new Point(999, 5);
			this.cmbDepartment.Name = "cmbDepartment";
			this.cmbDepartment.Size = new Size(200, 24);
			this.cmbDepartment.TabIndex = 62;
			this.cmbDepartment.TextChanged += new System.EventHandler(this.cmbDepartment_TextChanged);
			
			label16.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			label16.BackColor = Color.FromArgb(255, 255, 192);
			label16.BorderStyle = BorderStyle.Fixed3D;
			label16.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label16.ForeColor = Color.Black;
			label16.Location = new Point(871, 5);
			label16.Name = "label16";
			label16.Size = new Size(120, 24);
			label16.TabIndex = 63;
			label16.Text = "部　　署";
			label16.TextAlign = ContentAlignment.MiddleCenter;
			
			label36.BackColor = Color.FromArgb(255, 255, 192);
			label36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			label36.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label36.ForeColor = System.Drawing.Color.Black;
			label36.Location = new Point(6, 5);
			label36.Name = "label36";
			label36.Size = new Size(120, 25);
			label36.TabIndex = 61;
			label36.Text = "営業期";
			label36.TextAlign = ContentAlignment.MiddleCenter;
			
			this.SalseGraphNum.BackColor = Color.White;
			this.SalseGraphNum.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.SalseGraphNum.ForeColor = Color.Black;
			this.SalseGraphNum.Location = new System.Drawing.Point(159, 6);
			this.SalseGraphNum.Name = "SalseGraphNum";
			this.SalseGraphNum.ReadOnly = true;
			this.SalseGraphNum.Size = new System.Drawing.Size(80, 23);
			this.SalseGraphNum.TabIndex = 0;
			this.SalseGraphNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SalseGraphNum.ValueChanged += new System.EventHandler(this.SalseGraphNum_ValueChanged);
			
			this.label37.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.label37.ForeColor = Color.White;
			this.label37.Location = new Point(239, 9);
			this.label37.Name = "label37";
			this.label37.Size = new Size(25, 16);
			this.label37.TabIndex = 58;
			this.label37.Text = "期";
			this.label37.TextAlign = ContentAlignment.MiddleCenter;
			
			this.label38.Font = new Font("ＭＳ 明朝", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.label38.ForeColor = Color.White;
			this.label38.Location = new Point(134, 9);
			this.label38.Name = "label38";
			this.label38.Size = new Size(25, 16);
			this.label38.TabIndex = 59;
			this.label38.Text = "第";
			this.label38.TextAlign = ContentAlignment.MiddleCenter;
			
			this.chartSalesGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			chartArea1.Name = "ChartArea1";
			this.chartSalesGraph.ChartAreas.Add(chartArea1);
			legend1.Name = "Legend1";
			this.chartSalesGraph.Legends.Add(legend1);
			this.chartSalesGraph.Location = new System.Drawing.Point(6, 36);
			this.chartSalesGraph.Name = "chartSalesGraph";

			series1.ChartArea = "ChartArea1";
			series1.Color = Color.Lime;
			series1.Legend = "Legend1";
			series1.Name = "受注金額";
			series2.ChartArea = "ChartArea1";
			series2.Color = Color.Yellow;
			series2.Legend = "Legend1";
			series2.Name = "売上金額";
			series3.ChartArea = "ChartArea1";
			series3.Color = Color.Cyan;
			series3.Legend = "Legend1";
			series3.Name = "会社経費";
			series4.ChartArea = "ChartArea1";
			series4.Color = Color.Blue;
			series4.Legend = "Legend1";
			series4.Name = "部署経費";
			series5.ChartArea = "ChartArea1";
			series5.Color = Color.SkyBlue;
			series5.Legend = "Legend1";
			series5.Name = "営業経費";
			series6.ChartArea = "ChartArea1";
			series6.Color = Color.NavajoWhite;
			series6.Legend = "Legend1";
			series6.Name = "粗利益";
			series7.ChartArea = "ChartArea1";
			series7.Color = Color.Orange;
			series7.Legend = "Legend1";
			series7.Name = "純利益(損益)";
			this.chartSalesGraph.Series.Add(series1);
			this.chartSalesGraph.Series.Add(series2);
			this.chartSalesGraph.Series.Add(series3);
			this.chartSalesGraph.Series.Add(series4);
			this.chartSalesGraph.Series.Add(series5);
			this.chartSalesGraph.Series.Add(series6);
			this.chartSalesGraph.Series.Add(series7);
			this.chartSalesGraph.Size = new System.Drawing.Size(1190, 470);
			this.chartSalesGraph.TabIndex = 0;
			this.chartSalesGraph.Text = "売上グラフ";
			this.chartSalesGraph.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(chartSalesGraph_GetToolTipText);
			
			this.label24.Anchor = AnchorStyles.Top;
			this.label24.BackColor = Color.White;
			this.label24.ForeColor = Color.Black;
			this.label24.Location = new Point(351, 5);
			this.label24.Name = "label24";
			this.label24.Size = new Size(500, 20);
			this.label24.TabIndex = 56;
			this.label24.Text = "売　　上　　グ　　ラ　　フ";
			this.label24.TextAlign = ContentAlignment.MiddleCenter;
			
			tabPage15.BackColor = Color.RoyalBlue;
			tabPage15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tabPage15.Controls.Add(tblLayoutOrder);
			tabPage15.Location = new System.Drawing.Point(4, 56);
			tabPage15.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			tabPage15.Name = "tabPage15";
			tabPage15.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			tabPage15.Size = new System.Drawing.Size(1202, 510);
			tabPage15.TabIndex = 0;
			tabPage15.Text = "受注管理";
			
			tblLayoutOrder.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			tblLayoutOrder.ColumnCount = 5;
			tblLayoutOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			tblLayoutOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
			tblLayoutOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			tblLayoutOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
			tblLayoutOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			tblLayoutOrder.Controls.Add(btnOrder0000, 0, 0);
			tblLayoutOrder.Controls.Add(btnOrder0001, 2, 0);
			tblLayoutOrder.Controls.Add(btnOrder0100, 0, 2);
			tblLayoutOrder.Controls.Add(btnOrder0200, 0, 4);
			tblLayoutOrder.Controls.Add(btnOrder0300, 0, 6);
			tblLayoutOrder.Controls.Add(btnOrder0400, 0, 8);
			tblLayoutOrder.Controls.Add(btnOrder0401, 2, 8);
			tblLayoutOrder.Controls.Add(btnOrder0301, 2, 6);
			tblLayoutOrder.Controls.Add(btnOrder0201, 2, 4);
			tblLayoutOrder.Controls.Add(btnOrder0101, 2, 2);
			tblLayoutOrder.Controls.Add(this.btnOrder0002, 4, 0);
			tblLayoutOrder.Controls.Add(this.btnOrder0102, 4, 2);
			tblLayoutOrder.Controls.Add(this.btnOrder0202, 4, 4);
			tblLayoutOrder.Controls.Add(this.btnOrder0302, 4, 6);
			tblLayoutOrder.Controls.Add(this.btnOrder0402, 4, 8);
			tblLayoutOrder.Controls.Add(this.btnOrder0500, 0, 10);
			tblLayoutOrder.Controls.Add(this.btnOrder0501, 2, 10);
			tblLayoutOrder.Controls.Add(this.btnOrder0502, 4, 10);
			tblLayoutOrder.Controls.Add(label1, 0, 1);
			tblLayoutOrder.Controls.Add(lblArrpw1_04, 1, 4);
			tblLayoutOrder.Controls.Add(label2, 0, 3);
			tblLayoutOrder.Controls.Add(lblArrpw1_02, 1, 2);
			tblLayoutOrder.Controls.Add(label3, 3, 2);
			tblLayoutOrder.Location = new System.Drawing.Point(54, 12);
			tblLayoutOrder.Name = "tblLayoutOrder";
			tblLayoutOrder.RowCount = 11;
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			tblLayoutOrder.Size = new System.Drawing.Size(1090, 484);
			tblLayoutOrder.TabIndex = 10;
			
			btnOrder0000.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0000.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0000.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0000.Location = new System.Drawing.Point(4, 3);
			btnOrder0000.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0000.Name = "btnOrder0000";
			btnOrder0000.Size = new System.Drawing.Size(319, 38);
			btnOrder0000.TabIndex = 0;
			btnOrder0000.Text = "工事情報入力";
			btnOrder0000.UseVisualStyleBackColor = false;
			btnOrder0000.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0001.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0001.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0001.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0001.Location = new System.Drawing.Point(385, 3);
			btnOrder0001.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0001.Name = "btnOrder0001";
			btnOrder0001.Size = new System.Drawing.Size(319, 38);
			btnOrder0001.TabIndex = 6;
			btnOrder0001.UseVisualStyleBackColor = false;
			btnOrder0001.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0100.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0100.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0100.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0100.Location = new System.Drawing.Point(4, 91);
			btnOrder0100.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0100.Name = "btnOrder0100";
			btnOrder0100.Size = new System.Drawing.Size(319, 38);
			btnOrder0100.TabIndex = 1;
			btnOrder0100.Text = "積算見積入力";
			btnOrder0100.UseVisualStyleBackColor = false;
			btnOrder0100.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0200.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0200.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0200.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0200.Location = new System.Drawing.Point(4, 179);
			btnOrder0200.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0200.Name = "btnOrder0200";
			btnOrder0200.Size = new System.Drawing.Size(319, 38);
			btnOrder0200.TabIndex = 2;
			btnOrder0200.Text = "積算予算入力";
			btnOrder0200.UseVisualStyleBackColor = false;
			btnOrder0200.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0300.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0300.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0300.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0300.Location = new System.Drawing.Point(4, 267);
			btnOrder0300.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0300.Name = "btnOrder0300";
			btnOrder0300.Size = new System.Drawing.Size(319, 38);
			btnOrder0300.TabIndex = 3;
			btnOrder0300.Text = "工事結合";
			btnOrder0300.UseVisualStyleBackColor = false;
			btnOrder0300.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0400.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0400.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0400.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0400.Location = new System.Drawing.Point(4, 355);
			btnOrder0400.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0400.Name = "btnOrder0400";
			btnOrder0400.Size = new System.Drawing.Size(319, 38);
			btnOrder0400.TabIndex = 4;
			btnOrder0400.UseVisualStyleBackColor = false;
			btnOrder0400.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0401.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0401.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0401.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0401.Location = new System.Drawing.Point(385, 355);
			btnOrder0401.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0401.Name = "btnOrder0401";
			btnOrder0401.Size = new System.Drawing.Size(319, 38);
			btnOrder0401.TabIndex = 10;
			btnOrder0401.UseVisualStyleBackColor = false;
			btnOrder0401.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0301.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0301.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0301.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0301.Location = new System.Drawing.Point(385, 267);
			btnOrder0301.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0301.Name = "btnOrder0301";
			btnOrder0301.Size = new System.Drawing.Size(319, 38);
			btnOrder0301.TabIndex = 9;
			btnOrder0301.Text = "見積分割";
			btnOrder0301.UseVisualStyleBackColor = false;
			btnOrder0301.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0201.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0201.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0201.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0201.Location = new System.Drawing.Point(385, 179);
			btnOrder0201.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0201.Name = "btnOrder0201";
			btnOrder0201.Size = new System.Drawing.Size(319, 38);
			btnOrder0201.TabIndex = 8;
			btnOrder0201.Text = "積算予算書承認";
			btnOrder0201.UseVisualStyleBackColor = false;
			btnOrder0201.Click += new System.EventHandler(btnOrder_Click);
			
			btnOrder0101.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			btnOrder0101.BackColor = System.Drawing.SystemColors.ControlLightLight;
			btnOrder0101.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			btnOrder0101.Location = new System.Drawing.Point(385, 91);
			btnOrder0101.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			btnOrder0101.Name = "btnOrder0101";
			btnOrder0101.Size = new System.Drawing.Size(319, 38);
			btnOrder0101.TabIndex = 7;
			btnOrder0101.Text = "積算見積書承認";
			btnOrder0101.UseVisualStyleBackColor = false;
			btnOrder0101.Click += new System.EventHandler(btnOrder_Click);
			
			this.btnOrder0002.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0002.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0002.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0002.Location = new System.Drawing.Point(766, 3);
			this.btnOrder0002.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0002.Name = "btnOrder0002";
			this.btnOrder0002.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0002.TabIndex = 12;
			this.btnOrder0002.UseVisualStyleBackColor = false;
			this.btnOrder0002.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0102.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0102.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0102.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0102.Location = new System.Drawing.Point(766, 91);
			this.btnOrder0102.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0102.Name = "btnOrder0102";
			this.btnOrder0102.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0102.TabIndex = 13;
			this.btnOrder0102.Text = "積算見積書印刷";
			this.btnOrder0102.UseVisualStyleBackColor = false;
			this.btnOrder0102.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0202.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0202.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0202.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0202.Location = new System.Drawing.Point(766, 179);
			this.btnOrder0202.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0202.Name = "btnOrder0202";
			this.btnOrder0202.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0202.TabIndex = 14;
			this.btnOrder0202.UseVisualStyleBackColor = false;
			this.btnOrder0202.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0302.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0302.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0302.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0302.Location = new System.Drawing.Point(766, 267);
			this.btnOrder0302.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0302.Name = "btnOrder0302";
			this.btnOrder0302.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0302.TabIndex = 15;
			this.btnOrder0302.UseVisualStyleBackColor = false;
			this.btnOrder0302.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0402.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0402.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0402.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0402.Location = new System.Drawing.Point(766, 355);
			this.btnOrder0402.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0402.Name = "btnOrder0402";
			this.btnOrder0402.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0402.TabIndex = 16;
			this.btnOrder0402.UseVisualStyleBackColor = false;
			this.btnOrder0402.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0500.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0500.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0500.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0500.Location = new System.Drawing.Point(4, 443);
			this.btnOrder0500.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0500.Name = "btnOrder0500";
			this.btnOrder0500.Size = new System.Drawing.Size(319, 38);
			this.btnOrder0500.TabIndex = 5;
			this.btnOrder0500.UseVisualStyleBackColor = false;
			this.btnOrder0500.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0501.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0501.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0501.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0501.Location = new System.Drawing.Point(385, 443);
			this.btnOrder0501.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0501.Name = "btnOrder0501";
			this.btnOrder0501.Size = new System.Drawing.Size(319, 38);
			this.btnOrder0501.TabIndex = 11;
			this.btnOrder0501.UseVisualStyleBackColor = false;
			this.btnOrder0501.Click += new System.EventHandler(this.btnOrder_Click);
			
			this.btnOrder0502.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.btnOrder0502.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOrder0502.Font = new Font("ＭＳ 明朝", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.btnOrder0502.Location = new System.Drawing.Point(766, 443);
			this.btnOrder0502.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOrder0502.Name = "btnOrder0502";
			this.btnOrder0502.Size = new System.Drawing.Size(320, 38);
			this.btnOrder0502.TabIndex = 17;
			this.btnOrder0502.UseVisualStyleBackColor = false;
			this.btnOrder0502.Click += new System.EventHandler(this.btnOrder_Click);
			
			label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
			label1.AutoSize = true;
			label1.Font = new Font("ＭＳ 明朝", 26.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label1.ForeColor = System.Drawing.Color.Blue;
			label1.Location = new System.Drawing.Point(137, 44);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(52, 44);
			label1.TabIndex = 10;
			label1.Text = "↓";
			label1.TextAlign = ContentAlignment.MiddleCenter;
			
			lblArrpw1_04.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			lblArrpw1_04.AutoSize = true;
			lblArrpw1_04.Font = new Font("ＭＳ 明朝", 26.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblArrpw1_04.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
			lblArrpw1_04.Location = new System.Drawing.Point(330, 180);
			lblArrpw1_04.Name = "lblArrpw1_04";
			lblArrpw1_04.Size = new System.Drawing.Size(48, 35);
			lblArrpw1_04.TabIndex = 10;
			lblArrpw1_04.Text = "→";
			lblArrpw1_04.TextAlign = ContentAlignment.MiddleCenter;

			label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
			label2.AutoSize = true;
			label2.Font = new Font("ＭＳ 明朝", 26.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label2.ForeColor = System.Drawing.Color.Blue;
			label2.Location = new System.Drawing.Point(137, 132);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(52, 44);
			label2.TabIndex = 10;
			label2.Text = "↓";
			label2.TextAlign = ContentAlignment.MiddleCenter;

			lblArrpw1_02.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			lblArrpw1_02.AutoSize = true;
			lblArrpw1_02.Font = new Font("ＭＳ 明朝", 26.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblArrpw1_02.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
			lblArrpw1_02.Location = new System.Drawing.Point(330, 92);
			lblArrpw1_02.Name = "lblArrpw1_02";
			lblArrpw1_02.Size = new System.Drawing.Size(48, 35);
			lblArrpw1_02.TabIndex = 10;
			lblArrpw1_02.Text = "→";
			lblArrpw1_02.TextAlign = ContentAlignment.MiddleCenter;
			
			label3.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			label3.AutoSize = true;
			label3.Font = new Font("ＭＳ 明朝", 26.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label3.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
			label3.Location = new System.Drawing.Point(711, 92);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(48, 35);
			label3.TabIndex = 10;
			label3.Text = "→";
			label3.TextAlign = ContentAlignment.MiddleCenter;
			
			tabPage16.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			tabPage16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tabPage16.Controls.Add(pnlConstruction);
			tabPage16.Location = new System.Drawing.Point(4, 56);
			tabPage16.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			tabPage16.Name = "tabPage16";
			tabPage16.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			tabPage16.Size = new System.Drawing.Size(1202, 510);
			tabPage16.TabIndex = 2;
			tabPage16.Text = "施工管理";
			
			pnlConstruction.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			pnlConstruction.AutoScroll = true;
			pnlConstruction.Controls.Add(tblLayoutConstruction);
			pnlConstruction.Location = new System.Drawing.Point(4, 2);
			pnlConstruction.Name = "pnlConstruction";
			pnlConstruction.Size = new System.Drawing.Size(1190, 500);
			pnlConstruction.TabIndex = 15;
			
			tblLayoutConstruction.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            tblLayoutConstruction.AutoSize=true;
            tblLayoutConstruction.ColumnCount = 10;
			
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.883288F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.92626F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1.623601F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.92626F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1.6206F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.92626F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1.6206F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.92626F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1.6206F));
		    tblLayoutConstruction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.92626F));
		    
			tblLayoutConstruction.Controls.Add(this.lblConstrLine01, 0, 7);
            tblLayoutConstruction.Controls.Add(this.btnConstruction0000, 1, 1);
			tblLayoutConstruction.Controls.Add(this.lblConstrTitle01, 1, 0);
			tblLayoutConstruction.Controls.Add(this.lblConstr00, 0, 1);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0001, 3, 1);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0002, 5, 1);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0003, 7, 1);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0004, 9, 1);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0100, 1, 3);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0101, 3, 3);
			tblLayoutConstruction.Controls.Add(this.lblConstr01, 0, 3);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0102, 5, 3);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0103, 7, 3);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0104, 9, 3);
			
			tblLayoutConstruction.Controls.Add(this.lblConstr02, 0, 5);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0200, 1, 5);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0201, 3, 5);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0202, 5, 5);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0203, 7, 5);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0204, 9, 5);

			tblLayoutConstruction.Controls.Add(this.lblConstr03, 0, 9);
			tblLayoutConstruction.Controls.Add(this.lblConstrTitle02, 1, 8);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0300, 1, 9);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0301, 3, 9);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0302, 5, 9);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0303, 7, 9);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0304, 9, 9);
			
			tblLayoutConstruction.Controls.Add(this.lblConstr04, 0, 11);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0400, 1, 11);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0401, 3, 11);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0402, 5, 11);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0403, 7, 11);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0404, 9, 11);

			tblLayoutConstruction.Controls.Add(this.lblConstr05, 0, 13);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0500, 1, 13);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0501, 3, 13);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0502, 5, 13);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0503, 7, 13);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0504, 9, 13);

			tblLayoutConstruction.Controls.Add(this.lblConstr06, 0, 15);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0600, 1, 15);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0601, 3, 15);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0602, 5, 15);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0603, 7, 15);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0604, 9, 15);
			
			tblLayoutConstruction.Controls.Add(this.btnConstruction0700, 1, 17);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0701, 3, 17);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0702, 5, 17);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0703, 7, 17);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0704, 9, 17);

			tblLayoutConstruction.Controls.Add(this.lblConstr08, 0, 19);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0800, 1, 19);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0801, 3, 19);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0802, 5, 19);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0803, 7, 19);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0804, 9, 19);

			tblLayoutConstruction.Controls.Add(this.lblConstrLine02, 0, 21);
			tblLayoutConstruction.Controls.Add(this.lblConstrTitle03, 1, 22);
			tblLayoutConstruction.Controls.Add(this.lblConstr09, 0, 23);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0900, 1, 23);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0901, 3, 23);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0902, 5, 23);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0903, 7, 23);
			tblLayoutConstruction.Controls.Add(this.btnConstruction0904, 9, 23);

			tblLayoutConstruction.Controls.Add(this.btnConstruction1000, 1, 25);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1001, 3, 25);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1002, 5, 25);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1003, 7, 25);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1004, 9, 25);
			
			tblLayoutConstruction.Controls.Add(this.lblConstrLine03, 0, 27);
			tblLayoutConstruction.Controls.Add(this.lblConstrTitle04, 1, 28);
			tblLayoutConstruction.Controls.Add(this.lblConstr11, 0, 29);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1100, 1, 29);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1101, 3, 29);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1102, 5, 29);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1103, 7, 29);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1104, 9, 29);
			tblLayoutConstruction.Controls.Add(this.lblConstr1102, 1, 30);
			tblLayoutConstruction.Controls.Add(this.lblConstr1103, 3, 30);

			tblLayoutConstruction.Controls.Add(this.lblConstrLine04, 0, 31);
			tblLayoutConstruction.Controls.Add(this.lblConstrTitle05, 1, 32);
			tblLayoutConstruction.Controls.Add(this.lblConstr12, 0, 33);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1200, 1, 33);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1201, 3, 33);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1202, 5, 33);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1203, 7, 33);
			tblLayoutConstruction.Controls.Add(this.btnConstruction1204, 9, 33);

			tblLayoutConstruction.Controls.Add(this.lblConstr10, 0, 25);
			tblLayoutConstruction.Controls.Add(this.lblConstr0102, 5, 4);
			tblLayoutConstruction.Controls.Add(this.lblConstr0202, 5, 6);
			tblLayoutConstruction.Controls.Add(this.lblConstr0502, 5, 14);
			tblLayoutConstruction.Controls.Add(this.lblConstr0602, 5, 16);
			tblLayoutConstruction.Controls.Add(this.lblConstr0802, 5, 20);

			tblLayoutConstruction.Location = new System.Drawing.Point(0, 0);
			tblLayoutConstruction.Name = "tblLayoutConstruction";
			tblLayoutConstruction.RowCount = 35;
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			tblLayoutConstruction.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));

		}
	}
																								
}
