/*
 * The main window of the ZALLARIX test tool, built around one ZALLARIX_Diagnostics object. The
 * constructor connects the form's on* handlers to that object's callback fields. The diagnostic
 * object reports back through these handlers, and each one uses Invoke to run a matching call*
 * method that updates the controls on the form's thread. The form switches between a setup view
 * (device list and per-device settings panel) and diagnostic views (measurement grid or event
 * history), depending on isSetupMode and the DiagnosticMode chosen in cbxMode. The Start, Find and
 * Signal buttons set OnDataReady before calling StartAnalyseMode, so every result comes back
 * through onDataReady. The shared state is the project and data file paths, isSetupMode, and
 * lbZALLARIX, whose item indices are used directly as indices into myDiagnostic.ZALLARIXList.
 */
namespace ZALLARIX
{
    #region Using Directives
    using global::Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// Hauptanwendung
    /// </summary>
    public partial class frmMain : Form
    {
        #region Felder

        // Menueeintraege
        private List<ToolStripMenuItem> miList = new List<ToolStripMenuItem>();

        // Uebersetzung
        private Localizer localize = new Localizer();

        // Die ZALLARIX Diagnostic
        private ZALLARIX_Diagnostics myDiagnostic;

        // Projektdatei
        private string myProject = "";

        /// <summary>
        /// Every mode switch in setDiagnosticMode sets this to true; it is set to false only for
        /// dmDiagnostic and dmRecord.
        /// </summary>
        private bool myShowMessage = true;

        /// <summary>
        /// Starts true. SetupMode sets it and DiagnoseMode clears it. It decides the combo-box
        /// offset in cbxMode_SelectedIndexChanged (0 in setup, 2 otherwise), what btnStart_Click
        /// starts, and which of miSetup or miWork EnableControls turns back on.
        /// </summary>
        private bool isSetupMode = true;

        // Datei der Messdaten
        private string myMeasureDataFile = "";

        // Uebersetzungsdatei
        private string myLocalizeFile = "";

        /// <summary>
        /// Signature used to marshal callAppendText onto the form's thread with Invoke, as
        /// onResponse does for each response string.
        /// </summary>
        private delegate void AppendTextDelegate(string _txt);

        /// <summary>
        /// Signature of callUpdateGUI, through which onDataReady forwards the state of a finished
        /// step and its validity flag to the form's thread.
        /// </summary>
        private delegate void DlgUpdateGUI(DiagnosticState _state, bool _valid);

        #endregion

        #region Constructur

        /// <summary>
        /// Construktur
        /// </summary>
        /// <param name="_prog">Projektname als Startparameter</param>
        public frmMain(string _prog)
        {
            // Komponenten bereitstellen
            this.InitializeComponent();

            // Die ZALLARIX Diagnostic
            this.myDiagnostic = new ZALLARIX_Diagnostics();

            // ------------------------------------
            // Ereignisse Einhaengen
            // ------------------------------------
            // Visualize Info Eevnet
            this.myDiagnostic.OnInfo = new DlgInfoMessagePlus(this.onInfoMessage);
            // On Diagnostic Begin
            this.myDiagnostic.OnBegin = new DlgNotification(this.onBeginDiagnostic);
            // Anzeige der Device ID waehrend der Analyse
            this.myDiagnostic.OnAnalyseID = new DlgInfoMessage(this.onAnalyseID);
            // Kritische Fehler
            this.myDiagnostic.OnErrorMessage = new DlgInfoMessage(this.onErrorMessage);
            // Hinzufuegen eines neuen Device
            this.myDiagnostic.OnAppendZALLARIX = new DlgZALLARIXChange(this.onAppendZALLARIX);
            // Visulaisiere Port-Anbindung
            this.myDiagnostic.OnConnectPort = new DlgInfoMessage(this.onConnectPort);
            // Intervallliste holen
            this.myDiagnostic.OnGetInterval = new DlgInfoMessage(this.onGetInterval);
            // Medlderwert wird geaendert
            this.myDiagnostic.OnChangeZALLARIX = new DlgZALLARIXChange(this.onChangeZALLARIX);
            // Vor hinzufuegen neuer Messdaten 
            this.myDiagnostic.OnBeforeAppendData = new DlgNotification(this.onBeforeAppendData);
            // Nach hinzufuegen neuer Messdaten
            this.myDiagnostic.OnAfterAppendData = new DlgNotification(this.onAfterAppendData);

            // Uebersetzung in der Klasse uebergeben, damit die Ausgaben in der Sprache 
            // angezeigt werden
            this.myDiagnostic.localize = this.localize;

            // Wenn ein Projekt uebergebenb wurde, dann wird geschaut, ob das Projekt auch existiert
            // Falls ja wird es geladen, falls nein, wird ein leeres, neus Projekt angelegt
            // Ist keiner Name uebergeben worden, oeffne das letzte Projekt, falls es existiert
            if (_prog != "")
            {
                // A path given at start is kept as is here. It is loaded later, when frmMain_Shown
                // passes it to ReloadProject and takes the returned path as the current project.
                this.myProject = _prog;
            }
            else
            {
                // Without a start argument, the last project path stored by the diagnostic object
                // is used. If it is empty, TranslateApp then replaces it with the translated
                // new-project name.
                this.myProject = this.myDiagnostic.LastProject;
            }

            // Wenn das Logging aktiviert ist, dann Ereignis einhaengen
            if (this.myDiagnostic.Logging)
            {
                // The response handler is attached only if Logging is on at construction time.
                // Changing Logging later neither adds nor removes it here.
                this.myDiagnostic.ResponseEvent += new ResponseReceivedEventHandler(this.onResponse);
            }

            // Uebersetzung der APP
            this.TranslateApp();

            // Modus waehlen
            this.setDiagnosticMode(DiagnosticMode.dmDiagnostic);

            // Header mit Projektname beschriften
            this.SetHeader();

            // Messwertliste in das Grid hängen
            this.grdHistory.DataSource = this.myDiagnostic.myHistory;

            //Setup- oder Diagnostic - Modus starten
            if ((myProject == "") || (Path.GetFileName(myProject) == localize.Translate("#newProject")))
                this.SetupMode();
            else
            {
                // A named project skips SetupMode at this point; frmMain_Shown picks the view once
                // the project has really been loaded. Plain Save is allowed only then, because
                // miSaveProject_Click writes to myProject without asking for a path.
                miSaveProject.Enabled = true;
            }
            
            // Init Logger  
            if (this.myDiagnostic.Logging)
            {
                // The two log file names are relative paths, so they resolve against the process's
                // current working directory, not the executable's folder.
                CLog.init("Error.txt", "Info.txt");
            }
        }
        // Anzeige nach Reihenfolge sortieren
        private void SortDataGrid()
        {
            // The eight listed columns are moved to the front; the others keep their relative
            // order. Names are the grid column Names from the designer, such as ZALLARIX_Name, not the
            // data property RWMNAME.
            grdData.DataSource = myDiagnostic.myTable;
            // DisplayIndex changes only the visible order. Column Index values, which TranslateApp
            // loops over and CellFormatting compares with e.ColumnIndex, keep their original
            // order. Columns["…"] returns null for an unknown name, so renaming a grid column
            // needs the same change here.
            grdData.Columns["CREATEDATE"].DisplayIndex = 0;
            grdData.Columns["ZALLARIX_Name"].DisplayIndex = 1;
            grdData.Columns["SERIENNUMMER"].DisplayIndex = 2;
            grdData.Columns["TEMPERATUR"].DisplayIndex = 3;
            grdData.Columns["VERSCHMUTZUNGSGRAD"].DisplayIndex = 4;
            grdData.Columns["BATTERIESPANNUNG"].DisplayIndex = 5;
            grdData.Columns["GRUPPENADRESSE"].DisplayIndex = 6;
            grdData.Columns["MELDER"].DisplayIndex = 7;
        }

        // Zeigt das Hauptfenster an
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Lade Projekt
            this.myProject = this.myDiagnostic.ReloadProject(this.myProject);
            // ReloadProject returns the path actually in use, which may differ from the one passed
            // in, so the title is rebuilt with it before the view is chosen.
            this.SetHeader();

            // falls kein Projekt gelesen Wurde, oeffne Setup, ansonsten Diagnoseview
            if ((myProject == "") || (Path.GetFileName(myProject) == localize.Translate("#newProject")))
                this.SetupMode();
            else
            {
                this.DiagnoseMode();
                // DiagnoseMode has already selected index 1. Assigning the same index again raises
                // no SelectedIndexChanged, so this only has an effect if the selection changed in
                // between.
                this.cbxMode.SelectedIndex=1;
            }

