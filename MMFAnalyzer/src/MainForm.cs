/*
 * Runs a Windows Forms test bench that loads a metadata plugin DLL, shows what it declares and
 * exposes, and then parses, edits, adds, removes or scrubs metadata in a chosen source file
 * through it. LoadPlugin runs from the Select PI button or from the command line, and it fills the
 * PI Scope list, the descriptor-group combo and the contributor types. A chosen file or group then
 * goes through LoadMetadata, which fills the metadata list. Selecting a metadata row stores the
 * element on the Tag of each side tab, and tabAdditionalProperties_SelectedIndexChanged draws
 * whichever tab is visible from that Tag. All handlers share the current plugin, the last parse
 * result, the color palette and the log list, and MainForm_Load must read the settings files and
 * build the palette before any plugin is loaded.
 */
namespace SelveVia.ScavPI.Tester
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Specialized;
	using System.IO;
	using System.Windows.Forms;
	using SelveVia.ScavAPI;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Common;
	using SelveVia.ScavAPI.Log;
	using SelveVia.ScavAPI.MMF;
	using SelveVia.ScavAPI.Properties;
	using SelveVia.ScavAPI.Tags;
	using SelveVia.ScavAPI.Vocabulary;
	using SelveVia.ScavAPI.Common.Formatters;

	public class MainForm : System.Windows.Forms.Form, ILogMessageEventEx, ILogMessageEvent
	{
		/// <summary>
		/// Keeps one log entry with its time and optional exception so btnSaveLog_Click can write
		/// the whole log to XML. The rows in lvLog carry only the exception, so this list is the
		/// only place that holds each entry's message type and time.
		/// </summary>
		internal class LogEvent
		{
			public Exception exception;
			public string Message;
			public LogMessageType Type;
			public System.DateTime Date;
			public LogEvent() {}
		}

		/// <summary>
		/// Settings file names, looked up in the application base directory by MainForm_Load. The
		/// vocabulary and properties names also serve as the labels of the export check boxes on
		/// the PI Scope tab.
		/// </summary>
		const string				g_csVocabularyFileName = "MMFAnalyzer.RSEalternates";
		const string				g_csPropertiesFileName = "MMFAnalyzer.RSEproperties";
		const string				g_csVirtualInfoFileName = "MMFAnalyzer.InfoElements";

		private System.Windows.Forms.TabPage tabPI;
		private System.Windows.Forms.TabPage tabSource;
		private System.Windows.Forms.ComboBox cmboTypes;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView lvInterfaces;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ListView lvMethods;
		private System.Windows.Forms.Button btnLoadFileToTest;
		private System.Windows.Forms.TextBox tbSelectedSource;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage tabLog;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ListView lvLog;
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.ColumnHeader clmnName;
		private System.Windows.Forms.ListView lvMetadata;
		private System.Windows.Forms.ColumnHeader clmnValue;
		private System.Windows.Forms.TabPage tabInfo;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView lvDecriptorPaths;
		private System.Windows.Forms.ColumnHeader clmnInfoDescriptorPath;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblGuid;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.ComboBox cmboDescriptorPath;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader clmnReadOnly;
		private System.Windows.Forms.Button btnEditValue;
		private System.Windows.Forms.ColumnHeader clmnType;
		private System.Windows.Forms.ColumnHeader clmnHasCustom;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TabControl tabAdditionalProperties;
		private System.Windows.Forms.TabPage tabProperties;
		private System.Windows.Forms.TabPage tabValues;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView lvProperties;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ListView lvValues;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Button btnAddValue;
		private System.Windows.Forms.Label lblPluginMode;
		private System.Windows.Forms.Button btnDeleteValue;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button btnClearLog;
		private System.Windows.Forms.Button btnSaveLog;
		private System.Windows.Forms.CheckBox cbScrolling;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox tbExceptionInformation;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.TabPage tabThumbnail;
		private System.Windows.Forms.PictureBox pbThumbnail;
		private System.Windows.Forms.ColumnHeader clmnInfoType;
		private System.Windows.Forms.ColumnHeader clmnInfoReadOnly;
		private System.Windows.Forms.ColumnHeader clmnInfoCustomProp;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.ColumnHeader clmnUsedVocabulary;
		private System.Windows.Forms.ColumnHeader clmnUsedProperties;
		private System.Windows.Forms.GroupBox grpExport;
		private System.Windows.Forms.CheckBox cbSaveProperties;
		private System.Windows.Forms.CheckBox cbExportCustomProperties;
		private System.Windows.Forms.CheckBox cbSaveVocabulary;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.Button btnLoadPlugin;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.StatusStrip sbStatus;
		private System.Windows.Forms.ToolStripStatusLabel tlblPITitle;
		private System.Windows.Forms.ToolStripStatusLabel tlblPIVersion;
		private System.Windows.Forms.ToolStripProgressBar tProgress;
		private System.Windows.Forms.ToolStripStatusLabel tlblStatus;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Button btnScrubSelected;
		private System.Windows.Forms.Button btnScrub;
		/// <summary>
		/// Background colors indexed by position in cmboDescriptorPath, so a metadata row and a
		/// descriptor-path row of the same group share a color. MainForm_Load fills it, and that
		/// must happen before any LoadPlugin or LoadMetadata call reads its Length.
		/// </summary>
		private Color[] m_aCategoriesColors;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Result of the latest parse of the source file; each row of lvMetadata tags one of its
		/// elements. It is disposed and replaced on every LoadMetadata call.
		/// </summary>
		private RawSourceCollectionEx	m_dataCollection = null;
		/// <summary>
		/// The plugin currently under test, or null. LoadPlugin replaces it only after a new one
		/// has loaded, and MainForm_FormClosing disposes it.
		/// </summary>
		private	PluginAssembly			m_PluginAssembly = null;
		/// <summary>
		/// LogEvent records in the same order as the rows of lvLog. They are cleared together with
		/// the list and written out by the log Save button.
		/// </summary>
		private ArrayList				m_arLogItems = new ArrayList();

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.btnLoadFileToTest = new System.Windows.Forms.Button();
			this.tbSelectedSource = new System.Windows.Forms.TextBox();
			this.cmboTypes = new System.Windows.Forms.ComboBox();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabSource = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lvMetadata = new System.Windows.Forms.ListView();
			this.clmnName = new System.Windows.Forms.ColumnHeader();
			this.clmnValue = new System.Windows.Forms.ColumnHeader();
			this.clmnReadOnly = new System.Windows.Forms.ColumnHeader();
			this.clmnType = new System.Windows.Forms.ColumnHeader();
			this.clmnHasCustom = new System.Windows.Forms.ColumnHeader();
			this.clmnUsedVocabulary = new System.Windows.Forms.ColumnHeader();
			this.clmnUsedProperties = new System.Windows.Forms.ColumnHeader();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.cmboDescriptorPath = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnAddValue = new System.Windows.Forms.Button();
			this.btnDeleteValue = new System.Windows.Forms.Button();
			this.btnEditValue = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tabAdditionalProperties = new System.Windows.Forms.TabControl();
			this.tabProperties = new System.Windows.Forms.TabPage();
			this.lvProperties = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.tabValues = new System.Windows.Forms.TabPage();
			this.lvValues = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.tabThumbnail = new System.Windows.Forms.TabPage();
			this.pbThumbnail = new System.Windows.Forms.PictureBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.btnLoadPlugin = new System.Windows.Forms.Button();
			this.tabInfo = new System.Windows.Forms.TabPage();
			this.grpExport = new System.Windows.Forms.GroupBox();
			this.cbSaveProperties = new System.Windows.Forms.CheckBox();
			this.cbExportCustomProperties = new System.Windows.Forms.CheckBox();
			this.cbSaveVocabulary = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lvDecriptorPaths = new System.Windows.Forms.ListView();
			this.clmnInfoDescriptorPath = new System.Windows.Forms.ColumnHeader();
			this.clmnInfoType = new System.Windows.Forms.ColumnHeader();
			this.clmnInfoReadOnly = new System.Windows.Forms.ColumnHeader();
			this.clmnInfoCustomProp = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPluginMode = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblGuid = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabPI = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lvMethods = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lvInterfaces = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tabLog = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cbScrolling = new System.Windows.Forms.CheckBox();
			this.lvLog = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.btnSaveLog = new System.Windows.Forms.Button();
			this.btnClearLog = new System.Windows.Forms.Button();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.tbExceptionInformation = new System.Windows.Forms.TextBox();
			this.sbStatus = new System.Windows.Forms.StatusStrip();
			this.tlblPITitle = new System.Windows.Forms.ToolStripStatusLabel();
			this.tlblPIVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.tlblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnScrub = new System.Windows.Forms.Button();
			this.btnScrubSelected = new System.Windows.Forms.Button();
			this.tabControlMain.SuspendLayout();
			this.tabSource.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabAdditionalProperties.SuspendLayout();
			this.tabProperties.SuspendLayout();
			this.tabValues.SuspendLayout();
			this.tabThumbnail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pbThumbnail)).BeginInit();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.tabInfo.SuspendLayout();
			this.grpExport.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPI.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabLog.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.sbStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnLoadFileToTest
			// 
			this.btnLoadFileToTest.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadFileToTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.btnLoadFileToTest.Location = new System.Drawing.Point(712, 14);
			this.btnLoadFileToTest.Name = "btnLoadFileToTest";
			this.btnLoadFileToTest.Size = new System.Drawing.Size(80, 24);
			this.btnLoadFileToTest.TabIndex = 0;
			this.btnLoadFileToTest.Text = "Select File";
			this.btnLoadFileToTest.Click += new System.EventHandler(this.btnLoadFileToTest_Click);
			// 
			// tbSelectedSource
			// 
			this.tbSelectedSource.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSelectedSource.Location = new System.Drawing.Point(6, 17);
			this.tbSelectedSource.Name = "tbSelectedSource";
			this.tbSelectedSource.ReadOnly = true;
			this.tbSelectedSource.Size = new System.Drawing.Size(703, 20);
			this.tbSelectedSource.TabIndex = 1;
			this.tbSelectedSource.Text = "";
			// 
			// cmboTypes
			// 
			this.cmboTypes.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmboTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmboTypes.Location = new System.Drawing.Point(9, 15);
			this.cmboTypes.Name = "cmboTypes";
			this.cmboTypes.Size = new System.Drawing.Size(779, 21);
			this.cmboTypes.TabIndex = 4;
			this.cmboTypes.SelectedIndexChanged += new System.EventHandler(this.cmboTypes_SelectedIndexChanged);
			// 
			// tabControlMain
			// 
			this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControlMain.Controls.Add(this.tabSource);
			this.tabControlMain.Controls.Add(this.tabInfo);
			this.tabControlMain.Controls.Add(this.tabPI);
			this.tabControlMain.Controls.Add(this.tabLog);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.tabControlMain.Location = new System.Drawing.Point(0, 0);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.Padding = new System.Drawing.Point(6, 5);
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(805, 658);
			this.tabControlMain.TabIndex = 2;
			this.tabControlMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Selected);
			// 
			// tabSource
			// 
			this.tabSource.Controls.Add(this.groupBox3);
			this.tabSource.Controls.Add(this.groupBox10);
			this.tabSource.Controls.Add(this.groupBox9);
			this.tabSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.tabSource.Location = new System.Drawing.Point(4, 32);
			this.tabSource.Name = "tabSource";
			this.tabSource.Size = new System.Drawing.Size(797, 622);
			this.tabSource.TabIndex = 1;
			this.tabSource.Text = "File parsing / updating";
			this.tabSource.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lvMetadata);
			this.groupBox3.Controls.Add(this.groupBox8);
			this.groupBox3.Controls.Add(this.splitter1);
			this.groupBox3.Controls.Add(this.tabAdditionalProperties);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(0, 90);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.groupBox3.Size = new System.Drawing.Size(797, 532);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Metadata";
			// 
			// lvMetadata
			// 
			this.lvMetadata.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.clmnName,
																						 this.clmnValue,
																						 this.clmnReadOnly,
																						 this.clmnType,
																						 this.clmnHasCustom,
																						 this.clmnUsedVocabulary,
																						 this.clmnUsedProperties});
			this.lvMetadata.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvMetadata.FullRowSelect = true;
			this.lvMetadata.GridLines = true;
			this.lvMetadata.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvMetadata.HideSelection = false;
			this.lvMetadata.Location = new System.Drawing.Point(3, 95);
			this.lvMetadata.MultiSelect = false;
			this.lvMetadata.Name = "lvMetadata";
			this.lvMetadata.OwnerDraw = true;
			this.lvMetadata.ShowItemToolTips = true;
			this.lvMetadata.Size = new System.Drawing.Size(791, 213);
			this.lvMetadata.TabIndex = 8;
			this.lvMetadata.UseCompatibleStateImageBehavior = false;
			this.lvMetadata.View = System.Windows.Forms.View.Details;
			this.lvMetadata.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
			this.lvMetadata.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
			this.lvMetadata.SelectedIndexChanged += new System.EventHandler(this.lvMetadata_SelectedIndexChanged);
			this.lvMetadata.DoubleClick += new System.EventHandler(this.lvMetadata_DoubleClick);
			this.lvMetadata.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMetadata_KeyDown);
			// 
			// clmnName
			// 
			this.clmnName.Text = "Name";
			this.clmnName.Width = 132;
			// 
			// clmnValue
			// 
			this.clmnValue.Text = "Value";
			this.clmnValue.Width = 350;
			// 
			// clmnReadOnly
			// 
			this.clmnReadOnly.Text = "ReadOnly";
			this.clmnReadOnly.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// clmnType
			// 
			this.clmnType.Text = "Type";
			this.clmnType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnType.Width = 71;
			// 
			// clmnHasCustom
			// 
			this.clmnHasCustom.Text = "CP?";
			this.clmnHasCustom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnHasCustom.Width = 44;
			// 
			// clmnUsedVocabulary
			// 
			this.clmnUsedVocabulary.Text = "Alt load?";
			this.clmnUsedVocabulary.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnUsedVocabulary.Width = 53;
			// 
			// clmnUsedProperties
			// 
			this.clmnUsedProperties.Text = "CP load?";
			this.clmnUsedProperties.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnUsedProperties.Width = 55;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.cmboDescriptorPath);
			this.groupBox8.Controls.Add(this.label7);
			this.groupBox8.Controls.Add(this.groupBox4);
			this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox8.Location = new System.Drawing.Point(3, 13);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.groupBox8.Size = new System.Drawing.Size(791, 82);
			this.groupBox8.TabIndex = 11;
			this.groupBox8.TabStop = false;
			// 
			// cmboDescriptorPath
			// 
			this.cmboDescriptorPath.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmboDescriptorPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmboDescriptorPath.FormattingEnabled = true;
			this.cmboDescriptorPath.Location = new System.Drawing.Point(7, 23);
			this.cmboDescriptorPath.Name = "cmboDescriptorPath";
			this.cmboDescriptorPath.Size = new System.Drawing.Size(573, 21);
			this.cmboDescriptorPath.TabIndex = 9;
			this.cmboDescriptorPath.SelectedIndexChanged += new System.EventHandler(this.cmboDescriptorPath_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 9);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(124, 12);
			this.label7.TabIndex = 10;
			this.label7.Text = "DescriptorPath Group";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.btnScrubSelected);
			this.groupBox4.Controls.Add(this.btnScrub);
			this.groupBox4.Controls.Add(this.btnAddValue);
			this.groupBox4.Controls.Add(this.btnDeleteValue);
			this.groupBox4.Controls.Add(this.btnEditValue);
			this.groupBox4.Location = new System.Drawing.Point(586, 7);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(200, 69);
			this.groupBox4.TabIndex = 17;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Values";
			// 
			// btnAddValue
			// 
			this.btnAddValue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddValue.Enabled = false;
			this.btnAddValue.Location = new System.Drawing.Point(6, 14);
			this.btnAddValue.Name = "btnAddValue";
			this.btnAddValue.Size = new System.Drawing.Size(60, 23);
			this.btnAddValue.TabIndex = 15;
			this.btnAddValue.Text = "Add";
			this.btnAddValue.UseVisualStyleBackColor = true;
			this.btnAddValue.Click += new System.EventHandler(this.btnAddValue_Click);
			// 
			// btnDeleteValue
			// 
			this.btnDeleteValue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteValue.Enabled = false;
			this.btnDeleteValue.Location = new System.Drawing.Point(72, 14);
			this.btnDeleteValue.Name = "btnDeleteValue";
			this.btnDeleteValue.Size = new System.Drawing.Size(60, 23);
			this.btnDeleteValue.TabIndex = 16;
			this.btnDeleteValue.Text = "Remove";
			this.btnDeleteValue.UseVisualStyleBackColor = true;
			this.btnDeleteValue.Click += new System.EventHandler(this.btnDeleteValue_Click);
			// 
			// btnEditValue
			// 
			this.btnEditValue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditValue.Enabled = false;
			this.btnEditValue.Location = new System.Drawing.Point(135, 15);
			this.btnEditValue.Name = "btnEditValue";
			this.btnEditValue.Size = new System.Drawing.Size(60, 23);
			this.btnEditValue.TabIndex = 11;
			this.btnEditValue.Text = "Edit";
			this.btnEditValue.UseVisualStyleBackColor = true;
			this.btnEditValue.Click += new System.EventHandler(this.btnEditValue_Click);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(3, 308);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(791, 3);
			this.splitter1.TabIndex = 10;
			this.splitter1.TabStop = false;
			// 
			// tabAdditionalProperties
			// 
			this.tabAdditionalProperties.Controls.Add(this.tabProperties);
			this.tabAdditionalProperties.Controls.Add(this.tabValues);
			this.tabAdditionalProperties.Controls.Add(this.tabThumbnail);
			this.tabAdditionalProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabAdditionalProperties.Location = new System.Drawing.Point(3, 311);
			this.tabAdditionalProperties.MinimumSize = new System.Drawing.Size(0, 175);
			this.tabAdditionalProperties.Name = "tabAdditionalProperties";
			this.tabAdditionalProperties.SelectedIndex = 0;
			this.tabAdditionalProperties.Size = new System.Drawing.Size(791, 218);
			this.tabAdditionalProperties.TabIndex = 9;
			this.tabAdditionalProperties.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlMain_Selected);
			this.tabAdditionalProperties.SelectedIndexChanged += new System.EventHandler(this.tabAdditionalProperties_SelectedIndexChanged);
			// 
			// tabProperties
			// 
			this.tabProperties.Controls.Add(this.lvProperties);
			this.tabProperties.Location = new System.Drawing.Point(4, 22);
			this.tabProperties.Name = "tabProperties";
			this.tabProperties.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.tabProperties.Size = new System.Drawing.Size(783, 192);
			this.tabProperties.TabIndex = 0;
			this.tabProperties.Text = "RSE Properties";
			this.tabProperties.UseVisualStyleBackColor = true;
			// 
			// lvProperties
			// 
			this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader4,
																							this.columnHeader5});
			this.lvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvProperties.FullRowSelect = true;
			this.lvProperties.GridLines = true;
			this.lvProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvProperties.HideSelection = false;
			this.lvProperties.Location = new System.Drawing.Point(0, 3);
			this.lvProperties.MultiSelect = false;
			this.lvProperties.Name = "lvProperties";
			this.lvProperties.OwnerDraw = true;
			this.lvProperties.ShowItemToolTips = true;
			this.lvProperties.Size = new System.Drawing.Size(783, 186);
			this.lvProperties.TabIndex = 10;
			this.lvProperties.UseCompatibleStateImageBehavior = false;
			this.lvProperties.View = System.Windows.Forms.View.Details;
			this.lvProperties.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
			this.lvProperties.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Name";
			this.columnHeader4.Width = 230;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Value";
			this.columnHeader5.Width = 488;
			// 
			// tabValues
			// 
			this.tabValues.Controls.Add(this.lvValues);
			this.tabValues.Location = new System.Drawing.Point(4, 22);
			this.tabValues.Name = "tabValues";
			this.tabValues.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.tabValues.Size = new System.Drawing.Size(783, 192);
			this.tabValues.TabIndex = 1;
			this.tabValues.Text = "RSE Value Details";
			this.tabValues.UseVisualStyleBackColor = true;
			// 
			// lvValues
			// 
			this.lvValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader7,
																						this.columnHeader8});
			this.lvValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvValues.FullRowSelect = true;
			this.lvValues.GridLines = true;
			this.lvValues.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvValues.HideSelection = false;
			this.lvValues.Location = new System.Drawing.Point(0, 3);
			this.lvValues.MultiSelect = false;
			this.lvValues.Name = "lvValues";
			this.lvValues.OwnerDraw = true;
			this.lvValues.ShowItemToolTips = true;
			this.lvValues.Size = new System.Drawing.Size(783, 186);
			this.lvValues.TabIndex = 11;
			this.lvValues.UseCompatibleStateImageBehavior = false;
			this.lvValues.View = System.Windows.Forms.View.Details;
			this.lvValues.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
			this.lvValues.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
			this.lvValues.SelectedIndexChanged += new System.EventHandler(this.lvValues_SelectedIndexChanged);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Name";
			this.columnHeader7.Width = 130;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Value";
			this.columnHeader8.Width = 588;
			// 
			// tabThumbnail
			// 
			this.tabThumbnail.Controls.Add(this.pbThumbnail);
			this.tabThumbnail.Location = new System.Drawing.Point(4, 22);
			this.tabThumbnail.Name = "tabThumbnail";
			this.tabThumbnail.Padding = new System.Windows.Forms.Padding(3);
			this.tabThumbnail.Size = new System.Drawing.Size(783, 192);
			this.tabThumbnail.TabIndex = 2;
			this.tabThumbnail.Text = "Thumbnail";
			this.tabThumbnail.UseVisualStyleBackColor = true;
			// 
			// pbThumbnail
			// 
			this.pbThumbnail.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pbThumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbThumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbThumbnail.ErrorImage = null;
			this.pbThumbnail.InitialImage = null;
			this.pbThumbnail.Location = new System.Drawing.Point(3, 3);
			this.pbThumbnail.Name = "pbThumbnail";
			this.pbThumbnail.Size = new System.Drawing.Size(777, 186);
			this.pbThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbThumbnail.TabIndex = 0;
			this.pbThumbnail.TabStop = false;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.btnLoadFileToTest);
			this.groupBox10.Controls.Add(this.tbSelectedSource);
			this.groupBox10.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox10.Location = new System.Drawing.Point(0, 45);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(797, 45);
			this.groupBox10.TabIndex = 24;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Source File Path";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.tbFileName);
			this.groupBox9.Controls.Add(this.btnLoadPlugin);
			this.groupBox9.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox9.Location = new System.Drawing.Point(0, 0);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(797, 45);
			this.groupBox9.TabIndex = 23;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Path for currently loaded Scaveger Plugin";
			// 
			// tbFileName
			// 
			this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbFileName.BackColor = System.Drawing.SystemColors.Control;
			this.tbFileName.Location = new System.Drawing.Point(6, 17);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.ReadOnly = true;
			this.tbFileName.Size = new System.Drawing.Size(703, 20);
			this.tbFileName.TabIndex = 21;
			this.tbFileName.Text = "";
			// 
			// btnLoadPlugin
			// 
			this.btnLoadPlugin.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadPlugin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.btnLoadPlugin.Location = new System.Drawing.Point(713, 15);
			this.btnLoadPlugin.Name = "btnLoadPlugin";
			this.btnLoadPlugin.Size = new System.Drawing.Size(80, 23);
			this.btnLoadPlugin.TabIndex = 20;
			this.btnLoadPlugin.Text = "Select PI";
			this.btnLoadPlugin.Click += new System.EventHandler(this.btnLoadPlugin_Click);
			// 
			// tabInfo
			// 
			this.tabInfo.Controls.Add(this.grpExport);
			this.tabInfo.Controls.Add(this.groupBox2);
			this.tabInfo.Controls.Add(this.groupBox1);
			this.tabInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.tabInfo.Location = new System.Drawing.Point(4, 32);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabInfo.Size = new System.Drawing.Size(797, 622);
			this.tabInfo.TabIndex = 3;
			this.tabInfo.Text = "PI Scope";
			this.tabInfo.UseVisualStyleBackColor = true;
			// 
			// grpExport
			// 
			this.grpExport.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpExport.Controls.Add(this.cbSaveProperties);
			this.grpExport.Controls.Add(this.cbExportCustomProperties);
			this.grpExport.Controls.Add(this.cbSaveVocabulary);
			this.grpExport.Controls.Add(this.btnSave);
			this.grpExport.Location = new System.Drawing.Point(550, 0);
			this.grpExport.Name = "grpExport";
			this.grpExport.Size = new System.Drawing.Size(247, 91);
			this.grpExport.TabIndex = 3;
			this.grpExport.TabStop = false;
			this.grpExport.Text = "Export PI Scope (XML)";
			// 
			// cbSaveProperties
			// 
			this.cbSaveProperties.AutoSize = true;
			this.cbSaveProperties.Checked = true;
			this.cbSaveProperties.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSaveProperties.Location = new System.Drawing.Point(6, 38);
			this.cbSaveProperties.Name = "cbSaveProperties";
			this.cbSaveProperties.Size = new System.Drawing.Size(161, 17);
			this.cbSaveProperties.TabIndex = 5;
			this.cbSaveProperties.Text = g_csPropertiesFileName;
			this.cbSaveProperties.UseVisualStyleBackColor = true;
			// 
			// cbExportCustomProperties
			// 
			this.cbExportCustomProperties.AutoSize = true;
			this.cbExportCustomProperties.Checked = true;
			this.cbExportCustomProperties.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbExportCustomProperties.Location = new System.Drawing.Point(6, 20);
			this.cbExportCustomProperties.Name = "cbExportCustomProperties";
			this.cbExportCustomProperties.Size = new System.Drawing.Size(168, 17);
			this.cbExportCustomProperties.TabIndex = 4;
			this.cbExportCustomProperties.Text = "Custom Properties from plug-in";
			this.cbExportCustomProperties.UseVisualStyleBackColor = true;
			// 
			// cbSaveVocabulary
			// 
			this.cbSaveVocabulary.AutoSize = true;
			this.cbSaveVocabulary.Checked = true;
			this.cbSaveVocabulary.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSaveVocabulary.Location = new System.Drawing.Point(6, 54);
			this.cbSaveVocabulary.Name = "cbSaveVocabulary";
			this.cbSaveVocabulary.Size = new System.Drawing.Size(161, 17);
			this.cbSaveVocabulary.TabIndex = 3;
			this.cbSaveVocabulary.Text = g_csVocabularyFileName;
			this.cbSaveVocabulary.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(177, 63);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(66, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lvDecriptorPaths);
			this.groupBox2.Location = new System.Drawing.Point(0, 90);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(797, 532);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Supported RawSourceElements (RSE)";
			// 
			// lvDecriptorPaths
			// 
			this.lvDecriptorPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.clmnInfoDescriptorPath,
																								this.clmnInfoType,
																								this.clmnInfoReadOnly,
																								this.clmnInfoCustomProp});
			this.lvDecriptorPaths.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDecriptorPaths.FullRowSelect = true;
			this.lvDecriptorPaths.GridLines = true;
			this.lvDecriptorPaths.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvDecriptorPaths.HideSelection = false;
			this.lvDecriptorPaths.Location = new System.Drawing.Point(3, 16);
			this.lvDecriptorPaths.MultiSelect = false;
			this.lvDecriptorPaths.Name = "lvDecriptorPaths";
			this.lvDecriptorPaths.OwnerDraw = true;
			this.lvDecriptorPaths.ShowGroups = false;
			this.lvDecriptorPaths.ShowItemToolTips = true;
			this.lvDecriptorPaths.Size = new System.Drawing.Size(791, 513);
			this.lvDecriptorPaths.TabIndex = 0;
			this.lvDecriptorPaths.UseCompatibleStateImageBehavior = false;
			this.lvDecriptorPaths.View = System.Windows.Forms.View.Details;
			this.lvDecriptorPaths.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
			this.lvDecriptorPaths.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
			// 
			// clmnInfoDescriptorPath
			// 
			this.clmnInfoDescriptorPath.Text = "DescriptorPath";
			this.clmnInfoDescriptorPath.Width = 544;
			// 
			// clmnInfoType
			// 
			this.clmnInfoType.Text = "Type";
			this.clmnInfoType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnInfoType.Width = 65;
			// 
			// clmnInfoReadOnly
			// 
			this.clmnInfoReadOnly.Text = "ReadOnly";
			this.clmnInfoReadOnly.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// clmnInfoCustomProp
			// 
			this.clmnInfoCustomProp.Text = "Custom Prop.";
			this.clmnInfoCustomProp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.clmnInfoCustomProp.Width = 80;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.lblPluginMode);
			this.groupBox1.Controls.Add(this.lblVersion);
			this.groupBox1.Controls.Add(this.lblGuid);
			this.groupBox1.Controls.Add(this.lblTitle);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(547, 91);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Plugin Details";
			// 
			// lblPluginMode
			// 
			this.lblPluginMode.AutoSize = true;
			this.lblPluginMode.Location = new System.Drawing.Point(7, 54);
			this.lblPluginMode.Name = "lblPluginMode";
			this.lblPluginMode.Size = new System.Drawing.Size(73, 13);
			this.lblPluginMode.TabIndex = 3;
			this.lblPluginMode.Text = "lblPluginMode";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(7, 71);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(52, 13);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "lblVersion";
			// 
			// lblGuid
			// 
			this.lblGuid.AutoSize = true;
			this.lblGuid.Location = new System.Drawing.Point(7, 37);
			this.lblGuid.Name = "lblGuid";
			this.lblGuid.Size = new System.Drawing.Size(39, 13);
			this.lblGuid.TabIndex = 1;
			this.lblGuid.Text = "lblGuid";
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(7, 20);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(37, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "lblTitle";
			// 
			// tabPI
			// 
			this.tabPI.Controls.Add(this.groupBox7);
			this.tabPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.tabPI.Location = new System.Drawing.Point(4, 32);
			this.tabPI.Name = "tabPI";
			this.tabPI.Size = new System.Drawing.Size(797, 622);
			this.tabPI.TabIndex = 0;
			this.tabPI.Text = "Loaded PI / Interfaces";
			this.tabPI.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label6);
			this.groupBox7.Controls.Add(this.label5);
			this.groupBox7.Controls.Add(this.lvMethods);
			this.groupBox7.Controls.Add(this.lvInterfaces);
			this.groupBox7.Controls.Add(this.cmboTypes);
			this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox7.Location = new System.Drawing.Point(0, 0);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(797, 622);
			this.groupBox7.TabIndex = 11;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Metadata Contributor";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 156);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Methods";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Interfaces";
			// 
			// lvMethods
			// 
			this.lvMethods.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvMethods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader2});
			this.lvMethods.FullRowSelect = true;
			this.lvMethods.GridLines = true;
			this.lvMethods.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvMethods.HideSelection = false;
			this.lvMethods.Location = new System.Drawing.Point(9, 175);
			this.lvMethods.MultiSelect = false;
			this.lvMethods.Name = "lvMethods";
			this.lvMethods.Size = new System.Drawing.Size(779, 441);
			this.lvMethods.TabIndex = 8;
			this.lvMethods.UseCompatibleStateImageBehavior = false;
			this.lvMethods.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Methods";
			this.columnHeader2.Width = 725;
			// 
			// lvInterfaces
			// 
			this.lvInterfaces.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lvInterfaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1});
			this.lvInterfaces.FullRowSelect = true;
			this.lvInterfaces.GridLines = true;
			this.lvInterfaces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvInterfaces.HideSelection = false;
			this.lvInterfaces.Location = new System.Drawing.Point(9, 59);
			this.lvInterfaces.MultiSelect = false;
			this.lvInterfaces.Name = "lvInterfaces";
			this.lvInterfaces.Size = new System.Drawing.Size(779, 94);
			this.lvInterfaces.TabIndex = 6;
			this.lvInterfaces.UseCompatibleStateImageBehavior = false;
			this.lvInterfaces.View = System.Windows.Forms.View.Details;
			this.lvInterfaces.SelectedIndexChanged += new System.EventHandler(this.lvInterfaces_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Interfaces";
			this.columnHeader1.Width = 725;
			// 
			// tabLog
			// 
			this.tabLog.Controls.Add(this.groupBox5);
			this.tabLog.Controls.Add(this.splitter2);
			this.tabLog.Controls.Add(this.groupBox6);
			this.tabLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.tabLog.Location = new System.Drawing.Point(4, 32);
			this.tabLog.Name = "tabLog";
			this.tabLog.Size = new System.Drawing.Size(797, 622);
			this.tabLog.TabIndex = 2;
			this.tabLog.Text = " Log";
			this.tabLog.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.cbScrolling);
			this.groupBox5.Controls.Add(this.lvLog);
			this.groupBox5.Controls.Add(this.btnSaveLog);
			this.groupBox5.Controls.Add(this.btnClearLog);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox5.Location = new System.Drawing.Point(0, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(797, 417);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Log events";
			// 
			// cbScrolling
			// 
			this.cbScrolling.AutoSize = true;
			this.cbScrolling.Checked = true;
			this.cbScrolling.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbScrolling.Location = new System.Drawing.Point(173, 19);
			this.cbScrolling.Name = "cbScrolling";
			this.cbScrolling.Size = new System.Drawing.Size(77, 17);
			this.cbScrolling.TabIndex = 2;
			this.cbScrolling.Text = "Auto Scroll";
			this.cbScrolling.UseVisualStyleBackColor = true;
			// 
			// lvLog
			// 
			this.lvLog.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.columnHeader3});
			this.lvLog.FullRowSelect = true;
			this.lvLog.GridLines = true;
			this.lvLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvLog.HideSelection = false;
			this.lvLog.Location = new System.Drawing.Point(8, 42);
			this.lvLog.MultiSelect = false;
			this.lvLog.Name = "lvLog";
			this.lvLog.OwnerDraw = true;
			this.lvLog.ShowItemToolTips = true;
			this.lvLog.Size = new System.Drawing.Size(783, 369);
			this.lvLog.TabIndex = 7;
			this.lvLog.UseCompatibleStateImageBehavior = false;
			this.lvLog.View = System.Windows.Forms.View.Details;
			this.lvLog.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);
			this.lvLog.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
			this.lvLog.SelectedIndexChanged += new System.EventHandler(this.lvLog_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Log";
			this.columnHeader3.Width = 760;
			// 
			// btnSaveLog
			// 
			this.btnSaveLog.Location = new System.Drawing.Point(88, 15);
			this.btnSaveLog.Name = "btnSaveLog";
			this.btnSaveLog.Size = new System.Drawing.Size(75, 23);
			this.btnSaveLog.TabIndex = 1;
			this.btnSaveLog.Text = "Save";
			this.btnSaveLog.UseVisualStyleBackColor = true;
			this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
			// 
			// btnClearLog
			// 
			this.btnClearLog.Location = new System.Drawing.Point(7, 15);
			this.btnClearLog.Name = "btnClearLog";
			this.btnClearLog.Size = new System.Drawing.Size(75, 23);
			this.btnClearLog.TabIndex = 0;
			this.btnClearLog.Text = "Clear";
			this.btnClearLog.UseVisualStyleBackColor = true;
			this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 417);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(797, 3);
			this.splitter2.TabIndex = 10;
			this.splitter2.TabStop = false;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.tbExceptionInformation);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox6.Location = new System.Drawing.Point(0, 420);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(797, 202);
			this.groupBox6.TabIndex = 9;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Exception Information";
			// 
			// tbExceptionInformation
			// 
			this.tbExceptionInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbExceptionInformation.Location = new System.Drawing.Point(3, 16);
			this.tbExceptionInformation.Multiline = true;
			this.tbExceptionInformation.Name = "tbExceptionInformation";
			this.tbExceptionInformation.ReadOnly = true;
			this.tbExceptionInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbExceptionInformation.Size = new System.Drawing.Size(791, 183);
			this.tbExceptionInformation.TabIndex = 0;
			this.tbExceptionInformation.Text = "";
			this.tbExceptionInformation.WordWrap = false;
			// 
			// sbStatus
			// 
			this.sbStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					  this.tlblPITitle,
																					  this.tlblPIVersion,
																					  this.tlblStatus,
																					  this.tProgress,
																					  this.toolStripStatusLabel1});
			this.sbStatus.Location = new System.Drawing.Point(0, 658);
			this.sbStatus.Name = "sbStatus";
			this.sbStatus.ShowItemToolTips = true;
			this.sbStatus.Size = new System.Drawing.Size(805, 22);
			this.sbStatus.TabIndex = 3;
			// 
			// tlblPITitle
			// 
			this.tlblPITitle.AutoSize = false;
			this.tlblPITitle.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tlblPITitle.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.tlblPITitle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tlblPITitle.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.tlblPITitle.Name = "tlblPITitle";
			this.tlblPITitle.Size = new System.Drawing.Size(320, 19);
			this.tlblPITitle.Text = "tlblPITitle";
			this.tlblPITitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tlblPITitle.ToolTipText = "Display title of the loaded PI";
			// 
			// tlblPIVersion
			// 
			this.tlblPIVersion.AutoSize = false;
			this.tlblPIVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tlblPIVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.tlblPIVersion.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.tlblPIVersion.Name = "tlblPIVersion";
			this.tlblPIVersion.Size = new System.Drawing.Size(100, 19);
			this.tlblPIVersion.Text = "tlblPIVersion";
			this.tlblPIVersion.ToolTipText = "Display PI version";
			// 
			// tlblStatus
			// 
			this.tlblStatus.AutoSize = false;
			this.tlblStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tlblStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.tlblStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tlblStatus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.tlblStatus.Name = "tlblStatus";
			this.tlblStatus.Size = new System.Drawing.Size(120, 19);
			this.tlblStatus.Text = "Status";
			this.tlblStatus.ToolTipText = "Display status of latest operation";
			// 
			// tProgress
			// 
			this.tProgress.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.tProgress.Name = "tProgress";
			this.tProgress.Size = new System.Drawing.Size(100, 18);
			this.tProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.tProgress.ToolTipText = "Display operation progress";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.AutoSize = false;
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(148, 19);
			this.toolStripStatusLabel1.Spring = true;
			// 
			// btnScrub
			// 
			this.btnScrub.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScrub.Enabled = false;
			this.btnScrub.Location = new System.Drawing.Point(6, 40);
			this.btnScrub.Name = "btnScrub";
			this.btnScrub.Size = new System.Drawing.Size(60, 23);
			this.btnScrub.TabIndex = 17;
			this.btnScrub.Text = "Scrub";
			this.btnScrub.UseVisualStyleBackColor = true;
			this.btnScrub.Click += new System.EventHandler(this.btnScrub_Click);
			// 
			// btnScrubSelected
			// 
			this.btnScrubSelected.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScrubSelected.Enabled = false;
			this.btnScrubSelected.Location = new System.Drawing.Point(72, 40);
			this.btnScrubSelected.Name = "btnScrubSelected";
			this.btnScrubSelected.Size = new System.Drawing.Size(122, 23);
			this.btnScrubSelected.TabIndex = 18;
			this.btnScrubSelected.Text = "Scrub selected";
			this.btnScrubSelected.UseVisualStyleBackColor = true;
			this.btnScrubSelected.Click += new System.EventHandler(this.btnScrubSelected_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(805, 680);
			this.Controls.Add(this.tabControlMain);
			this.Controls.Add(this.sbStatus);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(663, 535);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelveVia - MMFAnalyzer";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.tabControlMain.ResumeLayout(false);
			this.tabSource.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tabAdditionalProperties.ResumeLayout(false);
			this.tabProperties.ResumeLayout(false);
			this.tabValues.ResumeLayout(false);
			this.tabThumbnail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.pbThumbnail)).EndInit();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.tabInfo.ResumeLayout(false);
			this.grpExport.ResumeLayout(false);
			this.grpExport.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPI.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.tabLog.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.sbStatus.ResumeLayout(false);
			this.sbStatus.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the form closes. The STAThread attribute above gives the
			// thread the single-threaded apartment that the common file dialogs used here need.
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Get base class name (for .NET class results)
		/// </summary>
		/// <param name="sType"></param>
		/// <returns></returns>
		private string GetStrongType(string sType)
		{
			// Keeps the text after the last dot, so "System.Void" becomes "Void". With no dot,
			// LastIndexOf gives -1 and Substring(0) returns the whole string. If anything throws,
			// as with a null argument, the input is returned unchanged.
			string	sRet = "";
			try
			{
				int		idx = sType.LastIndexOf('.');
				sRet = sType.Substring(idx + 1);
			}
			catch {sRet = sType;}
			return sRet;
		}
		/// <summary>
		/// Change all the controls to be enabled or disabled
		/// </summary>
		/// <param name="bEnabled"></param>
		public void ChangeControlsState(bool bEnabled)
		{
			// Disabling also works as a reset: it wipes the plugin labels, the status texts and
			// both descriptor-path lists, while enabling leaves their contents alone.
			// lblPluginMode is not touched here, so callers clear it themselves.
			cmboTypes.Enabled = bEnabled;
			lvInterfaces.Enabled = bEnabled;
			lvMethods.Enabled = bEnabled;
			btnLoadFileToTest.Enabled = bEnabled;
			cmboDescriptorPath.Enabled = bEnabled;
			
			if (!bEnabled)
			{
				lblGuid.Text = "";
				lblTitle.Text = "";
				lblVersion.Text = "";
				lvDecriptorPaths.Items.Clear();
				cmboDescriptorPath.Items.Clear();
				tlblPITitle.Text	= "";
				tlblPIVersion.Text	= "";
				tlblStatus.Text		= "";
			}
		}
		private void LoadMetadata()
		{
			// Reparses the file the plugin currently holds. It does nothing until a plugin is
			// loaded and has a non-empty metadata file name, so selecting a descriptor group
			// before choosing a file lists nothing.
			if ((m_PluginAssembly != null) && (m_PluginAssembly.MetadataFileName != null) && (m_PluginAssembly.MetadataFileName != ""))
			{
				LoadMetadata(m_PluginAssembly.MetadataFileName);
			}
		}

		private void LoadMetadata(string sFileName)
		{
			if (m_PluginAssembly != null)
			{
				try 
				{
					// Starts at -1, meaning no color. It becomes the chosen combo index when a
					// group is selected and may be overwritten per row below. It is declared once
					// for the whole load, so a row whose path matches no combo entry keeps the
					// index left by the rows before it.
					int idxDescriptorPathPanel			= -1;
					DescriptorPathList	customList		= new DescriptorPathList ();
					int					iRSEProperties;

					lvMetadata.Items.Clear();
					
					// Called while the list has no rows, so the handler takes its no-selection
					// branch: it disables Edit and Remove, clears the side-panel tags and redraws
					// the current side tab before the new rows arrive.
					lvMetadata_SelectedIndexChanged(null, EventArgs.Empty);

					if (m_dataCollection != null)
					{
						// The previous parse result is released before reparsing; the rows that
						// referenced it were cleared just above.
						m_dataCollection.Dispose();
						m_dataCollection = null;
					}

					// Collects descriptor paths whose entry in the shared properties settings has
					// IsAlwaysShown set to true, so these paths are listed even when they fall
					// outside the selected group. Values that fail to convert are skipped
					// silently.
					for (iRSEProperties = 0; iRSEProperties < PluginAssembly.RSEProperties.Count; iRSEProperties ++)
					{
						RSEItem	item = (RSEItem)PluginAssembly.RSEProperties[iRSEProperties];
						if ( item.IsExists("IsAlwaysShown") )
						{
							try
							{
								if (		Convert.ToBoolean(item["IsAlwaysShown"]) 
										== 
											true
									)
								{
									customList.Add(item.DescriptorPath);
								}
							}
							catch {}
						}
					}
					{
						// With a group selected, only that descriptor path is parsed. If the
						// selected item is not a DescriptorPath or the parse throws, the catch
						// falls back to the default list from DescriptorPathList.CreateList().
						// With no selection, the default list is used directly.
						if (cmboDescriptorPath.SelectedIndex != -1)
						{
							try
							{
								DescriptorPath		selectedDescriptorPath = (DescriptorPath)cmboDescriptorPath.SelectedItem;
								idxDescriptorPathPanel	= cmboDescriptorPath.SelectedIndex;
								DescriptorPathList	arDescriptorPathTypeList = new DescriptorPathList();
								arDescriptorPathTypeList.Add(selectedDescriptorPath);
								m_dataCollection = m_PluginAssembly.ParseMetadata(sFileName, arDescriptorPathTypeList);
							}
							catch {m_dataCollection = m_PluginAssembly.ParseMetadata(sFileName, DescriptorPathList.CreateList());}
						}
						else 
							m_dataCollection = m_PluginAssembly.ParseMetadata(sFileName, DescriptorPathList.CreateList());
					}

					if (customList.Count > 0)
					{
						// Drops always-shown paths already present in the result so they are not
						// listed twice. Remove takes an index, so the counter advances only when
						// nothing was removed. With [A,B,C] where A and C are present, A is
						// removed at index 0, B is kept, then C is removed at index 1, leaving
						// [B].
						for (iRSEProperties = 0; iRSEProperties < customList.Count; )
						{
							if (m_dataCollection.IsExists(customList[iRSEProperties]))
							{
								customList.Remove(iRSEProperties);
							}
							else
								iRSEProperties ++;
						}

						// The remaining paths are parsed with IncludingNullable so items absent
						// from the file still get rows. They are then appended to the main result.
						RawSourceCollectionEx		customCollection = m_PluginAssembly.ParseMetadata (sFileName, customList, EReturnedItemsType.IncludingNullable);
						for (iRSEProperties = 0; iRSEProperties < customCollection.Count; iRSEProperties ++)
						{
							m_dataCollection.Add(customCollection[iRSEProperties]);
						}
					}
				
					if (m_dataCollection != null)
					{
						tProgress.ProgressBar.Minimum = 0;
						tProgress.ProgressBar.Value = 0;
						// The progress bar counts one step per element, and DoEvents in the loop
						// lets the status strip repaint while a long file is listed.
						tProgress.ProgressBar.Maximum = m_dataCollection.Count;

						for (iRSEProperties = 0; iRSEProperties < m_dataCollection.Count; iRSEProperties ++)
						{
							tProgress.ProgressBar.Value ++;
							Application.DoEvents();

							ListViewItem	item = null;
							// The row title uses the element's Label when it has one, otherwise
							// its Term.
							if (((RawSourceElementEx)m_dataCollection[iRSEProperties]).Label != null)
								item = new ListViewItem(((RawSourceElementEx)m_dataCollection[iRSEProperties]).Label);
							else
							{
								item = new ListViewItem(m_dataCollection[iRSEProperties].Term);
							}

							string	sValue = "";
							try
							{
								RawSourceElementBase	rse = m_dataCollection[iRSEProperties];
								if (rse is RawSourceElementEx)
								{
									// Every element also goes to the log as a progress entry, so
									// the Log tab grows on each parse.
									this.FMPlugin_OnLogMessage ("Extracted Metadata Item: '" + rse.Term + "' value : " + rse.ToString(), LogMessageType.logProgress, null);
									RawSourceElementEx	ppsv = (RawSourceElementEx)rse;
									// Language-alternative values show the "x-default" entry when
									// present, otherwise the first entry in the collection; a null
									// value leaves the cell empty. Any failure here falls back to
									// the element's own ToString.
									if (ppsv.IsLangAlt)
									{
										if (ppsv.Value != null)
										{
											RawValuePairCollection		prsvLang = (RawValuePairCollection)ppsv.Value;
											RawValueEx					prsv = prsvLang["x-default"];
											if (prsv != null)
											{
												sValue = prsv.ToString();
											}
											else
											{
												sValue = prsvLang[0].ToString();
											}
										}
									}
									else
										sValue = m_dataCollection[iRSEProperties].ToString ();
								}
								else
									sValue = m_dataCollection[iRSEProperties].ToString ();
							}
							catch {sValue = m_dataCollection[iRSEProperties].ToString ();}
							item.SubItems.Add(sValue);
							item.SubItems.Add(m_dataCollection[iRSEProperties].IsReadOnly.ToString());

							// For arrays, the Type column shows the element type, then " of ",
							// then the inner collection's type. When Type reports "Null", the
							// CurrentType enum name is shown without its first four characters, so
							// typeArray becomes "Array".
							if (		m_dataCollection[iRSEProperties].Type != "Null"
									)
							{
								if (((IRawValueEx)m_dataCollection[iRSEProperties]).CurrentType == EType.typeArray)
								{
									RawValueCollection	prsvArrayCollection = (RawValueCollection)((IRawValueEx)m_dataCollection[iRSEProperties]).Value;
									item.SubItems.Add(m_dataCollection[iRSEProperties].Type + " of " + prsvArrayCollection.Type);
								}
								else
									item.SubItems.Add(m_dataCollection[iRSEProperties].Type);
							}
							else
							{
								string	s = m_dataCollection[iRSEProperties].CurrentType.ToString();
								if (s != null && s.Length > 4)
									s = s.Substring(4);
								item.SubItems.Add(s);
							}

							
							if (m_dataCollection[iRSEProperties].DoesHaveCustomProperties)
							{
								if (m_dataCollection[iRSEProperties] is RawSourceElementEx)
								{
									RawSourceElementEx	prsvPlugin = (RawSourceElementEx)m_dataCollection[iRSEProperties];
									int					iTemp = 0;
									// For the CP? column, one is subtracted for a DescriptorPath
									// and one for an Alternate, and the cell is True only if
									// Properties still holds more entries than that. With both set
									// and a Properties.Count of 2, the sum is 0, so the cell shows
									// False; with a Count of 3 it shows True. Elements that are
									// not RawSourceElementEx show True whenever
									// DoesHaveCustomProperties is set.
									if (prsvPlugin.DescriptorPath != null)
										iTemp --;
									if (prsvPlugin.Alternate != null)
										iTemp --;
									item.SubItems.Add(((prsvPlugin.Properties.Count + iTemp) > 0).ToString());
								}
								else
									item.SubItems.Add(true.ToString());
							}
							else
								item.SubItems.Add(false.ToString());

							// The element itself is stored on the row; selection, Edit, Remove and
							// Scrub selected all read it back from Tag.
							item.Tag = m_dataCollection[iRSEProperties];
							if (m_dataCollection[iRSEProperties] is RawSourceElementEx)
							{
								RawSourceElementEx	prsv = (RawSourceElementEx)m_dataCollection[iRSEProperties];
								// An element without a stored DescriptorPath gets one built from
								// its group, namespace and term. This lets the Alt load? and CP
								// load? columns still look the path up in the shared vocabulary
								// and properties settings.
								DescriptorPath		dp = prsv.DescriptorPath != null ? prsv.DescriptorPath : DescriptorPath.Create(prsv.MetadataGroup, prsv.MetadataNamespace, prsv.Term);
								item.SubItems.Add(PluginAssembly.Vocabulary.IsAlternateExists(dp).ToString());
								item.SubItems.Add(PluginAssembly.RSEProperties.IsPropertiesExists(dp).ToString());

								if (cmboDescriptorPath.Items.Count > 0 && prsv.DescriptorPath != null)
								{
									// Every combo entry is tested, and the last one whose IsValid
									// accepts the element's path wins, so a later matching group
									// overrides an earlier one, including the entry at index 0.
									// Elements with no DescriptorPath skip this step and keep the
									// current index.
									for (int dpIndex = 0; dpIndex < cmboDescriptorPath.Items.Count; dpIndex ++)
									{
										DescriptorPath	cdp = (DescriptorPath)cmboDescriptorPath.Items[dpIndex];
										if (cdp.IsValid(prsv.DescriptorPath))
										{
											idxDescriptorPathPanel = dpIndex;
										}
									}
								}

							}

							// The bound check leaves a row uncolored when the index is -1 or lies
							// past the end of the 33-color palette.
							if (idxDescriptorPathPanel > -1 && idxDescriptorPathPanel < m_aCategoriesColors.Length)
							{
								item.BackColor = m_aCategoriesColors[idxDescriptorPathPanel];
							}

							lvMetadata.Items.Add(item);
						}
					}
				}
				catch {}
			}
		}
		private string PluginModeToString ( EPluginOptions pluginOptions )
		{
			// Builds one "{ name }" part for each flag that is set, joined by commas; None gives
			// "{ None }". For example, AllowModify plus AllowRemoveValues yields "Plugin Options
			// :{ Modify },{ Remove }".
			string		sRet = "";
			if (pluginOptions == EPluginOptions.None)
			{
				sRet += "{ None }";
			}
			if ((pluginOptions & EPluginOptions.AllowModify) == EPluginOptions.AllowModify)
			{
				if (sRet != "")
					sRet += ",";
				sRet += "{ Modify }";
			}
			if ((pluginOptions & EPluginOptions.AllowAddValue) == EPluginOptions.AllowAddValue)
			{
				if (sRet != "")
					sRet += ",";
				sRet += "{ Add }";
			}
			if ((pluginOptions & EPluginOptions.AllowRemoveValues) == EPluginOptions.AllowRemoveValues)
			{
				if (sRet != "")
					sRet += ",";
				sRet += "{ Remove }";
			}
			if ((pluginOptions & EPluginOptions.AllowEditReadOnlyValues) == EPluginOptions.AllowEditReadOnlyValues)
			{
				if (sRet != "")
					sRet += ",";
				sRet += "{ Modify ReadOnly }";
			}
			return "Plugin Options :" + sRet;
		}
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//	Try to load settings files for AlternateID and Properties
			PluginAssembly.Vocabulary.Add(AppDomain.CurrentDomain.BaseDirectory + g_csVocabularyFileName);
			// These settings are loaded through static members of PluginAssembly before any plugin
			// exists, so every plugin loaded later shares them. They feed the Alt load? and CP
			// load? columns and the XML export.
			PluginAssembly.RSEProperties.Add(AppDomain.CurrentDomain.BaseDirectory + g_csPropertiesFileName);
			PluginAssembly.InfoElements.Load(AppDomain.CurrentDomain.BaseDirectory + g_csVirtualInfoFileName);


			// The form registers itself as the logger of PluginsCollection.This; plugin log
			// messages that reach ProcessLogMessage appear in the Log tab.
			PluginsCollection.This.Logger = this;

			// A palette of 33 colors indexed by descriptor-path combo position. It must exist
			// before LoadPlugin below reads its Length. Some colors repeat, so different groups
			// can share a color.
			m_aCategoriesColors = new Color[] {
												  Color.Beige, 
												  Color.LavenderBlush, 
												  Color.Cornsilk, 
												  Color.AliceBlue, 
												  Color.AntiqueWhite, 
												  Color.Honeydew, 
												  Color.Snow, 
												  Color.WhiteSmoke, 
												  Color.LightCyan, 
												  Color.Lavender, 
												  Color.SeaShell, 
												  Color.Khaki, 
												  Color.Beige, 
												  Color.LightYellow, 
												  Color.PaleGreen, 
												  Color.MintCream,
												  Color.PaleTurquoise,
												  Color.Azure,
												  Color.PowderBlue,
												  Color.LavenderBlush,
												  Color.LightCoral,
												  Color.Thistle,
												  Color.Bisque,
												  Color.BlanchedAlmond,
												  Color.Coral,
												  Color.Chocolate,
												  Color.Firebrick,
												  Color.Chartreuse,
												  Color.FloralWhite,
												  Color.Bisque,
												  Color.BlueViolet,
												  Color.Cyan,
												  Color.GhostWhite
											  }; 

			// The form starts disabled with empty plugin labels. LoadPlugin enables the controls
			// once a plugin with at least one metadata contributor has loaded.
			ChangeControlsState(false);
			lblPluginMode.Text = "";
			btnClearLog.Enabled = false;
			btnSaveLog.Enabled = false;

			// On the command line, the first argument after the program path names a plugin, and
			// an optional second one names a source file to open with it. The file is loaded only
			// when the plugin load left a plugin in place.
			string[]	args = Environment.GetCommandLineArgs ();
			if (args.Length > 1)
			{
				string	sPlugin = args[1];
				LoadPlugin(sPlugin);
				if (m_PluginAssembly != null)
				{
					tbFileName.Text = m_PluginAssembly.PluginFileName;
					tabControlMain.SelectedTab = tabSource;
					if (args.Length > 2)
					{
						string	sFile = args[2];
						LoadFileToTest (sFile);
					}
				}
			}
		}
		private void LoadPlugin(string sFileName)
		{
			// Loading the same path again does nothing, so picking the current plugin a second
			// time keeps the parsed file and the lists.
			if (m_PluginAssembly != null)
			if (m_PluginAssembly.PluginFileName == sFileName)
				return;

			FMPlugin_OnLogMessage("Loading plugin: '" + sFileName + "'", LogMessageType.logActionStart, null);

			tlblStatus.BackColor = SystemColors.Control;
			tlblStatus.Text = "Loading PI...";
			Application.DoEvents();

			// The new plugin is created and configured before the old one is touched, so a failed
			// load leaves the previous plugin, its lists and the Save button state in place. Its
			// parameters come from a file beside the DLL, with the extension changed to .config.
			PluginAssembly		newPlugin = PluginAssembly.Create(sFileName);
			//	Loading and parsing parameters
			if (newPlugin != null)
			{
				//	Parameter file should have exact name as mmf dll but extension .config
				string	sParameterFile = Path.ChangeExtension(sFileName, ".config");
				newPlugin.LoadParams( sParameterFile );
			}

			if (newPlugin == null)
			{
				// On failure, the error is logged with a FileLoadException so the Log tab can show
				// details, and that tab is brought to the front.
				FMPlugin_OnLogMessage("Fail to load plugin", LogMessageType.logActionFailed, new FileLoadException("Fail to load plugin"));
				MessageBox.Show(this, "Coudn't load Plugin", "FM Testing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				tabControlMain.SelectedTab = tabLog;
				tlblStatus.Text = "PI Loading failed";
				btnSave.Enabled = (m_PluginAssembly != null) && (m_PluginAssembly.PluginInfo != null);
				tProgress.ProgressBar.Value = 0;
				return;
			}

			if (m_PluginAssembly != null)
			{
				// Only after a successful load is the previous plugin disposed and every view
				// bound to it cleared, including the thumbnail image.
				m_PluginAssembly.Dispose();

				if (pbThumbnail.Image != null)
					pbThumbnail.Image.Dispose();

				lvMetadata.Items.Clear();
				lvProperties.Items.Clear();
				lvValues.Items.Clear();
				tbSelectedSource.Text = "";
			}

			btnAddValue.Enabled =		false;
			btnScrub.Enabled =			false;
			btnScrubSelected.Enabled =	false;
			btnDeleteValue.Enabled = 	false;
			// ChangeControlsState(false) also clears the labels and descriptor lists, so it has to
			// run before they are refilled from the new plugin below.
			ChangeControlsState(false);

			FMPlugin_OnLogMessage("Plugin load success", LogMessageType.logActionFinished, null);

			m_PluginAssembly = newPlugin;
			
			tProgress.ProgressBar.Minimum = 0;
			if (m_PluginAssembly.PluginInfo != null)
			{
				
				if (m_PluginAssembly.PluginInfo.guid != null && m_PluginAssembly.PluginInfo.guid != "")
					lblGuid.Text = "Guid: " + m_PluginAssembly.PluginInfo.guid;
				if (m_PluginAssembly.PluginInfo.title != null && m_PluginAssembly.PluginInfo.title != "")
				{
					lblTitle.Text = "Title: '" + m_PluginAssembly.PluginInfo.title + "'";
					tlblPITitle.Text = m_PluginAssembly.PluginInfo.title;
				}
				if (m_PluginAssembly.PluginInfo.version != null && m_PluginAssembly.PluginInfo.version != "")
				{
					lblVersion.Text = "Version: " + m_PluginAssembly.AssemblyVersion.ProductVersion;
					tlblPIVersion.Text = m_PluginAssembly.AssemblyVersion.ProductVersion;
				}
				lblPluginMode.Text = PluginModeToString(m_PluginAssembly.PluginInfo.PluginOptions);

				if (m_PluginAssembly.PluginInfo.descriptorPaths != null)
				{
					// The combo gets a fixed file-level entry at index 0 followed by the plugin's
					// categories, so category j sits at combo index j + 1. That is why the rows
					// below are colored with idxCategory + 1, matching the colors LoadMetadata
					// picks by combo index.
					DescriptorPathList	arDescriptorPathTypeList = m_PluginAssembly.PluginInfo.descriptorPaths.GetCategoriesList();
					DescriptorPathList	arDescriptorPathTypeListWithFilePanels = new DescriptorPathList ();
					arDescriptorPathTypeListWithFilePanels.Add ("|File|" + FileType.ToString(EFileType.All) + "|*.*|Metadata|*|*|*|");
					for (int i = 0; i < arDescriptorPathTypeList.Count; i ++)
					{
						arDescriptorPathTypeListWithFilePanels.Add (arDescriptorPathTypeList[i]);
					}
				
					tProgress.ProgressBar.Maximum = m_PluginAssembly.PluginInfo.descriptorPaths.Count;
					tProgress.ProgressBar.Value = 0;
					for (int i = 0; i < m_PluginAssembly.PluginInfo.descriptorPaths.Count; i ++)
					{
						Application.DoEvents();
						tProgress.ProgressBar.Value ++;
						ListViewItem	item = new ListViewItem(m_PluginAssembly.PluginInfo.descriptorPaths[i].ToString());

						int	idxCategory = -1;
						// The first category whose IsValid accepts the declared path is used; a
						// path that matches no category stays uncolored.
						for (int j = 0; j < arDescriptorPathTypeList.Count; j ++)
						{
							if (arDescriptorPathTypeList[j].IsValid(m_PluginAssembly.PluginInfo.descriptorPaths[i]))
							{
								idxCategory = j;
								break;
							}
						}

						if (idxCategory > -1 && idxCategory < m_aCategoriesColors.Length)
						{
							item.BackColor = m_aCategoriesColors[idxCategory + 1];
						}

						if (m_PluginAssembly.Tags != null)
						{
							// The Type, ReadOnly and Custom Prop. columns are filled only when the
							// plugin has a tag for the path. The tag is stored on the row, where
							// btnSave_Click later reads it.
							TagInfoBase	tag = m_PluginAssembly.Tags[m_PluginAssembly.PluginInfo.descriptorPaths[i]];
							if (tag != null)
							{
								item.Tag = tag;
								string	s = tag.CurrentType.ToString();
								if (s != null && s.Length > 4)
									s = s.Substring(4);
								else
									s = "";

								// Array tags append the element type of the tag's NullValue, taken
								// from GetObjectType, so a tag holding integers shows "Array of
								// int".
								if (tag.CurrentType == EType.typeArray)
								{
									string		strType = GetObjectType(tag.NullValue);
									if (strType != null && strType != "")
										s = s + " of " + strType;
								}
								item.SubItems.Add(s);
								item.SubItems.Add(tag.IsReadOnly.ToString());
								item.SubItems.Add(tag.HaveCustomProperties.ToString());
							}
						}
						lvDecriptorPaths.Items.Add(item);
					}

					cmboDescriptorPath.Items.Clear();
					for (int i = 0 ; i < arDescriptorPathTypeListWithFilePanels.Count; i ++)
					{
						cmboDescriptorPath.Items.Add(arDescriptorPathTypeListWithFilePanels[i]);
					}
					cmboDescriptorPath.Enabled = cmboDescriptorPath.Items.Count > 0;
					if (cmboDescriptorPath.Items.Count > 0)
					{
						// Selecting index 0 raises SelectedIndexChanged, which calls
						// LoadMetadata(); if no source file has been chosen yet, that call does
						// nothing.
						cmboDescriptorPath.SelectedIndex = 0;
					}
				}
			}

			btnEditValue.Enabled = false;
			cmboTypes.Items.Clear();

			// Only types from the plugin's Types list that are assignable to IMetadataContributor
			// are offered. Selecting the first one raises cmboTypes_SelectedIndexChanged, which
			// lists its interfaces. If there are none, the controls stay disabled from the reset
			// above and no file can be chosen.
			for (int i = 0; i < m_PluginAssembly.Types.Count; i ++)
			{
				Type	tpTemp = m_PluginAssembly.Types[i];
				if (typeof(IMetadataContributor).IsAssignableFrom(tpTemp))
				{
					cmboTypes.Items.Add(tpTemp);
				}
			}

			if (cmboTypes.Items.Count > 0)
			{
				cmboTypes.SelectedIndex = 0;
				ChangeControlsState(true);
			}
			else
			{
				MessageBox.Show(this, "There is no metadata contributors in loaded plug-in dll", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}


			tlblStatus.Text = "PI Loaded";
			
			// Save is enabled only when the loaded plugin has PluginInfo, because the export reads
			// its title and the info list built from it.
			btnSave.Enabled = (m_PluginAssembly != null) && (m_PluginAssembly.PluginInfo != null);

			tProgress.ProgressBar.Value = 0;
		}
		private void LoadFileToTest(string sFileName)
		{
			tlblStatus.Text = "Loading file";
			// The previous thumbnail is disposed and its source tag cleared so a stale picture
			// cannot show for the new file, and the side panel returns to the properties tab.
			if (pbThumbnail.Image != null)
			{
				pbThumbnail.Image.Dispose();
				pbThumbnail.Image = null;
			}
			tabThumbnail.Tag = null;
			tabAdditionalProperties.SelectedTab = tabProperties;

			lvMetadata.Items.Clear();
			Application.DoEvents();
			// Parses the chosen file with the current group selection, then fills the path box
			// from the plugin's MetadataFileName rather than from sFileName. A plugin must already
			// be loaded, because m_PluginAssembly and its PluginInfo are dereferenced here.
			LoadMetadata(sFileName);
			tbSelectedSource.Text = m_PluginAssembly.MetadataFileName;
			
			// The Add button follows the plugin's AllowAddValue option, while both scrub buttons
			// are always enabled once a file is loaded.
			btnAddValue.Enabled =	(m_PluginAssembly.PluginInfo.PluginOptions & EPluginOptions.AllowAddValue) != 0;
			btnScrub.Enabled =		true;
			btnScrubSelected.Enabled =	true;

			tProgress.ProgressBar.Value = 0;
			tlblStatus.Text = "File loaded";
		}
		private void btnLoadPlugin_Click(object sender, System.EventArgs e)
		{
			// Opens a dialog filtered to ScavPI.*.dll files. Afterwards the path box shows the
			// file of whichever plugin is current, which is the old one if the load failed.
			OpenFileDialog dlg = new OpenFileDialog ();
			dlg.Title = "Select FileMind plugin for testing...";
			dlg.DefaultExt		= "*.dll";
			dlg.Multiselect		= false;
			dlg.Filter			= "FileMind Plugin (ScavPI.*.dll)|ScavPI.*.dll| All Files (*.*)|*.*";
			dlg.FilterIndex		= 0;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				LoadPlugin ( dlg.FileName );
			}
			dlg.Dispose();

			if (m_PluginAssembly != null)
				tbFileName.Text = m_PluginAssembly.PluginFileName;
		}
		private void cmboTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				lvInterfaces.Items.Clear();

				// Lists every interface the selected contributor type implements and tags each row
				// with its Type. The methods list is then refreshed through
				// lvInterfaces_SelectedIndexChanged, which empties it, because the interface list
				// was just rebuilt with nothing selected. Any exception is swallowed.
				if (cmboTypes.SelectedIndex != -1)
				{
					Type	tpSelected = (Type)cmboTypes.Items[cmboTypes.SelectedIndex];
					Type[]	types = tpSelected.GetInterfaces();
					for (int i = 0; i < types.Length; i ++)
					{
						Type			tpInterface = types[i];
						ListViewItem	item = new ListViewItem(tpInterface.ToString());
						item.Tag = tpInterface;
						lvInterfaces.Items.Add(item);
					}
				}
				lvInterfaces_SelectedIndexChanged(sender, e);

			}
			catch {}
		}
		private void lvInterfaces_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				lvMethods.Items.Clear();
				
				if (lvInterfaces.SelectedItems.Count > 0)
				{
					ListViewItem	itemSelected = lvInterfaces.SelectedItems[0];
					Type			tpSelected = (Type)itemSelected.Tag;
					// Each public method of the selected interface becomes one line such as "Void
					// Dispose();". Return and parameter types are cut to their last dotted part by
					// GetStrongType, and parameters are joined by ", ".
					System.Reflection.MethodInfo[]	methodInfos = tpSelected.GetMethods();
					for (int j = 0; j < methodInfos.Length; j ++)
					{
						System.Reflection.MethodInfo	methodInfo = methodInfos[j];
						string			sTemp = GetStrongType(methodInfo.ReturnType.ToString()) + " " + methodInfo.Name + "(" ;

						string			sSeparator = "";
						System.Reflection.ParameterInfo[]	paramInfos = methodInfo.GetParameters();
						for (int k = 0 ; k < paramInfos.Length; k ++)
						{
							System.Reflection.ParameterInfo	paramInfo = paramInfos[k];
							
							sTemp += sSeparator + GetStrongType(paramInfo.ParameterType.ToString()) + " " + paramInfo.Name;
							sSeparator = ", ";
						}

						sTemp += ");";
						ListViewItem		itemAdd = new ListViewItem(sTemp);
						itemAdd.Tag = methodInfo;
						lvMethods.Items.Add(itemAdd);
					}
				}
			}
			catch {}
		}
		private void btnLoadFileToTest_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog ();
			dlg.Title = "Select source file for plugin testing...";
			dlg.DefaultExt		= "*.*";
			dlg.Multiselect		= false;
			dlg.Filter			= "All Files (*.*)|*.*";
			dlg.FilterIndex		= 0;
			// The dialog starts in the plugin's folder when a plugin is loaded, otherwise in the
			// application folder.
			if (m_PluginAssembly != null)
			{
				dlg.InitialDirectory	= Path.GetDirectoryName(m_PluginAssembly.PluginFileName);
			}
			else
				dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				LoadFileToTest ( dlg.FileName );
			}
			dlg.Dispose();
		}
		private void FMPlugin_OnLogMessage(string sMessage, LogMessageType logMessageType, Exception exception)
		{
			ListViewItem	item = new ListViewItem(sMessage);

			// Each LogMessageType gets its own row color; any other value keeps the default
			// background.
			switch (logMessageType)
			{
				case LogMessageType.logActionStart:
					item.BackColor = Color.MintCream;
					break;
				case LogMessageType.logActionFinished:
					item.BackColor = Color.LightCyan;
					break;
				case LogMessageType.logActionFailed:
					item.BackColor = Color.MistyRose;
					break;
				case LogMessageType.logError:
					item.BackColor = Color.LavenderBlush;
					break;
				case LogMessageType.logProgress:
					item.BackColor = Color.WhiteSmoke;
					break;
				case LogMessageType.logPluginAction:
					item.BackColor = Color.LightGoldenrodYellow;
					break;
			}
			
			// A LogEvent with the current time is appended to m_arLogItems in step with the row.
			// The row's Tag carries the exception, or null, which lvLog_SelectedIndexChanged
			// shows.
			LogEvent	logEvent = new LogEvent();
			logEvent.exception = exception;
			logEvent.Message = sMessage;
			logEvent.Type = logMessageType;
			logEvent.Date = DateTime.Now;
			m_arLogItems.Add(logEvent);

			item.Tag = exception;

			lvLog.Items.Add(item);

			btnClearLog.Enabled = true;
			btnSaveLog.Enabled = true;

			// For auto-scroll, the number of visible rows is estimated from the list height and
			// the height of row 0, which exists because a row was just added. With 30 rows and
			// room for 20, TopItem becomes row 11, which brings the newest rows into view.
			if (cbScrolling.Checked)
			{
				Rectangle	rect = lvLog.GetItemRect(0);
				int			visibledItems = lvLog.Height / rect.Height;
				if (visibledItems < lvLog.Items.Count)
				{
					int			itemIndex = lvLog.Items.Count - visibledItems + 1;
					lvLog.TopItem = lvLog.Items[itemIndex];
				}
			}
		}

		private void cmboDescriptorPath_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the descriptor group reparses the current file with the new selection.
			LoadMetadata();
		}

		private void ListView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			// These lists are OwnerDraw, and setting DrawDefault in both handlers hands item and
			// header drawing back to the system's default look.
			e.DrawDefault = true;
		}

		private void ListView_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void lvMetadata_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvMetadata.SelectedItems.Count > 0)
			{
				ListViewItem	item = lvMetadata.SelectedItems[0];
				// Each side tab reads its content from its own Tag. The properties tab gets the
				// element, the values tab gets it only for arrays, name-value collections,
				// structures and alternates, and the thumbnail tab gets the first thumbnail found.
				if (item != null && item.Tag is RawSourceElementEx)
				{
					RawSourceElementEx	vmte = item.Tag as RawSourceElementEx;

					//	Update tabs in additional panel
					tabProperties.Tag = item.Tag;
					if (vmte.IsArray || vmte.IsNameValueCollection || vmte.IsStructure || vmte.IsAlternate)
						tabValues.Tag = vmte;
					else
						tabValues.Tag = null;
					// Thumbnails are searched in this order: the element itself; else, for an
					// array, its first element if that is a thumbnail, or the first thumbnail
					// field of that element's structure; and, for a structure element, its first
					// thumbnail field. When more than one rule matches, the later assignment wins.
					if (vmte.IsThumbnail)
						tabThumbnail.Tag = vmte.Value;
					else
					{
						tabThumbnail.Tag = null;
						if (vmte.IsArray)
						{
							RawValueCollection	alArray = (RawValueCollection)vmte.Value;
							if (alArray.Count > 0)
							{
								if (alArray[0].IsThumbnail)
								{
									tabThumbnail.Tag = alArray[0].Value;
								}
								if (alArray[0].IsStructure)
								{
									RawValueStructure				nvcStructure = (RawValueStructure)alArray[0].Value;
									for (int i = 0; i < nvcStructure.Count; i ++)
									{
										if (nvcStructure[i].IsThumbnail)
										{
											tabThumbnail.Tag = nvcStructure[i].Value;
											break;
										}
									}
								}
							}
						}
						if (vmte.IsStructure)
						{
							RawValueStructure				nvcStructure = (RawValueStructure)vmte.Value;
							for (int i = 0; i < nvcStructure.Count; i ++)
							{
								if (nvcStructure[i].IsThumbnail)
								{
									tabThumbnail.Tag = nvcStructure[i].Value;
									break;
								}
							}
						}
					}

					// Edit is allowed for writable elements when the plugin allows modify, or for
					// any element when it allows editing read-only values. Remove is allowed only
					// for custom elements, and only when the plugin allows removing values.
					btnEditValue.Enabled = (!vmte.IsReadOnly && (m_PluginAssembly.PluginInfo.PluginOptions & EPluginOptions.AllowModify) != 0) || ((m_PluginAssembly.PluginInfo.PluginOptions & EPluginOptions.AllowEditReadOnlyValues) != 0);
					btnDeleteValue.Enabled = (vmte.IsCustom && (m_PluginAssembly.PluginInfo.PluginOptions & EPluginOptions.AllowRemoveValues) != 0);
				}
				else
				{
					btnEditValue.Enabled = false;
					btnDeleteValue.Enabled = false;
				}
			}
			else
			{
				btnDeleteValue.Enabled = false;
				tabProperties.Tag = null;
				tabValues.Tag = null;
				btnEditValue.Enabled = false;
			}
			// The currently visible side tab is rebuilt from the tags just set.
			tabAdditionalProperties_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Double click for metadata listview is similar to clicking on Edit metadata value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvMetadata_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click and Enter in lvMetadata_KeyDown edit only when the Edit button is
			// enabled, so the same permission rules apply to both.
			if (btnEditValue.Enabled)
			{
				btnEditValue_Click(sender, e);
			}
		}

		private void btnEditValue_Click(object sender, System.EventArgs e)
		{
			if (lvMetadata.SelectedItems.Count > 0)
			{
				ListViewItem	item = lvMetadata.SelectedItems[0];
				if (item != null && item.Tag is RawSourceElementBase)
				{
					ValueForm	frmValue = new ValueForm ();

					RawSourceElementEx	sourceElement = item.Tag as RawSourceElementEx;
					// The dialog is given a clone of the element, and the row's element receives
					// the new value only after the plugin accepts the update. An element with no
					// value but with a NullValue gets that template's inner value, so the dialog
					// has a typed value to start from.
					frmValue.Value = (IRawValueEx)sourceElement.Clone();
					if (sourceElement.Value == null && sourceElement.NullValue != null)
					{
						frmValue.Value.Value = ((RawValueEx)sourceElement.NullValue.Clone()).Value;
					}

					if (frmValue.ShowDialog(this) == DialogResult.OK)
					{
						//	New value is accepted for this metadata item and saving should be performed
						RawSourceCollectionEx	prall = new RawSourceCollectionEx();
						prall.Add(frmValue.Value as RawSourceElementEx);

						// The edited element is sent to the plugin alone, in a new collection.
						// Only on success is its value copied into the row's element, the side
						// panel refreshed and the value column rewritten, using the x-default
						// entry for language alternatives.
						if (m_PluginAssembly.UpdateMetadata(prall))
						{
							//	That item should be returned to ListView and shown 
							(item.Tag as RawSourceElementEx).Value = frmValue.Value.Value;

							lvMetadata_SelectedIndexChanged(sender, e);

							//	Item was updated in ListView and values should be displayed
							RawSourceElementEx	prsv = (RawSourceElementEx)frmValue.Value;
							if (prsv.IsLangAlt && prsv.Value != null)
							{
								RawValuePairCollection		prsvLang = (RawValuePairCollection)prsv.Value;
								RawValueEx					prsv1 = prsvLang["x-default"];
								if (prsv1 != null)
								{
									item.SubItems[1].Text = prsv1.ToString();
								}
								else
								{
									item.SubItems[1].Text = prall[0].ToString();
								}
							}
							else
								item.SubItems[1].Text = prsv.ToString ();

							// Commit runs only when the plugin reports ShouldCommit after the
							// update.
							if (m_PluginAssembly.ShouldCommit == true)
								m_PluginAssembly.Commit();
						}
						else
						{
							MessageBox.Show (this, "Coudn't update or commit value of \"" + (item.Tag as RawSourceElementEx).Term + "\"", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}

					frmValue.Dispose();
					frmValue = null;
				}
			}
		}

		private void btnScrub_Click(object sender, System.EventArgs e)
		{
			// Scrubs every descriptor path the plugin declares from the current file and reports
			// the result in a message box; the metadata list is not reloaded.
			bool bOK = m_PluginAssembly.ScrubMetadata (m_PluginAssembly.MetadataFileName, m_PluginAssembly.PluginInfo.descriptorPaths);
			MessageBox.Show(this, bOK ? "Scrubbing finished OK" : "Scrubbing FAILED", "FM Testing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void btnScrubSelected_Click(object sender, System.EventArgs e)
		{
			// Builds a one-path list from the selected row's group, namespace and term. With no
			// selection, the empty list is passed to ScrubMetadata as it is.
			DescriptorPathList	selected = new DescriptorPathList();
			if (lvMetadata.SelectedItems.Count > 0)
			{
				RawSourceElementBase	rse = (RawSourceElementBase)lvMetadata.SelectedItems[0].Tag;
				selected.Add(DescriptorPath.Create(rse.MetadataGroup, rse.MetadataNamespace, rse.Term));
			}
			bool bOK = m_PluginAssembly.ScrubMetadata (m_PluginAssembly.MetadataFileName, selected);
			MessageBox.Show(this, bOK ? "Scrubbing finished OK" : "Scrubbing FAILED", "FM Testing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Small function that detects if objValue is containing in it's structure an array
		/// </summary>
		/// <param name="objValue"></param>
		/// <returns></returns>
		private bool IsCollection(object objValue)
		{
			// Decides, for CollectionToListView, whether a value is expanded into nested rows or
			// printed as one quoted value.
			if (objValue is AlternateDesc)				return true;
			if (objValue is RawSourceCollectionBase)	return true;
			if (objValue is ArrayList)					return true;
			if (objValue is RawValueCollection)			return true;
			if (objValue is RawValueStructure)			return true;
			if (objValue is RawValuePairCollection)		return true;

			return false;
		}

		private void CollectionToListView(AlternateDesc alternate, ListView lv, object objValue, bool bFirstDelim, bool bDelimInFirstColumn)
		{
			// Writes objValue into lv as rows between braces. bFirstDelim adds an opening brace
			// row, bDelimInFirstColumn puts the braces in the first column instead of the second,
			// and a closing brace row is always added. Nested calls pass true and false, so inner
			// levels open and close in the value column, while the tab handlers supply their own
			// opening brace.
			if (bFirstDelim == true)
			{
				ListViewItem		itemFirst;
				if (bDelimInFirstColumn == false)
				{
					itemFirst = new ListViewItem ("");
					itemFirst.SubItems.Add("{");
				}
				else
				{
					itemFirst = new ListViewItem ("{");
					itemFirst.SubItems.Add("");
				}
				lv.Items.Add (itemFirst);
			}

			// Alternate descriptions list each non-null value as name = "value". A value that is
			// itself a collection and has no name gets no header row, only its nested braces.
			if (objValue is AlternateDesc)
			{
				AlternateDesc		prrs = objValue as AlternateDesc;
				for (int i = 0; i < prrs.Values.Count; i ++)
				{
					if (prrs.Values[i] != null)
					{
						ListViewItem		item = new ListViewItem ("");
						string				sValue = "";
						if (prrs.Values[i].Name != null && prrs.Values[i].Name != "")
						{
							sValue  +=	prrs.Values[i].Name + " = ";
						}

						bool		bExpand = true;
						if (IsCollection(prrs.Values[i].Value) == false)
						{
							bExpand = false;
							sValue  +=	"\"" + prrs.Values[i].ToString() + "\"";
							item.SubItems.Add(sValue);
							item.Tag = prrs.Values[i];
						}
						if (sValue != "")
							lv.Items.Add(item);
						if (bExpand)
						{
							CollectionToListView(alternate, lv, prrs.Values[i].Value, true, false);
						}
					}
				}
			}
			// Collections of source elements list, by term, each RawSourceElementEx with a
			// non-null value; other element kinds and null values are skipped.
			if (objValue is RawSourceCollectionBase)
			{
				RawSourceCollectionBase		prals = objValue as RawSourceCollectionBase;
				for (int i = 0; i < prals.Count; i ++)
				{
					if (prals[i] is RawSourceElementEx)
					{
						ListViewItem		item = new ListViewItem ("");

						string				sValue = "";
						RawSourceElementEx	ppsv = (RawSourceElementEx)prals[i];
						if (ppsv.Term != null && ppsv.Term != "")
						{
							sValue  +=	ppsv.Term + " = ";
						}

						if (ppsv.Value != null)
						{
							bool		bExpand = true;
							if (IsCollection(ppsv.Value) == false)
							{
								bExpand = false;
								sValue  +=	"\"" + ppsv.Value.ToString() + "\"";
								item.SubItems.Add(sValue);
								item.Tag = ppsv;
							}
							if (sValue != "")
								lv.Items.Add(item);
							if (bExpand)
							{
								CollectionToListView(alternate, lv, ppsv.Value, true, false);
							}
						}
					}
				}
			}
			// Plain ArrayList items have no name, so scalars are shown as quoted values and
			// collections are expanded directly.
			if (objValue is ArrayList)
			{
				ArrayList		prals = objValue as ArrayList;
				for (int i = 0; i < prals.Count; i ++)
				{
					ListViewItem	item = new ListViewItem ("");
					bool			bExpand = true;

					if (IsCollection(prals[i]) == false)
					{
						bExpand = false;
						item.SubItems.Add("\"" + prals[i].ToString() + "\"");
						lv.Items.Add(item);
						item.Tag = prals[i];
					}

					if (bExpand)
					{
						CollectionToListView(alternate, lv, prals[i], true, false);
					}
				}
			}
			if (objValue is RawValueCollection)
			{
				RawValueCollection		prrs = objValue as RawValueCollection;
				for (int i = 0; i < prrs.Count; i ++)
				{
					RawValueEx		vrvTemp = prrs[i];
					if (vrvTemp != null)
					{
						ListViewItem	item = new ListViewItem ("");
						string			sValue = "";

						if (vrvTemp.Name != null && vrvTemp.Name != "")
						{
							sValue  +=	vrvTemp.Name + " = ";
						}

						bool	bExpand = true;
						if (IsCollection(vrvTemp.Value) == false)
						{
							bExpand = false;
							// Array entries are formatted with ToString(alternate), the only place
							// where the passed alternate description is used.
							sValue  +=	"\"" + vrvTemp.ToString(alternate) + "\"";
							item.SubItems.Add(sValue);
							item.Tag = vrvTemp;

						}
						if (sValue != "")
							lv.Items.Add(item);
						if (bExpand)
						{
							CollectionToListView(alternate, lv, vrvTemp.Value, true, false);
						}
					}
				}
			}
			// Structure fields always get a header row named by key, prefixed by the Label
			// property when present, in the form Label (key) = "value".
			if (objValue is RawValueStructure)
			{
				RawValueStructure		nvcStructure = objValue as RawValueStructure;
				for (int i = 0; i < nvcStructure.Count; i ++)
				{
					RawValueEx		vrvTemp = nvcStructure[i];
					if (vrvTemp != null)
					{
						ListViewItem	item = new ListViewItem ("");
						string			sValue = "";
						if (vrvTemp.Properties.IsExists("Label"))
						{
							sValue  +=	vrvTemp.Properties["Label"] + " (" +	nvcStructure.KeyByIndex(i) + ") = ";
						}
						else
						{
							sValue  +=	nvcStructure.KeyByIndex(i) + " = ";
						}
						
						bool	bExpand = true;
						if (IsCollection(vrvTemp.Value) == false)
						{
							bExpand = false;
							sValue  +=	"\"" + vrvTemp.ToString() + "\"";
							item.SubItems.Add(sValue);
							item.Tag = vrvTemp;
						}
						if (sValue != "")
						{
							// A field that expands still gets a header row. It shows the
							// alternate's default value in quotes, or an empty pair of quotes,
							// before the nested rows follow.
							if (bExpand)
							{
								string	strType = "";
								if (vrvTemp.IsAlternate)
								{
									if ((vrvTemp.Value as AlternateDesc).DefaultValue != null)
									{
										strType =	(vrvTemp.Value as AlternateDesc).DefaultValue.ToString();
									}
								}
								sValue += "\"" + strType + "\"";
								item.SubItems.Add(sValue);
							}

							lv.Items.Add(item);
						}
						
						if (bExpand)
						{
							CollectionToListView(alternate, lv, vrvTemp.Value, true, false);
						}
					}
				}
			}
			// The extra test keeps a RawValueStructure, already handled above, from being listed a
			// second time here; other name-value collections list each entry by its key.
			if (  objValue is RawValuePairCollection 
				&& !(objValue is RawValueStructure)
			   )
			{
				RawValuePairCollection		nvc = objValue as RawValuePairCollection;
				for (int i = 0; i < nvc.Count; i ++)
				{
					RawValueEx		vrvTemp = nvc[i];
					if (vrvTemp != null)
					{
						ListViewItem	item = new ListViewItem ("");
						string			sValue = "";
						sValue  +=	nvc.KeyByIndex(i) + " = ";

						bool	bExpand = true;
						if (IsCollection(vrvTemp.Value) == false)
						{
							bExpand = false;
							sValue  +=	"\"" + vrvTemp.ToString() + "\"";
							item.SubItems.Add(sValue);
							item.Tag = vrvTemp;
						}
						if (sValue != "")
							lv.Items.Add(item);
						if (bExpand)
						{
							CollectionToListView(alternate, lv, vrvTemp.Value, true, false);
						}
					}
				}
			}
			// The closing brace goes in the same column the caller chose for the braces.
			if (bDelimInFirstColumn == false)
			{
				ListViewItem		itemLast = new ListViewItem("");
				itemLast.SubItems.Add("}");
				lv.Items.Add(itemLast);
			}
			else
			{
				ListViewItem		itemLast = new ListViewItem("}");
				itemLast.SubItems.Add("");
				lv.Items.Add(itemLast);
			}
		}

		/// <summary>
		/// Attached to the Selected event of both tab controls; it takes no action.
		/// </summary>
		private void tabControlMain_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
		}

		private void lvValues_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvValues.SelectedItems.Count > 0)
			{
				ListViewItem	item = lvValues.SelectedItems[0];
				if (item != null && item.Tag != null)
				{
					// For tagged rows this first clears the thumbnail tag, then keeps a thumbnail
					// value on the thumbnail tab's Tag. The picture is drawn only when that tab is
					// next selected.
					tabThumbnail.Tag = null;
					if (item.Tag is IRawValueEx)
					{
						IRawValueEx		vrvTemp = item.Tag as IRawValueEx;
						if (vrvTemp.IsThumbnail)
						{
							tabThumbnail.Tag = vrvTemp.Value;
						}
					}
				}
			}
		}

		private void tabAdditionalProperties_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the visible side tab is rebuilt, from the Tag set by the metadata selection, so
			// switching tabs always shows the current element.
			TabPage		tabSelected = tabAdditionalProperties.SelectedTab;
			if (tabSelected == tabProperties)
			{
				lvProperties.Items.Clear();
				if (tabProperties.Tag != null && tabProperties.Tag is RawSourceElementBase)
				{
					// Fixed rows describe the element, with a Null type shown as the CurrentType
					// name minus its four-character prefix and DateTimeEx values shown in raw
					// form. The element's custom properties follow these rows.
					RawSourceElementEx		prsv = (RawSourceElementEx)tabProperties.Tag;
					ListViewItem			item;
					item = new ListViewItem ("MetadataGroup");
					item.SubItems.Add("\"" + prsv.MetadataGroup + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("MetadataNamespace");
					item.SubItems.Add("\"" + prsv.MetadataNamespace + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("Term");
					item.SubItems.Add("\"" + prsv.Term + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("Type");
					if (prsv.Type == "Null")
					{
						string	s = prsv.CurrentType.ToString();
						if (s != null && s.Length > 4)
							s = s.Substring(4);
						item.SubItems.Add("\"" + s + "\"");
					}
					else
						item.SubItems.Add("\"" + prsv.Type + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("IsReadOnly");
					item.SubItems.Add("\"" + prsv.IsReadOnly.ToString() + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("DoesHaveCustomProperties");
					item.SubItems.Add("\"" + prsv.DoesHaveCustomProperties.ToString() + "\"");
					lvProperties.Items.Add(item);
					item = new ListViewItem ("Value");
					if (prsv.Value != null)
					{
						if (prsv.Value is DateTimeEx)
						{
							item.SubItems.Add("\"" + (prsv.Value as DateTimeEx).ToRawString()+ "\"");
						}
						else
							item.SubItems.Add("\"" + prsv.Value.ToString() + "\"");
					}
					lvProperties.Items.Add(item);

					// Each custom property becomes a row. A Range shows its Min and Max, a
					// DescriptorPath or formatter shows its quoted text, and other scalars show
					// their quoted ToString. Alternates, source collections and ArrayLists show
					// "{" and are expanded below. The Range, path and formatter rows also set
					// bExpand, but they are not expanded because their text is no longer "{".
					for (int i = 0; i < prsv.Properties.Count; i ++)
					{
						object		o = prsv.Properties[i];
						item = new ListViewItem (prsv.Properties.KeyByIndex(i));
						bool		bExpand = false;
						string		sValue = "{";
						if (o is Range)
						{
							Range	rg = (Range)o;
							sValue = "Min : " + rg.Min + " , Max : " + rg.Max;
							bExpand = true;
						}

						if (o is AlternateDesc)
						{
							bExpand = true;
						}

						if (o is DescriptorPath)
						{
							sValue = "\"" + o.ToString() + "\"";
							bExpand = true;
						}

						if (o is RawSourceCollectionBase)
						{
							bExpand = true;
						}

						if (o is FormatterBase)
						{
							FormatterBase	ft = o as FormatterBase;
							sValue = "\"" + ft.ToString() + "\"";
							bExpand = true;
						}

						if (o is ArrayList)
						{
							bExpand = true;
						}

						if (bExpand == false)
							sValue = "\"" + o.ToString() + "\"";

						item.SubItems.Add(sValue);
						lvProperties.Items.Add(item);
						if (bExpand && sValue == "{")
						{
							CollectionToListView (prsv.Alternate, lvProperties, o, false, false);
						}
					}
				}
			}
			if (tabSelected == tabValues)
			{
				lvValues.Items.Clear();
				if (tabValues.Tag != null)
				{
					// The values view is a Term row, a Values row and an opening brace in the
					// first column, followed by the nested value rows; CollectionToListView adds
					// the matching closing brace in the first column.
					RawSourceElementEx	prs = (RawSourceElementEx)tabValues.Tag;
					ListViewItem		item = new ListViewItem ("Term");
					item.SubItems.Add("\"" + prs.Term + "\"");
					lvValues.Items.Add(item);
					item = new ListViewItem("Values");
					item.SubItems.Add("");
					lvValues.Items.Add(item);
					item = new ListViewItem("{");
					item.SubItems.Add("");
					lvValues.Items.Add(item);

					CollectionToListView(prs.Alternate, lvValues, prs.Value, false, true);
				}
			}
			if (tabSelected == tabThumbnail)
			{
				// The picture is rebuilt from the stored RawValueThumbnail each time the tab is
				// shown; a null picture leaves the box empty.
				pbThumbnail.Image = null;
				if (tabThumbnail.Tag != null && tabThumbnail.Tag is RawValueThumbnail)
				{
					RawValueThumbnail		pt = tabThumbnail.Tag as RawValueThumbnail;
					Image					i = pt.GetPicture();
					if (i != null)
					{
						if (pbThumbnail.Image != null)
							pbThumbnail.Image.Dispose();
						pbThumbnail.Image = i;
					}
				}
			}
		}

		private void btnAddValue_Click(object sender, System.EventArgs e)
		{
			AddItemForm				frmItem = new AddItemForm ();
			DescriptorPathList		descriptorPathNewList = new DescriptorPathList();

			if (m_PluginAssembly.PluginInfo != null)
			{
				// Offers only the descriptor paths the plugin declares but the current file does
				// not contain. The file is reparsed with default arguments, each element's path
				// (or one built from its group, namespace and term) is collected, and the declared
				// paths not found are passed to the dialog. With A, B and C declared and only A
				// present, the dialog gets B and C.
				RawSourceCollectionEx	existingCollection = m_PluginAssembly.ParseMetadata ();
				DescriptorPathList		descriptorPathTemp = new DescriptorPathList ();

				if (existingCollection != null)
				{
					for (int i = 0; i < existingCollection.Count; i ++)
					{
						RawSourceElementEx		prsv = (RawSourceElementEx)existingCollection[i];
						DescriptorPath			dp = prsv.DescriptorPath;
						if (dp == null)
						{
							dp = DescriptorPath.Create(prsv.MetadataGroup, prsv.MetadataNamespace, prsv.Term);
						}
						descriptorPathTemp.Add(dp);
					}
				}

				for (int i = 0; i < m_PluginAssembly.PluginInfo.descriptorPaths.Count; i ++)
				{
					if (!descriptorPathTemp.IsExists(m_PluginAssembly.PluginInfo.descriptorPaths[i]))
					{
						descriptorPathNewList.Add (m_PluginAssembly.PluginInfo.descriptorPaths[i]);
					}
				}
			}

			frmItem.PluginAssembly = m_PluginAssembly;
			frmItem.DescriptorPathList = descriptorPathNewList;
			frmItem.Vocabulary = PluginAssembly.Vocabulary;

			if (frmItem.ShowDialog(this) == DialogResult.OK)
			{
				//	New value is accepted for this metadata item and saving should be performed

				if (frmItem.Item != null)
				{
					this.FMPlugin_OnLogMessage("Adding Metadata Item: '" + frmItem.Item.Term + "' value : " + frmItem.Item.ToString(), LogMessageType.logProgress, null);

					RawSourceCollectionEx		prall = new RawSourceCollectionEx();
					prall.Add ( frmItem.Item );

					// The new item is added through UpdateMetadata with EUpdateType.Add. On
					// success the whole list is reparsed, so it shows the file as the plugin now
					// reports it.
					if (m_PluginAssembly.UpdateMetadata(prall, EUpdateType.Add))
					{
						LoadMetadata();
					}
					else
					{
						MessageBox.Show (this, "Coudn't add metadata item with term \"" + frmItem.Item.Term + "\"", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}

			frmItem.Dispose();
			frmItem = null;
		}

		private void btnDeleteValue_Click(object sender, System.EventArgs e)
		{
			if (btnDeleteValue.Enabled && lvMetadata.SelectedItems.Count > 0)
			{
				ListViewItem	item = lvMetadata.SelectedItems[0];
				if (item != null && item.Tag is RawSourceElementEx)
				{
					RawSourceElementEx	sourceElement = item.Tag as RawSourceElementEx;
					// Cancel is the default button, so pressing Enter in the prompt removes
					// nothing; only Yes proceeds.
					if (MessageBox.Show(this, "Please confirm removing item \"" + sourceElement.Term + "\"", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
					{

						this.FMPlugin_OnLogMessage("Deleteing Metadata Item: '" + sourceElement.Term + "'", LogMessageType.logProgress, null);

						RawSourceCollectionEx	prall = new RawSourceCollectionEx();
						prall.Add(sourceElement);

						// Removal sends the element with EUpdateType.Remove and, on success,
						// reparses the file.
						if (m_PluginAssembly.UpdateMetadata(prall, EUpdateType.Remove))
						{
							LoadMetadata();
						}
						else
						{
							MessageBox.Show (this, "Coudn't remove metadata item with term \"" + sourceElement.Term + "\"", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
			}
		}

		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Rows tag elements taken from the plugin's data, so the lists are cleared before the
			// plugin is disposed.
			lvMetadata.Items.Clear();
			lvProperties.Items.Clear();
			lvValues.Items.Clear();

			if (m_PluginAssembly != null)
			{
				m_PluginAssembly.Dispose();
				m_PluginAssembly = null;
				tbSelectedSource.Text = "";
			}
		}

		private void btnClearLog_Click(object sender, System.EventArgs e)
		{
			// The backing list is cleared together with the rows, so a later save matches what the
			// Log tab shows.
			m_arLogItems.Clear();
			lvLog.Items.Clear();
			btnClearLog.Enabled = false;
			btnSaveLog.Enabled = false;
		}

		private void btnSaveLog_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog		dlg = new SaveFileDialog();
			dlg.DefaultExt			= "*.xml";
			dlg.Title				= "Save Log as...";
			// The suggested name is built from the day and month numbers, without padding or year.
			// The content written is XML whatever name is chosen.
			dlg.FileName			= "Log_" + DateTime.Now.Day + "_" + DateTime.Now.Month + ".log";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				tlblStatus.BackColor = SystemColors.Control;
				tlblStatus.Text = "Saving Log...";
				System.Xml.XmlDocument	xd = new System.Xml.XmlDocument();
				System.Xml.XmlNode		xn = xd.CreateElement ("Log");
				xd.AppendChild(xn);

				tProgress.ProgressBar.Minimum = 0;
				tProgress.ProgressBar.Maximum = m_arLogItems.Count;
				tProgress.ProgressBar.Value = 0;

				// Each entry becomes an Item holding Type, Message, Time and an Exception element.
				// The Exception element is always written and stays empty when no exception was
				// logged.
				for (int i = 0; i < m_arLogItems.Count; i ++)
				{
					tProgress.ProgressBar.Value ++;
					LogEvent			item = (LogEvent)m_arLogItems[i];
					System.Xml.XmlNode	xItem = xd.CreateElement ("Item");
					System.Xml.XmlNode	xTemp = xd.CreateElement ("Type");
					xTemp.InnerText = item.Type.ToString();
					xItem.AppendChild(xTemp);
					xTemp = xd.CreateElement ("Message");
					xTemp.InnerText = item.Message;
					xItem.AppendChild(xTemp);
					xTemp = xd.CreateElement ("Time");
					xTemp.InnerText = item.Date.ToString();
					xItem.AppendChild(xTemp);

					System.Xml.XmlNode	xException = xd.CreateElement ("Exception");
					xItem.AppendChild(xException);
					if (item.exception != null)
					{
						xTemp = xd.CreateElement ("Message");
						xTemp.InnerText = item.exception.Message;
						xException.AppendChild(xTemp);

						xTemp = xd.CreateElement ("Source");
						xTemp.InnerText = item.exception.Source;
						xException.AppendChild(xTemp);

						xTemp = xd.CreateElement ("Method");
						if (item.exception.TargetSite != null)
						{
							xTemp.InnerText = item.exception.TargetSite.ToString();
						}
						xException.AppendChild(xTemp);

						xTemp = xd.CreateElement ("Stack");
						if (item.exception.StackTrace != null)
						{
							xTemp.InnerText = item.exception.StackTrace;
						}
						else
						{
							// An exception that was never thrown has no stack trace, so the stack
							// of the code doing the save is written instead.
							xTemp.InnerText = Environment.StackTrace;
						}
						xException.AppendChild(xTemp);
					}
					xn.AppendChild(xItem);
				}

				xd.Save(dlg.FileName);
				xd = null;
				tlblStatus.Text = "Log saved";
				tProgress.ProgressBar.Value = 0;
			}
			dlg.Dispose();
			dlg = null;
		}

		private void lvLog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			tbExceptionInformation.Text = "";

			if (lvLog.SelectedItems.Count > 0)
			{
				if (lvLog.SelectedItems[0].Tag != null)
				{
					// Rows logged with an exception carry it in Tag. Its message, source, method
					// and stack are shown in the text box below, with the current stack used when
					// it has none.
					System.Exception	exception = lvLog.SelectedItems[0].Tag as System.Exception;
					string				sValue = "";

					sValue += "Message: " + exception.Message + Environment.NewLine;
					sValue += "Source:  " + exception.Source + Environment.NewLine;
					if (exception.TargetSite != null)
					{
						sValue += "Method:  " + exception.TargetSite + Environment.NewLine;
					}
					if (exception.StackTrace != null)
					{
						sValue += "Stack:   " + exception.StackTrace + Environment.NewLine;
					}
					else
					{
						sValue += "Stack:   " + Environment.StackTrace + Environment.NewLine;
					}
					
					tbExceptionInformation.Text = sValue;
				}
			}
		}

		private void lvMetadata_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keyboard shortcuts: Enter edits, Insert adds and Delete removes, each only when the
			// matching button is enabled.
			if (e.KeyCode == Keys.Return)
			{
				if (btnEditValue.Enabled)
					btnEditValue_Click(sender, e);
			}
			if (e.KeyCode == Keys.Insert)
			{
				if (btnAddValue.Enabled)
					btnAddValue_Click(sender, e);
			}
			if (e.KeyCode == Keys.Delete)
			{
				if (btnDeleteValue.Enabled)
					btnDeleteValue_Click(sender, e);
			}

			// Ctrl+Up and Ctrl+Down resize the side panel by 15 pixels, and Ctrl+Left and
			// Ctrl+Right resize the Value column by 10. Setting Handled stops the list from also
			// moving its selection.
			if (e.KeyCode == Keys.Up && e.Control == true)
			{
				tabAdditionalProperties.Height += 15;
				e.Handled = true;
			}
			if (e.KeyCode == Keys.Down && e.Control == true)
			{
				tabAdditionalProperties.Height -= 15;
				e.Handled = true;
			}
			if (e.KeyCode == Keys.Left && e.Control  == true)
			{
				clmnValue.Width -= 10;
				e.Handled = true;
			}
			if (e.KeyCode == Keys.Right && e.Control  == true)
			{
				clmnValue.Width += 10;
				e.Handled = true;
			}

			if (e.KeyCode == Keys.Space)
			{
				// Space cycles through Properties, Values and Thumbnail, then back to Properties.
				// Every test compares against the tab captured before any switch, so only one move
				// happens per key press even though the tests are not chained with else. Focus
				// then returns to the metadata list.
				TabPage		tabSelected = tabAdditionalProperties.SelectedTab;
				if (tabSelected == tabProperties)
					tabAdditionalProperties.SelectedTab = tabValues;
				if (tabSelected == tabValues)
					tabAdditionalProperties.SelectedTab = tabThumbnail;
				if (tabSelected == tabThumbnail)
					tabAdditionalProperties.SelectedTab = tabProperties;
				lvMetadata.Select();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (m_PluginAssembly != null)
			{
				SaveFileDialog		dlg = new SaveFileDialog();
				dlg.DefaultExt			= "*.xml";
				dlg.Title				= "Save plugin info as...";
				dlg.Filter				= "XML files (*.xml)|*.xml|All files (*.*)|*.*";
				// The suggested name is the plugin file name without its extension, plus
				// "_Info.xml".
				dlg.FileName			= Path.GetFileNameWithoutExtension(m_PluginAssembly.PluginFileName) + "_Info.xml";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					tlblStatus.BackColor = SystemColors.Control;
					tlblStatus.Text = "Saving PI Info...";
					System.Xml.XmlDocument	xd = new System.Xml.XmlDocument();
					System.Xml.XmlNode		xn = xd.CreateElement ("Plugin");
					xd.AppendChild(xn);
					System.Xml.XmlAttribute		xa = xd.CreateAttribute("FileName");
					xa.Value = Path.GetFileName(m_PluginAssembly.PluginFileName);
					xn.Attributes.Append(xa);
					if (m_PluginAssembly.PluginInfo != null)
					{
						xa = xd.CreateAttribute("Version");
						xa.Value = m_PluginAssembly.AssemblyVersion.ProductVersion;
						xn.Attributes.Append(xa);
						xa = xd.CreateAttribute("Title");
						xa.Value = m_PluginAssembly.PluginInfo.title;
						xn.Attributes.Append(xa);
					}

					System.Xml.XmlNode				xTemp = null;
					System.Xml.XmlNode				xTag = null;
					ListViewItem					item = null;

					tProgress.ProgressBar.Minimum = 0;
					// The export walks the rows of the PI Scope list built by LoadPlugin, not
					// PluginInfo directly, and reads each row's TagInfoBase from its Tag.
					tProgress.ProgressBar.Maximum = lvDecriptorPaths.Items.Count;
					tProgress.ProgressBar.Value = 0;
					for (int i = 0; i < lvDecriptorPaths.Items.Count; i ++)
					{
						tProgress.ProgressBar.Value ++;
						item = lvDecriptorPaths.Items[i];
                   
						xTag = xd.CreateElement ("TagInfo");
						xn.AppendChild(xTag);
						xTemp = xd.CreateElement ("DescriptorPath");
						xTemp.InnerText = item.Text;
						xTag.AppendChild(xTemp);

						if (item.Tag != null && item.Tag is TagInfoBase)
						{
							TagInfoBase			tag = item.Tag as TagInfoBase;
							string				sType;

							// Type is the CurrentType name without its first four characters.
							// Arrays also get a SubType from GetObjectType of the tag's NullValue.
							// Structure templates list their fields by key, with a Type attribute
							// for each field that is not typeNull.
							sType = tag.CurrentType.ToString();
							if (sType != null && sType.Length > 4)
								sType = sType.Substring(4);
							else
								sType = "";
							xTemp = xd.CreateElement ("Type");
							xTemp.InnerText = sType;
							xTag.AppendChild(xTemp);

							if (tag.CurrentType == EType.typeArray && tag.NullValue != null)
							{
								xTemp = xd.CreateElement ("SubType");
								xTemp.InnerText = GetObjectType(tag.NullValue);
								xTag.AppendChild(xTemp);
							}

							if (		tag.NullValue != null
									&&	tag.NullValue is RawValueStructure
								)
							{
								RawValueStructure	nvc = tag.NullValue as RawValueStructure;
								xTemp = xd.CreateElement ("StructureFields");

								for (int iField = 0; iField < nvc.Count; iField ++)
								{
									System.Xml.XmlNode			xField = xd.CreateElement ("Field");
									if (nvc[iField].CurrentType != EType.typeNull)
									{
										// Empty structure fileds -> no type specified
										System.Xml.XmlAttribute		xAttr = xd.CreateAttribute("Type");
										xAttr.Value = nvc[iField].Type;
										xField.Attributes.Append(xAttr);
									}
									xField.InnerText = nvc.KeyByIndex(iField);
									xTemp.AppendChild(xField);
								}

								xTag.AppendChild(xTemp);
							}

							xTemp = xd.CreateElement ("ReadOnly");
							xTemp.InnerText = tag.IsReadOnly.ToString();
							xTag.AppendChild(xTemp);

							// With the custom-properties box checked, tags that have custom
							// properties write their formatter (with sign, mode and float
							// characters for a RationalFormatter), range, tag ID and each property
							// as an element named by its key. Tags without custom properties write
							// "False".
							if (cbExportCustomProperties.Checked == true)
							{
								xTemp = xd.CreateElement ("Custom");
								if (tag.HaveCustomProperties)
								{
									if (tag.Formatter != null)
									{
										System.Xml.XmlNode	xFormatter = xd.CreateElement ("Formatter");
										xFormatter.InnerText = tag.Formatter.ToString();
										if (tag.Formatter is RationalFormatter)
										{
											RationalFormatter	ft = tag.Formatter as RationalFormatter;
											System.Xml.XmlNode	xItem = xd.CreateElement ("Signed");
											xItem.InnerText = ft.IsSigned.ToString();
											xFormatter.AppendChild(xItem);
											xItem = xd.CreateElement ("Mode");
											xItem.InnerText = ft.FormatMode.ToString();
											xFormatter.AppendChild(xItem);
											xItem = xd.CreateElement ("FloatCharacters");
											xItem.InnerText = ft.FloatCharacters.ToString();
											xFormatter.AppendChild(xItem);
										}
										xTemp.AppendChild(xFormatter);
									}
									if (tag.Range != null)
									{
										System.Xml.XmlNode	xRange;
										// For string tags the range is written as a Length holding
										// only Max; other types write both Min and Max.
										if (tag.CurrentType != EType.typeString)
										{
											xRange = xd.CreateElement("Range");
											System.Xml.XmlNode	xItem = xd.CreateElement ("Min");
											xItem.InnerText = tag.Range.Min.ToString();
											xRange.AppendChild(xItem);
											xItem = xd.CreateElement ("Max");
											xItem.InnerText = tag.Range.Max.ToString();
											xRange.AppendChild(xItem);
										}
										else
										{
											xRange = xd.CreateElement("Length");
											xRange.InnerText = tag.Range.Max.ToString();
										}
										xTemp.AppendChild(xRange);
									}
									if (tag.ID != null && tag.ID != "")
									{
										System.Xml.XmlNode			xTagID = xd.CreateElement("TagID");
										xTagID.InnerText = tag.ID;
										xTemp.AppendChild(xTagID);
									}
									if (tag.Properties != null && tag.Properties.Count > 0)
									{
										for (int iProperty = 0; iProperty < tag.Properties.Count; iProperty ++)
										{
											System.Xml.XmlNode			xTagID = xd.CreateElement(tag.Properties.KeyByIndex(iProperty).ToString());
											xTagID.InnerText = tag.Properties[iProperty].ToString();
											xTemp.AppendChild(xTagID);
										}
									}
								}
								else
									xTemp.InnerText = false.ToString();
								xTag.AppendChild(xTemp);
							}
						}
						
						// The row text is converted back to a DescriptorPath to look it up in the
						// shared vocabulary and properties settings. Each section is written only
						// when its box is checked, and it holds "False" when nothing is found.
						DescriptorPath			dp = (DescriptorPath)item.Text; 
						if (cbSaveVocabulary.Checked == true)
						{
							xTemp = xd.CreateElement ("UsedVocabulary");
							if (PluginAssembly.Vocabulary.IsAlternateExists(dp))
							{
								System.Xml.XmlNode				xAlternates = xd.CreateElement("Alternates");
								xTemp.AppendChild(xAlternates);
								VocItem	vTemp = PluginAssembly.Vocabulary[dp];
								vTemp.Save(xd, xAlternates, false);
							}
							else
								xTemp.InnerText = false.ToString();
							xTag.AppendChild(xTemp);
						}

						if (cbSaveProperties.Checked == true)
						{
							xTemp = xd.CreateElement ("UsedProperties");
							if (PluginAssembly.RSEProperties.IsPropertiesExists(dp))
							{
								System.Xml.XmlNode				xProperties = xd.CreateElement("Properties");
								xTemp.AppendChild(xProperties);
								RSEItem[]				itemInfos = PluginAssembly.RSEProperties.GetAllProperties(dp);
								for (int j = 0; j < itemInfos.Length; j ++)
								{
									itemInfos[j].Save(xd, xProperties, false);
								}
							}
							else
								xTemp.InnerText = false.ToString();
							xTag.AppendChild(xTemp);
						}
					}
					xd.Save(dlg.FileName);
					xd = null;
					tlblStatus.Text = "PI Info saved";
					tProgress.ProgressBar.Value = 0;
				}
				dlg.Dispose();
				dlg = null;
			}
		}

		/// <summary>
		/// Get type for objTemp in string format
		/// </summary>
		/// <param name="objTemp"></param>
		/// <returns></returns>
		private string	GetObjectType (object objTemp)
		{
			if (objTemp != null)
			{
				// RawValueEx and RawSourceElementEx wrappers are unwrapped recursively to their
				// inner value. Types are compared exactly, so subclasses do not match. Every
				// integer kind, including char, maps to "int" and the floating kinds map to
				// "float", while an unknown type or null gives null.
				if (objTemp is RawValueEx)
					return GetObjectType((objTemp as RawValueEx).Value);
				if (objTemp is RawSourceElementEx)
					return GetObjectType((objTemp as RawSourceElementEx).Value);
				Type		tpSet = objTemp.GetType();
				if (tpSet == typeof(bool))
					return "bool";
				if (tpSet == typeof(string))
					return "string";
				if (tpSet == typeof(RawValueCollection))
					return "array";
				if (tpSet == typeof(RawValueStructure))
					return "structure";
				if (tpSet == typeof(RawValuePairCollection))
					return "NameValueCollection";
				if (    (tpSet == typeof(int)) 
					 || (tpSet == typeof(long)) 
					 || (tpSet == typeof(sbyte)) 
					 || (tpSet == typeof(byte))  
					 || (tpSet == typeof(char))  
					 || (tpSet == typeof(short)) 
					 || (tpSet == typeof(ushort))
					 || (tpSet == typeof(uint))  
					 || (tpSet == typeof(ulong))
				   )
					return "int";
				if (    (tpSet == typeof(float)) 
					 || (tpSet == typeof(double)) 
					 || (tpSet == typeof(decimal)) 
				   )
					return "float";
				if (tpSet == typeof(AlternateDesc))
					return "alternate";
				if (    (tpSet == typeof(DateTime))    
					 || (tpSet == typeof(DateTimeEx))    
				   )
					return "DateTime";
				if (tpSet == typeof(RawSourceElementBase))
					return "RSE";
				if (tpSet == typeof(RawValueBinary))
					return "binary";
				if (tpSet == typeof(RawValueThumbnail))
					return "thumbnail";
			}
			return null;
		}

		#region ILogMessageEventEx Members

		/// <summary>
		/// Both members are empty, so any text or exception passed to them is dropped; only
		/// ProcessLogMessage forwards to the Log tab.
		/// </summary>
		public void LogMessage(string sMessage)
		{
		}

		public void LogException(System.Exception exception)
		{
		}

		#endregion

		/// <summary>
		/// Message kinds for the Log tab. Each kind gets its own row color in FMPlugin_OnLogMessage
		/// and is written by name when the log is saved.
		/// </summary>
		public enum LogMessageType
		{
			logProgress,
			logError, 
			logActionStart,
			logActionFinished,
			logActionFailed,
			logPluginAction
		};
		#region ILogMessageEventEx Members

		public void ProcessLogMessage(LogMessage _message)
		{
			// Every message arriving here is shown as logPluginAction. A null Message falls back
			// to the message's ToString, and its exception is kept for the details pane.
			LogMessageType		logMessageType = LogMessageType.logPluginAction;
			string				sMsg = _message.Message;
			if (sMsg == null)
				sMsg = _message.ToString();
			FMPlugin_OnLogMessage(sMsg, logMessageType, _message.Exception);
		}
		#endregion
	}
}
