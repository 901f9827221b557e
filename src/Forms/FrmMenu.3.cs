using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using log4net;
using System.IO.Compression;


namespace ProcessManagement.Forms
{
    /// <summary>
    /// メニュー画面
    /// </summary>
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// Creates every control before setting any up, then leaves the remaining setup to the
        /// numbered parts, called in order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            this.tabMenu = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvBusinessMessage = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn79 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn80 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn81 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn82 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn83 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn84 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn85 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkBoxDspLogin = new System.Windows.Forms.CheckBox();
            this.cmbMessaeSelect = new System.Windows.Forms.ComboBox();
            this.btnMessageEntry = new System.Windows.Forms.Button();
            this.dgvMessageBoard = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label31 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.dgvApproval = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.ApprovalColumn02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn08 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn09 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApprovalColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvPersonApp = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column49 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn55 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn59 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn60 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn61 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn62 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dgvSalesInProjects = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dgvTenders = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.dgvBudgetUp = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column55 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.dgvOrderTotal = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.Column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numUDConstPro = new System.Windows.Forms.NumericUpDown();
            this.lblTotal03 = new System.Windows.Forms.Label();
            this.lblTotal02 = new System.Windows.Forms.Label();
            this.lblTotal01 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.dgvConstructionProjects = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column56 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.dgvFluctuationProjects = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn49 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn50 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.numUDNonOrder = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dgvNonOrders = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.lblCompTotal04 = new System.Windows.Forms.Label();
            this.lblCompTitle04 = new System.Windows.Forms.Label();
            this.lblCompTotal03 = new System.Windows.Forms.Label();
            this.lblCompTitle03 = new System.Windows.Forms.Label();
            this.lblCompTotal02 = new System.Windows.Forms.Label();
            this.lblCompTotal01 = new System.Windows.Forms.Label();
            this.lblCompTitle02 = new System.Windows.Forms.Label();
            this.lblCompTitle01 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numUDCompletion = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.dgvCompletionOfConstruction = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column50 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxActionColDays19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.dgvActionSchedule = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.ActionCol00 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionCol01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionCol03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionCol02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionCol04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays08 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays09 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActionColDays31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnVehicleSchdule = new System.Windows.Forms.Button();
            this.btnActionSchdule = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.dgvStaffAssignment = new ProcessManagement.Forms.CustomControls.DataGridViewEX();
            this.StaffFixColumn00 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StaffFixColumn06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.cmbDepartment = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.SalseGraphNum = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.chartSalesGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.tblLayoutOrder = new System.Windows.Forms.TableLayoutPanel();
            this.btnOrder0000 = new System.Windows.Forms.Button();
            this.btnOrder0001 = new System.Windows.Forms.Button();
            this.btnOrder0100 = new System.Windows.Forms.Button();
            this.btnOrder0200 = new System.Windows.Forms.Button();
            this.btnOrder0300 = new System.Windows.Forms.Button();
            this.btnOrder0400 = new System.Windows.Forms.Button();
            this.btnOrder0401 = new System.Windows.Forms.Button();
            this.btnOrder0301 = new System.Windows.Forms.Button();
            this.btnOrder0201 = new System.Windows.Forms.Button();
            this.btnOrder0101 = new System.Windows.Forms.Button();
            this.btnOrder0002 = new System.Windows.Forms.Button();
            this.btnOrder0102 = new System.Windows.Forms.Button();
            this.btnOrder0202 = new System.Windows.Forms.Button();
            this.btnOrder0302 = new System.Windows.Forms.Button();
            this.btnOrder0402 = new System.Windows.Forms.Button();
            this.btnOrder0500 = new System.Windows.Forms.Button();
            this.btnOrder0501 = new System.Windows.Forms.Button();
            this.btnOrder0502 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblArrpw1_04 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblArrpw1_02 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.pnlConstruction = new System.Windows.Forms.Panel();
            this.tblLayoutConstruction = new System.Windows.Forms.TableLayoutPanel();
            this.lblConstrLine01 = new System.Windows.Forms.Label();
            this.btnConstruction0000 = new System.Windows.Forms.Button();
            this.lblConstrTitle01 = new System.Windows.Forms.Label();
            this.lblConstr00 = new System.Windows.Forms.Label();
            this.btnConstruction0001 = new System.Windows.Forms.Button();
            this.btnConstruction0002 = new System.Windows.Forms.Button();
            this.btnConstruction0003 = new System.Windows.Forms.Button();
            this.btnConstruction0004 = new System.Windows.Forms.Button();
            this.btnConstruction0100 = new System.Windows.Forms.Button();
            this.btnConstruction0101 = new System.Windows.Forms.Button();
            this.lblConstr01 = new System.Windows.Forms.Label();
            this.btnConstruction0102 = new System.Windows.Forms.Button();
            this.btnConstruction0103 = new System.Windows.Forms.Button();
            this.btnConstruction0104 = new System.Windows.Forms.Button();
            this.lblConstr02 = new System.Windows.Forms.Label();
            this.btnConstruction0200 = new System.Windows.Forms.Button();
            this.btnConstruction0201 = new System.Windows.Forms.Button();
            this.btnConstruction0202 = new System.Windows.Forms.Button();
            this.btnConstruction0203 = new System.Windows.Forms.Button();
            this.btnConstruction0204 = new System.Windows.Forms.Button();
            this.lblConstr03 = new System.Windows.Forms.Label();
            this.lblConstrTitle02 = new System.Windows.Forms.Label();
            this.btnConstruction0300 = new System.Windows.Forms.Button();
            this.btnConstruction0301 = new System.Windows.Forms.Button();
            this.btnConstruction0302 = new System.Windows.Forms.Button();
            this.btnConstruction0303 = new System.Windows.Forms.Button();
            this.btnConstruction0304 = new System.Windows.Forms.Button();
            this.lblConstr04 = new System.Windows.Forms.Label();
            this.btnConstruction0400 = new System.Windows.Forms.Button();
            this.btnConstruction0401 = new System.Windows.Forms.Button();
            this.btnConstruction0402 = new System.Windows.Forms.Button();
            this.btnConstruction0403 = new System.Windows.Forms.Button();
            this.btnConstruction0404 = new System.Windows.Forms.Button();
            this.lblConstr05 = new System.Windows.Forms.Label();
            this.btnConstruction0500 = new System.Windows.Forms.Button();
            this.btnConstruction0501 = new System.Windows.Forms.Button();
            this.btnConstruction0502 = new System.Windows.Forms.Button();
            this.btnConstruction0503 = new System.Windows.Forms.Button();
            this.btnConstruction0504 = new System.Windows.Forms.Button();
            this.lblConstr06 = new System.Windows.Forms.Label();
            this.btnConstruction0600 = new System.Windows.Forms.Button();
            this.btnConstruction0601 = new System.Windows.Forms.Button();
            this.btnConstruction0602 = new System.Windows.Forms.Button();
            this.btnConstruction0603 = new System.Windows.Forms.Button();
            this.btnConstruction0604 = new System.Windows.Forms.Button();
            this.btnConstruction0700 = new System.Windows.Forms.Button();
            this.btnConstruction0701 = new System.Windows.Forms.Button();
            this.btnConstruction0702 = new System.Windows.Forms.Button();
            this.btnConstruction0703 = new System.Windows.Forms.Button();
            this.btnConstruction0704 = new System.Windows.Forms.Button();
            this.lblConstr08 = new System.Windows.Forms.Label();
            this.btnConstruction0800 = new System.Windows.Forms.Button();
            this.btnConstruction0801 = new System.Windows.Forms.Button();
            this.btnConstruction0802 = new System.Windows.Forms.Button();
            this.btnConstruction0803 = new System.Windows.Forms.Button();
            this.btnConstruction0804 = new System.Windows.Forms.Button();
            this.lblConstrLine02 = new System.Windows.Forms.Label();
            this.lblConstrTitle03 = new System.Windows.Forms.Label();
            this.lblConstr09 = new System.Windows.Forms.Label();
            this.btnConstruction0900 = new System.Windows.Forms.Button();
            this.btnConstruction0901 = new System.Windows.Forms.Button();
            this.btnConstruction0902 = new System.Windows.Forms.Button();
            this.btnConstruction0903 = new System.Windows.Forms.Button();
            this.btnConstruction0904 = new System.Windows.Forms.Button();
            this.btnConstruction1000 = new System.Windows.Forms.Button();
            this.btnConstruction1001 = new System.Windows.Forms.Button();
            this.btnConstruction1002 = new System.Windows.Forms.Button();
            this.btnConstruction1003 = new System.Windows.Forms.Button();
            this.btnConstruction1004 = new System.Windows.Forms.Button();
            this.lblConstrLine03 = new System.Windows.Forms.Label();
            this.lblConstrTitle04 = new System.Windows.Forms.Label();
            this.lblConstr11 = new System.Windows.Forms.Label();
            this.btnConstruction1100 = new System.Windows.Forms.Button();
            this.btnConstruction1101 = new System.Windows.Forms.Button();
            this.btnConstruction1102 = new System.Windows.Forms.Button();
            this.btnConstruction1103 = new System.Windows.Forms.Button();
            this.btnConstruction1104 = new System.Windows.Forms.Button();
            this.lblConstr1102 = new System.Windows.Forms.Label();
            this.lblConstr1103 = new System.Windows.Forms.Label();
            this.lblConstrLine04 = new System.Windows.Forms.Label();
            this.lblConstrTitle05 = new System.Windows.Forms.Label();
            this.lblConstr12 = new System.Windows.Forms.Label();
            this.btnConstruction1200 = new System.Windows.Forms.Button();
            this.btnConstruction1201 = new System.Windows.Forms.Button();
            this.btnConstruction1202 = new System.Windows.Forms.Button();
            this.btnConstruction1203 = new System.Windows.Forms.Button();
            this.btnConstruction1204 = new System.Windows.Forms.Button();
            this.lblConstr10 = new System.Windows.Forms.Label();
            this.lblConstr0102 = new System.Windows.Forms.Label();
            this.lblConstr0202 = new System.Windows.Forms.Label();
            this.lblConstr0502 = new System.Windows.Forms.Label();
            this.lblConstr0602 = new System.Windows.Forms.Label();
            this.lblConstr0802 = new System.Windows.Forms.Label();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.pnlAffairs = new System.Windows.Forms.Panel();
            this.tblLayoutAffairs = new System.Windows.Forms.TableLayoutPanel();
            this.btnAffairs0000 = new System.Windows.Forms.Button();
            this.btnAffairs0001 = new System.Windows.Forms.Button();
            this.lblAffairsTitle01 = new System.Windows.Forms.Label();
            this.btnAffairs0002 = new System.Windows.Forms.Button();
            this.btnAffairs0003 = new System.Windows.Forms.Button();
            this.btnAffairs0004 = new System.Windows.Forms.Button();
            this.btnAffairs0100 = new System.Windows.Forms.Button();
            this.btnAffairs0101 = new System.Windows.Forms.Button();
            this.btnAffairs0102 = new System.Windows.Forms.Button();
            this.btnAffairs0103 = new System.Windows.Forms.Button();
            this.btnAffairs0104 = new System.Windows.Forms.Button();
            this.lblAffairs00 = new System.Windows.Forms.Label();
            this.lblAffairsLine01 = new System.Windows.Forms.Label();
            this.btnAffairs0302 = new System.Windows.Forms.Button();
            this.btnAffairs0300 = new System.Windows.Forms.Button();
            this.btnAffairs0301 = new System.Windows.Forms.Button();
            this.btnAffairs0201 = new System.Windows.Forms.Button();
            this.btnAffairs0200 = new System.Windows.Forms.Button();
            this.lblAffairsTitle02 = new System.Windows.Forms.Label();
            this.btnAffairs0202 = new System.Windows.Forms.Button();
            this.btnAffairs0203 = new System.Windows.Forms.Button();
            this.btnAffairs0204 = new System.Windows.Forms.Button();
            this.btnAffairs0303 = new System.Windows.Forms.Button();
            this.btnAffairs0304 = new System.Windows.Forms.Button();
            this.lblAffairsLine02 = new System.Windows.Forms.Label();
            this.btnAffairs0400 = new System.Windows.Forms.Button();
            this.btnAffairs0401 = new System.Windows.Forms.Button();
            this.btnAffairs0402 = new System.Windows.Forms.Button();
            this.btnAffairs0403 = new System.Windows.Forms.Button();
            this.btnAffairs0404 = new System.Windows.Forms.Button();
            this.lblAffairsTitle03 = new System.Windows.Forms.Label();
            this.lblAffairs04 = new System.Windows.Forms.Label();
            this.lblAffairsLine03 = new System.Windows.Forms.Label();
            this.lblAffairsTitle04 = new System.Windows.Forms.Label();
            this.btnAffairs0500 = new System.Windows.Forms.Button();
            this.lblAffairs0402 = new System.Windows.Forms.Label();
            this.lblAffairs0403 = new System.Windows.Forms.Label();
            this.lblAffairs0404 = new System.Windows.Forms.Label();
            this.btnAffairs0501 = new System.Windows.Forms.Button();
            this.btnAffairs0502 = new System.Windows.Forms.Button();
            this.tabPage18 = new System.Windows.Forms.TabPage();
            this.tblLyoutMassProduction1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnType1_1 = new System.Windows.Forms.Button();
            this.btnType1_11 = new System.Windows.Forms.Button();
            this.btnType1_2 = new System.Windows.Forms.Button();
            this.btnType1_3 = new System.Windows.Forms.Button();
            this.btnType1_4 = new System.Windows.Forms.Button();
            this.btnType1_5 = new System.Windows.Forms.Button();
            this.btnType1_15 = new System.Windows.Forms.Button();
            this.btnType1_14 = new System.Windows.Forms.Button();
            this.btnType1_13 = new System.Windows.Forms.Button();
            this.btnType1_12 = new System.Windows.Forms.Button();
            this.btnType1_21 = new System.Windows.Forms.Button();
            this.btnType1_22 = new System.Windows.Forms.Button();
            this.btnType1_23 = new System.Windows.Forms.Button();
            this.btnType1_6 = new System.Windows.Forms.Button();
            this.btnType1_16 = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.btnType1_31 = new System.Windows.Forms.Button();
            this.btnType1_32 = new System.Windows.Forms.Button();
            this.btnType1_33 = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.btnType1_24 = new System.Windows.Forms.Button();
            this.btnType1_25 = new System.Windows.Forms.Button();
            this.btnType1_26 = new System.Windows.Forms.Button();
            this.btnType1_36 = new System.Windows.Forms.Button();
            this.tabPage19 = new System.Windows.Forms.TabPage();
            this.tblLyoutMassProduction2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnType2_1 = new System.Windows.Forms.Button();
            this.btnType2_2 = new System.Windows.Forms.Button();
            this.btnType2_3 = new System.Windows.Forms.Button();
            this.btnType2_4 = new System.Windows.Forms.Button();
            this.btnType2_11 = new System.Windows.Forms.Button();
            this.btnType2_12 = new System.Windows.Forms.Button();
            this.btnType2_13 = new System.Windows.Forms.Button();
            this.btnType2_14 = new System.Windows.Forms.Button();
            this.btnType2_21 = new System.Windows.Forms.Button();
            this.btnType2_22 = new System.Windows.Forms.Button();
            this.btnType2_23 = new System.Windows.Forms.Button();
            this.btnType2_24 = new System.Windows.Forms.Button();
            this.btnType2_31 = new System.Windows.Forms.Button();
            this.btnType2_32 = new System.Windows.Forms.Button();
            this.btnType2_33 = new System.Windows.Forms.Button();
            this.btnType2_34 = new System.Windows.Forms.Button();
            this.btnType2_41 = new System.Windows.Forms.Button();
            this.btnType2_42 = new System.Windows.Forms.Button();
            this.btnType2_43 = new System.Windows.Forms.Button();
            this.btnType2_44 = new System.Windows.Forms.Button();
            this.btnType2_51 = new System.Windows.Forms.Button();
            this.btnType2_52 = new System.Windows.Forms.Button();
            this.btnType2_53 = new System.Windows.Forms.Button();
            this.btnType2_54 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.tabPage20 = new System.Windows.Forms.TabPage();
            this.tableLayoutDocuments = new System.Windows.Forms.TableLayoutPanel();
            this.btnDocApp0000 = new System.Windows.Forms.Button();
            this.btnDocApp0001 = new System.Windows.Forms.Button();
            this.btnDocApp0100 = new System.Windows.Forms.Button();
            this.btnDocApp0200 = new System.Windows.Forms.Button();
            this.btnDocApp0300 = new System.Windows.Forms.Button();
            this.btnDocApp0400 = new System.Windows.Forms.Button();
            this.btnDocApp0401 = new System.Windows.Forms.Button();
            this.btnDocApp0301 = new System.Windows.Forms.Button();
            this.btnDocApp0201 = new System.Windows.Forms.Button();
            this.btnDocApp0101 = new System.Windows.Forms.Button();
            this.btnDocApp0002 = new System.Windows.Forms.Button();
            this.btnDocApp0102 = new System.Windows.Forms.Button();
            this.btnDocApp0202 = new System.Windows.Forms.Button();
            this.btnDocApp0302 = new System.Windows.Forms.Button();
            this.btnDocApp0402 = new System.Windows.Forms.Button();
            this.btnDocApp0500 = new System.Windows.Forms.Button();
            this.btnDocApp0501 = new System.Windows.Forms.Button();
            this.btnDocApp0502 = new System.Windows.Forms.Button();
            this.tabPage21 = new System.Windows.Forms.TabPage();
            this.pnlMaster01 = new System.Windows.Forms.Panel();
            this.tblLayoutMaster = new System.Windows.Forms.TableLayoutPanel();
            this.btnReLoadData = new System.Windows.Forms.Button();
            this.MainProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnLogOut = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDataCopy = new System.Windows.Forms.Button();
            this.btnConstrSearch = new System.Windows.Forms.Button();
            this.lblUpdateNotice = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabMenu.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusinessMessage)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessageBoard)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvApproval)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPersonApp)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesInProjects)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenders)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBudgetUp)).BeginInit();
            this.tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDConstPro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstructionProjects)).BeginInit();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFluctuationProjects)).BeginInit();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDNonOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNonOrders)).BeginInit();
            this.tabPage11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDCompletion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompletionOfConstruction)).BeginInit();
            this.tabPage12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActionSchedule)).BeginInit();
            this.tabPage13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStaffAssignment)).BeginInit();
            this.tabPage14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SalseGraphNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSalesGraph)).BeginInit();
            this.tabPage15.SuspendLayout();
            this.tblLayoutOrder.SuspendLayout();
            this.tabPage16.SuspendLayout();
            this.pnlConstruction.SuspendLayout();
            this.tblLayoutConstruction.SuspendLayout();
            this.tabPage17.SuspendLayout();
            this.pnlAffairs.SuspendLayout();
            this.tblLayoutAffairs.SuspendLayout();
            this.tabPage18.SuspendLayout();
            this.tblLyoutMassProduction1.SuspendLayout();
            this.tabPage19.SuspendLayout();
            this.tblLyoutMassProduction2.SuspendLayout();
            this.tabPage20.SuspendLayout();
            this.tableLayoutDocuments.SuspendLayout();
            this.tabPage21.SuspendLayout();
            this.pnlMaster01.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(360, 6);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(500, 30);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(405, 632);
            this.btnEnd.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(410, 43);
            this.btnEnd.TabIndex = 18;
            this.btnEnd.Text = "シ　ス　テ　ム　の　終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // tabMenu
            // 
            this.tabMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMenu.Controls.Add(this.tabPage1);
            this.tabMenu.Controls.Add(this.tabPage2);
            this.tabMenu.Controls.Add(this.tabPage3);
            this.tabMenu.Controls.Add(this.tabPage4);
            this.tabMenu.Controls.Add(this.tabPage5);
            this.tabMenu.Controls.Add(this.tabPage6);
            this.tabMenu.Controls.Add(this.tabPage7);
            this.tabMenu.Controls.Add(this.tabPage8);
            this.tabMenu.Controls.Add(this.tabPage9);
            this.tabMenu.Controls.Add(this.tabPage10);
            this.tabMenu.Controls.Add(this.tabPage11);
            this.tabMenu.Controls.Add(this.tabPage12);
            this.tabMenu.Controls.Add(this.tabPage13);
            this.tabMenu.Controls.Add(this.tabPage14);
            this.tabMenu.Controls.Add(this.tabPage15);
            this.tabMenu.Controls.Add(this.tabPage16);
            this.tabMenu.Controls.Add(this.tabPage17);
            this.tabMenu.Controls.Add(this.tabPage18);
            this.tabMenu.Controls.Add(this.tabPage19);
            this.tabMenu.Controls.Add(this.tabPage20);
            this.tabMenu.Controls.Add(this.tabPage21);
            this.tabMenu.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabMenu.ItemSize = new System.Drawing.Size(90, 26);
            this.tabMenu.Location = new System.Drawing.Point(5, 56);
            this.tabMenu.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabMenu.Multiline = true;
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.SelectedIndex = 0;
            this.tabMenu.Size = new System.Drawing.Size(1210, 570);
            this.tabMenu.TabIndex = 9;
            this.tabMenu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabMenu_DrawItem);
            this.tabMenu.SelectedIndexChanged += new System.EventHandler(this.tabMenu_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Black;
            this.tabPage1.Controls.Add(this.dgvBusinessMessage);
            this.tabPage1.ForeColor = System.Drawing.Color.Black;
            this.tabPage1.Location = new System.Drawing.Point(4, 56);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1202, 510);
            this.tabPage1.TabIndex = 18;
            this.tabPage1.Text = "秘書からの連絡";
            // 
            // dgvBusinessMessage
            // 
            this.dgvBusinessMessage.AllowUserToAddRows = false;
            this.dgvBusinessMessage.AllowUserToDeleteRows = false;
            this.dgvBusinessMessage.AllowUserToResizeColumns = false;
            this.dgvBusinessMessage.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SeaShell;
            this.dgvBusinessMessage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBusinessMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBusinessMessage.BackgroundColor = System.Drawing.Color.White;
            this.dgvBusinessMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBusinessMessage.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBusinessMessage.ColumnHeadersHeight = 20;
            this.dgvBusinessMessage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBusinessMessage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn79,
            this.dataGridViewTextBoxColumn80,
            this.dataGridViewTextBoxColumn81,
            this.dataGridViewTextBoxColumn82,
            this.dataGridViewTextBoxColumn83,
            this.Column24,
            this.dataGridViewTextBoxColumn84,
            this.dataGridViewTextBoxColumn85});
            this.dgvBusinessMessage.EnableHeadersVisualStyles = false;
            this.dgvBusinessMessage.Location = new System.Drawing.Point(6, 3);
            this.dgvBusinessMessage.MultiSelect = false;
            this.dgvBusinessMessage.Name = "dgvBusinessMessage";
            this.dgvBusinessMessage.RowHeadersVisible = false;
            this.dgvBusinessMessage.RowHeadersWidth = 20;
            this.dgvBusinessMessage.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBusinessMessage.RowTemplate.Height = 20;
            this.dgvBusinessMessage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBusinessMessage.Size = new System.Drawing.Size(1190, 498);
            this.dgvBusinessMessage.TabIndex = 28;
            this.dgvBusinessMessage.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBusinessMessage_CellDoubleClick);
            // 
            // dataGridViewTextBoxColumn79
            // 
            this.dataGridViewTextBoxColumn79.Frozen = true;
            this.dataGridViewTextBoxColumn79.HeaderText = "レコード番号";
            this.dataGridViewTextBoxColumn79.Name = "dataGridViewTextBoxColumn79";
            this.dataGridViewTextBoxColumn79.ReadOnly = true;
            this.dataGridViewTextBoxColumn79.Visible = false;
            this.dataGridViewTextBoxColumn79.Width = 5;
            // 
            // dataGridViewTextBoxColumn80
            // 
            this.dataGridViewTextBoxColumn80.Frozen = true;
            this.dataGridViewTextBoxColumn80.HeaderText = "レコード枝番";
            this.dataGridViewTextBoxColumn80.Name = "dataGridViewTextBoxColumn80";
            this.dataGridViewTextBoxColumn80.ReadOnly = true;
            this.dataGridViewTextBoxColumn80.Visible = false;
            this.dataGridViewTextBoxColumn80.Width = 5;
            // 
            // dataGridViewTextBoxColumn81
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn81.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn81.Frozen = true;
            this.dataGridViewTextBoxColumn81.HeaderText = "書込み者";
            this.dataGridViewTextBoxColumn81.Name = "dataGridViewTextBoxColumn81";
            this.dataGridViewTextBoxColumn81.ReadOnly = true;
            this.dataGridViewTextBoxColumn81.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn81.Width = 150;
            // 
            // dataGridViewTextBoxColumn82
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn82.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn82.Frozen = true;
            this.dataGridViewTextBoxColumn82.HeaderText = "対象者";
            this.dataGridViewTextBoxColumn82.Name = "dataGridViewTextBoxColumn82";
            this.dataGridViewTextBoxColumn82.ReadOnly = true;
            this.dataGridViewTextBoxColumn82.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn83
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn83.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn83.Frozen = true;
            this.dataGridViewTextBoxColumn83.HeaderText = "伝言タイトル";
            this.dataGridViewTextBoxColumn83.Name = "dataGridViewTextBoxColumn83";
            this.dataGridViewTextBoxColumn83.ReadOnly = true;
            this.dataGridViewTextBoxColumn83.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn83.Width = 200;
            // 
            // Column24
            // 
            this.Column24.Frozen = true;
            this.Column24.HeaderText = "連絡内容";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            this.Column24.Width = 570;
            // 
            // dataGridViewTextBoxColumn84
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn84.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn84.Frozen = true;
            this.dataGridViewTextBoxColumn84.HeaderText = "書　込　日　付";
            this.dataGridViewTextBoxColumn84.Name = "dataGridViewTextBoxColumn84";
            this.dataGridViewTextBoxColumn84.ReadOnly = true;
            this.dataGridViewTextBoxColumn84.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn84.Width = 150;
            // 
            // dataGridViewTextBoxColumn85
            // 
            this.dataGridViewTextBoxColumn85.Frozen = true;
            this.dataGridViewTextBoxColumn85.HeaderText = "書込み者";
            this.dataGridViewTextBoxColumn85.Name = "dataGridViewTextBoxColumn85";
            this.dataGridViewTextBoxColumn85.ReadOnly = true;
            this.dataGridViewTextBoxColumn85.Visible = false;
            this.dataGridViewTextBoxColumn85.Width = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Black;
            this.tabPage2.Controls.Add(this.chkBoxDspLogin);
            this.tabPage2.Controls.Add(this.cmbMessaeSelect);
            this.tabPage2.Controls.Add(this.btnMessageEntry);
            this.tabPage2.Controls.Add(this.dgvMessageBoard);
            this.tabPage2.ForeColor = System.Drawing.Color.Black;
            this.tabPage2.Location = new System.Drawing.Point(4, 56);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1202, 510);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "社内掲示板";
            // 
            // chkBoxDspLogin
            // 
            this.chkBoxDspLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBoxDspLogin.AutoSize = true;
            this.chkBoxDspLogin.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkBoxDspLogin.ForeColor = System.Drawing.Color.White;
            this.chkBoxDspLogin.Location = new System.Drawing.Point(1016, 481);
            this.chkBoxDspLogin.Name = "chkBoxDspLogin";
            this.chkBoxDspLogin.Size = new System.Drawing.Size(180, 20);
            this.chkBoxDspLogin.TabIndex = 30;
            this.chkBoxDspLogin.Text = "ログイン者のみ表示";
            this.chkBoxDspLogin.UseVisualStyleBackColor = true;
            this.chkBoxDspLogin.CheckedChanged += new System.EventHandler(this.chkBoxDspLogin_CheckedChanged);
            // 
            // cmbMessaeSelect
            // 
            this.cmbMessaeSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbMessaeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMessaeSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbMessaeSelect.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbMessaeSelect.FormattingEnabled = true;
            this.cmbMessaeSelect.Location = new System.Drawing.Point(6, 479);
            this.cmbMessaeSelect.Name = "cmbMessaeSelect";
            this.cmbMessaeSelect.Size = new System.Drawing.Size(250, 24);
            this.cmbMessaeSelect.TabIndex = 29;
            this.cmbMessaeSelect.TextChanged += new System.EventHandler(this.cmbMessaeSelect_TextChanged);
            // 
            // btnMessageEntry
            // 
            this.btnMessageEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMessageEntry.BackColor = System.Drawing.Color.Green;
            this.btnMessageEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMessageEntry.ForeColor = System.Drawing.Color.White;
            this.btnMessageEntry.Location = new System.Drawing.Point(396, 476);
            this.btnMessageEntry.Name = "btnMessageEntry";
            this.btnMessageEntry.Size = new System.Drawing.Size(410, 30);
            this.btnMessageEntry.TabIndex = 28;
            this.btnMessageEntry.TabStop = false;
            this.btnMessageEntry.Text = "新規メッセージ作成";
            this.btnMessageEntry.UseVisualStyleBackColor = false;
            this.btnMessageEntry.Click += new System.EventHandler(this.btnMessageEntry_Click);
            // 
            // dgvMessageBoard
            // 
            this.dgvMessageBoard.AllowUserToAddRows = false;
            this.dgvMessageBoard.AllowUserToDeleteRows = false;
            this.dgvMessageBoard.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.GhostWhite;
            this.dgvMessageBoard.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMessageBoard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMessageBoard.BackgroundColor = System.Drawing.Color.White;
            this.dgvMessageBoard.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMessageBoard.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvMessageBoard.ColumnHeadersHeight = 20;
            this.dgvMessageBoard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMessageBoard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column05,
            this.Column06,
            this.Column03,
            this.Column01,
            this.Column02,
            this.Column04,
            this.Column07});
            this.dgvMessageBoard.EnableHeadersVisualStyles = false;
            this.dgvMessageBoard.Location = new System.Drawing.Point(6, 3);
            this.dgvMessageBoard.MultiSelect = false;
            this.dgvMessageBoard.Name = "dgvMessageBoard";
            this.dgvMessageBoard.RowHeadersVisible = false;
            this.dgvMessageBoard.RowHeadersWidth = 20;
            this.dgvMessageBoard.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMessageBoard.RowTemplate.Height = 20;
            this.dgvMessageBoard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessageBoard.Size = new System.Drawing.Size(1190, 470);
            this.dgvMessageBoard.TabIndex = 9;
            this.dgvMessageBoard.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMessageBoard_CellDoubleClick);
            // 
            // Column05
            // 
            this.Column05.Frozen = true;
            this.Column05.HeaderText = "レコード番号";
            this.Column05.Name = "Column05";
            this.Column05.ReadOnly = true;
            this.Column05.Visible = false;
            this.Column05.Width = 5;
            // 
            // Column06
            // 
            this.Column06.Frozen = true;
            this.Column06.HeaderText = "レコード枝番";
            this.Column06.Name = "Column06";
            this.Column06.ReadOnly = true;
            this.Column06.Visible = false;
            this.Column06.Width = 5;
            // 
            // Column03
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column03.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column03.Frozen = true;
            this.Column03.HeaderText = "書込み者";
            this.Column03.Name = "Column03";
            this.Column03.ReadOnly = true;
            this.Column03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column03.Width = 150;
            // 
            // Column01
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column01.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column01.Frozen = true;
            this.Column01.HeaderText = "対象者";
            this.Column01.Name = "Column01";
            this.Column01.ReadOnly = true;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
            this.InitializeComponentPart8();
            this.InitializeComponentPart9();
        }
    }
}