            // Sicherungsdatei vorhanden und Installation bestaetigt? Sonst Sicherung verwerfen
            if (this.myDiagnostic.CheckBackup() && MessageBox.Show(localize.Translate("#BackupExists"), localize.Translate("#WarnBoxHeader"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                this.myDiagnostic.LoadData("");
            else
                this.myDiagnostic.ClearBackup();

            // Suche den COM-Port zum Beginn
            FindComPort();
            // Runs last, after a backup may have been restored, so grdData is bound to myTable and
            // its columns are reordered only once the window is visible.
            SortDataGrid();

        }

       // Wenn Hauptfenster geschlossen wird, frage ob Daten gesichert werden sollen
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A true CheckBackup counts as unsaved measurement data, and the user decides whether
            // to save, discard or stay.
            if (myDiagnostic.CheckBackup())
            {
                // Yes saves through the data Save As dialog, No discards the backup, and Cancel
                // keeps the form open.
                DialogResult res = MessageBox.Show(localize.Translate("#data_not_saved"), localize.Translate("#WarnBoxHeader"), MessageBoxButtons.YesNoCancel);
                switch(res)
                {
                    case DialogResult.Yes:
                        this.SaveDataAs();
                        // A cancelled or failed save leaves the backup, and the form stays open.
                        if (myDiagnostic.CheckBackup())
                            e.Cancel = true;
                        else
                            myDiagnostic.Close();
                        break;

                    case DialogResult.No:
                        // The backup is cleared before Close, using the same call frmMain_Shown
                        // makes when the user declines to restore a backup.
                        myDiagnostic.ClearBackup();
                        myDiagnostic.Close();
                        break;

                    default:
                        // Any other result, Cancel included, stops the close, and myDiagnostic
                        // stays open.
                        e.Cancel = true;
                        break;
                }
            }
            else
                myDiagnostic.Close();
          
        }


        #endregion

        #region Interne Methoden
        /// <summary>
        /// Übersetzung der GUI
        /// </summary>
        private void TranslateApp()
        {
            // Lade Übersetzungsfile, standardmäßig wird aber des default geladen
            this.myLocalizeFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\language.xml";
            // The language file lies next to the executable. Load takes the language code stored
            // in myDiagnostic, which miDE_Click and miEN_Click set to "de" or "en" before calling
            // this method again.
            this.localize.Load(this.myLocalizeFile, this.myDiagnostic.Language);

            // if new project 
            if (myProject == "")
                myProject = localize.Translate("#newProject");

            // TranslateApp runs again on every language switch, so the title is rebuilt here with
            // the newly translated app name and the possibly replaced project name.
            this.SetHeader();

            // Übersetzung der Untermenüs
            foreach (System.Windows.Forms.ToolStripMenuItem mi in menuMain.Items)
            {
                // Menu captions are looked up by the item's Name (for example miFile) without a
                // '#' prefix, so the language file needs one key per menu item name. Only one
                // drop-down level is handled, so items nested deeper, such as miDE and miEN under
                // miLanguage, keep their fixed captions.
                mi.Text = localize.Translate(mi.Name);

                // Übersetzung der Dropdown
                for (int i = 0; i < mi.DropDownItems.Count; i++)
                {
                    // Separators are skipped by this type test, so only real menu items get a
                    // translated caption.
                    if (mi.DropDownItems[i] is System.Windows.Forms.ToolStripMenuItem)
                        mi.DropDownItems[i].Text = localize.Translate(mi.DropDownItems[i].Name);
                }
            }

            // Texte der Buttons im Setup
            lblName.Text = localize.Translate("#" + lblName.Name);
            // Labels and buttons use '#' plus the control name as key, for example #lblGroup,
            // unlike the menu items above, whose keys have no '#'.
            lblGroup.Text = localize.Translate("#" + lblGroup.Name);
            lblID.Text = localize.Translate("#" + lblID.Name);
            // The port label is reset to the no-connection text; callConnectPort at the end of
            // this method writes the current port back.
            lblPort.Text = localize.Translate("#noConnection");
            btnFind.Text = localize.Translate("#" + btnFind.Name);
            btnDelete.Text = localize.Translate("#" + btnDelete.Name);
            btnSignalOn.Text = localize.Translate("#" + btnSignalOn.Name);
            btnSignalOff.Text = localize.Translate("#" + btnSignalOff.Name);
            // Only the dialog titles are translated here. The filters are set each time a dialog
            // is used, in the save, open and export handlers.
            saveDialog.Title = localize.Translate("#saveProjectTitle");
            openDialog.Title = localize.Translate("#openProjectTitle");
            //tooltips
            this.toolTip.SetToolTip(btnFind, localize.Translate("#tipBtnFind"));
            this.toolTip.SetToolTip(btnDelete, localize.Translate("#tipBtnDelete"));
            this.toolTip.SetToolTip(btnSignalOn, localize.Translate("#tipBtnSignalOn"));
            this.toolTip.SetToolTip(btnSignalOff, localize.Translate("#tipBtnSignalOff"));


            // Reset Hinweise
            this.reInfo.Clear();

            // Modusfenster fuellen
            this.SetModeSelector();
            // Both combo boxes are cleared and refilled, so their entries follow the new language.
            // The mode list keeps its order, which the index offsets elsewhere depend on.
            this.SetIntervalSelector();


            // Start/Stop
            if (isSetupMode)
            {
                // In setup, Start launches the device search, so the button gets the search
                // caption and the setup hint instead of the start text.
                this.btnStart.Text = localize.Translate("#searchZALLARIX");
                this.reInfo.Text = localize.Translate("#ModeSetupHint");
            }
            else
            {
                this.btnStart.Text = localize.Translate("#start");
                // Outside setup, the current mode is applied again so that its hint in reInfo and
                // its toolbar layout appear in the new language.
                setDiagnosticMode(myDiagnostic.DiagnosticMode);
            }

            // Headers and tool tips are keyed by the column Name, for example #CREATEDATE and
            // #CREATEDATE_TT, and replace the fixed header texts. The history grid below uses the
            // same scheme.
            for (int i = 0; i < grdData.ColumnCount; i++)
            {
                grdData.Columns[i].HeaderText = localize.Translate("#" + grdData.Columns[i].Name);
                grdData.Columns[i].ToolTipText = localize.Translate("#" + grdData.Columns[i].Name + "_TT");
            }

            for (int i = 0; i < grdHistory.ColumnCount; i++)
            {
                grdHistory.Columns[i].HeaderText = localize.Translate("#" + grdHistory.Columns[i].Name);
                grdHistory.Columns[i].ToolTipText = localize.Translate("#" + grdHistory.Columns[i].Name + "_TT");
            }
            // The stored port name goes through callConnectPort. There only "-" shows the
            // no-connection text; any other value is translated and shown in brackets.
            this.callConnectPort(myDiagnostic.PortName);

            // set Langauge Menu Items
            this.miDE.Checked = (this.myDiagnostic.Language == "de") ;
            // Any language other than "de" checks EN, so exactly one of the two items is checked.
            this.miEN.Checked = (this.myDiagnostic.Language != "de");

        }

        /// <summary>
        /// Setzt den Caption im Titel
        /// </summary>
        private void SetHeader()
        {
            // The title is a fixed prefix, the translated #AppName and the project path in square
            // brackets.
            this.Text = "SELSATIA " + localize.Translate("#AppName") + " [" + myProject + "]";
        }

        /// <summary>
        /// Versucht den COM-Port zu finden
        /// </summary>
        /// <returns>True, falls COM-Port gefunden</returns>
        private bool FindComPort()
        {
            bool bResponse = false;

            // Anzeige im Statusfeld
            this.lblInfo.Text = localize.Translate("#searchPort");
            // The marquee bar is shown only around the synchronous myDiagnostic.FindComPort call.
            // Because the call runs on the form's thread, the window may not repaint until it
            // returns.
            this.pBar.Visible = true;

            // Suche Port
            bResponse = myDiagnostic.FindComPort();
            
            this.pBar.Visible = false;

            // Finishstate
            this.lblInfo.Text = "";


            // btnStart_Click checks myDiagnostic.Connected after calling this method rather than
            // the returned flag.
            return bResponse;
        }

        /// <summary>
        /// Fills cbxMode with the translated WorkingModeList entries in list order. The list
        /// position is what cbxMode_SelectedIndexChanged and btnStart_Click turn back into a
        /// DiagnosticMode.
        /// </summary>
        private void SetModeSelector()
        {
            // Combobox leeren
            cbxMode.Items.Clear();

            // Modusliste fuellen
            foreach (string s in myDiagnostic.WorkingModeList)
            {
                cbxMode.Items.Add(localize.Translate(s));
            }

            // Aktuellen Modus reselektieren
            if (!this.isSetupMode)
            {
                // Offset 2 maps a mode value to its combo position; for example, mode value 4 is
                // shown at index 2. Mode value 1 gives -1, which clears the selection. Value 0, or
                // a value past the list end, makes the assignment throw
                // ArgumentOutOfRangeException, and the catch then blanks the text.
                int o = 2;
                try
                {
                    cbxMode.SelectedIndex = (int)myDiagnostic.DiagnosticMode - o;
                }
                catch
                {
                    cbxMode.Text = "";
                }
            }

        }
        

        /// <summary>
        /// FUllt Intervall ComboBox
        /// </summary>
        private void SetIntervalSelector()
        {
            // Combobox leeren
            this.cbxInterval.Items.Clear();

            // Intervalliste holen
            this.myDiagnostic.GetInterval();

            // Aktuelles Intervall setzen
            myDiagnostic.Interval = 2;

           // Auswahl setzen
            this.cbxInterval.Text = localize.Translate(myDiagnostic.GetIntervalName(2));

        }


        /// <summary>
        /// Grafische Umschaltung
        /// </summary>
        private void ViewSetup()
        {
            // Auswahl der Modi
            cbxMode.Visible = false;
            // The toolbar inputs are hidden. setDiagnosticMode shows edZALLARIX again for
            // dmFindZALLARIX after calling this method.
            edZALLARIX.Visible = false;
            cbxInterval.Visible = false;

            // Start and Stop stay visible in setup, so the device search can be started and
            // aborted from the toolbar.
            btnStart.Visible = true;
            btnStop.Visible = true;

            grdData.Visible = false;
            grdHistory.Visible = false;
            // In Panel2 only one of pnZALLARIXSettings, grdData and grdHistory is visible, filling the
            // space.
            pnZALLARIXSettings.Dock = DockStyle.Fill;
            pnZALLARIXSettings.Visible = true;
            // Deleting measurements is offered in the grid view; deleting the device list is
            // offered here in setup.
            miDeleteMeasure.Enabled = false;
            miDeleteZALLARIXList.Enabled = true;
        }

        /// <summary>
        /// Anzeige der Diagnosewerte
        /// </summary>
        private void ViewDiagnostic()
        {
            // grdData fills Panel2 while the settings panel and the history grid are hidden.
            // ViewHistory builds on this and then swaps grdData for grdHistory.
            cbxMode.Visible = true;
            pnZALLARIXSettings.Visible = false;
            grdHistory.Visible = false;
            grdData.Dock = DockStyle.Fill;
            grdData.Visible = true;
            miDeleteMeasure.Enabled = true;
            miDeleteZALLARIXList.Enabled = false;
        }

        /// <summary>
        /// Anzeigen der Ereignisliste
        /// </summary>
        private void ViewHistory()
        {
            // ViewDiagnostic is reused for the mode selector and menu state, and then the grid
            // choice is overridden.
            ViewDiagnostic();
            grdData.Visible = false;
            grdHistory.Dock = DockStyle.Fill;
            grdHistory.Visible = true;
            // Neither delete item is enabled while the event list is shown.
            miDeleteMeasure.Enabled = false;
            miDeleteZALLARIXList.Enabled = false;
        }

        /// <summary>
        /// Umschalten in den Setup-Mdo
        /// </summary>
        private void SetupMode()
        {
            // isSetupMode is set before anything else because cbxMode_SelectedIndexChanged and
            // EnableControls read it to choose offset 0 and the menu state.
            this.isSetupMode = true;

            // aler Modi ausblenden
            this.ViewSetup();

            btnDiagnose.Checked = false;
            // The settings fields stay disabled until a device is selected.
            // lbZALLARIX_SelectedIndexChanged_1 then enables the panel.
            pnZALLARIXSettings.Enabled = lbZALLARIX.SelectedIndex > -1;
            btnStart.Text = localize.Translate("#searchZALLARIX");
            btnStart.Enabled = true;
            reInfo.Text = localize.Translate("#ModeSetupHint");
        
            //Menuaenderung
            miWork.Enabled = true;
            // miSetup and miWork exclude each other: the item leading to the current mode is
            // disabled.
            miSetup.Enabled = false;
            // In setup, the data file, print and export items are all off; DiagnoseMode turns them
            // back on.
            miSaveData.Enabled = false;
            miSaveDataAs.Enabled = false;
            miOpenData.Enabled = false;
            miPrint.Enabled = false;
            miExport.Enabled = false;
            
        }

        /// <summary>
        /// Diagnostic-Modus wird gesetzt
        /// </summary>
        private void DiagnoseMode()
        {
            // Cleared before the combo assignment that follows, so the SelectedIndexChanged it
            // raises uses offset 2 and maps index 1 to mode value 3.
            this.isSetupMode = false;

            // alle Modi ausblenden
            this.ViewDiagnostic();

            // Erste Auswahl im Modus
            cbxMode.SelectedIndex = 1;

            btnSetup.Checked = false;
            // Start is enabled only when the device list has at least one entry.
            btnStart.Enabled = lbZALLARIX.Items.Count > 0;
            btnStart.Text = localize.Translate("#start");

            //Menuaenderung
            miWork.Enabled = false;
            miSetup.Enabled = true;
            // Plain Save needs a known data file name. Save As and Open are available whenever the
            // diagnostic view is active.
            miSaveData.Enabled = this.myMeasureDataFile != "";
            miSaveDataAs.Enabled = true;
            miOpenData.Enabled = true;
            miPrint.Enabled = true;
            miExport.Enabled = true;
            // The stored mode is applied last, so its view overrides the plain ViewDiagnostic
            // above; for example, dmHistory ends with grdHistory shown.
            this.setDiagnosticMode(myDiagnostic.DiagnosticMode);
        }

        /// <summary>
        /// Grafische Umschaltung des Dialoges
        /// </summary>
        /// <param name="_dm">Diagnosemodus</param>
        private void setDiagnosticMode(DiagnosticMode _dm)
        {
            // Each case picks a base view (ViewSetup, ViewDiagnostic or ViewHistory) and then sets
            // the toolbar fields, the reInfo hint and the print and export items. A mode without a
            // case changes only myShowMessage.
            this.myShowMessage = true;
            switch (_dm)
            {
                //Suche Gruppenadresse
                case DiagnosticMode.dmGetGroupAdr:
                    // The group address search uses the setup view and needs no ID input.
                    this.ViewSetup();
                    edZALLARIX.Visible = false;
                    cbxInterval.Visible = false;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeGetGroupAdrHint");
                    this.miPrint.Enabled = false;
                    this.miExport.Enabled = false;
                    break;

                // Suche der Rauchmelder
                case DiagnosticMode.dmFindZALLARIX:
                    this.ViewSetup();
                    edZALLARIX.Visible = true;
                    // edZALLARIX is filled with myDiagnostic.GroupAdr. Outside setup,
                    // btnStart_Click passes edZALLARIX.Text as the parameter to StartAnalyseMode.
                    edZALLARIX.Text = myDiagnostic.GroupAdr;
                    cbxInterval.Visible = false;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeFindGroupHint");
                    this.miPrint.Enabled = false;
                    this.miExport.Enabled = false;
                    break;

                // Auslesen der Werte einzelner Melder
                case DiagnosticMode.dmReadSingle:
                    ViewDiagnostic();
                    // Reading a single device takes its ID from edZALLARIX.
                    // lbZALLARIX_SelectedIndexChanged_1 fills that field with the selected
                    // device's serial number in this mode.
                    edZALLARIX.Visible = true;
                    cbxInterval.Visible = false;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeReadSingleHint");
                    this.miPrint.Enabled = true;
                    this.miExport.Enabled = true;
                    break;

                // Normale Diagnose
                case DiagnosticMode.dmDiagnostic:
                    this.ViewDiagnostic();
                    // This case and dmRecord are the only ones that leave myShowMessage false.
                    this.myShowMessage = false;
                    edZALLARIX.Visible = false;
                    cbxInterval.Visible = false;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeDiagnosticHint");
                    this.miPrint.Enabled = true;
                    this.miExport.Enabled = true;
                    break;

                // Datenaufzeichnung
                case DiagnosticMode.dmRecord:
                    this.ViewDiagnostic();
                    this.myShowMessage = false;
                    edZALLARIX.Visible = false;
                    // Only recording shows the interval selector. Its SelectedIndexChanged writes
                    // the chosen index to myDiagnostic.Interval.
                    cbxInterval.Visible = true;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeRecordHint");
                    this.miPrint.Enabled = true;
                    this.miExport.Enabled = true;
                    break;

                // Ereignisanzeige
                case DiagnosticMode.dmHistory:
                    this.ViewHistory();
                    edZALLARIX.Visible = false;
                    cbxInterval.Visible = false;
                    // The event list only shows stored history and starts no action, so Start and
                    // Stop are hidden.
                    btnStart.Visible = false;
                    btnStop.Visible = false;
                    reInfo.Text = localize.Translate("#ModeHistoryHint");
                    this.miPrint.Enabled = false;
                    this.miExport.Enabled = false;
                    break;

                // Signaleinschalten
                case DiagnosticMode.dmSignal:
                    this.ViewDiagnostic();
                    edZALLARIX.Visible = true;
                    cbxInterval.Visible = false;
                    btnStart.Visible = true;
                    btnStop.Visible = true;
                    reInfo.Text = localize.Translate("#ModeSignalHint");
                    this.miPrint.Enabled = true;
                    this.miExport.Enabled = true;
                    break;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Auswahl eines Ports
        /// </summary>
        /// <param name="sender">Eventaufrufer</param>
        /// <param name="args">Eventparameter</param>
        private void onClickPort(object sender, System.EventArgs args)
        {
            string name = "";

            // Alle Haken weg
            foreach (System.Windows.Forms.ToolStripMenuItem m in miPorts.DropDownItems)
                m.Checked = false;

            name = ((System.Windows.Forms.ToolStripMenuItem)sender).Text;

            // Haken bei dem geklickten Eintrag
            ((System.Windows.Forms.ToolStripMenuItem)sender).Checked = true;

            // Sende Connect
            this.myDiagnostic.ConnectPort(name);
        }

        /// <summary>
        /// Gui waehrend des Diagnosevobarganges steuern
        /// </summary>
        /// <param name="_enable">Freigabe</param>
        private void EnableControls(bool _enable)
        {
            // main controller
            btnStart.Enabled = _enable;
            // With false, the device list, the mode selector, Start and the mode and port menus
            // are locked while an action runs; true unlocks them.
            lbZALLARIX.Enabled = _enable;
            cbxMode.Enabled = _enable;
            // On enable, only the menu item leading away from the current mode is turned back on,
            // the same choice SetupMode and DiagnoseMode make.
            if (_enable)
            {
                miSetup.Enabled = !isSetupMode;
                miWork.Enabled = isSetupMode;
            }
            else
            {
                miSetup.Enabled = false;
                miWork.Enabled = false;
            }
            miPorts.Enabled = _enable;

            // pBar visible
            pBar.Visible = !_enable;
            // Enabling resets the pink background that btnStart_Click sets in setup to the normal
            // yellow. Disabling leaves the colour as it is.
            if (_enable)
                reInfo.BackColor = System.Drawing.Color.LightYellow;
        }

        /// <summary>
        /// Rücksprungevent des Diagnostic-Threads
        /// </summary>
        /// <param name="_state">Status</param>
        private void callUpdateGUI(DiagnosticState _state, bool _valid)
        {
            // if not recording, enable controls
            if (myDiagnostic.DiagnosticMode != DiagnosticMode.dmRecord ||
                _state == DiagnosticState.dsEndRecording || 
                _state == DiagnosticState.dsTimeout)
                EnableControls(true);
 
            // Falls Statuswort gueltige Werte enthaelt, zeige dies in der Anzeige
            if (_valid)
            {
                // For valid results the state picks the follow-up. The recording check before it
                // keeps the controls locked between recorded samples. While recording, only
                // dsEndRecording and dsTimeout unlock them there, and dsStop unlocks them below.
                switch (_state)
                {
                    // Nach einem erfolgreichen Diagnosevorgang ist nichts weiter zu tun
                    case DiagnosticState.dsSingleDiagnostic:
                    case DiagnosticState.dsGroupDiagnostics:
                    case DiagnosticState.dsZALLARIXData:
                    case DiagnosticState.dsEndSignal:
                        break;

                    // Aktivieren der Gruppenadresse
                    case DiagnosticState.dsGetSerial:
                        // After the serial-number step the ID field is shown, so the value written
                        // by callAnalyseID is visible.
                        edZALLARIX.Visible = true;
                        break;

                    // Die Gruppenadresse wurde Ermittelt, starte die Suche nach ZALLARIX
                    case DiagnosticState.dsGetGroupAdr:
                        // OK chains the next step and starts the device search with the group
                        // address just determined. Cancel ends the setup run at this point.
                        if (MessageBox.Show(localize.Translate("#ZALLARIX_Stop_Programmmode_Hint"), localize.Translate("#ZALLARIX_Stop_Programmmode_Caption"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            this.myDiagnostic.StartAnalyseMode(DiagnosticMode.dmFindZALLARIX, this.myDiagnostic.GroupAdr);
                        }
                        // The hint text from btnStart_Click is cleared in both cases;
                        // EnableControls has already reset its colour.
                        reInfo.Text = "";
                        break;

                    // Start Signal
                    case DiagnosticState.dsStartSignal:
                        lblInfo.Text = localize.Translate("#SignalIsOn");
                        break;

                    // Abschluss
                    case DiagnosticState.dsStop:
                        // dsStop unlocks the controls even while recording, because the first
                        // check in this method does so only for dsEndRecording and dsTimeout.
                        EnableControls(true);
                        this.lblInfo.Text = localize.Translate("#ready");
                        break;
                }
            }

            // Falls der Status ungueltige Werte enthaelt, zeige Fehler an
            else
            {
                switch (_state)
                {
                    // Timeout durch Nichtantwort des Device
                    case DiagnosticState.dsTimeout:
                        // A timeout shows the no-response error in the status bar without a
                        // dialog, and "-" marks the port label as disconnected.
                        callErrorMessage("#NoResponse", "", false);
                        callConnectPort("-");
                        break;

                    // Analysewerte sind alle ungueltig
                    case DiagnosticState.dsSingleDiagnostic:
                        // Invalid single-diagnostic data gets its own hint key; every other
                        // invalid state falls back to #DataNotValid.
                        this.callErrorMessage("#CheckProgrammMode", "", false);
                        break;

                    default:
                        this.callErrorMessage("#DataNotValid", "", false);
                        break;
                }

            }
        }

        /// <summary>
        /// Callback, falls die Ergebnisse in GUI geschrieben werden sollen
        /// </summary>
        /// <param name="_state">Diagnosestatus</param>
        private void onDataReady(DiagnosticState _state, bool _valid)
        {
            // OnDataReady is set to this method before every start. Invoke runs callUpdateGUI on
            // the form's thread and blocks the calling thread until it returns, including while
            // the dsGetGroupAdr message box is open.
            DlgUpdateGUI d = new DlgUpdateGUI(callUpdateGUI);
            this.Invoke(d, new object[] { _state, _valid });
        }

        /// <summary>
        /// auf GUI rendern
        /// </summary>
        /// <param name="_s">Text</param>
        private void callInfoMessage(string _s, string _p, bool _protocol)
        {
            // _s is a translation key, and _p is appended untranslated after a space. For example,
            // key #searchPort with parameter COM3 gives the translated text followed by " COM3".
            string m = (localize.Translate(_s) + " " + _p);

            // The status label always gets the text. Only with _protocol true is it also written,
            // with a timestamp, to reOutput and, with logging on, to the info log.
            this.lblInfo.Text =  m;
            // protokolieren in Hauptprotokoll
            if (_protocol)
                this.callAppendText(System.DateTime.Now.ToString() + ": " + m);
        }

        /// <summary>
        /// Callback Fuer Info
        /// </summary>
        /// <param name="_s">Text</param>
        /// <param name="_p">Parameter</param>
        private void onInfoMessage(string _s, string _pm, bool _protocol)
        {
            // Raised by myDiagnostic through OnInfo; the three values are passed unchanged to
            // callInfoMessage on the form's thread.
            DlgInfoMessagePlus d = new DlgInfoMessagePlus(callInfoMessage);
            this.Invoke(d, new object[] { _s, _pm, _protocol });
        }


        /// <summary>
        /// callback. um zu signalieren, dass eine Aktion gestartet wurde
        /// </summary>
        /// <param name="_s">Text</param>
        private void callBeginDiagnostic(string _s)
        {
            // onBeginDiagnostic passes an empty string, so the status text is cleared and the
            // controls are locked for the action that is starting.
            this.lblInfo.Text = _s;
            this.EnableControls(false);
        }
        /// <summary>
        /// onBeginDiagnostic
        /// </summary>
        private void onBeginDiagnostic()
        {
            DlgInfoMessage d = new DlgInfoMessage(callBeginDiagnostic);
            this.Invoke(d, new object[] { "" });

        }

        /// <summary>
        /// callAnalyseID
        /// Anzeige (waehrend eine Analyse laeuft) der angeschlossenen Melder
        /// </summary>
        /// <param name="_s">anzuzeigende ID als String</param>
        private void callAnalyseID(string _s)
        {
            // The ID reported during an analysis goes into the toolbar field, from which
            // btnStart_Click reads the parameter outside setup.
            this.edZALLARIX.Text = _s;
        }

        /// <summary>
        /// onAnalyseID
        /// diverse ID des Melders anzeigen
        /// </summary>
        /// <param name="_s">ID Wert</param>
        private void onAnalyseID(string _s)
        {
            DlgInfoMessage d = new DlgInfoMessage(callAnalyseID);
            this.Invoke(d, new object[] { _s });
        }




        /// <summary>
        /// Fehlermeldung aufbereiten
        /// </summary>
        /// <param name="_s">Fehlermeldung</param>
        private void callErrorMessage(string _s, string _p, bool _showDialog)
        {
            // Each error is first written, translated and with a timestamp, to reOutput through
            // callAppendText. With logging on, callAppendText also writes it to the info log, and
            // it then goes to the error log as well. After that it is shown in a warning box or,
            // without one, in the status bar.
            string errorMessage = localize.Translate(_s);
            this.callAppendText(System.DateTime.Now.ToString() + localize.Translate("#error") + ": " + errorMessage);
             
            if (myDiagnostic.Logging)
            {
                CLog.logError(errorMessage);
            }
            // Dialog darstellen
            if (_showDialog)
                MessageBox.Show(errorMessage, localize.Translate("#WarnBoxHeader"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                callInfoMessage(localize.Translate("#error") + ": ", errorMessage, false);
        }
        /// <summary>
        /// Callback, falls ein Fehler auftritt
        /// </summary>
        /// <param name="_msg">Nachricht</param>
        private void onErrorMessage(string _msg)
        {
            // Errors raised by myDiagnostic itself open a dialog. The errors callUpdateGUI reports
            // pass false and reach only the status bar.
            DlgInfoMessagePlus d = new DlgInfoMessagePlus(callErrorMessage);
            this.Invoke(d, new object[] { _msg, "", true });
        }


        /// <summary>
        /// callAppendZALLARIX
        /// Anhaengen eines weiteren Device an die Liste
        /// </summary>
        /// <param name="_zallarix"></param>
        private void callAppendZALLARIX(ZALLARIX_Device _zallarix)
        {
            // A null device is the signal to empty the list box. Otherwise the device object
            // itself is added, so the item text comes from its ToString.
            if (_zallarix != null)
            {
                bool b = _zallarix.Enabled;
                // Adding the item as checked raises ItemCheck, and lbZALLARIX_ItemCheck writes Enabled
                // = true back to the device. The device's own value is saved first, restored, and
                // then mirrored into the check box.
                this.lbZALLARIX.Items.Add(_zallarix,true);
                // One device in the list is enough to enable Start.
                this.btnStart.Enabled = true;
                _zallarix.Enabled = b;
                this.lbZALLARIX.SetItemChecked(lbZALLARIX.Items.Count - 1, _zallarix.Enabled);
            }
            else
                this.lbZALLARIX.Items.Clear();

        }
        /// <summary>
        /// onAppendZALLARIX
        /// Onject anhaengen
        /// </summary>
        /// <param name="_zallarix">anzuhaengen ZALLARIX-Device</param>
        private void onAppendZALLARIX(ZALLARIX_Device _zallarix)
        {
            DlgZALLARIXChange _d = new DlgZALLARIXChange(callAppendZALLARIX);
            this.Invoke(_d, new object[] { _zallarix });
        }

        private void callChangeZALLARIX(ZALLARIX_Device _zallarix)
        {
            // Copies name, group address and serial number into the settings fields; null empties
            // all three.
            if (_zallarix != null)
            {
                // Setting edName.Text raises edName_TextChanged whenever the text changes, which
                // passes the same name back through SetZALLARIXName.
                this.edName.Text = _zallarix.Name;
                this.edGroup.Text = _zallarix.GroupAddress;
                this.edID.Text = _zallarix.SerialNumber;
            }
            else
            {
                this.edName.Text = "";
                this.edGroup.Text = "";
                this.edID.Text = "";
            }
        }

        private void onChangeZALLARIX(ZALLARIX_Device _zallarix)
        {
            DlgZALLARIXChange _d = new DlgZALLARIXChange(callChangeZALLARIX);
            this.Invoke(_d, new object[] { _zallarix });
        }

        /// <summary>
        /// Visualisiere Portstatus
        /// </summary>
        /// <param name="_msg">Statustext</param>
        private void callConnectPort(string _msg)
        {
            // "-" means no connection, the value callUpdateGUI passes on a timeout. Any other
            // value is run through Translate and shown in brackets after the connected text.
            if (_msg == "-")
                this.lblPort.Text = localize.Translate("#noConnection");
            else
                this.lblPort.Text = localize.Translate("#connected") + " [" + localize.Translate(_msg) + "]";

        }

        /// <summary>
        /// Visualisiere Ergebnis eines COM-Port Connect
        /// </summary>
        /// <param name="_msg">Statustext</param>
        private void onConnectPort(string _msg)
        {
            DlgInfoMessage _d = new DlgInfoMessage(callConnectPort);
            this.Invoke(_d, new object[] { _msg });
        }

        /// <summary>
        /// Intervalname an Intervalauswahl haengen
        /// </summary>
        /// <param name="_msg"></param>
        private void onGetInterval(string _msg)
        {
            // The combo box is changed directly without Invoke, so this callback must be raised on
            // the form's thread.
            this.cbxInterval.Items.Add(this.localize.Translate(_msg));
        }

        private void callBeforeAppendData()
        {
            // Must be paired with ResumeLayout in callAfterAppendData, or the grid stays without
            // layout.
            this.grdData.SuspendLayout();
        }

        /// <summary>
        /// Invoke waits until the grid's layout is suspended before myDiagnostic goes on appending
        /// rows.
        /// </summary>
        private void onBeforeAppendData()
        {
            this.Invoke(new DlgNotification(callBeforeAppendData));
        }

        private void callAfterAppendData()
        {
            // Layout resumes first. Then the grid and its first two child controls are repainted,
            // and the second child is made visible. An exception in any step skips the remaining
            // steps.
            try
            {
                grdData.ResumeLayout();
                grdData.Refresh();
                grdData.Controls[0].Refresh();
                grdData.Controls[1].Visible = true;
                grdData.Controls[1].Refresh();
            }
            catch
            {   // kann bei modialem dialog von ergebnisdaten auftreten

            }
        }
        private void onAfterAppendData()
        {
            this.Invoke(new DlgNotification(callAfterAppendData));
        }

        /// <summary>
        /// Element anzeigen
        /// </summary>
        /// <param name="_txt">anzuzeigender Text</param>
        private void callAppendText(string _txt)
        {
            // Each line ends with "\n". ScrollToCaret keeps the newest line in view because
            // AppendText leaves the caret at the end of the text.
            this.reOutput.AppendText(_txt + "\n");
            this.reOutput.ScrollToCaret();

            // falls Logging, loggen
            if (myDiagnostic.Logging)
            {
                CLog.logInfo(_txt);
            }
        }

        /// <summary>
        /// Callback, falls der Port etwas empfaengt
        /// </summary>
        /// <param name="sender">Eventaufrufer</param>
        /// <param name="args">Eventparameter</param>
        private void onReceive(object sender, byte[] dataBuffer)
        {

            string text = dataBuffer[0].ToString();

            // Zeigt die empfangenen Daten in der TextBox an.
            // Da der DataReceived Event in einem eigenen Thread ausgelöst wird, 
            // muss für den Zugriff auf die TextBox ein Delegat mittels der Invoke- Methode verwendet werden.
            this.Invoke(new AppendTextDelegate(this.callAppendText), new object[] { text });
        }

        private void onResponse(object sender, string _response)
        {
            // Attached in the constructor only when logging is on. Each response string from
            // myDiagnostic is appended to reOutput on the form's thread.
            AppendTextDelegate ad = new AppendTextDelegate(this.callAppendText);
            this.Invoke(ad, new object[] { _response });
        }

        private void button3_Click(object sender, EventArgs e)
        {
            myDiagnostic.StartTestMode();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            myDiagnostic.GetGroupAddress();
        }

        private void btRRP_Click(object sender, EventArgs e)
        {
            myDiagnostic.RRP();
        }

        private void btnRRG_Click(object sender, EventArgs e)
        {
            myDiagnostic.RRG();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            reOutput.Clear();
        }

        private void btnSI_Click(object sender, EventArgs e)
        {
            myDiagnostic.SI();
        }

        private void btnSN_Click(object sender, EventArgs e)
        {
            myDiagnostic.GetSerialNumber();
        }

        private void btnZALLARIX_Click(object sender, EventArgs e)
        {
            this.EnableControls(false);
            this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);
            foreach (ZALLARIX_Device dev in myDiagnostic.ZALLARIXList.Items)
            {
            }
            
        }

        private void button6_Click(object sender, EventArgs e)
        {
            this.myDiagnostic.myTable.WriteXml("test.xml");
        }

        private void pBar_Click(object sender, EventArgs e)
        {

        }

        #endregion

        private void onClickMenuItem(object sender, System.EventArgs args)
        {
            // Alle Haken weg
            foreach (System.Windows.Forms.ToolStripMenuItem m in this.miPorts.DropDownItems)
                m.Checked = false;

            // Haken bei dem geklickten Eintrag
            ((System.Windows.Forms.ToolStripMenuItem)sender).Checked = true;

          
        }

        private void lbZALLARIX_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Index e.Index in the list box is used as the index into ZALLARIXList. Both lists must
            // hold the same devices in the same order. e.NewValue is the state about to be
            // applied, not the current one.
            this.myDiagnostic.ZALLARIXList.Items[e.Index].Enabled = (e.NewValue == CheckState.Checked);
        }

        private void lbZALLARIX_Click(object sender, EventArgs e)
        {

        }

        private void lbZALLARIX_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void grdData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        private void grdData_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.HeaderText = this.localize.Translate(e.Column.Name);
        }


        /// <summary>
        /// If there is no connection, Start first searches for a port and does nothing more if that
        /// fails. In setup it starts the group address search, which callUpdateGUI can continue
        /// with the device search. Otherwise it starts the mode chosen in cbxMode.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // call finish, when no connection available
            if (!this.myDiagnostic.Connected)
                FindComPort();

            // when in setup mode, start analyse of connected devices and ignore diagnosticMode
            if (myDiagnostic.Connected)
            {
                if (isSetupMode)
                {
                    reInfo.Text = localize.Translate("#ModeGetSerialHint");
                    reInfo.BackColor = Color.Pink;
                    this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);
                    this.myDiagnostic.StartAnalyseMode(DiagnosticMode.dmGetGroupAdr, "");
                }
                else
                {
                    lblInfo.Text = "";
                    // Falls kein Modus selektiert ist
                    if (cbxMode.SelectedIndex == -1)
                        return;

                    // Leere Output-Fenster
                    this.reOutput.Clear();

                    // The mode passed below is the combo index plus 2, the same offset
                    // SetModeSelector uses; for example, index 0 starts mode value 2 with
                    // edZALLARIX.Text as the parameter.
                    this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);

                    // Starte Modus
                    this.myDiagnostic.StartAnalyseMode((DiagnosticMode)(cbxMode.SelectedIndex + 2), edZALLARIX.Text);
                    
                }

                // The controls are locked after a start. The early return for a missing mode
                // selection skips this, so the form stays usable.
                this.EnableControls(false);
            }
        }

        /// <summary>
        /// edGroup is read-only and holds the selected device's group address, set by
        /// callChangeZALLARIX. When it is empty, the stored myDiagnostic.GroupAdr is searched
        /// instead.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            string s = this.myDiagnostic.GroupAdr;
            if (edGroup.Text != "")
                s = edGroup.Text;
            this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);

