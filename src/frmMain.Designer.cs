namespace ZALLARIX
{
    partial class frmMain
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.pBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miOpenData = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveData = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveDataAs = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miWork = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteZALLARIXList = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miProjectSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miPorts = new System.Windows.Forms.ToolStripMenuItem();
            this.miLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.miDE = new System.Windows.Forms.ToolStripMenuItem();
            this.miEN = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miDoku = new System.Windows.Forms.ToolStripMenuItem();
            this.miSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miGetVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnSetup = new System.Windows.Forms.ToolStripButton();
            this.btnDiagnose = new System.Windows.Forms.ToolStripButton();
            this.cbxMode = new System.Windows.Forms.ToolStripComboBox();
            this.edZALLARIX = new System.Windows.Forms.ToolStripTextBox();
            this.cbxInterval = new System.Windows.Forms.ToolStripComboBox();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.reInfo = new System.Windows.Forms.RichTextBox();
            this.reOutput = new System.Windows.Forms.RichTextBox();
            this.pnTop = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnList = new System.Windows.Forms.Panel();
            this.lbZALLARIX = new System.Windows.Forms.CheckedListBox();
            this.pnZALLARIXSettings = new System.Windows.Forms.Panel();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSignalOff = new System.Windows.Forms.Button();
            this.btnSignalOn = new System.Windows.Forms.Button();
            this.edID = new System.Windows.Forms.TextBox();
            this.lblID = new System.Windows.Forms.Label();
            this.edGroup = new System.Windows.Forms.TextBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.edName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grdHistory = new System.Windows.Forms.DataGridView();
            this.tabHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsZALLARIX = new dsZALLARIX();
            this.grdData = new System.Windows.Forms.DataGridView();
            this.CREATEDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GRUPPENADRESSE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MELDER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZALLARIX_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SERIENNUMMER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BETRIEBSZEIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RAUCHKAMMERWERT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VERSCHMUTZUNGSGRAD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BATTERIESPANNUNG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TEMPERATUR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_RAUCHALARM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_THERMOALARM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_TESTALARM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_ALARM_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_ALARM_F = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_TESTALARM_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ANZAHL_TESTALARM_F = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbxAlwaysQuitDiagnostic = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.tabZALLARIXBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.NA_230 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ALARM_TEMP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TALARM_F = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TALARM_D = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ALARM_F = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ALARM_D = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BATT_LOW = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ALARM_R = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.STATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ERR_RK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ERR_TS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnTop.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnList.SuspendLayout();
            this.pnZALLARIXSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZALLARIX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabZALLARIXBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPort,
            this.pBar,
            this.lblInfo});
            this.statusStrip.Location = new System.Drawing.Point(0, 525);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(715, 22);
            this.statusStrip.TabIndex = 22;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lblPort
            // 
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(100, 17);
            this.lblPort.Text = "keine Verbindung";
            // 
            // pBar
            // 
            this.pBar.Enabled = false;
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(200, 16);
            this.pBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pBar.Visible = false;
            this.pBar.Click += new System.EventHandler(this.pBar_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(16, 17);
            this.lblInfo.Text = "...";
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miSettings,
            this.miHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(715, 24);
            this.menuMain.TabIndex = 25;
            this.menuMain.Text = "Menü";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.miNewProject,
            this.miOpenProject,
            this.miSaveProject,
            this.miSaveProjectAs,
            this.toolStripSeparator1,
            this.miOpenData,
            this.miSaveData,
            this.miSaveDataAs,
            this.miPrint,
            this.miExport,
            this.toolStripSeparator2,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(46, 20);
            this.miFile.Text = "&Datei";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(152, 6);
            // 
            // miNewProject
            // 
            this.miNewProject.Name = "miNewProject";
            this.miNewProject.Size = new System.Drawing.Size(155, 22);
            this.miNewProject.Text = "#NewProject";
            this.miNewProject.Click += new System.EventHandler(this.miNewProject_Click);
            // 
            // miOpenProject
            // 
            this.miOpenProject.Name = "miOpenProject";
            this.miOpenProject.Size = new System.Drawing.Size(155, 22);
            this.miOpenProject.Text = "#OpenProject";
            this.miOpenProject.Click += new System.EventHandler(this.miOpenProject_Click);
            // 
            // miSaveProject
            // 
            this.miSaveProject.Enabled = false;
            this.miSaveProject.Name = "miSaveProject";
            this.miSaveProject.Size = new System.Drawing.Size(155, 22);
            this.miSaveProject.Text = "#SaveProject";
            this.miSaveProject.Click += new System.EventHandler(this.miSaveProject_Click);
            // 
            // miSaveProjectAs
            // 
            this.miSaveProjectAs.Name = "miSaveProjectAs";
            this.miSaveProjectAs.Size = new System.Drawing.Size(155, 22);
            this.miSaveProjectAs.Text = "#SaveProjectAs";
            this.miSaveProjectAs.Click += new System.EventHandler(this.miSaveProjectAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // miOpenData
            // 
            this.miOpenData.Name = "miOpenData";
            this.miOpenData.Size = new System.Drawing.Size(155, 22);
            this.miOpenData.Text = "#OpenData";
            this.miOpenData.Click += new System.EventHandler(this.miOpenData_Click);
            // 
            // miSaveData
            // 
            this.miSaveData.Enabled = false;
            this.miSaveData.Name = "miSaveData";
            this.miSaveData.Size = new System.Drawing.Size(155, 22);
            this.miSaveData.Text = "#SaveData";
            this.miSaveData.Click += new System.EventHandler(this.miSaveData_Click);
            // 
            // miSaveDataAs
            // 
            this.miSaveDataAs.Name = "miSaveDataAs";
            this.miSaveDataAs.Size = new System.Drawing.Size(155, 22);
            this.miSaveDataAs.Text = "#SaveDataAs";
            this.miSaveDataAs.Click += new System.EventHandler(this.miSaveDataAs_Click);
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Size = new System.Drawing.Size(155, 22);
            this.miPrint.Text = "#Print";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miExport
            // 
            this.miExport.Name = "miExport";
            this.miExport.Size = new System.Drawing.Size(155, 22);
            this.miExport.Text = "#Export";
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(155, 22);
            this.miExit.Text = "#Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSetup,
            this.miWork,
            this.toolStripSeparator3,
            this.miDeleteZALLARIXList,
            this.miDeleteMeasure,
            this.toolStripSeparator5,
            this.miProjectSummary});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(75, 20);
            this.miEdit.Text = "&Bearbeiten";
            // 
            // miSetup
            // 
            this.miSetup.Name = "miSetup";
            this.miSetup.Size = new System.Drawing.Size(216, 22);
            this.miSetup.Text = "#Setup";
            this.miSetup.Click += new System.EventHandler(this.miSetup_Click);
            // 
            // miWork
            // 
            this.miWork.Name = "miWork";
            this.miWork.Size = new System.Drawing.Size(216, 22);
            this.miWork.Text = "#Work";
            this.miWork.Click += new System.EventHandler(this.miWork_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(213, 6);
            // 
            // miDeleteZALLARIXList
            // 
            this.miDeleteZALLARIXList.Name = "miDeleteZALLARIXList";
            this.miDeleteZALLARIXList.Size = new System.Drawing.Size(216, 22);
            this.miDeleteZALLARIXList.Text = "#Rauchmelderliste löschen";
            this.miDeleteZALLARIXList.Click += new System.EventHandler(this.miDeleteZALLARIXList_Click);
            // 
            // miDeleteMeasure
            // 
            this.miDeleteMeasure.Name = "miDeleteMeasure";
            this.miDeleteMeasure.Size = new System.Drawing.Size(216, 22);
            this.miDeleteMeasure.Text = "#Messwerte löschen";
            this.miDeleteMeasure.Click += new System.EventHandler(this.miDeleteMeasure_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(213, 6);
            // 
            // miProjectSummary
            // 
            this.miProjectSummary.Name = "miProjectSummary";
            this.miProjectSummary.Size = new System.Drawing.Size(216, 22);
            this.miProjectSummary.Text = "miProjectSummary";
            this.miProjectSummary.Click += new System.EventHandler(this.miProjectSummary_Click);
            // 
            // miSettings
            // 
            this.miSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPorts,
            this.miLanguage});
            this.miSettings.Name = "miSettings";
            this.miSettings.Size = new System.Drawing.Size(90, 20);
            this.miSettings.Text = "&Einstellungen";
            // 
            // miPorts
            // 
            this.miPorts.Name = "miPorts";
            this.miPorts.Size = new System.Drawing.Size(140, 22);
            this.miPorts.Text = "COM-Port";
            this.miPorts.Click += new System.EventHandler(this.miPorts_Click);
            // 
            // miLanguage
            // 
            this.miLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDE,
            this.miEN});
            this.miLanguage.Name = "miLanguage";
            this.miLanguage.Size = new System.Drawing.Size(140, 22);
            this.miLanguage.Text = "miLanguage";
            // 
            // miDE
            // 
            this.miDE.Name = "miDE";
            this.miDE.Size = new System.Drawing.Size(89, 22);
            this.miDE.Text = "DE";
            this.miDE.Click += new System.EventHandler(this.miDE_Click);
            // 
            // miEN
            // 
            this.miEN.Name = "miEN";
            this.miEN.Size = new System.Drawing.Size(89, 22);
            this.miEN.Text = "EN";
            this.miEN.Click += new System.EventHandler(this.miEN_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDoku,
            this.miSupport,
            this.toolStripSeparator4,
            this.miGetVersion});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "&Hilfe";
            // 
            // miDoku
            // 
            this.miDoku.Name = "miDoku";
            this.miDoku.Size = new System.Drawing.Size(145, 22);
            this.miDoku.Text = "miDoku";
            this.miDoku.Click += new System.EventHandler(this.miDoku_Click);
            // 
            // miSupport
            // 
            this.miSupport.Name = "miSupport";
            this.miSupport.Size = new System.Drawing.Size(145, 22);
            this.miSupport.Text = "miSupport";
            this.miSupport.Click += new System.EventHandler(this.miSupport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(142, 6);
            // 
            // miGetVersion
            // 
            this.miGetVersion.Name = "miGetVersion";
            this.miGetVersion.Size = new System.Drawing.Size(145, 22);
            this.miGetVersion.Text = "miGetVersion";
            this.miGetVersion.Click += new System.EventHandler(this.miGetVersion_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSetup,
            this.btnDiagnose,
            this.cbxMode,
            this.edZALLARIX,
            this.cbxInterval,
            this.btnStart,
            this.btnStop});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(715, 25);
            this.toolStrip.TabIndex = 32;
            // 
            // btnSetup
            // 
            this.btnSetup.Checked = true;
            this.btnSetup.CheckOnClick = true;
            this.btnSetup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnSetup.Image = ((System.Drawing.Image)(resources.GetObject("btnSetup.Image")));
            this.btnSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(64, 22);
            this.btnSetup.Text = "#Setup";
            this.btnSetup.Visible = false;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnDiagnose
            // 
            this.btnDiagnose.CheckOnClick = true;
            this.btnDiagnose.Image = ((System.Drawing.Image)(resources.GetObject("btnDiagnose.Image")));
            this.btnDiagnose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDiagnose.Name = "btnDiagnose";
            this.btnDiagnose.Size = new System.Drawing.Size(83, 22);
            this.btnDiagnose.Text = "#Diagnose";
            this.btnDiagnose.Visible = false;
            this.btnDiagnose.Click += new System.EventHandler(this.btnDiagnose_Click);
            // 
            // cbxMode
            // 
            this.cbxMode.BackColor = System.Drawing.SystemColors.Window;
            this.cbxMode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbxMode.Name = "cbxMode";
            this.cbxMode.Size = new System.Drawing.Size(200, 25);
            this.cbxMode.SelectedIndexChanged += new System.EventHandler(this.cbxMode_SelectedIndexChanged);
            // 
            // edZALLARIX
            // 
            this.edZALLARIX.Name = "edZALLARIX";
            this.edZALLARIX.Size = new System.Drawing.Size(100, 25);
            this.edZALLARIX.ToolTipText = "Melder ID oder Gruppenadresse";
            this.edZALLARIX.Visible = false;
            // 
            // cbxInterval
            // 
            this.cbxInterval.Name = "cbxInterval";
            this.cbxInterval.Size = new System.Drawing.Size(121, 25);
            this.cbxInterval.Visible = false;
            this.cbxInterval.SelectedIndexChanged += new System.EventHandler(this.cbxInterval_SelectedIndexChanged);
            // 
            // btnStart
            // 
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(51, 22);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(51, 22);
            this.btnStop.Text = "Stop";
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // saveDialog
            // 
            this.saveDialog.Filter = "Projekt-Dateien|*.zallarix|Alle Dateien|*.*";
            this.saveDialog.Title = "#saveProjectTitle";
            // 
            // openDialog
            // 
            this.openDialog.Filter = "Projekt-Dateien|*.zallarix|Alle Dateien|*.*";
            this.openDialog.Title = "#openProjectTitle";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 459);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(715, 66);
            this.panel1.TabIndex = 52;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.reInfo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reOutput);
            this.splitContainer1.Size = new System.Drawing.Size(715, 66);
            this.splitContainer1.SplitterDistance = 344;
            this.splitContainer1.TabIndex = 0;
            // 
            // reInfo
            // 
            this.reInfo.BackColor = System.Drawing.Color.LightYellow;
            this.reInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reInfo.Location = new System.Drawing.Point(0, 0);
            this.reInfo.Name = "reInfo";
            this.reInfo.Size = new System.Drawing.Size(344, 66);
            this.reInfo.TabIndex = 57;
            this.reInfo.Text = "";
            // 
            // reOutput
            // 
            this.reOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reOutput.Location = new System.Drawing.Point(0, 0);
            this.reOutput.Name = "reOutput";
            this.reOutput.Size = new System.Drawing.Size(367, 66);
            this.reOutput.TabIndex = 56;
            this.reOutput.Text = "";
            // 
            // pnTop
            // 
            this.pnTop.Controls.Add(this.splitContainer);
            this.pnTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnTop.Location = new System.Drawing.Point(0, 49);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(715, 410);
            this.pnTop.TabIndex = 53;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pnList);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnZALLARIXSettings);
            this.splitContainer.Panel2.Controls.Add(this.grdHistory);
            this.splitContainer.Panel2.Controls.Add(this.grdData);
            this.splitContainer.Size = new System.Drawing.Size(715, 410);
            this.splitContainer.SplitterDistance = 130;
            this.splitContainer.TabIndex = 34;
            // 
            // pnList
            // 
            this.pnList.BackColor = System.Drawing.SystemColors.Control;
            this.pnList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnList.Controls.Add(this.lbZALLARIX);
            this.pnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnList.Location = new System.Drawing.Point(0, 0);
            this.pnList.Name = "pnList";
            this.pnList.Size = new System.Drawing.Size(130, 410);
            this.pnList.TabIndex = 33;
            // 
            // lbZALLARIX
            // 
            this.lbZALLARIX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbZALLARIX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbZALLARIX.FormattingEnabled = true;
            this.lbZALLARIX.Location = new System.Drawing.Point(0, 0);
            this.lbZALLARIX.Name = "lbZALLARIX";
            this.lbZALLARIX.Size = new System.Drawing.Size(128, 405);
            this.lbZALLARIX.TabIndex = 34;
            this.lbZALLARIX.ThreeDCheckBoxes = true;
            this.lbZALLARIX.SelectedIndexChanged += new System.EventHandler(this.lbZALLARIX_SelectedIndexChanged_1);
            this.lbZALLARIX.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbZALLARIX_ItemCheck);
            // 
            // pnZALLARIXSettings
            // 
            this.pnZALLARIXSettings.Controls.Add(this.btnFind);
            this.pnZALLARIXSettings.Controls.Add(this.btnDelete);
            this.pnZALLARIXSettings.Controls.Add(this.btnSignalOff);
            this.pnZALLARIXSettings.Controls.Add(this.btnSignalOn);
            this.pnZALLARIXSettings.Controls.Add(this.edID);
            this.pnZALLARIXSettings.Controls.Add(this.lblID);
            this.pnZALLARIXSettings.Controls.Add(this.edGroup);
            this.pnZALLARIXSettings.Controls.Add(this.lblGroup);
            this.pnZALLARIXSettings.Controls.Add(this.edName);
            this.pnZALLARIXSettings.Controls.Add(this.lblName);
            this.pnZALLARIXSettings.Location = new System.Drawing.Point(16, 29);
            this.pnZALLARIXSettings.Name = "pnZALLARIXSettings";
            this.pnZALLARIXSettings.Size = new System.Drawing.Size(472, 267);
            this.pnZALLARIXSettings.TabIndex = 5;
            this.pnZALLARIXSettings.Visible = false;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(130, 77);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 10;
            this.btnFind.Text = "#find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(130, 127);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "#delete";
            this.toolTip.SetToolTip(this.btnDelete, "Melder aus der Liste löschen");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSignalOff
            // 
            this.btnSignalOff.Location = new System.Drawing.Point(335, 26);
            this.btnSignalOff.Name = "btnSignalOff";
            this.btnSignalOff.Size = new System.Drawing.Size(75, 23);
            this.btnSignalOff.TabIndex = 8;
            this.btnSignalOff.Text = "#signalOFF";
            this.btnSignalOff.UseVisualStyleBackColor = true;
            this.btnSignalOff.Click += new System.EventHandler(this.btnSignalOff_Click);
            // 
            // btnSignalOn
            // 
            this.btnSignalOn.Location = new System.Drawing.Point(254, 26);
            this.btnSignalOn.Name = "btnSignalOn";
            this.btnSignalOn.Size = new System.Drawing.Size(75, 23);
            this.btnSignalOn.TabIndex = 7;
            this.btnSignalOn.Text = "#signalON";
            this.btnSignalOn.UseVisualStyleBackColor = true;
            this.btnSignalOn.Click += new System.EventHandler(this.btnSignalOn_Click);
            // 
            // edID
            // 
            this.edID.Location = new System.Drawing.Point(15, 129);
            this.edID.Name = "edID";
            this.edID.ReadOnly = true;
            this.edID.Size = new System.Drawing.Size(100, 20);
            this.edID.TabIndex = 5;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(15, 114);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(22, 13);
            this.lblID.TabIndex = 4;
            this.lblID.Text = "#id";
            // 
            // edGroup
            // 
            this.edGroup.Location = new System.Drawing.Point(15, 79);
            this.edGroup.Name = "edGroup";
            this.edGroup.ReadOnly = true;
            this.edGroup.Size = new System.Drawing.Size(100, 20);
            this.edGroup.TabIndex = 3;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(15, 64);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(41, 13);
            this.lblGroup.TabIndex = 2;
            this.lblGroup.Text = "#group";
            // 
            // edName
            // 
            this.edName.Location = new System.Drawing.Point(15, 29);
            this.edName.MaxLength = 20;
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(215, 20);
            this.edName.TabIndex = 1;
            this.edName.TextChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 14);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "#name";
            // 
            // grdHistory
            // 
            this.grdHistory.AllowUserToAddRows = false;
            this.grdHistory.AllowUserToDeleteRows = false;
            this.grdHistory.AllowUserToOrderColumns = true;
            this.grdHistory.AutoGenerateColumns = false;
            this.grdHistory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NA_230,
            this.ALARM_TEMP,
            this.TALARM_F,
            this.TALARM_D,
            this.ALARM_F,
            this.ALARM_D,
            this.BATT_LOW,
            this.ALARM_R,
            this.STATE,
            this.ERR_RK,
            this.ERR_TS});
            this.grdHistory.DataSource = this.tabHistoryBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdHistory.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdHistory.Location = new System.Drawing.Point(253, 258);
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdHistory.Size = new System.Drawing.Size(310, 127);
            this.grdHistory.TabIndex = 4;
            // 
            // tabHistoryBindingSource
            // 
            this.tabHistoryBindingSource.DataMember = "tabHistory";
            this.tabHistoryBindingSource.DataSource = this.dsZALLARIX;
            // 
            // dsZALLARIX
            // 
            this.dsZALLARIX.DataSetName = "dsZALLARIX";
            this.dsZALLARIX.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grdData
            // 
            this.grdData.AllowUserToAddRows = false;
            this.grdData.AllowUserToOrderColumns = true;
            this.grdData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grdData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CREATEDATE,
            this.GRUPPENADRESSE,
            this.MELDER,
            this.ZALLARIX_Name,
            this.SERIENNUMMER,
            this.BETRIEBSZEIT,
            this.RAUCHKAMMERWERT,
            this.VERSCHMUTZUNGSGRAD,
            this.BATTERIESPANNUNG,
            this.TEMPERATUR,
            this.ANZAHL_RAUCHALARM,
            this.ANZAHL_THERMOALARM,
            this.ANZAHL_TESTALARM,
            this.ANZAHL_ALARM_D,
            this.ANZAHL_ALARM_F,
            this.ANZAHL_TESTALARM_D,
            this.ANZAHL_TESTALARM_F});
            this.grdData.Cursor = System.Windows.Forms.Cursors.Arrow;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdData.DefaultCellStyle = dataGridViewCellStyle5;
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdData.Location = new System.Drawing.Point(0, 0);
            this.grdData.Name = "grdData";
            this.grdData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdData.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.grdData.Size = new System.Drawing.Size(581, 410);
            this.grdData.TabIndex = 1;
            this.grdData.Visible = false;
            this.grdData.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grdData_UserDeletingRow);
            this.grdData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdData_CellFormatting);
            // 
            // CREATEDATE
            // 
            this.CREATEDATE.DataPropertyName = "CREATEDATE";
            dataGridViewCellStyle7.Format = "g";
            dataGridViewCellStyle7.NullValue = null;
            this.CREATEDATE.DefaultCellStyle = dataGridViewCellStyle7;
            this.CREATEDATE.HeaderText = "#Zeitstempel";
            this.CREATEDATE.MinimumWidth = 20;
            this.CREATEDATE.Name = "CREATEDATE";
            this.CREATEDATE.ToolTipText = "#Zeitstempel_TT";
            this.CREATEDATE.Width = 95;
            // 
            // GRUPPENADRESSE
            // 
            this.GRUPPENADRESSE.DataPropertyName = "GRUPPENADRESSE";
            this.GRUPPENADRESSE.HeaderText = "Gruppe";
            this.GRUPPENADRESSE.MinimumWidth = 20;
            this.GRUPPENADRESSE.Name = "GRUPPENADRESSE";
            this.GRUPPENADRESSE.ToolTipText = "Gruppe_TT";
            this.GRUPPENADRESSE.Width = 60;
            // 
            // MELDER
            // 
            this.MELDER.DataPropertyName = "MELDER";
            this.MELDER.HeaderText = "#Melder";
            this.MELDER.MinimumWidth = 20;
            this.MELDER.Name = "MELDER";
            this.MELDER.ToolTipText = "#Melder ID_TT";
            this.MELDER.Width = 60;
            // 
            // ZALLARIX_Name
            // 
            this.ZALLARIX_Name.DataPropertyName = "RWMNAME";
            this.ZALLARIX_Name.HeaderText = "Name";
            this.ZALLARIX_Name.MinimumWidth = 20;
            this.ZALLARIX_Name.Name = "ZALLARIX_Name";
            // 
            // SERIENNUMMER
            // 
            this.SERIENNUMMER.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SERIENNUMMER.DataPropertyName = "SERIENNUMMER";
            this.SERIENNUMMER.HeaderText = "Seriennummer";
            this.SERIENNUMMER.MinimumWidth = 20;
            this.SERIENNUMMER.Name = "SERIENNUMMER";
            this.SERIENNUMMER.ToolTipText = "Seriennummer";
            this.SERIENNUMMER.Width = 120;
            // 
            // BETRIEBSZEIT
            // 
            this.BETRIEBSZEIT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.BETRIEBSZEIT.DataPropertyName = "BETRIEBSZEIT";
            dataGridViewCellStyle8.Format = "t";
            dataGridViewCellStyle8.NullValue = null;
            this.BETRIEBSZEIT.DefaultCellStyle = dataGridViewCellStyle8;
            this.BETRIEBSZEIT.HeaderText = "Betriebszeit";
            this.BETRIEBSZEIT.MinimumWidth = 20;
            this.BETRIEBSZEIT.Name = "BETRIEBSZEIT";
            this.BETRIEBSZEIT.ToolTipText = "Betriebszeit";
            this.BETRIEBSZEIT.Visible = false;
            // 
            // RAUCHKAMMERWERT
            // 
            this.RAUCHKAMMERWERT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.RAUCHKAMMERWERT.DataPropertyName = "RAUCHKAMMERWERT";
            dataGridViewCellStyle9.Format = "0.0 mV";
            dataGridViewCellStyle9.NullValue = null;
            this.RAUCHKAMMERWERT.DefaultCellStyle = dataGridViewCellStyle9;
            this.RAUCHKAMMERWERT.HeaderText = "Rauchkammerwert";
            this.RAUCHKAMMERWERT.MinimumWidth = 20;
            this.RAUCHKAMMERWERT.Name = "RAUCHKAMMERWERT";
            this.RAUCHKAMMERWERT.ToolTipText = "Rauchkammerwert";
            this.RAUCHKAMMERWERT.Visible = false;
            // 
            // VERSCHMUTZUNGSGRAD
            // 
            this.VERSCHMUTZUNGSGRAD.DataPropertyName = "VERSCHMUTZUNGSGRAD";
            dataGridViewCellStyle10.NullValue = null;
            this.VERSCHMUTZUNGSGRAD.DefaultCellStyle = dataGridViewCellStyle10;
            this.VERSCHMUTZUNGSGRAD.HeaderText = "Verschmutzungsgrad";
            this.VERSCHMUTZUNGSGRAD.MinimumWidth = 20;
            this.VERSCHMUTZUNGSGRAD.Name = "VERSCHMUTZUNGSGRAD";
            this.VERSCHMUTZUNGSGRAD.ToolTipText = "Verschmutzungsgrad";
            this.VERSCHMUTZUNGSGRAD.Width = 136;
            // 
            // BATTERIESPANNUNG
            // 
            this.BATTERIESPANNUNG.DataPropertyName = "BATTERIESPANNUNG";
            dataGridViewCellStyle11.Format = "0.0 V";
            dataGridViewCellStyle11.NullValue = null;
            this.BATTERIESPANNUNG.DefaultCellStyle = dataGridViewCellStyle11;
            this.BATTERIESPANNUNG.HeaderText = "Batteriespannung";
            this.BATTERIESPANNUNG.MinimumWidth = 20;
            this.BATTERIESPANNUNG.Name = "BATTERIESPANNUNG";
            this.BATTERIESPANNUNG.ToolTipText = "Batteriespannung";
            this.BATTERIESPANNUNG.Width = 117;
            // 
            // TEMPERATUR
            // 
            this.TEMPERATUR.DataPropertyName = "TEMPERATUR";
            dataGridViewCellStyle12.Format = "0.0 °C";
            this.TEMPERATUR.DefaultCellStyle = dataGridViewCellStyle12;
            this.TEMPERATUR.HeaderText = "Temperatur";
            this.TEMPERATUR.MinimumWidth = 20;
            this.TEMPERATUR.Name = "TEMPERATUR";
            this.TEMPERATUR.ToolTipText = "Temperatur";
            this.TEMPERATUR.Width = 80;
            // 
            // ANZAHL_RAUCHALARM
            // 
            this.ANZAHL_RAUCHALARM.DataPropertyName = "ANZAHL_RAUCHALARM";
            this.ANZAHL_RAUCHALARM.FillWeight = 80F;
            this.ANZAHL_RAUCHALARM.HeaderText = "Anzahl Rauchalarm";
            this.ANZAHL_RAUCHALARM.MinimumWidth = 20;
            this.ANZAHL_RAUCHALARM.Name = "ANZAHL_RAUCHALARM";
            this.ANZAHL_RAUCHALARM.ToolTipText = "Anzahl Rauchalarm";
            this.ANZAHL_RAUCHALARM.Visible = false;
            this.ANZAHL_RAUCHALARM.Width = 50;
            // 
            // ANZAHL_THERMOALARM
            // 
            this.ANZAHL_THERMOALARM.DataPropertyName = "ANZAHL_THERMOALARM";
            this.ANZAHL_THERMOALARM.FillWeight = 80F;
            this.ANZAHL_THERMOALARM.HeaderText = "Anzahl Thermoalarm";
            this.ANZAHL_THERMOALARM.MinimumWidth = 20;
            this.ANZAHL_THERMOALARM.Name = "ANZAHL_THERMOALARM";
            this.ANZAHL_THERMOALARM.ToolTipText = "Anzahl Thermoalarm";
            this.ANZAHL_THERMOALARM.Visible = false;
            this.ANZAHL_THERMOALARM.Width = 50;
            // 
            // ANZAHL_TESTALARM
            // 
            this.ANZAHL_TESTALARM.DataPropertyName = "ANZAHL_TESTALARM";
            this.ANZAHL_TESTALARM.FillWeight = 80F;
            this.ANZAHL_TESTALARM.HeaderText = "Anzahl Testalarm";
            this.ANZAHL_TESTALARM.MinimumWidth = 20;
            this.ANZAHL_TESTALARM.Name = "ANZAHL_TESTALARM";
            this.ANZAHL_TESTALARM.ToolTipText = "Anzahl Testalarm";
            this.ANZAHL_TESTALARM.Visible = false;
            this.ANZAHL_TESTALARM.Width = 50;
            // 
            // ANZAHL_ALARM_D
            // 
            this.ANZAHL_ALARM_D.DataPropertyName = "ANZAHL_ALARM_D";
            this.ANZAHL_ALARM_D.FillWeight = 80F;
            this.ANZAHL_ALARM_D.HeaderText = "Anzahl Alarm Draht";
            this.ANZAHL_ALARM_D.MinimumWidth = 20;
            this.ANZAHL_ALARM_D.Name = "ANZAHL_ALARM_D";
            this.ANZAHL_ALARM_D.ToolTipText = "Anzahl Alarm Draht";
            this.ANZAHL_ALARM_D.Visible = false;
            this.ANZAHL_ALARM_D.Width = 50;
            // 
            // ANZAHL_ALARM_F
            // 
            this.ANZAHL_ALARM_F.DataPropertyName = "ANZAHL_ALARM_F";
            this.ANZAHL_ALARM_F.FillWeight = 80F;
            this.ANZAHL_ALARM_F.HeaderText = "Anzahl Alarm Funk";
            this.ANZAHL_ALARM_F.MinimumWidth = 20;
            this.ANZAHL_ALARM_F.Name = "ANZAHL_ALARM_F";
            this.ANZAHL_ALARM_F.ToolTipText = "Anzahl Alarm Funk";
            this.ANZAHL_ALARM_F.Visible = false;
            this.ANZAHL_ALARM_F.Width = 50;
            // 
            // ANZAHL_TESTALARM_D
            // 
            this.ANZAHL_TESTALARM_D.DataPropertyName = "ANZAHL_TESTALARM_D";
            this.ANZAHL_TESTALARM_D.FillWeight = 80F;
            this.ANZAHL_TESTALARM_D.HeaderText = "Anzahl Testalarm Draht";
            this.ANZAHL_TESTALARM_D.MinimumWidth = 20;
            this.ANZAHL_TESTALARM_D.Name = "ANZAHL_TESTALARM_D";
            this.ANZAHL_TESTALARM_D.ToolTipText = "Anzahl Testalarm Draht";
            this.ANZAHL_TESTALARM_D.Visible = false;
            this.ANZAHL_TESTALARM_D.Width = 50;
            // 
            // ANZAHL_TESTALARM_F
            // 
            this.ANZAHL_TESTALARM_F.DataPropertyName = "ANZAHL_TESTALARM_F";
            this.ANZAHL_TESTALARM_F.FillWeight = 80F;
            this.ANZAHL_TESTALARM_F.HeaderText = "Anzahl Testalarm Funk";
            this.ANZAHL_TESTALARM_F.MinimumWidth = 20;
            this.ANZAHL_TESTALARM_F.Name = "ANZAHL_TESTALARM_F";
            this.ANZAHL_TESTALARM_F.ToolTipText = "Anzahl Testalarm Funk";
            this.ANZAHL_TESTALARM_F.Visible = false;
            this.ANZAHL_TESTALARM_F.Width = 50;
            // 
            // cbxAlwaysQuitDiagnostic
            // 
            this.cbxAlwaysQuitDiagnostic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAlwaysQuitDiagnostic.AutoSize = true;
            this.cbxAlwaysQuitDiagnostic.Checked = true;
            this.cbxAlwaysQuitDiagnostic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxAlwaysQuitDiagnostic.Location = new System.Drawing.Point(638, 31);
            this.cbxAlwaysQuitDiagnostic.Name = "cbxAlwaysQuitDiagnostic";
            this.cbxAlwaysQuitDiagnostic.Size = new System.Drawing.Size(77, 17);
            this.cbxAlwaysQuitDiagnostic.TabIndex = 54;
            this.cbxAlwaysQuitDiagnostic.Text = " Auto EOD";
            this.cbxAlwaysQuitDiagnostic.UseVisualStyleBackColor = true;
            this.cbxAlwaysQuitDiagnostic.Visible = false;
            this.cbxAlwaysQuitDiagnostic.CheckedChanged += new System.EventHandler(this.cbxAlwaysQuitDiagnostic_CheckedChanged);
            // 
            // tabZALLARIXBindingSource
            // 
            this.tabZALLARIXBindingSource.AllowNew = false;
            this.tabZALLARIXBindingSource.DataMember = "tabZALLARIX";
            this.tabZALLARIXBindingSource.DataSource = this.dsZALLARIX;
            // 
            // NA_230
            // 
            this.NA_230.DataPropertyName = "NA_230";
            this.NA_230.HeaderText = "NA_230";
            this.NA_230.Name = "NA_230";
            this.NA_230.Visible = false;
            // 
            // ALARM_TEMP
            // 
            this.ALARM_TEMP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ALARM_TEMP.DataPropertyName = "ALARM_TEMP";
            this.ALARM_TEMP.FillWeight = 110F;
            this.ALARM_TEMP.HeaderText = "ALARM_TEMP";
            this.ALARM_TEMP.Name = "ALARM_TEMP";
            this.ALARM_TEMP.Width = 86;
            // 
            // TALARM_F
            // 
            this.TALARM_F.DataPropertyName = "TALARM_F";
            this.TALARM_F.HeaderText = "TALARM_F";
            this.TALARM_F.Name = "TALARM_F";
            this.TALARM_F.Visible = false;
            // 
            // TALARM_D
            // 
            this.TALARM_D.DataPropertyName = "TARLAM_D";
            this.TALARM_D.HeaderText = "TARLAM_D";
            this.TALARM_D.Name = "TALARM_D";
            this.TALARM_D.Visible = false;
            // 
            // ALARM_F
            // 
            this.ALARM_F.DataPropertyName = "ALARM_F";
            this.ALARM_F.HeaderText = "ALARM_F";
            this.ALARM_F.Name = "ALARM_F";
            // 
            // ALARM_D
            // 
            this.ALARM_D.DataPropertyName = "ALARM_D";
            this.ALARM_D.HeaderText = "ALARM_D";
            this.ALARM_D.Name = "ALARM_D";
            // 
            // BATT_LOW
            // 
            this.BATT_LOW.DataPropertyName = "BATT_LOW";
            this.BATT_LOW.HeaderText = "BATT_LOW";
            this.BATT_LOW.Name = "BATT_LOW";
            // 
            // ALARM_R
            // 
            this.ALARM_R.DataPropertyName = "ALARM_R";
            this.ALARM_R.HeaderText = "ALARM_R";
            this.ALARM_R.Name = "ALARM_R";
            // 
            // STATE
            // 
            this.STATE.DataPropertyName = "STATE";
            this.STATE.HeaderText = "STATE";
            this.STATE.Name = "STATE";
            this.STATE.Visible = false;
            // 
            // ERR_RK
            // 
            this.ERR_RK.DataPropertyName = "ERR_RK";
            this.ERR_RK.HeaderText = "ERR_RK";
            this.ERR_RK.Name = "ERR_RK";
            // 
            // ERR_TS
            // 
            this.ERR_TS.DataPropertyName = "ERR_TS";
            this.ERR_TS.HeaderText = "ERR_TS";
            this.ERR_TS.Name = "ERR_TS";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 547);
            this.Controls.Add(this.cbxAlwaysQuitDiagnostic);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMain";
            this.Text = ". . . X Y Z ..... Test-Tool für ZALLARIX";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnTop.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnList.ResumeLayout(false);
            this.pnZALLARIXSettings.ResumeLayout(false);
            this.pnZALLARIXSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZALLARIX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabZALLARIXBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar pBar;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripMenuItem miPorts;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripComboBox cbxMode;
        private System.Windows.Forms.ToolStripButton btnStart;
        private System.Windows.Forms.ToolStripStatusLabel lblPort;
        private System.Windows.Forms.ToolStripStatusLabel lblInfo;
        private System.Windows.Forms.ToolStripTextBox edZALLARIX;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.ToolStripMenuItem miOpenProject;
        private System.Windows.Forms.ToolStripMenuItem miSaveProjectAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miOpenData;
        private System.Windows.Forms.ToolStripMenuItem miSaveDataAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miNewProject;
        private System.Windows.Forms.ToolStripComboBox cbxInterval;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private dsZALLARIX dsZALLARIX;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aLARMTSDataGridViewCheckBoxColumn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnTop;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel pnList;
        private System.Windows.Forms.DataGridView grdHistory;
        private System.Windows.Forms.DataGridView grdData;
        private System.Windows.Forms.CheckedListBox lbZALLARIX;
        private System.Windows.Forms.CheckBox cbxAlwaysQuitDiagnostic;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox reInfo;
        private System.Windows.Forms.RichTextBox reOutput;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miDeleteZALLARIXList;
        private System.Windows.Forms.ToolStripMenuItem miDeleteMeasure;
        private System.Windows.Forms.ToolStripMenuItem miGetVersion;
        private System.Windows.Forms.Panel pnZALLARIXSettings;
        private System.Windows.Forms.TextBox edID;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox edGroup;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.TextBox edName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ToolStripButton btnSetup;
        private System.Windows.Forms.ToolStripButton btnDiagnose;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSignalOff;
        private System.Windows.Forms.Button btnSignalOn;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ToolStripMenuItem miSetup;
        private System.Windows.Forms.ToolStripMenuItem miWork;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn RWMNAME;
        private System.Windows.Forms.ToolStripMenuItem miExport;
        private System.Windows.Forms.ToolStripMenuItem miLanguage;
        private System.Windows.Forms.ToolStripMenuItem miDE;
        private System.Windows.Forms.ToolStripMenuItem miEN;
        private System.Windows.Forms.ToolStripMenuItem miSupport;
        private System.Windows.Forms.BindingSource tabHistoryBindingSource;
        private System.Windows.Forms.ToolStripMenuItem miDoku;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miProjectSummary;
        private System.Windows.Forms.ToolStripMenuItem miSaveProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private System.Windows.Forms.BindingSource tabZALLARIXBindingSource;
        private System.Windows.Forms.ToolStripMenuItem miSaveData;
        private System.Windows.Forms.DataGridViewTextBoxColumn CREATEDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn GRUPPENADRESSE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MELDER;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZALLARIX_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn SERIENNUMMER;
        private System.Windows.Forms.DataGridViewTextBoxColumn BETRIEBSZEIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn RAUCHKAMMERWERT;
        private System.Windows.Forms.DataGridViewTextBoxColumn VERSCHMUTZUNGSGRAD;
        private System.Windows.Forms.DataGridViewTextBoxColumn BATTERIESPANNUNG;
        private System.Windows.Forms.DataGridViewTextBoxColumn TEMPERATUR;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_RAUCHALARM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_THERMOALARM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_TESTALARM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_ALARM_D;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_ALARM_F;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_TESTALARM_D;
        private System.Windows.Forms.DataGridViewTextBoxColumn ANZAHL_TESTALARM_F;
        private System.Windows.Forms.DataGridViewCheckBoxColumn NA_230;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ALARM_TEMP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn TALARM_F;
        private System.Windows.Forms.DataGridViewCheckBoxColumn TALARM_D;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ALARM_F;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ALARM_D;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BATT_LOW;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ALARM_R;
        private System.Windows.Forms.DataGridViewTextBoxColumn STATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ERR_RK;
        private System.Windows.Forms.DataGridViewTextBoxColumn ERR_TS;
    }
}
