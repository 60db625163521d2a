/*
 * Main window of the profiler. It stacks one instance of each screen control in a single docked
 * panel, switches between them from the menu bar and toolbar, and builds the depth and burden
 * table for the current profile. The constructor lays out the form, creates a Graphics object used
 * to measure cell text and builds the shared DataSet. It then swaps in captions and images from
 * Strings and Globals.Images, adds every screen hidden, disables the job-dependent commands and
 * shows the main menu screen. Each handler first refuses to act while CurrentControl is modal,
 * checks that the Globals job, drill hole or profile it needs exists, and then calls
 * ActivateControl. LoadBurdenDT reads Globals.Profile, refills the DB table of the DataSet that
 * Plotting also holds, tags notes such as crest, toe, stem, seam, min and max, and stores the
 * result back as Globals.Profile.DB.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using FaceProfiler.Properties;

namespace FaceProfiler
{
    /// <summary>
    /// Screens are switched here by toggling the Visible flag and z-order of controls that all live
    /// in MainPanel, not by opening further forms.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Container that InitializeComponent passes to CM, rs232 and tmrRTS, so Dispose releases
        /// the context menu, the serial port and the timer together.
        /// </summary>
        private IContainer components;
        private MenuStrip MS;
        private ToolStripMenuItem mnuMenu;
        private ToolStripMenuItem mnuMenuExit;
        private ToolStrip TS;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbDelete;
        private ToolStripSeparator toolStripSeparator;
        private Panel MainPanel;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuCalculate;
        private ToolStripMenuItem mnuCalcBurden;
        private ToolStripMenuItem mnuCalculateDrillHole;
        private ToolStripMenuItem mnuCalcDHfixed;
        private ToolStripMenuItem mnuUtilities;
        private ToolStripMenuItem mnuCoordinateTable;
        private ToolStripMenuItem mnuUtilitiesShotTable;
        private ToolStripMenuItem mnuXYPlot;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuUtilitiesDeleteJobs;
        private ToolStripMenuItem mnuUtilitiesDeleteReports;
        private ToolStripMenuItem mnuUtilitiesVersion;
        private ContextMenuStrip CM;
        private ToolStripMenuItem cmDrillHole;
        private ToolStripMenuItem cmProfile;
        private ToolStripMenuItem cmCancel;
        private ToolStripSeparator toolStripMenuItem4;
        /// <summary>
        /// Created inside the components container, so it is disposed together with the form.
        /// </summary>
        public SerialPort rs232;
        public System.Windows.Forms.Timer tmrRTS;
        public ToolStripMenuItem mnuCalcToe;
        private ToolStripButton tsbAdjust;
        private ToolStripButton tsbBurdenEnter;
        private ToolStripButton tsbCoordinateTable;
        private ToolStripButton tsbDrillHole;
        private ToolStripButton tsbFixedAngle;
        private ToolStripButton tsbPlot;
        private ToolStripButton tsbShotTable;
        private ToolStripButton tsbXYMap;
        private ToolStripButton tsbShowProfile;
        private ToolStripButton tsbReports;
        private ToolStripButton tsbTable;
        private ToolStripSeparator toolStripSeparator2;
        public ToolStripMenuItem mnuMenuJobs;
        public ToolStripMenuItem mnuMenuDrillHoles;
        public ToolStripMenuItem mnuMenuProfiles;
        public ToolStripButton tsbPreviousProfile;
        public ToolStripButton tsbNextProfile;

        /// <summary>
        /// Shared DataSet with the Shots, DB and Coords tables. GDScreate builds it and assigns the
        /// same reference to Plotting.gds, so both see the same tables.
        /// </summary>
        public DataSet gds;
        /// <summary>
        /// Graphics of the form itself, created once in the constructor and used in this class only
        /// to measure text widths in the CellString helpers.
        /// </summary>
        protected Graphics GDG;
        protected DataGrid DG;
        /// <summary>
        /// Screen the handlers treat as active. ActivateControl replaces it for non-modal screens,
        /// and many handlers hide it before showing the next one.
        /// </summary>
        public ctlBaseControl CurrentControl;
        public ctlBaseControl PreviousControl;

        /// <summary>
        /// Disposing components also disposes the serial port, timer and context menu created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menus, toolbar, panel, context menu, serial port and timer. The constructor
        /// replaces most captions, tooltips and images set here with values from Strings and
        /// Globals.Images, so for those items edits made here do not show at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MS = new System.Windows.Forms.MenuStrip();
            this.mnuMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuJobs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuDrillHoles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuProfiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalculate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalcToe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalcBurden = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalculateDrillHole = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalcDHfixed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCoordinateTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilitiesShotTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXYPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUtilitiesDeleteJobs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilitiesDeleteReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUtilitiesVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.TS = new System.Windows.Forms.ToolStrip();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbReports = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowProfile = new System.Windows.Forms.ToolStripButton();
            this.tsbAdjust = new System.Windows.Forms.ToolStripButton();
            this.tsbBurdenEnter = new System.Windows.Forms.ToolStripButton();
            this.tsbDrillHole = new System.Windows.Forms.ToolStripButton();
            this.tsbFixedAngle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCoordinateTable = new System.Windows.Forms.ToolStripButton();
            this.tsbPlot = new System.Windows.Forms.ToolStripButton();
            this.tsbTable = new System.Windows.Forms.ToolStripButton();
            this.tsbShotTable = new System.Windows.Forms.ToolStripButton();
            this.tsbXYMap = new System.Windows.Forms.ToolStripButton();
            this.tsbPreviousProfile = new System.Windows.Forms.ToolStripButton();
            this.tsbNextProfile = new System.Windows.Forms.ToolStripButton();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.CM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmDrillHole = new System.Windows.Forms.ToolStripMenuItem();
            this.cmProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.rs232 = new System.IO.Ports.SerialPort(this.components);
            this.tmrRTS = new System.Windows.Forms.Timer(this.components);
            this.MS.SuspendLayout();
            this.TS.SuspendLayout();
            this.CM.SuspendLayout();
            this.SuspendLayout();
            // 
            // MS
            // 
            this.MS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMenu,
            this.mnuCalculate,
            this.mnuUtilities});
            this.MS.Location = new System.Drawing.Point(0, 0);
            this.MS.Name = "MS";
            this.MS.Size = new System.Drawing.Size(694, 24);
            this.MS.TabIndex = 0;
            this.MS.Text = "menuStrip1";
            // 
            // mnuMenu
            // 
            this.mnuMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMenuJobs,
            this.mnuMenuDrillHoles,
            this.mnuMenuProfiles,
            this.toolStripMenuItem3,
            this.mnuMenuExit});
            this.mnuMenu.Name = "mnuMenu";
            this.mnuMenu.Size = new System.Drawing.Size(37, 20);
            this.mnuMenu.Text = "&File";
            // 
            // mnuMenuJobs
            // 
            this.mnuMenuJobs.Name = "mnuMenuJobs";
            this.mnuMenuJobs.Size = new System.Drawing.Size(157, 22);
            this.mnuMenuJobs.Text = "&Job Menu";
            this.mnuMenuJobs.Click += new System.EventHandler(this.mnuMenuJobs_Click);
            // 
            // mnuMenuDrillHoles
            // 
            this.mnuMenuDrillHoles.Name = "mnuMenuDrillHoles";
            this.mnuMenuDrillHoles.Size = new System.Drawing.Size(157, 22);
            this.mnuMenuDrillHoles.Text = "&Drill Hole Menu";
            this.mnuMenuDrillHoles.Click += new System.EventHandler(this.mnuMenuDrillHoles_Click);
            // 
            // mnuMenuProfiles
            // 
            this.mnuMenuProfiles.Name = "mnuMenuProfiles";
            this.mnuMenuProfiles.Size = new System.Drawing.Size(157, 22);
            this.mnuMenuProfiles.Text = "&Profile Menu";
            this.mnuMenuProfiles.Click += new System.EventHandler(this.mnuMenuProfiles_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(154, 6);
            // 
            // mnuMenuExit
            // 
            this.mnuMenuExit.Name = "mnuMenuExit";
            this.mnuMenuExit.Size = new System.Drawing.Size(157, 22);
            this.mnuMenuExit.Text = "E&xit";
            this.mnuMenuExit.Click += new System.EventHandler(this.mnuMenuExit_Click);
            // 
            // mnuCalculate
            // 
            this.mnuCalculate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalcToe,
            this.mnuCalcBurden,
            this.mnuCalculateDrillHole,
            this.mnuCalcDHfixed});
            this.mnuCalculate.Name = "mnuCalculate";
            this.mnuCalculate.Size = new System.Drawing.Size(68, 20);
            this.mnuCalculate.Text = "&Calculate";
            // 
            // mnuCalcToe
            // 
            this.mnuCalcToe.Name = "mnuCalcToe";
            this.mnuCalcToe.Size = new System.Drawing.Size(193, 22);
            this.mnuCalcToe.Text = "&Adjust";
            this.mnuCalcToe.Click += new System.EventHandler(this.mnuCalcToe_Click);
            // 
            // mnuCalcBurden
            // 
            this.mnuCalcBurden.Name = "mnuCalcBurden";
            this.mnuCalcBurden.Size = new System.Drawing.Size(193, 22);
            this.mnuCalcBurden.Text = "&Burden";
            this.mnuCalcBurden.Click += new System.EventHandler(this.mnuCalculateEnterHole_Click);
            // 
            // mnuCalculateDrillHole
            // 
            this.mnuCalculateDrillHole.Name = "mnuCalculateDrillHole";
            this.mnuCalculateDrillHole.Size = new System.Drawing.Size(193, 22);
            this.mnuCalculateDrillHole.Text = "&Drill Hole";
            this.mnuCalculateDrillHole.Click += new System.EventHandler(this.mnuCalculateDrillHole_Click);
            // 
            // mnuCalcDHfixed
            // 
            this.mnuCalcDHfixed.Name = "mnuCalcDHfixed";
            this.mnuCalcDHfixed.Size = new System.Drawing.Size(193, 22);
            this.mnuCalcDHfixed.Text = "&Fixed Angle Increment";
            this.mnuCalcDHfixed.Click += new System.EventHandler(this.mnuCalcDHfixed_Click);
            // 
            // mnuUtilities
            // 
            this.mnuUtilities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCoordinateTable,
            this.mnuUtilitiesShotTable,
            this.mnuXYPlot,
            this.toolStripMenuItem1,
            this.mnuUtilitiesDeleteJobs,
            this.mnuUtilitiesDeleteReports,
            this.toolStripMenuItem4,
            this.mnuUtilitiesVersion});
            this.mnuUtilities.Name = "mnuUtilities";
            this.mnuUtilities.Size = new System.Drawing.Size(58, 20);
            this.mnuUtilities.Text = "&Utilities";
            // 
            // mnuCoordinateTable
            // 
            this.mnuCoordinateTable.Name = "mnuCoordinateTable";
            this.mnuCoordinateTable.Size = new System.Drawing.Size(167, 22);
            this.mnuCoordinateTable.Text = "&Coordinate Table";
            this.mnuCoordinateTable.Click += new System.EventHandler(this.mnuCoordinateTable_Click);
            // 
            // mnuUtilitiesShotTable
            // 
            this.mnuUtilitiesShotTable.Name = "mnuUtilitiesShotTable";
            this.mnuUtilitiesShotTable.Size = new System.Drawing.Size(167, 22);
            this.mnuUtilitiesShotTable.Text = "&Shot Table";
            this.mnuUtilitiesShotTable.Click += new System.EventHandler(this.mnuUtilitiesShotTable_Click);
            // 
            // mnuXYPlot
            // 
            this.mnuXYPlot.Name = "mnuXYPlot";
            this.mnuXYPlot.Size = new System.Drawing.Size(167, 22);
            this.mnuXYPlot.Text = "&XY Map";
            this.mnuXYPlot.Click += new System.EventHandler(this.mnuXYPlot_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(164, 6);
            // 
            // mnuUtilitiesDeleteJobs
            // 
            this.mnuUtilitiesDeleteJobs.Name = "mnuUtilitiesDeleteJobs";
            this.mnuUtilitiesDeleteJobs.Size = new System.Drawing.Size(167, 22);
            this.mnuUtilitiesDeleteJobs.Text = "Delete All Jobs";
            this.mnuUtilitiesDeleteJobs.Click += new System.EventHandler(this.mnuUtilitiesDeleteJobs_Click);
            // 
            // mnuUtilitiesDeleteReports
            // 
            this.mnuUtilitiesDeleteReports.Name = "mnuUtilitiesDeleteReports";
            this.mnuUtilitiesDeleteReports.Size = new System.Drawing.Size(167, 22);
            this.mnuUtilitiesDeleteReports.Text = "Delete All Reports";
            this.mnuUtilitiesDeleteReports.Click += new System.EventHandler(this.mnuUtilitiesDeleteReports_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(164, 6);
            // 
            // mnuUtilitiesVersion
            // 
            this.mnuUtilitiesVersion.Name = "mnuUtilitiesVersion";
            this.mnuUtilitiesVersion.Size = new System.Drawing.Size(167, 22);
            this.mnuUtilitiesVersion.Text = "&Version";
            this.mnuUtilitiesVersion.Click += new System.EventHandler(this.mnuUtilitiesVersion_Click);
            // 
            // TS
            // 
            this.TS.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.TS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.tsbDelete,
            this.tsbReports,
            this.toolStripSeparator,
            this.tsbShowProfile,
            this.tsbAdjust,
            this.tsbBurdenEnter,
            this.tsbDrillHole,
            this.tsbFixedAngle,
            this.toolStripSeparator2,
            this.tsbCoordinateTable,
            this.tsbPlot,
            this.tsbTable,
            this.tsbShotTable,
            this.tsbXYMap,
            this.tsbPreviousProfile,
            this.tsbNextProfile});
            this.TS.Location = new System.Drawing.Point(0, 24);
            this.TS.Name = "TS";
            this.TS.Size = new System.Drawing.Size(694, 39);
            this.TS.TabIndex = 1;
            this.TS.Text = "toolStrip1";
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(36, 36);
            this.tsbOpen.Text = "&Open";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(36, 36);
            this.tsbDelete.Text = "&Save";
            this.tsbDelete.ToolTipText = "Delete";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsbReports
            // 
            this.tsbReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReports.Image = ((System.Drawing.Image)(resources.GetObject("tsbReports.Image")));
            this.tsbReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReports.Name = "tsbReports";
            this.tsbReports.Size = new System.Drawing.Size(36, 36);
            this.tsbReports.Text = "toolStripButton1";
            this.tsbReports.Click += new System.EventHandler(this.tsbReports_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbShowProfile
            // 
            this.tsbShowProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowProfile.Image")));
            this.tsbShowProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowProfile.Name = "tsbShowProfile";
            this.tsbShowProfile.Size = new System.Drawing.Size(36, 36);
            this.tsbShowProfile.Text = "toolStripButton1";
            this.tsbShowProfile.ToolTipText = "Show Profile";
            this.tsbShowProfile.Click += new System.EventHandler(this.tsbShowProfile_Click);
            // 
            // tsbAdjust
            // 
            this.tsbAdjust.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAdjust.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdjust.Image")));
            this.tsbAdjust.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdjust.Name = "tsbAdjust";
            this.tsbAdjust.Size = new System.Drawing.Size(36, 36);
            this.tsbAdjust.Text = "toolStripButton1";
            this.tsbAdjust.Click += new System.EventHandler(this.tsbAdjust_Click);
            // 
            // tsbBurdenEnter
            // 
            this.tsbBurdenEnter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBurdenEnter.Image = ((System.Drawing.Image)(resources.GetObject("tsbBurdenEnter.Image")));
            this.tsbBurdenEnter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBurdenEnter.Name = "tsbBurdenEnter";
            this.tsbBurdenEnter.Size = new System.Drawing.Size(36, 36);
            this.tsbBurdenEnter.Text = "toolStripButton1";
            this.tsbBurdenEnter.Click += new System.EventHandler(this.tsbBurdenEnter_Click);
            // 
            // tsbDrillHole
            // 
            this.tsbDrillHole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDrillHole.Image = ((System.Drawing.Image)(resources.GetObject("tsbDrillHole.Image")));
            this.tsbDrillHole.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDrillHole.Name = "tsbDrillHole";
            this.tsbDrillHole.Size = new System.Drawing.Size(36, 36);
            this.tsbDrillHole.Text = "toolStripButton1";
            this.tsbDrillHole.Click += new System.EventHandler(this.tsbDrillHole_Click);
            // 
            // tsbFixedAngle
            // 
            this.tsbFixedAngle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFixedAngle.Image = ((System.Drawing.Image)(resources.GetObject("tsbFixedAngle.Image")));
            this.tsbFixedAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFixedAngle.Name = "tsbFixedAngle";
            this.tsbFixedAngle.Size = new System.Drawing.Size(36, 36);
            this.tsbFixedAngle.Text = "toolStripButton1";
            this.tsbFixedAngle.Click += new System.EventHandler(this.tsbFixedAngle_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbCoordinateTable
            // 
            this.tsbCoordinateTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCoordinateTable.Image = ((System.Drawing.Image)(resources.GetObject("tsbCoordinateTable.Image")));
            this.tsbCoordinateTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCoordinateTable.Name = "tsbCoordinateTable";
            this.tsbCoordinateTable.Size = new System.Drawing.Size(36, 36);
            this.tsbCoordinateTable.Text = "toolStripButton1";
            this.tsbCoordinateTable.Click += new System.EventHandler(this.tsbCoordinateTable_Click);
            // 
            // tsbPlot
            // 
            this.tsbPlot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPlot.Image = ((System.Drawing.Image)(resources.GetObject("tsbPlot.Image")));
            this.tsbPlot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPlot.Name = "tsbPlot";
            this.tsbPlot.Size = new System.Drawing.Size(36, 36);
            this.tsbPlot.Text = "toolStripButton1";
            this.tsbPlot.Click += new System.EventHandler(this.tsbPlot_Click);
            // 
            // tsbTable
            // 
            this.tsbTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTable.Image = ((System.Drawing.Image)(resources.GetObject("tsbTable.Image")));
            this.tsbTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTable.Name = "tsbTable";
            this.tsbTable.Size = new System.Drawing.Size(36, 36);
            this.tsbTable.Text = "toolStripButton1";
            this.tsbTable.Click += new System.EventHandler(this.tsbTable_Click);
            // 
            // tsbShotTable
            // 
            this.tsbShotTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShotTable.Image = ((System.Drawing.Image)(resources.GetObject("tsbShotTable.Image")));
            this.tsbShotTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShotTable.Name = "tsbShotTable";
            this.tsbShotTable.Size = new System.Drawing.Size(36, 36);
            this.tsbShotTable.Text = "toolStripButton1";
            this.tsbShotTable.Click += new System.EventHandler(this.tsbShotTable_Click);
            // 
            // tsbXYMap
            // 
            this.tsbXYMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbXYMap.Image = ((System.Drawing.Image)(resources.GetObject("tsbXYMap.Image")));
            this.tsbXYMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbXYMap.Name = "tsbXYMap";
            this.tsbXYMap.Size = new System.Drawing.Size(36, 36);
            this.tsbXYMap.Text = "toolStripButton1";
            this.tsbXYMap.Click += new System.EventHandler(this.tsbXYMap_Click);
            // 
            // tsbPreviousProfile
            // 
            this.tsbPreviousProfile.AutoSize = false;
            this.tsbPreviousProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreviousProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsbPreviousProfile.Image")));
            this.tsbPreviousProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreviousProfile.Name = "tsbPreviousProfile";
            this.tsbPreviousProfile.Size = new System.Drawing.Size(36, 36);
            this.tsbPreviousProfile.Text = "Previous Profile";
            this.tsbPreviousProfile.Click += new System.EventHandler(this.tsbPreviousProfile_Click);
            // 
            // tsbNextProfile
            // 
            this.tsbNextProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNextProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsbNextProfile.Image")));
            this.tsbNextProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNextProfile.Name = "tsbNextProfile";
            this.tsbNextProfile.Size = new System.Drawing.Size(36, 36);
            this.tsbNextProfile.Text = "Next Profile";
            this.tsbNextProfile.Click += new System.EventHandler(this.tsbNextProfile_Click);
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 63);
            this.MainPanel.MinimumSize = new System.Drawing.Size(500, 540);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(694, 629);
            this.MainPanel.TabIndex = 2;
            // 
            // CM
            // 
            this.CM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmDrillHole,
            this.cmProfile,
            this.cmCancel});
            this.CM.Name = "CM";
            this.CM.Size = new System.Drawing.Size(151, 70);
            this.CM.Text = "New Profile";
            // 
            // cmDrillHole
            // 
            this.cmDrillHole.Name = "cmDrillHole";
            this.cmDrillHole.Size = new System.Drawing.Size(150, 22);
            this.cmDrillHole.Text = "New Drill Hole";
            // 
            // cmProfile
            // 
            this.cmProfile.Name = "cmProfile";
            this.cmProfile.Size = new System.Drawing.Size(150, 22);
            this.cmProfile.Text = "New Profile";
            // 
            // cmCancel
            // 
            this.cmCancel.Name = "cmCancel";
            this.cmCancel.Size = new System.Drawing.Size(150, 22);
            this.cmCancel.Text = "Cancel";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 692);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.TS);
            this.Controls.Add(this.MS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MS;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 720);
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Face Profiler";
            this.MS.ResumeLayout(false);
            this.MS.PerformLayout();
            this.TS.ResumeLayout(false);
            this.TS.PerformLayout();
            this.CM.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Font used when measuring padded cell text; changing it changes how many spaces
        /// CellString adds.
        /// </summary>
        public Font TextFont = new Font("Tahoma", 11, FontStyle.Regular);

        /// <summary>
        /// One instance of each screen, created with the form and reused. Switching screens
        /// reinitialises a screen through InitControl instead of creating a new one.
        /// </summary>
        public ctlMainMenu MainMenu = new ctlMainMenu();
        public ctlAdjust Adjust = new ctlAdjust();
        public ctlCalcBurden CalcBurden = new ctlCalcBurden();
        public ctlCalcDrillHole CalcDrillHole = new ctlCalcDrillHole();
        public ctlCalcFixedAngle CalcFixedAngle = new ctlCalcFixedAngle();
        public ctlCoordinateTable CoordinateTable = new ctlCoordinateTable();
        public ctlDepthBurdenPlot DepthBurdenPlot = new ctlDepthBurdenPlot();
        public ctlDepthBurdenTable DepthBurdenTable = new ctlDepthBurdenTable();
        public ctlJobsMenu JobsMenu = new ctlJobsMenu();
        public ctlDrillHoleMenu DrillHoleMenu = new ctlDrillHoleMenu();
        public ctlProfileMenu ProfileMenu = new ctlProfileMenu();
        public ctlPrintReport PrintReport = new ctlPrintReport();
        public ctlReportProfiles Reports = new ctlReportProfiles();
        public ctlSaveReport SaveReport = new ctlSaveReport();
        public ctlShowProfile ShowProfile = new ctlShowProfile();
        public ctlShotTable ShotTable = new ctlShotTable();
        public ctlXYMap XYMap = new ctlXYMap();

        /// <summary>
        /// Order matters here. InitializeComponent must run before captions and images are replaced
        /// and before screens are added to MainPanel, GDG must exist before CellString runs, and
        /// gds must exist before LoadBurdenDT fills it.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // Kept for the life of the form so text can be measured outside a paint event.
            GDG = CreateGraphics();

            // Create the dataset used by DataGrid controls
            GDScreate();

            //spells out all Strings for menu system
            mnuMenu.Text = Strings.MNU_MENU;
            // Menu captions come from Strings and replace the text set in InitializeComponent.
            mnuMenuJobs.Text = Strings.MNU_JOBS;
            mnuMenuDrillHoles.Text = Strings.MNU_DRILLHOLES;
            mnuMenuProfiles.Text = Strings.MNU_PROFILES;
            mnuMenuExit.Text = Strings.MNU_EXIT;
            mnuCalculate.Text = Strings.MNU_CALCULATE;
            mnuCalcToe.Text = Strings.MNU_ACTUALTOE;
            mnuCalcBurden.Text = Strings.MNU_BURDEN;
            mnuCalculateDrillHole.Text = Strings.MNU_DRILLHOLE;
            mnuCalcDHfixed.Text = Strings.MNU_DRILLHOLEFIXEDANGLE;
            mnuCoordinateTable.Text = Strings.CAP_COORDINATETABLE;
            mnuXYPlot.Text = Strings.CAP_XYMAP;
            mnuUtilities.Text = Strings.MNU_UTILITIES;
            mnuUtilitiesShotTable.Text = Strings.MNU_SHOTTABLE;
            mnuUtilitiesDeleteJobs.Text = Strings.MNU_DELETEJOBS;
            mnuUtilitiesDeleteReports.Text = Strings.MNU_DELETEREPORTS;
            mnuUtilitiesVersion.Text = Strings.MNU_VERSION;
            cmDrillHole.Text = Strings.MNU_NEWDRILLHOLE;
            cmProfile.Text = Strings.MNU_NEWPROFILE;
            cmCancel.Text = Strings.BTN_CANCEL;

            // Toolbar images and tooltips likewise come from Globals.Images and Strings and
            // override the resource images. The previous and next profile buttons are not touched
            // here and keep their InitializeComponent image and text.
            tsbOpen.Image = Globals.Images.OpenR;
            tsbOpen.ToolTipText = Strings.CAP_OLD;
            tsbDelete.Image = Globals.Images.DeleteR;
            tsbDelete.ToolTipText = Strings.CAP_DELETEJOB;
            tsbDrillHole.Image = Globals.Images.DrillHoleR;
            tsbDrillHole.ToolTipText = Strings.MNU_DRILLHOLE;
            tsbAdjust.Image = Globals.Images.AdjustR;
            tsbAdjust.ToolTipText = Strings.MNU_ACTUALTOE;
            tsbBurdenEnter.Image = Globals.Images.BurdenEnterR;
            tsbBurdenEnter.ToolTipText = Strings.MNU_BURDEN;
            tsbFixedAngle.Image = Globals.Images.FixedAngleR;
            tsbFixedAngle.ToolTipText = Strings.MNU_DRILLHOLEFIXEDANGLE;
            tsbCoordinateTable.Image = Globals.Images.CoordinateTableR;
            tsbCoordinateTable.ToolTipText = Strings.CAP_COORDINATETABLE;
            tsbPlot.Image = Globals.Images.PlotR;
            tsbPlot.ToolTipText = Strings.BTN_PLOT;
            tsbReports.Image = Globals.Images.ReportsR;
            tsbReports.ToolTipText = Strings.CAP_REPORTS;
            tsbShotTable.Image = Globals.Images.ShotTableR;
            tsbShotTable.ToolTipText = Strings.MNU_SHOTTABLE;
            tsbShowProfile.Image = Globals.Images.ShootProfile;
            tsbShowProfile.ToolTipText = Strings.MNU_SHOWPROFILE;
            tsbTable.Image = Globals.Images.TableR;
            tsbTable.ToolTipText = Strings.CAP_BURDENTABLE;
            tsbXYMap.Image = Globals.Images.XYMap;
            tsbXYMap.ToolTipText = Strings.MNU_XYPLOT;

            // Add controls to panel
            LoadControl(MainMenu);
            // Each screen is added hidden and fills the panel. ActivateControl calls BringToFront,
            // so the order of adding does not decide which screen ends up on top.
            LoadControl(Adjust);
            LoadControl(CoordinateTable);
            LoadControl(DepthBurdenPlot);
            LoadControl(DepthBurdenTable);
            LoadControl(CalcDrillHole);
            LoadControl(CalcFixedAngle);
            LoadControl(CalcBurden);
            LoadControl(JobsMenu);
            LoadControl(DrillHoleMenu);
            LoadControl(ProfileMenu);
            LoadControl(PrintReport);
            LoadControl(Reports);
            LoadControl(SaveReport);
            LoadControl(ShotTable);
            LoadControl(ShowProfile);
            LoadControl(XYMap);

            // Start with the job-dependent commands off; job selection, Open, Delete and the two
            // delete-all utilities stay on.
            DisableMenus();

            // Start at main menu
            CurrentControl = MainMenu;
            // MainMenu is shown directly instead of through ActivateControl, so its InitControl is
            // not called here and the laser flags are not reset.
            MainMenu.Visible = true;
        }

        /// <summary>
        /// Adds a screen to MainPanel, makes it fill the panel and hides it. The screen stays in
        /// the panel for the life of the form.
        /// </summary>
        private void LoadControl(ctlBaseControl bc)
        {
            // Add controls to panel
            MainPanel.Controls.Add(bc);
            // Dock to all
            bc.Dock = DockStyle.Fill;
            // Set visible to false
            bc.Visible = false;
        }

        /// <summary>
        /// Shows a screen. It clears the laser data flags and the reshoot flag, records the screen
        /// as current unless it is modal, runs its InitControl, then brings it to the front and
        /// makes it visible. InitControl runs before the screen becomes visible, so the screen is
        /// filled in before it appears. A modal screen is shown over CurrentControl without
        /// replacing it, so CurrentControl still names the screen beneath.
        /// </summary>
        public void ActivateControl(ctlBaseControl ctl)
        {
            // Make sure access to laser sensor data is blocked
            LaserData.bAZ = false;
            LaserData.bINC = false;
            LaserData.bSD = false;
            Globals.bReshootFace = false; // Reset no matter what
            if (!(ctl.IsModal))
                CurrentControl = ctl;
            ctl.InitControl();
            ctl.BringToFront();
            ctl.Visible = true;
        }

        /// <summary>
        /// Builds the three tables of gds with every column typed as string. Numbers are therefore
        /// stored as formatted text and must be parsed back, as LoadBurdenDT does. Any failure
        /// shows a message and calls Application.Exit, since without these tables the rest of the
        /// form has nothing to fill.
        /// </summary>
        public void GDScreate()
        {
            try
            {
                gds = new DataSet();

                var dtbl = gds.Tables.Add("Shots");
                dtbl.Columns.Add("Idx", Type.GetType("System.String"));
                dtbl.Columns.Add("Type", Type.GetType("System.String"));
                dtbl.Columns.Add("AZ", Type.GetType("System.String"));
                dtbl.Columns.Add("SD", Type.GetType("System.String"));
                dtbl.Columns.Add("INC", Type.GetType("System.String"));
                dtbl.Columns.Add("Note", Type.GetType("System.String"));
                // DB is the depth and burden table that LoadBurdenDT clears and refills. FaceYH
                // and FaceZH hold the face point from FindFaceXYH; FaceY, FaceZ, DrillY and DrillZ
                // hold the points from FindFaceXY.
                dtbl = gds.Tables.Add("DB");
                dtbl.Columns.Add("Depth", Type.GetType("System.String"));
                dtbl.Columns.Add("Burden", Type.GetType("System.String"));
                dtbl.Columns.Add("Note", Type.GetType("System.String"));
                dtbl.Columns.Add("FaceY", Type.GetType("System.String"));
                dtbl.Columns.Add("FaceZ", Type.GetType("System.String"));
                dtbl.Columns.Add("DrillY", Type.GetType("System.String"));
                dtbl.Columns.Add("DrillZ", Type.GetType("System.String"));
                dtbl.Columns.Add("FaceYH", Type.GetType("System.String"));
                dtbl.Columns.Add("FaceZH", Type.GetType("System.String"));
                dtbl = gds.Tables.Add("Coords");
                dtbl.Columns.Add("Idx", Type.GetType("System.String"));
                dtbl.Columns.Add("Type", Type.GetType("System.String"));
                dtbl.Columns.Add("X", Type.GetType("System.String"));
                dtbl.Columns.Add("Y", Type.GetType("System.String"));
                dtbl.Columns.Add("Z", Type.GetType("System.String"));
                dtbl.Columns.Add("Note", Type.GetType("System.String")).ReadOnly = false;

                // Plotting gets the same DataSet object, so later Clear and Add calls on these
                // tables are seen there too.
                Plotting.gds = gds;
            }
            catch (Exception ex)
            {
                MessageBox.Show("CreateGDS:\n" + ex.Message, Strings.APP_TITLE);
                Application.Exit();
            }
        }

        /// <summary>
        /// Right-aligns text for a grid cell. Two trailing spaces are added, then spaces are
        /// prepended until the measured pixel width plus 3 reaches MinWidth. For example, with
        /// MinWidth 75, text measuring 40 pixels gets leading spaces until it measures at least 72.
        /// Text already that wide comes back with only the two trailing spaces. Numeric text stays
        /// parseable, because double.Parse accepts leading and trailing spaces.
        /// </summary>
        protected string CellString(string Value, int MinWidth)
        {
            // Assure padding
            Value += "  ";
            // Convert.ToInt32 rounds the float width to the nearest integer before the comparison.
            while (Convert.ToInt32(GDG.MeasureString(Value, TextFont).Width) + 3 < MinWidth)
            {
                Value = " " + Value;
            }
            return Value;
        }

        /// <summary>
        /// Same right-alignment for a number, which is first formatted by Utilities.FormatNum with
        /// 2 as its second argument.
        /// </summary>
        protected string CellString(double Value, int MinWidth)
        {
            // Assure padding
            string Res = Utilities.FormatNum(Value, 2) + "  ";
            while (Convert.ToInt32(GDG.MeasureString(Res, TextFont).Width) + 3 < MinWidth)
            {
                Res = " " + Res;
            }
            return Res;
        }

        /// <summary>
        /// Measures a copy padded on both sides but returns Value padded only on the left. Each
        /// pass adds a space on the left of Res and a dot on its right, and one space on the left
        /// of Value. The result has as many leading spaces as the loop ran passes, and no trailing
        /// padding.
        /// </summary>
        protected string CenteredCellString(string Value, int MinWidth)
        {
            // Assure centering
            string Res = Value;
            while (Convert.ToInt32(GDG.MeasureString(Res, TextFont).Width) + 3 < MinWidth)
            {
                Res = " " + Res + ".";
                Value = " " + Value;
            }
            return Value;
        }

        /// <summary>
        /// Rebuilds the DB table for Globals.Profile and stores it as Globals.Profile.DB. It sorts
        /// the shots by Z descending, computes face points and finds seams from shot notes. It then
        /// walks down the bore from depth 0 in DepthIncrement steps, adding one row per step with
        /// face point, drill point and burden, plus a possible toe row. Afterwards it marks seam,
        /// max, min, crest, toe and sub-drill rows and converts every row into a clsDBEntry. Any
        /// exception shows a message and leaves Globals.Profile.DB as it was, though the DB table
        /// may already be partly refilled.
        /// </summary>
        public void LoadBurdenDT()
        {
            clsDepthBurden oDB = null;
            clsDBEntry oDBEntry = null;
            double Burden;
            int DepthCellWidth;
            int BurdenCellWidth;
            double Depth;
            double Offset;
            clsCoordinate Drill = new clsCoordinate();
            clsCoordinate FaceXYH = new clsCoordinate();
            clsCoordinate FaceXY = new clsCoordinate();
            double BoreDepth;
            // Start values chosen so that the first finite burden passed to UpdateMinMaxBurdens
            // becomes both the minimum and the maximum.
            double Max = -9e99;
            DataRow MaxDR = null;
            double Min = 9e99;
            DataRow MinDR = null;
            // Add toe row
            clsCoordinate ToeCoordinate = null;
            string Note;
            double ToeDepth = 0;
            clsCoordinate ClosestToeXY = new clsCoordinate();

            try
            {
                // Check order of shots
                Globals.Profile.Shots.Sort(ShotComparer.SortOn.cSortOnZ,
                                           ShotComparer.SortDirection.cSortDescending);

                // Calculate face on horizontals
                Globals.Profile.CalculateFaceY();

                // Toe point in the Y-Z plane. With ToeHeightActive its Y is replaced by the toe's
                // face Y. The toe row's burden is measured to this point.
                ToeCoordinate = new clsCoordinate(0, Globals.Profile.Toe.Y, Globals.Profile.Toe.Z);

                if (Globals.Profile.ToeHeightActive)
                    ToeCoordinate.Y = Globals.Profile.Toe.FaceY;

                // CalcDHYZ returns its point through ClosestToeXY and reports success. On failure
                // ToeDepth stays 0 and ClosestToeXY keeps the value it was created with.
                if (Globals.Profile.CalcDHYZ(Globals.Profile.Toe.Y, Globals.Profile.Toe.Z, ref ClosestToeXY))
                    ToeDepth = Globals.Profile.BoreDepth(ClosestToeXY.Z);


                // The following loops through the shots to determine how
                // many seams are there, and creates an array of the size we need.
                int NumberOfSeams = 0;
                // First pass only counts seams, so the Seam array can be sized. Each seam-top note
                // adds one, and a seam-bottom note adds one only when no top has been counted yet.
                // Notes are compared through ToUpper, so case does not matter.
                foreach (clsShot s in Globals.Profile.Shots)
                {
                    if (s.Note.ToUpper() == Strings.BTN_SEAMTOP.ToUpper())
                    {
                        // Increment number of seams
                        NumberOfSeams++;
                    }
                    if (s.Note.ToUpper() == Strings.BTN_SEAMBOTTOM.ToUpper())
                    {
                        if (NumberOfSeams == 0)
                        {
                            // Error - bottom before top??
                            NumberOfSeams++;
                        }
                    }
                }
                // 4 rows to store seam(0 - bottom, 1 - top, 2 - marker depth, 3 - marker flag),
                // (number of seams +2) columns
                double[,] Seam = new double[4, NumberOfSeams + 2];
                // Column 0 is a sentinel and real seams are stored from column 1; the later loops
                // respect this by running i from 1 to NumberOfSeams.
                Seam[1, 0] = -1;
                // [0,0] = Protect against -1
                Seam[0, 0] = -2;

                // Fill in the array
                NumberOfSeams = 0;
                // Second pass fills seam columns in shot order. A seam top opens a new column: its
                // top is the shot's bore depth minus 0.001, and its bottom and marker depth
                // default to the toe's bore depth minus 0.001. A following seam bottom closes the
                // latest column at its bore depth plus 0.001 and clears its marker flag. For
                // example, a top at bore depth 4 and a bottom at 6 give the range 3.999 to 6.001.
                // A bottom with no open seam is ignored.
                foreach (clsShot ThisShot in Globals.Profile.Shots)
                {
                    // If this is a seam
                    if (ThisShot.Note.ToUpper() == Strings.BTN_SEAMTOP.ToUpper())
                        if (Seam[0, NumberOfSeams] != -1)
                        {
                            // Increment array position
                            NumberOfSeams++;
                            // Get the top of the seam
                            Seam[1, NumberOfSeams] = Globals.Profile.BoreDepth(ThisShot.Z) - 0.001;
                            // Get the bottom of the seam
                            Seam[0, NumberOfSeams] = Globals.Profile.BoreDepth(Globals.Profile.Toe.Z) - 0.001;
                            //Protect the seam representation
                            Seam[2, NumberOfSeams] = Globals.Profile.BoreDepth(Globals.Profile.Toe.Z) - 0.001;
                        }
                    // If this is a seam bottom and therefore the end of the seam
                    if (ThisShot.Note.ToUpper() == Strings.BTN_SEAMBOTTOM.ToUpper() & (NumberOfSeams > 0))
                    {
                        // Remember the bottom of the seam 
                        Seam[0, NumberOfSeams] = Globals.Profile.BoreDepth(ThisShot.Z) + 0.001;
                        // Reset the bottom of the seam representation
                        Seam[2, NumberOfSeams] = Globals.Profile.BoreDepth(ThisShot.Z) + 0.001;
                        // Reset the seam flag
                        Seam[3, NumberOfSeams] = 0;
                    }
                }

                // Rows are cleared instead of replacing the table, so the same table object stays
                // shared with Plotting.
                var dtbl = gds.Tables["DB"];
                dtbl.Clear();

                // Fixed pixel widths that CellString pads the Depth and Burden text to.
                DepthCellWidth = 75;
                BurdenCellWidth = 75;
                // This first row is never added, because it is replaced at the top of the loop.
                // After the loop, dr still refers to the last row built.
                DataRow dr = dtbl.NewRow();

                // Bore depth at the toe; rows run from depth 0 to BoreDepth plus SubDrill.
                BoreDepth = Globals.Profile.BoreDepth(Globals.Profile.Toe.Z);
                Depth = 0;
                // Top of the toe band. With ToeHeightActive the band runs from Toe.Z up to Toe.Z
                // plus ToeHeight; otherwise it is empty. For example, Toe.Z 100 and ToeHeight 2
                // mark rows whose bore Z lies in [100, 102).
                double ToeZ = Globals.Profile.Toe.Z;
                if (Globals.Profile.ToeHeightActive)
                    ToeZ += Globals.Profile.ToeHeight;
                // Walks the bore in DepthIncrement steps. The last step is cut short to land
                // exactly on BoreDepth plus SubDrill, after which Depth is set to Double.MaxValue
                // to end the loop. With BoreDepth 10, SubDrill 1 and increment 3, the rows are at
                // 0, 3, 6, 9 and 11. The loop advances only by DepthIncrement, so it relies on
                // that value being positive.
                do
                {
                    dr = dtbl.NewRow();
                    dr["Depth"] = CellString(Depth, DepthCellWidth);
                    // Collar row. With an active drill shot it is noted as the hole collar, and
                    // its burden is 0 when the drill shot lies above the crest; otherwise the
                    // drill offset becomes the burden and the row is noted as crest. The burden
                    // branches below can still replace this value.
                    if (Depth == 0)
                    {
                        if (!((Globals.Profile.DrillShot == null) || !Globals.Profile.bDrillShotActive))
                        {
                            dr["Note"] = Strings.TXT_HOLECOLLAR;

                            // Write 0.0 value for crest burden if drill shot is at or above crest
                            if (Globals.Profile.DrillShot.Z > Globals.Profile.Crest.Z)
                                dr["Burden"] = CellString(0f, BurdenCellWidth);
                        }
                        else
                        {
                            dr["Burden"] = CellString(Globals.Profile.DrillOffset, BurdenCellWidth);
                            dr["Note"] = Strings.TXT_CREST;
                        }
                        // Stem tag on the collar row when a stem depth is set; deeper rows inside
                        // the stem get the same tag further down.
                        if (Globals.Profile.StemDepth > 0)
                        {
                            dr["Note"] = (string)dr["Note"] + " " + Strings.TXT_STEM;
                        }
                    }
                    // Offset passed to the face lookups: the depth scaled by the cosine of the
                    // drill angle converted by Trig.Radians. At a drill angle of 0 the offset
                    // equals the depth; a cosine of 0.5 halves it.
                    Offset = Depth * Math.Cos(Trig.Radians(Globals.Profile.DrillAngle));
                    // FindFaceXYH fills FaceXYH through ref. If it fails, the lookup is retried
                    // with the offset reduced by 0.1. If that also fails, the H columns get the
                    // text 0, so later parsing of FaceZH still succeeds.
                    bool bFound = Globals.Profile.FindFaceXYH(Offset, ref FaceXYH);
                    if (bFound)
                    {
                        dr["FaceYH"] = FaceXYH.Y.ToString();
                        dr["FaceZH"] = FaceXYH.Z.ToString();
                    }
                    else
                    {
                        bFound = Globals.Profile.FindFaceXYH(Offset - 0.1, ref FaceXYH);
                        if (bFound)
                        {
                            dr["FaceYH"] = FaceXYH.Y.ToString();
                            dr["FaceZH"] = FaceXYH.Z.ToString();
                        }
                        else
                        {
                            dr["FaceYH"] = "0";
                            dr["FaceZH"] = "0";
                        }
                    }
                    // FindFaceXY fills both Drill and FaceXY through ref, with the same 0.1 retry
                    // and 0 fallback. It runs before the burden branches even in horizontal mode,
                    // because those branches also measure from Drill.
                    bool bFound2 = Globals.Profile.FindFaceXY(Offset, ref Drill, ref FaceXY);
                    if (bFound2)
                    {
                        dr["FaceY"] = FaceXY.Y.ToString();
                        dr["FaceZ"] = FaceXY.Z.ToString();
                        dr["DrillY"] = Drill.Y.ToString();
                        dr["DrillZ"] = Drill.Z.ToString();
                    }
                    else
                    {
                        bFound2 = Globals.Profile.FindFaceXY(Offset - 0.1, ref Drill, ref FaceXY);
                        if (bFound2)
                        {
                            dr["FaceY"] = FaceXY.Y.ToString();
                            dr["FaceZ"] = FaceXY.Z.ToString();
                            dr["DrillY"] = Drill.Y.ToString();
                            dr["DrillZ"] = Drill.Z.ToString();
                        }
                        else
                        {
                            dr["FaceY"] = "0";
                            dr["FaceZ"] = "0";
                            dr["DrillY"] = "0";
                            dr["DrillZ"] = "0";
                        }
                    }

                    // Globals.bHorizontalBurdenLines chooses the face point that burden is
                    // measured to from Drill: the FindFaceXYH point or the FindFaceXY point. Rows
                    // that fit no case get NaN, which UpdateMinMaxBurdens ignores.
                    if (Globals.bHorizontalBurdenLines)
                    {
                        if (bFound && (FaceXYH.Z >= Globals.Profile.Toe.Z))
                        {
                            // Is it above the toe and below the crest?
                            Burden = Globals.Profile.DoCalcBurden(Drill, FaceXYH);
                            dr["Burden"] = CellString(Burden, BurdenCellWidth);
                        }

                        // is it above the crest?
                        else if (Depth > 0 &&
                                 Math.Abs(Globals.Profile.Crest.Z - Drill.Z) <
                                 Math.Abs(Globals.Profile.Toe.Z - Drill.Z) &&
                                 Drill.Z > Globals.Profile.Toe.Z)
                        {
                            // Covers a drill point nearer the crest's Z than the toe's and above
                            // the toe. The face columns are overwritten with the FaceXYH point
                            // used for the burden.
                            Burden = Depth > 0 ? Globals.Profile.DoCalcBurden(Drill, FaceXYH) : 0;
                            dr["Burden"] = CellString(Burden, BurdenCellWidth);
                            dr["FaceY"] = FaceXYH.Y.ToString();
                            dr["FaceZ"] = FaceXYH.Z.ToString();
                            dr["DrillY"] = Drill.Y.ToString();
                            dr["DrillZ"] = Drill.Z.ToString();
                        }
                        else
                        {
                            // An undefined burden is written as TXT_UNDEF text, which later fails
                            // to convert and becomes NaN in the clsDBEntry.
                            Burden = Double.NaN;
                            dr["Burden"] = CellString(Strings.TXT_UNDEF, BurdenCellWidth);
                        }
                    }
                    else
                    {
                        //Is Face gtr than toe and less than crest
                        if (bFound2 && (Drill.Z > Globals.Profile.Toe.Z))
                        {
                            // Drill point above the toe: burden is measured to the FindFaceXY face
                            // point.
                            Burden = Globals.Profile.DoCalcBurden(Drill, FaceXY);
                            dr["Burden"] = CellString(Burden, BurdenCellWidth);
                            dr["FaceY"] = FaceXY.Y.ToString();
                            dr["FaceZ"] = FaceXY.Z.ToString();
                            dr["DrillY"] = Drill.Y.ToString();
                            dr["DrillZ"] = Drill.Z.ToString();
                        }
                        else
                        {
                            // Drill point at or below the toe. The face point is still accepted
                            // when its Y lies between the toe's Y and the Y of the active drill
                            // shot, or of the crest when no drill shot is active.
                            if (bFound2 && FaceXY.Y >= Globals.Profile.Toe.Y &&
                                (FaceXY.Y <= (Globals.Profile.DrillShot != null && Globals.Profile.bDrillShotActive
                                            ? Globals.Profile.DrillShot.Y
                                            : Globals.Profile.Crest.Y)))
                            {
                                Burden = Globals.Profile.DoCalcBurden(Drill, FaceXY);
                                dr["Burden"] = CellString(Burden, BurdenCellWidth);
                                dr["FaceY"] = FaceXY.Y.ToString();
                                dr["FaceZ"] = FaceXY.Z.ToString();
                                dr["DrillY"] = Drill.Y.ToString();
                                dr["DrillZ"] = Drill.Z.ToString();
                            }
                            else if (Depth > 0 &&
                                     Math.Abs(Globals.Profile.Crest.Z - Drill.Z) <
                                     Math.Abs(Globals.Profile.Toe.Z - Drill.Z) &&
                                     Drill.Z > Globals.Profile.Toe.Z)
                            {
                                // Drill point closer in Z to the crest than to the toe, and above
                                // the toe. Burden is measured to the crest itself, and the crest
                                // becomes the row's face point.
                                clsCoordinate CrestCoordinate = Globals.Profile.Crest.getCoordinate();
                                Burden = Globals.Profile.DoCalcBurden(Drill, CrestCoordinate);
                                dr["Burden"] = CellString(Burden, BurdenCellWidth);
                                dr["FaceY"] = CrestCoordinate.Y.ToString();
                                dr["FaceZ"] = CrestCoordinate.Z.ToString();
                                dr["DrillY"] = Drill.Y.ToString();
                                dr["DrillZ"] = Drill.Z.ToString();
                            }
                            else
                            {
                                // Depth 0 keeps whatever burden the collar step wrote; deeper rows
                                // get TXT_UNDEF.
                                Burden = Double.NaN;
                                if (Depth > 0)
                                    dr["Burden"] = Strings.TXT_UNDEF;
                            }
                        }
                    }
                    // Rows inside the stem are left out of the min and max search. With StemDepth
                    // 3 and a step of 3, the rows at 0 and 3 are skipped and 6 is the first
                    // candidate, since the test is strict.
                    if (Depth > Globals.Profile.StemDepth)
                        UpdateMinMaxBurdens(ref Burden, ref dr, ref Min, ref MinDR, ref Max, ref MaxDR);

                    // The Contains check stops a second stem tag on the collar row, which may
                    // already carry one.
                    if (Globals.Profile.StemDepth > 0 &&
                        Depth <= Globals.Profile.StemDepth &&
                        dr["Note"].ToString().Contains(Strings.TXT_STEM) == false)
                    {
                        dr["Note"] = (dr["Note"].ToString().Length > 0 ? dr["Note"] + " " : "") + Strings.TXT_STEM;
                    }

                    // Rows whose bore Z falls in the toe band get TXT_TOE at the front of their
                    // note.
                    if (Globals.Profile.ToeHeight > 0 &&
                        Globals.Profile.BoreZ(Depth) < ToeZ &&
                        Globals.Profile.BoreZ(Depth) >= Globals.Profile.Toe.Z &&
                        dr["Note"].ToString().Contains(Strings.TXT_TOE) == false)
                    {
                        dr["Note"] = Strings.TXT_TOE + (dr["Note"].ToString().Length > 0 ? " " : "") +
                                     dr["Note"];
                    }

                    // The row is added once its notes are set; later passes still edit it in place
                    // through dtbl.Rows or the MinDR and MaxDR references.
                    dtbl.Rows.Add(dr); // Add new row

                    // A toe row is added after the current row, and the loop ends here, when three
                    // things hold: the next step would pass BoreDepth, the current depth is still
                    // short of BoreDepth plus SubDrill, and the drill angle is negative. With
                    // BoreDepth 10, SubDrill 1, increment 3 and a negative angle, the rows are 0,
                    // 3, 6, 9 and the toe row, with no sub-drill row after them. Depth is set to
                    // Double.MaxValue whether or not the toe row is added.
                    if (Depth < BoreDepth + Globals.Profile.SubDrill &&
                        (Depth + Globals.Profile.DepthIncrement) > BoreDepth &&
                        Globals.Profile.DrillAngle < 0)
                    {
                        // Beyond toe?
                        bFound = Globals.Profile.FindFaceXYH(Offset, ref FaceXYH);
                        if (!bFound)
                            bFound = Globals.Profile.FindFaceXYH(Offset - 0.1, ref FaceXYH);

                        if (bFound)
                        {
                            dr = dtbl.NewRow();
                            dr.BeginEdit();
                            // Toe burden is measured from the CalcDHYZ point to ToeCoordinate and
                            // counted in the min and max search. The row's Depth is ToeDepth, not
                            // the loop depth, and its FaceYH and FaceZH come from the face lookup
                            // just above.
                            Burden = Globals.Profile.DoCalcBurden(ClosestToeXY, ToeCoordinate);
                            UpdateMinMaxBurdens(ref Burden, ref dr, ref Min, ref MinDR, ref Max, ref MaxDR);
                            dr["Depth"] = CellString(ToeDepth, DepthCellWidth);
                            dr["Burden"] = CellString(Burden, BurdenCellWidth);
                            dr["Note"] = Strings.TXT_TOE;
                            dr["FaceY"] = ToeCoordinate.Y.ToString();
                            dr["FaceZ"] = ToeCoordinate.Z.ToString();
                            dr["FaceYH"] = FaceXYH.Y.ToString();
                            dr["FaceZH"] = FaceXYH.Z.ToString();
                            dr["DrillY"] = ClosestToeXY.Y.ToString();
                            dr["DrillZ"] = ClosestToeXY.Z.ToString();

                            dr.EndEdit();
                            dtbl.Rows.Add(dr); // Add toe row
                        }

                        Depth = Double.MaxValue;
                    }
                    // Stops after the row at BoreDepth plus SubDrill; otherwise steps on, or cuts
                    // the final step short to land on that depth.
                    if (Depth >= BoreDepth + Globals.Profile.SubDrill)
                    {
                        Depth = Double.MaxValue;
                    }
                    else if ((Depth + Globals.Profile.DepthIncrement) < BoreDepth + Globals.Profile.SubDrill)
                    {
                        Depth = Depth + Globals.Profile.DepthIncrement;
                    }
                    else
                    {
                        Depth = BoreDepth + Globals.Profile.SubDrill;
                    }
                } while (Depth <= BoreDepth + Globals.Profile.SubDrill);

                // With no sub-drill, the last row built is tagged as toe unless it already carries
                // the tag.
                if (Globals.Profile.SubDrill == 0 && !dr["Note"].ToString().Contains(Strings.TXT_TOE))
                    dr["Note"] = Strings.TXT_TOE + (dr["Note"].ToString().Length > 0 ? " " : "") + dr["Note"];

                int n, i, r;
                double[] RowDepth;

                // Banner the seams in the table
                if (NumberOfSeams > 0)
                {
                    // Loop through the shots, remember which
                    // seams they fall iwithin
                    foreach (System.Data.DataRow thisRow in dtbl.Rows)
                    {
                        // Depth text was padded by CellString; double.Parse accepts the leading
                        // and trailing spaces.
                        Depth = double.Parse(thisRow["Depth"].ToString());

                        for (i = 1; i <= NumberOfSeams; i++)
                        {
                            // Rows whose depth lies inside a seam's range, ends included, have
                            // their whole note replaced by TXT_SEAM, and the seam is flagged as
                            // shown.
                            if (Depth >= Seam[1, i] & Depth <= Seam[0, i])
                            {
                                thisRow.BeginEdit();
                                thisRow["Note"] = Strings.TXT_SEAM;
                                thisRow.EndEdit();

                                Seam[3, i] = 1;
                            }
                        }
                    }

                    // Make sure all the seams have markers
                    RowDepth = new double[dtbl.Rows.Count + 1];

                    // Create big array of closest shot depths
                    for (r = 0; r < dtbl.Rows.Count; r++)
                    {
                        // Depths are parsed once into an array, indexed like dtbl.Rows, for the
                        // nearest-row search below.
                        RowDepth[r] = System.Convert.ToDouble(dtbl.Rows[r]["Depth"].ToString());
                    }

                    // Cycle through seams
                    for (i = 1; i <= NumberOfSeams; i++)
                    {
                        // A seam with no row inside its range gets a marker on the row whose depth
                        // is closest to Seam[2, i]. That value is the seam's bottom, or the toe's
                        // bore depth minus 0.001 when no bottom shot closed the seam. Ties keep
                        // the earlier row, because the comparison is strict.
                        if (Seam[3, i] == 0)
                        {
                            // The search starts at the first row with a distance of 99999, so any
                            // row nearer than that replaces it.
                            System.Data.DataRow thisRow = dtbl.Rows[0];
                            double seamOffset = 99999;

                            // Loop through rows of shots
                            for (r = 0; r < dtbl.Rows.Count; r++)
                            {
                                // If this row is closest so far
                                if (Math.Abs(RowDepth[r] - Seam[2, i]) < seamOffset)
                                {
                                    // Set row index and temp value
                                    thisRow = dtbl.Rows[r];
                                    seamOffset = Math.Abs(RowDepth[r] - Seam[2, i]);
                                }
                            }
                            // If the row isn't crest or toe,
                            if (thisRow["Note"].ToString() != Strings.TXT_CREST &&
                                thisRow["Note"].ToString() != Strings.TXT_TOE)
                            {
                                // Set as seam bottom in corresponding row
                                thisRow["Note"] = Strings.TXT_SEAM.ToUpper();
                            }
                        }
                    }
                }
                // Append notations for highest & lowest burden values
                if (MaxDR != null)
                {
                    // MAX and MIN are appended to the notes of the rows recorded by
                    // UpdateMinMaxBurdens; one row can get both. A reference stays null when no
                    // finite burden was passed in, and then no tag is added.
                    Note = MaxDR["Note"].ToString();
                    if (Note.Length == 0)
                    {
                        MaxDR["Note"] = Strings.TXT_MAX;
                    }
                    else
                    {
                        MaxDR["Note"] = Note + " " + Strings.TXT_MAX;
                    }
                }
                if (MinDR != null)
                {
                    Note = MinDR["Note"].ToString();
                    if (Note.Length == 0)
                    {
                        MinDR["Note"] = Strings.TXT_MIN;
                    }
                    else
                    {
                        MinDR["Note"] = Note + " " + Strings.TXT_MIN;
                    }
                }

                //------------------------------------------------------------
                // Insure crest & toe notations
                // Find row closet to each
                //------------------------------------------------------------
                bool bCrestFound = false;
                // Crest and toe rows are found by their FaceZH value, the face Z from FindFaceXYH,
                // nearest to Crest.Z and Toe.Z. A row holding 0 there after a failed lookup is
                // compared like any other.
                double dMin = Double.MaxValue;
                double dMinTmp = 0;
                double dMinToe = Double.MaxValue;
                int CrestRowNum = 0;
                // ToeRowNum starts one past the last row and is replaced by the first row whose
                // distance is below Double.MaxValue.
                int ToeRowNum = dtbl.Rows.Count;
                string s2;
                for (n = 0; n < dtbl.Rows.Count; n++)
                {
                    dr = dtbl.Rows[n];
                    if (dr["Note"].ToString().Contains(Strings.TXT_CREST))
                        bCrestFound = true;
                    // Ties keep the earlier row, since both comparisons are strict.
                    dMinTmp = Math.Abs(Globals.Profile.Crest.Z - double.Parse(dr["FaceZH"].ToString()));
                    if (dMinTmp < dMin)
                    {
                        dMin = dMinTmp;
                        CrestRowNum = n;
                    }
                    dMinTmp = Math.Abs(Globals.Profile.Toe.Z - double.Parse(dr["FaceZH"].ToString()));
                    if (dMinTmp < dMinToe)
                    {
                        dMinToe = dMinTmp;
                        ToeRowNum = n;
                    }

                    // Add A Subtoe note
                    if (double.Parse(dr["Depth"].ToString()) > BoreDepth)
                    {
                        // Rows deeper than BoreDepth get TXT_SUBDRILL appended; the toe row chosen
                        // below has it removed again.
                        dr["Note"] = dr["Note"] + (dr["Note"].ToString().Length > 0 ? " " : "") +
                                     Strings.TXT_SUBDRILL;
                    }
                }
                // The crest tag goes on the nearest row only when no row's note already contains
                // TXT_CREST.
                if (!bCrestFound)
                {
                    dr = dtbl.Rows[CrestRowNum];
                    dr["Note"] = Strings.TXT_CREST + (dr["Note"].ToString().Length > 0 ? " " : "") + dr["Note"];
                }
                dr = dtbl.Rows[ToeRowNum];
                // The toe row loses any TXT_SUBDRILL text, is trimmed, and gets TXT_TOE in front
                // unless it already contains it.
                s2 = dr["Note"].ToString().Replace(Strings.TXT_SUBDRILL, "").Trim();
                if (!s2.Contains(Strings.TXT_TOE))
                    s2 = Strings.TXT_TOE + (s2.Length > 0 ? " " : "") + s2;
                dr["Note"] = s2;

                //------------------------------------------------------------
                oDB = new clsDepthBurden();
                // Copies each row into a clsDBEntry in table order, converting the text back to
                // numbers. The list replaces Globals.Profile.DB only after every row has
                // converted.
                foreach (DataRow oRow in dtbl.Rows)
                {
                    oDBEntry = new clsDBEntry();
                    try
                    {
                        // Burden text that cannot be converted, such as TXT_UNDEF or an empty
                        // cell, becomes NaN instead of aborting the method.
                        oDBEntry.Burden = Convert.ToDouble(oRow["Burden"]);
                    }
                    catch
                    {
                        oDBEntry.Burden = Double.NaN;
                    }
                    // The other numeric columns have no fallback. A failure here jumps to the
                    // outer catch, and Globals.Profile.DB is not replaced.
                    oDBEntry.Depth = Convert.ToDouble(oRow["Depth"]);
                    oDBEntry.Drill.Y = Convert.ToDouble(oRow["DrillY"]);
                    oDBEntry.Drill.Z = Convert.ToDouble(oRow["DrillZ"]);
                    oDBEntry.Face.Y = Convert.ToDouble(oRow["FaceY"]);
                    oDBEntry.Face.Z = Convert.ToDouble(oRow["FaceZ"]);
                    oDBEntry.Note = Convert.ToString(oRow["Note"]);
                    oDB.Add(oDBEntry);
                }
                Globals.Profile.DB = oDB;
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed; callers get no signal besides the message
                // box.
                MessageBox.Show("LoadBurdenDT:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Tracks the smallest and largest burden and the rows holding them. NaN is ignored, and
        /// ties keep the first row because both tests are strict: for burdens 3.2, 2.8, 2.8 the
        /// minimum row is the first 2.8 row. The row is stored by reference, so notes added later
        /// through MinDR or MaxDR land in the table itself.
        /// </summary>
        protected void UpdateMinMaxBurdens(ref double BurdenVal, ref DataRow DR, ref double MinVal, ref DataRow MinDR,
                                           ref double MaxVal, ref DataRow MaxDR)
        {
            if (double.IsNaN(BurdenVal))
                return;
            if (BurdenVal < MinVal)
            {
                MinDR = DR;
                MinVal = BurdenVal;
            }
            if (BurdenVal > MaxVal)
            {
                MaxVal = BurdenVal;
                MaxDR = DR;
            }
        }

        private void ReturnToFaceScreen(object sender, EventArgs e)
        {
            Globals.cLastShot = null;
            Globals.bReshootFace = false;
            LoadBurdenDT();
            clsJob.WriteJob();
            CurrentControl.Visible = false;
            ActivateControl(ShowProfile);
        }

        /// <summary>
        /// Turns on the job-dependent commands and turns off the two delete-all utilities, the
        /// reverse of DisableMenus for those items. Job selection, Open and Delete are enabled in
        /// both states.
        /// </summary>
        public void EnableMenus()
        {
            mnuMenuJobs.Enabled = true;
            mnuMenuDrillHoles.Enabled = true;
            mnuMenuProfiles.Enabled = true;
            mnuCalculate.Enabled = true;
            mnuUtilitiesShotTable.Enabled = true;
            mnuCoordinateTable.Enabled = true;
            mnuXYPlot.Enabled = true;
            mnuUtilitiesDeleteJobs.Enabled = false;
            mnuUtilitiesDeleteReports.Enabled = false;
            tsbOpen.Enabled = true;
            tsbDelete.Enabled = true;
            tsbDrillHole.Enabled = true;
            tsbAdjust.Enabled = true;
            tsbBurdenEnter.Enabled = true;
            tsbFixedAngle.Enabled = true;
            tsbCoordinateTable.Enabled = true;
            tsbPlot.Enabled = true;
            tsbReports.Enabled = true;
            tsbShotTable.Enabled = true;
            tsbShowProfile.Enabled = true;
            tsbTable.Enabled = true;
            tsbXYMap.Enabled = true;
            tsbPreviousProfile.Enabled = true;
            tsbNextProfile.Enabled = true;
        }

        /// <summary>
        /// Opposite state: only job selection, Open, Delete and the two delete-all utilities stay
        /// enabled. The constructor calls this before the first screen is shown.
        /// </summary>
        public void DisableMenus()
        {
            mnuMenuJobs.Enabled = true;
            mnuMenuDrillHoles.Enabled = false;
            mnuMenuProfiles.Enabled = false;
            mnuCalculate.Enabled = false;
            mnuUtilitiesShotTable.Enabled = false;
            mnuCoordinateTable.Enabled = false;
            mnuXYPlot.Enabled = false;
            mnuUtilitiesDeleteJobs.Enabled = true;
            mnuUtilitiesDeleteReports.Enabled = true;
            tsbOpen.Enabled = true;
            tsbDelete.Enabled = true;
            tsbDrillHole.Enabled = false;
            tsbAdjust.Enabled = false;
            tsbBurdenEnter.Enabled = false;
            tsbFixedAngle.Enabled = false;
            tsbCoordinateTable.Enabled = false;
            tsbPlot.Enabled = false;
            tsbReports.Enabled = false;
            tsbShotTable.Enabled = false;
            tsbShowProfile.Enabled = false;
            tsbTable.Enabled = false;
            tsbXYMap.Enabled = false;
            tsbPreviousProfile.Enabled = false;
            tsbNextProfile.Enabled = false;
        }

        #region "Menu Item Handlers"

        /// <summary>
        /// Lists job names. With none it shows ERR_NOJOBS and stays on the current screen.
        /// Otherwise it initialises JobsMenu with false as the second argument, where the delete
        /// paths pass true, and shows it. Unlike tsbOpen_Click, it does not hide CurrentControl
        /// first.
        /// </summary>
        public void mnuMenuJobs_Click(object sender, EventArgs e)
        {
            // The handlers below start with this same guard, so no screen switch happens while
            // CurrentControl is modal.
            if (CurrentControl.IsModal)
                return;
            List<String> lJobNames = clsJob.JobNames();
            if (lJobNames.Count == 0)
            {
                MessageBox.Show(Strings.ERR_NOJOBS, Strings.APP_TITLE);
                return;
            }
            Globals.frmMain.JobsMenu.InitControl(lJobNames, false);
            ActivateControl(JobsMenu);
        }

        public void mnuMenuDrillHoles_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            ActivateControl(DrillHoleMenu);
        }

        /// <summary>
        /// The profile menu needs a current drill hole; without one the click does nothing.
        /// </summary>
        public void mnuMenuProfiles_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.DrillHole == null)
                return;
            ActivateControl(ProfileMenu);
        }

        /// <summary>
        /// Hides the current screen before showing ShowProfile, so the old screen does not stay
        /// visible behind it.
        /// </summary>
        public void mnuProfileShowProfile_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            CurrentControl.Visible = false;
            ActivateControl(ShowProfile);
        }

        /// <summary>
        /// Opens the Adjust screen without checking for a drill hole or profile, unlike the Adjust
        /// toolbar button.
        /// </summary>
        public void mnuCalcToe_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            CurrentControl.Visible = false;
            ActivateControl(Adjust);
        }

        private void mnuCalculateEnterHole_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            CurrentControl.Visible = false;
            ActivateControl(CalcBurden);
        }

        public void mnuCalculateDrillHole_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            CurrentControl.Visible = false;
            ActivateControl(CalcDrillHole);
        }

        public void mnuCalcDHfixed_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            CurrentControl.Visible = false;
            ActivateControl(CalcFixedAngle);
        }

        public void mnuCoordinateTable_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            Globals.bReshootFace = false;
            CurrentControl.Visible = false;
            ActivateControl(CoordinateTable);
        }

        public void mnuUtilitiesShotTable_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            Globals.bReshootFace = false;
            CurrentControl.Visible = false;
            ActivateControl(ShotTable);
        }

        /// <summary>
        /// Needs a job, a drill hole and a profile, while the XY map toolbar button needs only a
        /// job.
        /// </summary>
        public void mnuXYPlot_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.Job == null) | (Globals.DrillHole == null) | (Globals.Profile == null))
                return;
            CurrentControl.Visible = false;
            ActivateControl(XYMap);
        }

        /// <summary>
        /// Same job list as the Job menu, but JobsMenu gets true as its second argument, as it does
        /// from the Delete toolbar button.
        /// </summary>
        public void mnuUtilitiesDeleteJobs_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            List<String> lJobNames = clsJob.JobNames();
            if (lJobNames.Count == 0)
            {
                MessageBox.Show(Strings.ERR_NOJOBS, Strings.APP_TITLE);
                return;
            }
            Globals.frmMain.JobsMenu.InitControl(lJobNames, true);
            ActivateControl(JobsMenu);
        }

        /// <summary>
        /// After an OK, deletes the files that Save As and the burden table's Save write (.txt,
        /// .csv, .png) from the report folder and the per-job folders in it. The data folder, with
        /// the jobs and settings, and the error log are left alone.
        /// </summary>
        public void mnuUtilitiesDeleteReports_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (MessageBox.Show(Strings.QRY_DELETEALLREPORTS, Strings.APP_TITLE, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;
            try
            {
                // The folder that REPORT_DIR starts from when no job is open.
                string sReportDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FaceProfiler");
                // Only the direct subfolders of the report folder are searched, not deeper ones. A
                // missing folder throws, which ends in the catch below.
                List<string> lDirs = new List<string>(Directory.GetDirectories(sReportDir));
                // The Data folder is taken out of the list by exact path match.
                lDirs.Remove(Path.Combine(sReportDir, "Data"));
                // The report folder itself is added, so files lying directly in it are also
                // checked.
                lDirs.Add(sReportDir);
                foreach (string sDir in lDirs)
                {
                    foreach (string sFile in Directory.GetFiles(sDir))
                    {
                        string sExt = Path.GetExtension(sFile).ToLower();
                        // The extension is lower-cased first, so .TXT or .Csv also match; every
                        // other file is kept.
                        if (sExt == ".txt" || sExt == ".csv" || sExt == ".png")
                            File.Delete(sFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on one file stops the rest of the deletion; files already deleted stay
                // deleted.
                MessageBox.Show("DeleteAllReports:\n" + ex.Message, Strings.APP_TITLE);
            }
        }

        /// <summary>
        /// Saves the application settings first, then asks the application to close.
        /// </summary>
        public void mnuMenuExit_Click(object sender, EventArgs e)
        {
            Program.SaveAppSettings();
            Application.Exit();
        }

        /// <summary>
        /// Builds the about text from the assembly string, TXT_VERSION and the version string,
        /// followed by fixed contact text, and shows it in a message box.
        /// </summary>
        public void mnuUtilitiesVersion_Click(object sender, EventArgs e)
        {
            string Msg = Utilities.AssemblyString + " " + Strings.TXT_VERSION +
                         " " + Utilities.VersionString + "\nCopyright © Example Instruments Co. 2015-2022" +
                         "\n\nPhone:\n1-800-555-0100\n(USA & Canada), or:\n1-303-555-0100" +
                         "\n\nEmail: service@instruments.example";
            MessageBox.Show(Msg, Strings.APP_TITLE);
        }

        #endregion // Menu Item Handlers

        #region "Button Handlers"

        /// <summary>
        /// Same as the Job menu, except that it hides the current screen first.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            List<String> lJobNames = clsJob.JobNames();
            if (lJobNames.Count == 0)
            {
                MessageBox.Show(Strings.ERR_NOJOBS, Strings.APP_TITLE);
                return;
            }
            Globals.frmMain.JobsMenu.InitControl(lJobNames, false);
            CurrentControl.Visible = false;
            ActivateControl(JobsMenu);
        }

        /// <summary>
        /// Opens JobsMenu with true as its second argument after hiding the current screen, like
        /// the Delete All Jobs menu item.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            List<String> lJobNames = clsJob.JobNames();
            if (lJobNames.Count == 0)
            {
                MessageBox.Show(Strings.ERR_NOJOBS, Strings.APP_TITLE);
                return;
            }
            Globals.frmMain.JobsMenu.InitControl(lJobNames, true);
            CurrentControl.Visible = false;
            ActivateControl(JobsMenu);
        }

        /// <summary>
        /// These screen buttons need both a drill hole and a profile. Unlike the menu items, they
        /// do not hide CurrentControl; BringToFront in ActivateControl puts the new screen on top
        /// of it.
        /// </summary>
        private void tsbAdjust_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;

            ActivateControl(Adjust);
        }


        private void tsbShowProfile_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;

            ActivateControl(ShowProfile);
        }

        private void tsbDrillHole_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;
            ActivateControl(CalcDrillHole);
        }

        private void tsbBurdenEnter_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;
            ActivateControl(CalcBurden);
        }

        private void tsbFixedAngle_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;
            ActivateControl(CalcFixedAngle);
        }

        private void tsbReports_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if ((Globals.DrillHole == null) | (Globals.Profile == null))
                return;
            ActivateControl(Reports);
        }

        /// <summary>
        /// The coordinate table, plot, burden table and shot table buttons need only a profile.
        /// </summary>
        private void tsbCoordinateTable_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;
            ActivateControl(CoordinateTable);
        }

        private void tsbPlot_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;
            ActivateControl(DepthBurdenPlot);
        }

        private void tsbTable_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;
            ActivateControl(DepthBurdenTable);
        }

        private void tsbShotTable_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;
            ActivateControl(ShotTable);
        }

        /// <summary>
        /// Needs only a job, unlike the XY map menu item.
        /// </summary>
        private void tsbXYMap_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;

            if (Globals.Job == null)
                return;

            ActivateControl(XYMap);
        }

        /// <summary>
        /// Steps to another profile by delegating to ShowProfile, whether or not ShowProfile is the
        /// visible screen.
        /// </summary>
        private void tsbPreviousProfile_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;

            ShowProfile.ShowPreviousProfile(sender, e);
        }

        /// <summary>
        /// Same as the previous-profile button, in the other direction.
        /// </summary>
        private void tsbNextProfile_Click(object sender, EventArgs e)
        {
            if (CurrentControl.IsModal)
                return;
            if (Globals.Profile == null)
                return;

            ShowProfile.ShowNextProfile(sender, e);
        }

        #endregion // Button Handlers
    }
}