            // Starte Modus
            this.myDiagnostic.StartAnalyseMode(DiagnosticMode.dmFindZALLARIX, s);

        }

        /// <summary>
        /// The controls are not unlocked here; EnableControls(true) runs in callUpdateGUI when the
        /// next state arrives.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stoppe Analysemodus
            this.myDiagnostic.StopAnalyse();

        }

        /// <summary>
        /// Also called directly from cbxMode_SelectedIndexChanged. With nothing selected but
        /// entries present, it selects the first one, which raises this handler again with index 0.
        /// </summary>
        private void lbZALLARIX_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            this.pnZALLARIXSettings.Enabled = true;

            if (this.lbZALLARIX.SelectedIndex != -1)
            {
                // Relies on the same index alignment between lbZALLARIX and ZALLARIXList.
                ZALLARIX_Device _dev = myDiagnostic.ZALLARIXList.Items[lbZALLARIX.SelectedIndex];
                // In device search, edZALLARIX shows the group address; in all other modes it shows the
                // serial number.
                if (this.myDiagnostic.DiagnosticMode == DiagnosticMode.dmFindZALLARIX)
                    edZALLARIX.Text = _dev.GroupAddress;
                else
                    edZALLARIX.Text = _dev.SerialNumber;

                this.myDiagnostic.ZALLARIXSelected(_dev);
            }
            else
            {
                if (lbZALLARIX.Items.Count > 0)
                    lbZALLARIX.SelectedIndex = 0;
                else
                    this.pnZALLARIXSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the combo position back to a DiagnosticMode, with offset 0 in setup and 2
        /// otherwise: index 1 means mode value 1 in setup and 3 in diagnostic mode. The mode is
        /// stored in myDiagnostic before setDiagnosticMode redraws, and the selection handler then
        /// refreshes edZALLARIX for the new mode.
        /// </summary>
        private void cbxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int m = 2;
            if (this.isSetupMode)
                m = 0;
            // Übersetzen der Modusauswahl der ComboBox nach absolut
            this.myDiagnostic.DiagnosticMode = (DiagnosticMode)(cbxMode.SelectedIndex + m);
            this.setDiagnosticMode((DiagnosticMode)(cbxMode.SelectedIndex + m));

            // when receiving new nodes, new device selects itself
            lbZALLARIX_SelectedIndexChanged_1(sender, e);

        }

        // Speichern des Projektes
        private void miSaveProjectAs_Click(object sender, EventArgs e)
        {
            // The dialog opens in the project's folder, or in the user's Personal folder when no
            // path is set. For a bare name without a folder, GetDirectoryName returns an empty
            // string, and the dialog chooses its own start folder.
            string path = "";
            if (myProject == "")
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                path = Path.GetDirectoryName(myProject);


            saveDialog.Filter = localize.Translate("#FilterProjectFile");
            // The current file name is proposed, which for an unsaved project is the translated
            // new-project name.
            saveDialog.FileName=Path.GetFileName(myProject);
            saveDialog.InitialDirectory = path;
            if (this.saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The title is updated before SaveProject runs. LastProject is stored so that the
                // next start without an argument picks this file in the constructor.
                myProject = this.saveDialog.FileName;
                SetHeader();
                myDiagnostic.SaveProject(this.saveDialog.FileName);
                myDiagnostic.LastProject = myProject;
                miSaveProject.Enabled = true;
            }
        }

        // Öffne Projekt
        private void miOpenProject_Click(object sender, EventArgs e)
        {
            string path = "";

            if (myProject == "")
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                path = Path.GetDirectoryName(myProject);


            openDialog.Filter = localize.Translate("#FilterProjectFile");
            openDialog.InitialDirectory = path;
            if (this.openDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the path, the title and the Save item are updated here; the view mode is
                // left unchanged.
                myProject = this.openDialog.FileName;
                SetHeader();
                myDiagnostic.LoadProject(this.openDialog.FileName);
                miSaveProject.Enabled = true;

            }
        }

        // Daten speichern unter
        private void SaveDataAs()
        {
            string path = "";
            // Wenn kein Projekt vordefiniert ist, dann wird Arbeitsverzeichnis verwendet
            // andernfalls wird im Verzeichnis des Projektes ein Ordner erzeugt/angelegt 
            // der den Namen der Datei erhaelt
            if (myProject == "" || Path.GetDirectoryName(myProject) == "")
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                path = Path.GetDirectoryName(myProject) + "\\" + Path.GetFileNameWithoutExtension(myProject);

            saveDialog.Filter = localize.Translate("#FilterDataFile");

            // The folder named after the project is created on demand. For example, project
            // C:\Daten\Haus.zallarix gives C:\Daten\Haus as the start folder for data files.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
             }
            
            saveDialog.InitialDirectory = path;
            // The file name is cleared so the dialog does not propose the project file name left
            // over from a project dialog.
            saveDialog.FileName = "";

            // Falls im Dialog Ok gedrueckt wird, wird die Datei gesichert
            if (this.saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file becomes the target of plain Save in miSaveData_Click, and
                // frmMain_FormClosing checks CheckBackup again after this call to decide whether
                // to close.
                this.myMeasureDataFile = this.saveDialog.FileName;
                myDiagnostic.SaveData(this.saveDialog.FileName);
                miSaveData.Enabled = true;
            }

        }

        // Daten speichern
        private void miSaveDataAs_Click(object sender, EventArgs e)
        {
            this.SaveDataAs();

        }


        // Falls in den CSV gespeichert werden muss
        private void miExport_Click(object sender, EventArgs e)
        {
            // Uses the same start-folder rule as SaveDataAs, but the folder is not created here.
            string path = "";
            // Wenn kein Projekt vordefiniert ist, dann wird Arbeitsverzeichnis verwendet
            // andernfalls wird das Verzeichnis des Projektes mit dem Namen der Datei verwendet
            if (myProject == "" || Path.GetDirectoryName(myProject) == "")
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                path = Path.GetDirectoryName(myProject) + "\\" + Path.GetFileNameWithoutExtension(myProject);

            saveDialog.Filter = localize.Translate("#FilterExportFile");
            saveDialog.InitialDirectory = path;
            saveDialog.FileName = "";


            // Falls im Dialog Ok gedrueckt wird, wird die Datei gesichert
            if (this.saveDialog.ShowDialog() == DialogResult.OK)
            {
                myDiagnostic.ExportData(this.saveDialog.FileName);
            }

        }

        // Daten öffnen
        private void miOpenData_Click(object sender, EventArgs e)
        {
            string path = "";
            // Wenn kein Projekt vordefiniert ist, dann wird Arbeitsverzeichnis verwendet
            // andernfalls wird das Verzeichnis des Projektes mit dem Namen der Datei verwendet
            if (myProject == "" || Path.GetDirectoryName(myProject) == "")
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                path = Path.GetDirectoryName(myProject) + "\\" + Path.GetFileNameWithoutExtension(myProject);

            openDialog.Filter = localize.Translate("#FilterDataFile");
            openDialog.InitialDirectory = path;
            if (this.openDialog.ShowDialog() == DialogResult.OK)
            {
                // An opened data file also becomes the target of plain Save.
                myMeasureDataFile = this.openDialog.FileName;
                myDiagnostic.LoadData(this.openDialog.FileName);
                miSaveData.Enabled = true;

            }

        }

        // Mappe der Farben auf das DataGrid
        private void grdData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell being formatted. Only the serial number, pollution, battery and
            // temperature columns are coloured; each block matches the formatted cell by comparing
            // column indices.
            double wert = 0;
            
            // Header cells, whose row or column index is -1, are skipped.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewCell cell =  this.grdData["SERIENNUMMER", e.RowIndex];
                    if (cell.ColumnIndex == e.ColumnIndex)
                    {
                        // The colour is written to cell.Style rather than e.CellStyle, so it stays
                        // on the cell until it is overwritten. A serial number with one of the
                        // three failure texts turns red; other values keep their style.
                        if (cell.Value.ToString() == "no response" || cell.Value.ToString() == "data fail" || cell.Value.ToString() == "response fail")
                            cell.Style.BackColor = Color.Red;
                    }

                    cell = grdData["VERSCHMUTZUNGSGRAD", e.RowIndex];
                    if (cell.ColumnIndex == e.ColumnIndex)
                    {
                        try
                        {
                            if (cell.Value.ToString() != "")
                            {   
                                // Only the text before the first space is parsed, in the current
                                // culture, so "85 %" gives 85. A value of 100 or more is red, 80
                                // up to below 100 yellow, and lower values green. A failed parse
                                // leaves wert at 0 and shows green.
                                Double.TryParse(cell.Value.ToString().Split(' ')[0],out wert);
                                if (wert >= 100)
                                    cell.Style.BackColor = Color.Red;
                                else if (wert >= 80)
                                    cell.Style.BackColor = Color.Yellow;
                                else
                                    cell.Style.BackColor = Color.Lime;
                            }
                            else
                            {
                                cell.Style.BackColor = Color.Red;
                            }
                        }

                        // Wenn Parsen nicht geklappt hat, wird wert auf 0 gesetzt
                        catch
                        {
                            // A null Value makes ToString throw, and that lands here; the cell
                            // then keeps its previous colour.
                            wert = 0;
                        }
                    }
                    
                    // Batteriespannung

                    cell = grdData["BATTERIESPANNUNG", e.RowIndex];
                    if (cell.ColumnIndex == e.ColumnIndex)
                    {
                        try
                        {
                            if (cell.Value.ToString() != "")
                            {
                                Double.TryParse(cell.Value.ToString().Split(' ')[0], out wert);
                                // A battery value of 6.8 or less is red, above 6.8 up to 7.0
                                // yellow, and above 7.0 green; for example, 6.9 is yellow. A
                                // failed parse gives 0 and therefore red, unlike the pollution
                                // column.
                                if (wert <= 6.8)
                                    cell.Style.BackColor = Color.Red;
                                else if (wert <= 7.0)
                                    cell.Style.BackColor = Color.Yellow;
                                else
                                    cell.Style.BackColor = Color.Lime;
                            }
                            else
                            {
                                cell.Style.BackColor = Color.Red;
                            }
                        }

                        // Wenn Parsen nicht geklappt hat, wird wert auf 0 gesetzt
                        catch
                        {
                            wert = 0;
                        }
                    }
                    
                    // Temperatur

                    cell = grdData["TEMPERATUR", e.RowIndex];
                    if (cell.ColumnIndex == e.ColumnIndex)
                    {
                        try
                        {
                            if (cell.Value.ToString() != "")
                            {
                                Double.TryParse(cell.Value.ToString().Split(' ')[0], out wert);
                                // A temperature of 60 or more is red, 55 up to below 60 yellow,
                                // and anything lower green; for example, 57 is yellow. A failed
                                // parse gives 0 and therefore green.
                                if (wert >= 60)
                                    cell.Style.BackColor = Color.Red;
                                else if (wert >= 55)
                                    cell.Style.BackColor = Color.Yellow;
                                else
                                    cell.Style.BackColor = Color.Lime;
                            }
                            else
                            {
                                cell.Style.BackColor = Color.Red;
                            }
                        }

                        // Wenn Parsen nicht geklappt hat, wird wert auf 0 gesetzt
                        catch
                        {
                            wert = 0;
                        }
                    }
                }
            
        }

        // Zeige immer 
        private void button2_Click_1(object sender, EventArgs e)
        {
            grdData.Dock = DockStyle.Fill;

            
        }

        // Neue Datei
        private void miNewProject_Click(object sender, EventArgs e)
        {
            // The new project path is the user's Personal folder plus the translated name returned
            // by NewProject. The measurement file is dropped and plain Save is turned off, so
            // project and data both go through Save As first.
            myProject = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + this.localize.Translate(this.myDiagnostic.NewProject());
            this.myMeasureDataFile = "";
            this.SetHeader();
            this.miSaveProject.Enabled = false;
            this.miSaveData.Enabled = false;
            this.SetupMode();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            // Application.Exit still raises FormClosing, so the unsaved-data prompt in
            // frmMain_FormClosing runs and can cancel the exit.
            Application.Exit();
        }

        private void cbxAlwaysQuitDiagnostic_CheckedChanged(object sender, EventArgs e)
        {
            this.myDiagnostic.AlwaysQuitDiagnostic = this.cbxAlwaysQuitDiagnostic.Checked;
        }

        private void grdData_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Any answer other than Yes cancels the removal of the bound row.
            if (MessageBox.Show(localize.Translate("#DeleteWarning"),
            localize.Translate("#DeleteWarningHeader"), MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }

        }

        private void miDeleteZALLARIXList_Click(object sender, EventArgs e)
        {
            // Only myDiagnostic's list is cleared here. The list box is emptied only when
            // callAppendZALLARIX receives null, and until then its indices no longer match
            // ZALLARIXList.
            this.myDiagnostic.ZALLARIXList.Clear();
        }

        private void miDeleteMeasure_Click(object sender, EventArgs e)
        {
            // grdData is bound to myTable in SortDataGrid, so clearing the table also empties the
            // grid.
            this.myDiagnostic.myTable.Clear();
        }

        private void cbxInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo position is used directly as the interval number, so the item order must
            // match the numbering that GetIntervalName uses.
            myDiagnostic.Interval = cbxInterval.SelectedIndex; 
        }

        private void miGetVersion_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.HardwareVersion("");
            dlg.ShowDialog();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            this.SetupMode();
        }

        private void btnDiagnose_Click(object sender, EventArgs e)
        {
            this.DiagnoseMode();
        }

        private void edName_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke renames the device through myDiagnostic, and the edName MaxLength of
            // 20 limits the name. This also runs when callChangeZALLARIX fills the field.
            this.myDiagnostic.SetZALLARIXName(edName.Text);
            this.lbZALLARIX.Refresh();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The panel holding this button is enabled only once a device is selected, and the
            // SelectedIndex used below depends on that.
            if (MessageBox.Show(localize.Translate("#ConfirmDeleteHint"),
                 localize.Translate("#ConfirmDeleteCaption") + " [" + this.edID.Text + "]", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                 // Both lists are shortened at the same index so they stay aligned. The device
                 // list goes first, while lbZALLARIX.SelectedIndex still names the entry to remove.
                 this.myDiagnostic.ZALLARIXList.Items.RemoveAt(lbZALLARIX.SelectedIndex);
                 this.lbZALLARIX.Items.RemoveAt(lbZALLARIX.SelectedIndex);
            }
        }

        private void miSetup_Click(object sender, EventArgs e)
        {
            SetupMode();
        }

        private void miWork_Click(object sender, EventArgs e)
        {
            // The mode is reset to dmDiagnostic before DiagnoseMode, which applies
            // myDiagnostic.DiagnosticMode at its end, so leaving setup this way opens the normal
            // diagnostic view.
            myDiagnostic.DiagnosticMode = DiagnosticMode.dmDiagnostic;
            this.DiagnoseMode();
        }

        private void btnSignalOn_Click(object sender, EventArgs e)
        {
            // Starts the signal on the device whose serial number is in edID; btnSignalOff_Click
            // ends it through StopAnalyse with dmSignal.
            this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);
            this.myDiagnostic.StartAnalyseMode(DiagnosticMode.dmSignal, edID.Text); 
        }

        private void btnSignalOff_Click(object sender, EventArgs e)
        {
            this.myDiagnostic.OnDataReady = new DlgEndOfDiagnostic(onDataReady);
            this.myDiagnostic.StopAnalyse(DiagnosticMode.dmSignal); 
        }


        private void miPorts_Click(object sender, EventArgs e)
        {
            FindComPort();
        }

        private void miDE_Click(object sender, EventArgs e)
        {
            // The language is stored in myDiagnostic before TranslateApp reloads language.xml with
            // it.
            this.myDiagnostic.Language = "de";
            TranslateApp();
        }

        private void miEN_Click(object sender, EventArgs e)
        {
            this.myDiagnostic.Language = "en";
            TranslateApp();
        }

        private void miSupport_Click(object sender, EventArgs e)
        {
            // The translated #Support text goes to Process.Start, so the language file decides
            // what is opened for each language.
            System.Diagnostics.Process.Start(localize.Translate("#Support"));
        }

        private void versionHardwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.myDiagnostic.GetVersion();
        }


        /// <summary>
        /// Anzeige einer bestimmten PDf-Datei
        /// </summary>
        /// <param name="_pdf">Pfadangabe der PDF-Datei</param>
        /// <returns>False, falls kein Anzeigeprogramm gefunden wurde</returns>
        private bool ViewPDF(string _pdf)
        {
            // Finds the default handler for .pdf in HKEY_CLASSES_ROOT: the default value of .pdf
            // names a class key, whose SHELL\Open\COMMAND holds a command line. Registry.GetValue
            // returns null when the .pdf key does not exist, so ToString throws, and the catch
            // marks the viewer as not found.
            bool found = true;
            string value = "";
            try
            {
                value = Registry.GetValue(@"HKEY_CLASSES_ROOT\.pdf", "", "").ToString();
            }
            catch (NullReferenceException)
            {
                found = false;
            }

            // then look up which program is used to open .??? files
            string openCommand = "";
            if (!string.IsNullOrEmpty(value))
                openCommand = Convert.ToString(Registry.GetValue(@"HKEY_CLASSES_ROOT\" + value + @"\SHELL\Open\COMMAND", "", " "));

            // The command is split at double quotes, so for "C:\Viewer\viewer.exe" "%1" element 1
            // is the executable path. A command without quotes has no element 1, and the check
            // below fails.
            string[] exe = new string[1];

            // now we need to chop off the EXE path
            if (!string.IsNullOrEmpty(openCommand))
                exe = openCommand.Split('\"');
            else
                found = false;

            // if we have a successfull response from path
            if (found && exe.Length > 1 && File.Exists(exe[1]))
            {
                // The executable is started with the PDF path quoted as its only argument; the
                // argument pattern stored in the registry is not used.
                Process p = new Process();
                p.StartInfo.FileName = exe[1];
                p.StartInfo.WorkingDirectory = "";
                p.StartInfo.Arguments = "\"" + _pdf + "\"";
                p.StartInfo.UseShellExecute = true;
                p.Start();
                return true;
            }
            return false;
        }
        private void miDoku_Click(object sender, EventArgs e)
        {
            // The manual's file name comes from the #BDA key, so each language can point to its
            // own PDF next to the executable. Without a registered viewer, the user can open the
            // #Reader target instead.
            string pdf = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + localize.Translate("#BDA");
            if (File.Exists(pdf))
            {
                if (!this.ViewPDF(pdf))
                    if (MessageBox.Show(localize.Translate("#noPDFViewer"), localize.Translate("#WarnBoxHeader"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                        System.Diagnostics.Process.Start(localize.Translate("#Reader"));
            }
            else
                MessageBox.Show(localize.Translate("#noPDFFile") + " \"" + localize.Translate("#BDA") + "\"");
        }

        /// <summary>
        /// Groups are collected in first-seen order, and ZALLARIXList is scanned once per group to
        /// count its devices. For example, group addresses A, B, A give "A : 2" and "B : 1",
        /// followed by a total of 2 groups and 3 devices.
        /// </summary>
        private void miProjectSummary_Click(object sender, EventArgs e)
        {
            int anzahl = 0;
            List<string> groupList = new List<string>();
            List<string> summary = new List<string>();
            
            foreach (ZALLARIX_Device dev in myDiagnostic.ZALLARIXList.Items)
            {
                if (groupList.IndexOf(dev.GroupAddress) < 0)
                    groupList.Add(dev.GroupAddress);
            }


            foreach (string grp in groupList)
            {
                anzahl = 0;
                foreach (ZALLARIX_Device dev in myDiagnostic.ZALLARIXList.Items)
                {
                    if (dev.GroupAddress == grp)
                        anzahl++;
                }

                summary.Add(localize.Translate("#group") + " " + grp + " :   " + anzahl.ToString() + " " + localize.Translate("#devices")); 
            }
            summary.Add("");
            // The device total is the list box count, which matches ZALLARIXList while both stay
            // aligned.
            summary.Add(localize.Translate("#total") + " :   " + groupList.Count.ToString() + " " + localize.Translate("#groups") + " / " + lbZALLARIX.Items.Count.ToString() + " " + localize.Translate("#devices")); 
                 
            string text = "";

            foreach (string s in summary)
                text += s + "\n";
            
            // The caption key has no '#', matching the menu item name that TranslateApp uses for
            // miProjectSummary.
            MessageBox.Show(text, localize.Translate("miProjectSummary"));

        }

        private void miSaveProject_Click(object sender, EventArgs e)
        {
            // Falls speichern unter newProject, dann nachfragen
            if (Path.GetFileName(myProject) == localize.Translate("#newProject"))
            {
                MessageBox.Show(localize.Translate("#noProjectName"), localize.Translate("#WarnBoxHeader"), MessageBoxButtons.OK);
                return;
            }

            // Writes to the current path without a dialog; the name check only catches the default
            // new-project name.
            myDiagnostic.SaveProject(myProject);
        }

        private void miSaveData_Click(object sender, EventArgs e)
        {
            if (myMeasureDataFile == "")
            {
                MessageBox.Show(localize.Translate("#noMeasureDataName"), localize.Translate("#WarnBoxHeader"), MessageBoxButtons.OK);
                return;
            }
            myDiagnostic.SaveData(myMeasureDataFile);
        }

        private void miPrint_Click(object sender, EventArgs e)
        {
            // The report gets the live measurement table, the project name without extension, and
            // the language file and code, so it can translate on its own. It is shown modeless, so
            // the table can change while the report is open.
            Form report = new Report(this.myDiagnostic.myTable, Path.GetFileNameWithoutExtension(myProject), myLocalizeFile, myDiagnostic.Language);
            report.Show();
        }
    }

}
