/*
 * Keeps the sizing window's controls as fields and, in InitializeComponent, binds event handlers
 * to those exact objects. Every field except Bratemex gets its control at construction, so the
 * others are not null even before InitializeComponent runs. The numeric input rows share one
 * wiring pattern: a LostFocus handler, a TextChanged handler that is either per box or shared
 * across the row, and the common focus, mouse-move and key handlers. Handlers bind to whatever
 * object a field holds when InitializeComponent runs, so a control assigned to a field afterwards
 * carries none of them.
 */
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Windows.Interop;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for SizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Has no initializer, so it stays null until InitializeComponent sets it to this window;
        /// anything reading it before then gets null.
        /// </summary>
        internal frmSizingSelection Bratemex;
        internal Image image1 = new Image();
        internal Border borderSizing = new Border();
        /// <summary>
        /// Both LoadingRow, raised as each row is prepared for display, and SelectionChanged,
        /// raised when the chosen row changes, have handlers attached to this grid.
        /// </summary>
        internal DataGrid grdSizing = new DataGrid();
        internal Button btnPrevious = new Button();
        internal Border border1 = new Border();
        internal Grid grdSizingInputOutput = new Grid();
        internal StackPanel pnlServiceCondition = new StackPanel();
        internal TextBlock lblSizingInput = new TextBlock();
        internal Border BorderArticle = new Border();
        internal TextBox txtArtDescription = new TextBox();
        internal Border borderSelection = new Border();
        internal TextBlock txtMaterial = new TextBlock();
        /// <summary>
        /// comboMaterial, comboConn and comboElasto each get their own SelectionChanged and KeyDown
        /// handlers rather than a shared one.
        /// </summary>
        internal ComboBox comboMaterial = new ComboBox();
        internal TextBlock txtConnection = new TextBlock();
        internal ComboBox comboConn = new ComboBox();
        internal TextBlock txtElastomers = new TextBlock();
        internal ComboBox comboElasto = new ComboBox();
        internal GroupBox grbType = new GroupBox();
        internal TreeView TreeViewApplicationType = new TreeView();
        internal GroupBox grbApplication = new GroupBox();
        internal TextBlock txtTypeDescription = new TextBlock();
        internal TextBlock txtRecommendation = new TextBlock();
        internal Border brdType = new Border();
        internal Border brdApplication = new Border();
        internal TextBlock txtblkApplication = new TextBlock();
        internal TextBlock txtblkType = new TextBlock();
        internal TextBlock lblValveSelection = new TextBlock();
        internal TextBlock lblArticle = new TextBlock();
        internal Grid grdSizingInput = new Grid();
        /// <summary>
        /// Left presses on this image reach imgVelocityLimitInfo_MouseLeftButtonDown; no handler is
        /// attached to btnVelocityLimitInfo.
        /// </summary>
        internal Image imgVelocityLimitInfo = new Image();
        internal ToolTip imgVelocityInfoTooltip = new ToolTip();
        internal GroupBox grbRegulatorType = new GroupBox();
        internal ComboBox comboxRegulatorType = new ComboBox();
        internal GroupBox grpFluidName = new GroupBox();
        internal ComboBox cmboxFluidName = new ComboBox();
        internal TextBlock txtFluidType = new TextBlock();
        /// <summary>
        /// Gets its own TextChanged handler and the shared MouseMove handler, but none of the
        /// shared focus or key handlers that the numeric boxes use.
        /// </summary>
        internal TextBox txtOtherFluidName = new TextBox();
        internal ComboBox cboFluidStateForOther = new ComboBox();
        internal ComboBox cboSimilarFluidListForOther = new ComboBox();
        /// <summary>
        /// Both Checked and Unchecked are wired for this box and for chkMyFluidSimilarTo, so their
        /// handlers see the change in either direction.
        /// </summary>
        internal CheckBox chkShowProperties = new CheckBox();
        internal CheckBox chkMyFluidSimilarTo = new CheckBox();
        internal Image imgFigr = new Image();
        internal TextBlock txtT1 = new TextBlock();
        internal TextBlock txtInputFluidState = new TextBlock();
        internal TextBlock txtt2 = new TextBlock();
        internal TextBlock txtOutputFluidState = new TextBlock();
        internal TextBlock txtBlockTag = new TextBlock();
        internal TextBox txtTagNo = new TextBox();
        internal TextBlock lblMin = new TextBlock();
        internal TextBlock lblNormal = new TextBlock();
        internal TextBlock lblMax = new TextBlock();
        /// <summary>
        /// The three inlet pressure boxes each have their own LostFocus handler yet share
        /// txtInletPressureBox_TextChanged, which therefore runs for an edit in any of them; the
        /// outlet pressure boxes follow the same split.
        /// </summary>
        internal TextBox txtInletPressure1 = new TextBox();
        internal TextBox txtInletPressure2 = new TextBox();
        internal TextBox txtInletPressure3 = new TextBox();
        internal ComboBox cboInletPressureUOM = new ComboBox();
        internal TextBox txtOutletPressure1 = new TextBox();
        internal TextBox txtOutletPressure2 = new TextBox();
        internal TextBox txtOutletPressure3 = new TextBox();
        /// <summary>
        /// Unlike most unit combo boxes here, this one gets only SelectionChanged and no KeyDown
        /// handler.
        /// </summary>
        internal ComboBox cboOutletPressureUOM = new ComboBox();
        /// <summary>
        /// Temperature boxes differ from the pressure rows: each has its own TextChanged handler as
        /// well as its own LostFocus.
        /// </summary>
        internal TextBox txtTemperature1 = new TextBox();
        internal TextBox txtTemperature2 = new TextBox();
        internal TextBox txtTemperature3 = new TextBox();
        internal ComboBox cboTempUOM = new ComboBox();
        internal TextBox txtTotalFlowrate1 = new TextBox();
        internal TextBox txtTotalFlowrate2 = new TextBox();
        internal TextBox txtTotalFlowrate3 = new TextBox();
        /// <summary>
        /// Four events are wired here. Picking an item with the mouse can raise SelectionChanged
        /// and then DropDownClosed, and DropDownClosed also fires when the list closes with no
        /// change, so those two handlers may both run for one action.
        /// </summary>
        internal ComboBox cboFlowRateUOM = new ComboBox();
        internal TextBox txtPipeSizeOrVelocity1 = new TextBox();
        /// <summary>
        /// Only LostFocus is wired on this middle box; it gets none of the TextChanged, focus,
        /// mouse-move or key handlers that the first and third boxes in the row have.
        /// </summary>
        internal TextBox txtPipeSizeOrVelocity2 = new TextBox();
        internal TextBox txtPipeSizeOrVelocity3 = new TextBox();
        internal ComboBox cboVelocityOrPipeSizeUOM = new ComboBox();
        internal TextBox txtVapourPressure1 = new TextBox();
        internal TextBox txtVapourPressure2 = new TextBox();
        internal TextBox txtVapourPressure3 = new TextBox();
        internal TextBlock lblVapourPressureUOM = new TextBlock();
        internal TextBox txtCriticalPressureOrMolecularWt1 = new TextBox();
        internal TextBox txtCriticalPressureOrMolecularWt2 = new TextBox();
        internal TextBox txtCriticalPressureOrMolecularWt3 = new TextBox();
        internal TextBlock lblCriticalPressureUOM = new TextBlock();
        /// <summary>
        /// Density boxes have per-box TextChanged handlers but share txtDensity_LostFocus; the
        /// viscosity boxes follow the same split with txtAbsoluteViscosityOrCompressZ_LostFocus.
        /// </summary>
        internal TextBox txtDensity1 = new TextBox();
        internal TextBox txtDensity2 = new TextBox();
        internal TextBox txtDensity3 = new TextBox();
        internal TextBox txtAbsoluteViscosityOrZ1 = new TextBox();
        internal TextBox txtAbsoluteViscosityOrZ2 = new TextBox();
        internal TextBox txtAbsoluteViscosityOrZ3 = new TextBox();
        /// <summary>
        /// Besides Click, MouseMove and MouseLeave are wired, so handlers run repeatedly while the
        /// pointer moves over the button and once when it leaves.
        /// </summary>
        internal Button btnCalculate = new Button();
        internal Button btnDeleteAllInput = new Button();
        internal Button btnPrint = new Button();
        internal Button btnValvefinder = new Button();
        internal Button btnShowProperties = new Button();
        /// <summary>
        /// Both pipe-size combo boxes wire DropDownClosed alongside SelectionChanged, so one pick
        /// can run both handlers, as with the flow-rate unit box.
        /// </summary>
        internal ComboBox cboInletPipeSize = new ComboBox();
        internal ComboBox cboOutletPipeSize = new ComboBox();
        internal TextBlock lblOutletPressureUOM = new TextBlock();
        internal Button btnVelocityLimitInfo = new Button();
        internal Button btnGraph = new Button();
        internal Button btnSave = new Button();
        internal ComboBox cboDensityUOM = new ComboBox();
        internal ComboBox cboAbsoluteViscosityUOM = new ComboBox();
        /// <summary>
        /// Only Checked is wired on this and on rbVelocityLimit, so a handler runs when a button
        /// becomes checked and nothing runs when it is cleared.
        /// </summary>
        internal RadioButton rbPipeSize = new RadioButton();
        internal TextBlock lblPipeSizeUnit = new TextBlock();
        internal TextBlock txtP1 = new TextBlock();
        internal TextBlock txtp2 = new TextBlock();
        internal TextBlock lblCNCMessage = new TextBlock();
        internal TextBlock lblFlashingMessage = new TextBlock();
        internal Button btnSafetyValve = new Button();
        internal TextBlock lblAbsoluteViscosityOrComressibilityFactor = new TextBlock();
        internal TextBlock lblFlowrate = new TextBlock();
        internal TextBlock txtTempereture = new TextBlock();
        internal TextBlock lblOutletPressure = new TextBlock();
        internal TextBlock lblInletPressure = new TextBlock();
        internal TextBlock lblVapourPressureOrSpecificheatratio = new TextBlock();
        internal TextBlock lblCriticalPressureOrMolecularwt = new TextBlock();
        internal TextBlock lblRelativeDensity = new TextBlock();
        internal TextBlock txtVelocityFlow = new TextBlock();
        internal TextBlock txtLaminorMin = new TextBlock();
        internal TextBlock txtLaminorNormal = new TextBlock();
        internal RadioButton rbVelocityLimit = new RadioButton();
        internal TextBlock txtLaminorMax = new TextBlock();
        internal TextBlock txtFlow = new TextBlock();
        internal ComboBox cboVelocityOrPipeSize = new ComboBox();
        internal TextBlock txtWarningMsg = new TextBlock();
        internal Button btnPressureLoss = new Button();
        internal TextBlock txtBPresssureWarning1 = new TextBlock();
        internal TextBlock lblOurSolution = new TextBlock();
        internal Border brdRegType = new Border();
        internal TextBlock txtblkRegType = new TextBlock();
        internal Image image3 = new Image();
        internal Border brdFliudName = new Border();
        internal TextBlock txtblkFluid = new TextBlock();
        /// <summary>
        /// Unlike the neighbouring message fields this one is a Label, not a TextBlock, so its text
        /// is held in Content rather than Text.
        /// </summary>
        internal Label txtBPresssureWarning = new Label();
        internal Button btnNextB = new Button();
        internal Button MnuPrj = new Button();
        internal Button MnuItm = new Button();
        internal Button MnuUti = new Button();
        internal Button mnuQuickSizing = new Button();
        internal Button mnuReport = new Button();
        internal ComboBox cboProjectMode = new ComboBox();
        /// <summary>
        /// Wires SelectionChanged, DropDownClosed and MouseMove; the mouse-move handler runs on
        /// every pointer movement over the box, not only when a selection is made.
        /// </summary>
        internal ComboBox cboLineItemList = new ComboBox();
        /// <summary>
        /// This button and the nine that follow through mnuItemCompare each have their own Click
        /// handler but share mnuNew_Loaded, which runs whenever any of those ten buttons raises
        /// Loaded.
        /// </summary>
        internal Button mnuNew = new Button();
        internal Button mnuLoad = new Button();
        internal Button mnuSaveAs = new Button();
        internal Button mnuSettings = new Button();
        internal Button mnuExit = new Button();
        internal Button mnuItemsave = new Button();
        internal Button mnuItemADD = new Button();
        internal Button mnuItemCopy = new Button();
        internal Button mnuItemDelete = new Button();
        internal Button mnuItemCompare = new Button();
        /// <summary>
        /// These three buttons get only Click; mnuNew_Loaded is not attached to them.
        /// </summary>
        internal Button mnuFlangeHelper = new Button();
        internal Button mnuPED = new Button();
        internal Button mnuExportToCsv = new Button();
        internal TextBox txtQuickSizing = new TextBox();
        /// <summary>
        /// Checked and Unchecked are both wired, so a handler runs on either change of this box.
        /// </summary>
        internal CheckBox chkShowAllRev = new CheckBox();

        /// <summary>
        /// Wires every event handler to the controls this class holds, so it must run before the
        /// window is shown or loaded. Handlers attached twice would fire twice, so it should run
        /// only once per instance. Bratemex is assigned first because the window-level events below
        /// are attached through it. One handler often serves many controls: txtBox_GotFocus,
        /// txtBox_MouseMove and txtbox_KeyDown are shared by the numeric boxes, and mnuNew_Loaded
        /// by most project and line-item menu buttons. A handler shared this way has to work out
        /// which control raised the event from its sender.
        /// </summary>
        public void InitializeComponent()
        {
            Bratemex = this;
            Bratemex.Loaded += Window_Loaded;
            Bratemex.Closing += Window_Closing;
            Bratemex.Activated += Window_Activated;
            Bratemex.ContentRendered += Bratemex_ContentRendered;
            Bratemex.KeyDown += Bratemex_KeyDown;

            grdSizing.LoadingRow += grdSizing_LoadingRow;
            grdSizing.SelectionChanged += grdSizing_SelectionChanged;

            btnPrevious.Click += btnPrevious_Click;

            comboMaterial.SelectionChanged += comboMaterial_SelectionChanged;
            comboMaterial.KeyDown += comboMaterial_KeyDown;

            comboConn.SelectionChanged += comboConn_SelectionChanged;
            comboConn.KeyDown += comboConn_KeyDown;

            comboElasto.SelectionChanged += comboElasto_SelectionChanged;
            comboElasto.KeyDown += comboElasto_KeyDown;

            TreeViewApplicationType.SelectedItemChanged += TreeViewApplicationType_SelectedItemChanged;

            imgVelocityLimitInfo.MouseLeftButtonDown += imgVelocityLimitInfo_MouseLeftButtonDown;

            comboxRegulatorType.SelectionChanged += comboxRegulatorType_SelectionChanged;
            comboxRegulatorType.KeyDown += comboxRegulatorType_KeyDown;

            cmboxFluidName.SelectionChanged += cmboxFluidName_SelectionChanged;
            cmboxFluidName.KeyDown += cmboxFluidName_KeyDown;

            txtOtherFluidName.TextChanged += txtOtherFluidName_TextChanged;
            txtOtherFluidName.MouseMove += txtBox_MouseMove;

            cboFluidStateForOther.SelectionChanged += cboFluidStateForOther_SelectionChanged;
            cboFluidStateForOther.KeyDown += cboFluidStateForOther_KeyDown;

            cboSimilarFluidListForOther.SelectionChanged += cboSimilarFluidListForOther_SelectionChanged;

            chkShowProperties.Checked += chkShowProperties_Checked;
            chkShowProperties.Unchecked += chkShowProperties_Unchecked;

            chkMyFluidSimilarTo.Checked += chkMyFluidSimilarTo_Checked;
            chkMyFluidSimilarTo.Unchecked += chkMyFluidSimilarTo_Unchecked;

            txtTagNo.MouseMove += txtBox_MouseMove;
            txtTagNo.TextChanged += txtTagNo_TextChanged;

            txtInletPressure1.LostFocus += txtInletPressure1_LostFocus;
            txtInletPressure1.GotFocus += txtBox_GotFocus;
            txtInletPressure1.MouseMove += txtBox_MouseMove;
            txtInletPressure1.KeyDown += txtbox_KeyDown;
            txtInletPressure1.TextChanged += txtInletPressureBox_TextChanged;

            txtInletPressure2.LostFocus += txtInletPressure2_LostFocus;
            txtInletPressure2.GotFocus += txtBox_GotFocus;
            txtInletPressure2.MouseMove += txtBox_MouseMove;
            txtInletPressure2.KeyDown += txtbox_KeyDown;
            txtInletPressure2.TextChanged += txtInletPressureBox_TextChanged;

            txtInletPressure3.LostFocus += txtInletPressure3_LostFocus;
            txtInletPressure3.GotFocus += txtBox_GotFocus;
            txtInletPressure3.MouseMove += txtBox_MouseMove;
            txtInletPressure3.KeyDown += txtbox_KeyDown;
            txtInletPressure3.TextChanged += txtInletPressureBox_TextChanged;

            cboInletPressureUOM.SelectionChanged += cboInletPressureUOM_SelectionChanged;
            cboInletPressureUOM.KeyDown += cboInletPressureUOM_KeyDown;

            txtOutletPressure1.LostFocus += txtOutletPressure1_LostFocus;
            txtOutletPressure1.GotFocus += txtBox_GotFocus;
            txtOutletPressure1.MouseMove += txtBox_MouseMove;
            txtOutletPressure1.KeyDown += txtbox_KeyDown;
            txtOutletPressure1.TextChanged += txtOutletpressureBox_TextChanged;

            txtOutletPressure2.LostFocus += txtOutletPressure2_LostFocus;
            txtOutletPressure2.GotFocus += txtBox_GotFocus;
            txtOutletPressure2.MouseMove += txtBox_MouseMove;
            txtOutletPressure2.KeyDown += txtbox_KeyDown;
            txtOutletPressure2.TextChanged += txtOutletpressureBox_TextChanged;

            txtOutletPressure3.LostFocus += txtOutletPressure3_LostFocus;
            txtOutletPressure3.GotFocus += txtBox_GotFocus;
            txtOutletPressure3.MouseMove += txtBox_MouseMove;
            txtOutletPressure3.KeyDown += txtbox_KeyDown;
            txtOutletPressure3.TextChanged += txtOutletpressureBox_TextChanged;

            cboOutletPressureUOM.SelectionChanged += cboOutletPressureUOM_SelectionChanged;

            txtTemperature1.LostFocus += txtTemperature1_LostFocus;
            txtTemperature1.GotFocus += txtBox_GotFocus;
            txtTemperature1.MouseMove += txtBox_MouseMove;
            txtTemperature1.KeyDown += txtbox_KeyDown;
            txtTemperature1.TextChanged += txtTemperature1_TextChanged;

            txtTemperature2.LostFocus += txtTemperature2_LostFocus;
            txtTemperature2.GotFocus += txtBox_GotFocus;
            txtTemperature2.MouseMove += txtBox_MouseMove;
            txtTemperature2.KeyDown += txtbox_KeyDown;
            txtTemperature2.TextChanged += txtTemperature2_TextChanged;

            txtTemperature3.LostFocus += txtTemperature3_LostFocus;
            txtTemperature3.GotFocus += txtBox_GotFocus;
            txtTemperature3.MouseMove += txtBox_MouseMove;
            txtTemperature3.KeyDown += txtbox_KeyDown;
            txtTemperature3.TextChanged += txtTemperature3_TextChanged;

            cboTempUOM.SelectionChanged += cboTempUOM_SelectionChanged;
            cboTempUOM.KeyDown += cboTempUOM_KeyDown;

            txtTotalFlowrate1.LostFocus += txtTotalFlowrate1_LostFocus;
            txtTotalFlowrate1.GotFocus += txtBox_GotFocus;
            txtTotalFlowrate1.MouseMove += txtBox_MouseMove;
            txtTotalFlowrate1.KeyDown += txtbox_KeyDown;
            txtTotalFlowrate1.TextChanged += txtFlowrateBox_TextChanged;

            txtTotalFlowrate2.LostFocus += txtTotalFlowrate2_LostFocus;
            txtTotalFlowrate2.GotFocus += txtBox_GotFocus;
            txtTotalFlowrate2.MouseMove += txtBox_MouseMove;
            txtTotalFlowrate2.KeyDown += txtbox_KeyDown;
            txtTotalFlowrate2.TextChanged += txtFlowrateBox_TextChanged;

            txtTotalFlowrate3.LostFocus += txtTotalFlowrate3_LostFocus;
            txtTotalFlowrate3.GotFocus += txtBox_GotFocus;
            txtTotalFlowrate3.MouseMove += txtBox_MouseMove;
            txtTotalFlowrate3.KeyDown += txtbox_KeyDown;
            txtTotalFlowrate3.TextChanged += txtFlowrateBox_TextChanged;

            cboFlowRateUOM.DropDownClosed += cboFlowRateUOM_DropDownClosed;
            cboFlowRateUOM.SelectionChanged += cboFlowRateUOM_SelectionChanged;
            cboFlowRateUOM.KeyUp += cboFlowRateUOM_KeyUp;
            cboFlowRateUOM.KeyDown += cboFlowRateUOM_KeyDown;

            txtPipeSizeOrVelocity1.LostFocus += txtPipeSizeOrVelocity1_LostFocus;
            txtPipeSizeOrVelocity1.TextChanged += txtPipeSizeOrVelocity1_TextChanged;
            txtPipeSizeOrVelocity1.GotFocus += txtBox_GotFocus;
            txtPipeSizeOrVelocity1.MouseMove += txtBox_MouseMove;
            txtPipeSizeOrVelocity1.KeyDown += txtbox_KeyDown;

            txtPipeSizeOrVelocity2.LostFocus += txtPipeSizeOrVelocity2_LostFocus;

            txtPipeSizeOrVelocity3.LostFocus += txtPipeSizeOrVelocity3_LostFocus;
            txtPipeSizeOrVelocity3.TextChanged += txtPipeSizeOrVelocity3_TextChanged;
            txtPipeSizeOrVelocity3.GotFocus += txtBox_GotFocus;
            txtPipeSizeOrVelocity3.MouseMove += txtBox_MouseMove;
            txtPipeSizeOrVelocity3.KeyDown += txtbox_KeyDown;

            cboVelocityOrPipeSizeUOM.SelectionChanged += cboVelocityOrPipeSizeUOM_SelectionChanged;
            cboVelocityOrPipeSizeUOM.KeyDown += cboVelocityOrPipeSizeUOM_KeyDown;

            txtVapourPressure1.LostFocus += txtVapourPressure1_LostFocus;
            txtVapourPressure1.TextChanged += txtVapourPressure1_TextChanged;
            txtVapourPressure1.GotFocus += txtBox_GotFocus;
            txtVapourPressure1.MouseMove += txtBox_MouseMove;
            txtVapourPressure1.KeyDown += txtbox_KeyDown;

            txtVapourPressure2.LostFocus += txtVapourPressure2_LostFocus;
            txtVapourPressure2.TextChanged += txtVapourPressure2_TextChanged;
            txtVapourPressure2.GotFocus += txtBox_GotFocus;
            txtVapourPressure2.MouseMove += txtBox_MouseMove;
            txtVapourPressure2.KeyDown += txtbox_KeyDown;

            txtVapourPressure3.LostFocus += txtVapourPressure3_LostFocus;
            txtVapourPressure3.TextChanged += txtVapourPressure3_TextChanged;
            txtVapourPressure3.GotFocus += txtBox_GotFocus;
            txtVapourPressure3.MouseMove += txtBox_MouseMove;
            txtVapourPressure3.KeyDown += txtbox_KeyDown;

            txtCriticalPressureOrMolecularWt1.LostFocus += txtCriticalPressureOrMolecularWt1_LostFocus;
            txtCriticalPressureOrMolecularWt1.TextChanged += txtCriticalPressureOrMolecularWt1_TextChanged;
            txtCriticalPressureOrMolecularWt1.GotFocus += txtBox_GotFocus;
            txtCriticalPressureOrMolecularWt1.MouseMove += txtBox_MouseMove;
            txtCriticalPressureOrMolecularWt1.KeyDown += txtbox_KeyDown;

            txtCriticalPressureOrMolecularWt2.LostFocus += txtCriticalPressureOrMolecularWt2_LostFocus;
            txtCriticalPressureOrMolecularWt2.TextChanged += txtCriticalPressureOrMolecularWt2_TextChanged;
            txtCriticalPressureOrMolecularWt2.GotFocus += txtBox_GotFocus;
            txtCriticalPressureOrMolecularWt2.MouseMove += txtBox_MouseMove;
            txtCriticalPressureOrMolecularWt2.KeyDown += txtbox_KeyDown;

            txtCriticalPressureOrMolecularWt3.LostFocus += txtCriticalPressureOrMolecularWt3_LostFocus;
            txtCriticalPressureOrMolecularWt3.TextChanged += txtCriticalPressureOrMolecularWt3_TextChanged;
            txtCriticalPressureOrMolecularWt3.GotFocus += txtBox_GotFocus;
            txtCriticalPressureOrMolecularWt3.MouseMove += txtBox_MouseMove;
            txtCriticalPressureOrMolecularWt3.KeyDown += txtbox_KeyDown;

            txtDensity1.TextChanged += txtDensity1_TextChanged;
            txtDensity1.GotFocus += txtBox_GotFocus;
            txtDensity1.MouseMove += txtBox_MouseMove;
            txtDensity1.KeyDown += txtbox_KeyDown;
            txtDensity1.LostFocus += txtDensity_LostFocus;

            txtDensity2.TextChanged += txtDensity2_TextChanged;
            txtDensity2.GotFocus += txtBox_GotFocus;
            txtDensity2.MouseMove += txtBox_MouseMove;
            txtDensity2.KeyDown += txtbox_KeyDown;
            txtDensity2.LostFocus += txtDensity_LostFocus;

            txtDensity3.TextChanged += txtDensity3_TextChanged;
            txtDensity3.GotFocus += txtBox_GotFocus;
            txtDensity3.MouseMove += txtBox_MouseMove;
            txtDensity3.KeyDown += txtbox_KeyDown;
            txtDensity3.LostFocus += txtDensity_LostFocus;

            txtAbsoluteViscosityOrZ1.TextChanged += txtAbsoluteViscosityOrZ1_TextChanged;
            txtAbsoluteViscosityOrZ1.GotFocus += txtBox_GotFocus;
            txtAbsoluteViscosityOrZ1.MouseMove += txtBox_MouseMove;
            txtAbsoluteViscosityOrZ1.KeyDown += txtbox_KeyDown;
            txtAbsoluteViscosityOrZ1.LostFocus += txtAbsoluteViscosityOrCompressZ_LostFocus;

            txtAbsoluteViscosityOrZ2.TextChanged += txtAbsoluteViscosityOrZ2_TextChanged;
            txtAbsoluteViscosityOrZ2.GotFocus += txtBox_GotFocus;
            txtAbsoluteViscosityOrZ2.MouseMove += txtBox_MouseMove;
            txtAbsoluteViscosityOrZ2.KeyDown += txtbox_KeyDown;
            txtAbsoluteViscosityOrZ2.LostFocus += txtAbsoluteViscosityOrCompressZ_LostFocus;

            txtAbsoluteViscosityOrZ3.TextChanged += txtAbsoluteViscosityOrZ3_TextChanged;
            txtAbsoluteViscosityOrZ3.GotFocus += txtBox_GotFocus;
            txtAbsoluteViscosityOrZ3.MouseMove += txtBox_MouseMove;
            txtAbsoluteViscosityOrZ3.KeyDown += txtbox_KeyDown;
            txtAbsoluteViscosityOrZ3.LostFocus += txtAbsoluteViscosityOrCompressZ_LostFocus;

            btnCalculate.Click += btnCalculate_Click;
            btnCalculate.MouseMove += btnCalculate_MouseMove;
            btnCalculate.MouseLeave += btnCalculate_MouseLeave;

            btnDeleteAllInput.Click += btnDeleteAllInput_Click;
            btnPrint.Click += btnPrint_Click;
            btnValvefinder.Click += btnValvefinder_Click;
            btnShowProperties.Click += btnShowProperties_Click;

            cboInletPipeSize.DropDownClosed += cboInletPipeSize_DropDownClosed;
            cboInletPipeSize.SelectionChanged += cboInletPipeSize_SelectionChanged;

            cboOutletPipeSize.DropDownClosed += cboOutletPipeSize_DropDownClosed;
            cboOutletPipeSize.SelectionChanged += cboOutletPipeSize_SelectionChanged;

            btnGraph.Click += btnGraph_Click;
            btnSave.Click += btnSave_Click;

            cboDensityUOM.SelectionChanged += cboDensityUOM_SelectionChanged;
            cboDensityUOM.KeyDown += cboDensityUOM_KeyDown;

            cboAbsoluteViscosityUOM.SelectionChanged += cboAbsoluteViscosityUOM_SelectionChanged;
            cboAbsoluteViscosityUOM.KeyDown += cboAbsoluteViscosityUOM_KeyDown;

            rbPipeSize.Checked += rbPipeSize_Checked;

            btnSafetyValve.Click += btnSafetyValve_Click;

            rbVelocityLimit.Checked += rbVelocityLimit_Checked;

            cboVelocityOrPipeSize.SelectionChanged += cboVelocityOrPipeSize_SelectionChanged;

            btnPressureLoss.Click += btnPressureLoss_Click;

            MnuPrj.Click += MnuPrj_Click;
            MnuItm.Click += MnuItm_Click;
            MnuUti.Click += MnuUti_Click;
            mnuQuickSizing.Click += mnuQuickSizing_Click;
            mnuReport.Click += mnuReport_click;

            cboProjectMode.SelectionChanged += cboProjectMode_SelectionChanged;

            cboLineItemList.SelectionChanged += cboLineItemList_SelectionChanged;
            cboLineItemList.DropDownClosed += cboLineItemList_DropDownClosed;
            cboLineItemList.MouseMove += cboLineItemList_MouseMove;

            mnuNew.Click += mnuNew_Click;
            mnuNew.Loaded += mnuNew_Loaded;

            mnuLoad.Click += mnuLoad_Click;
            mnuLoad.Loaded += mnuNew_Loaded;

            mnuSaveAs.Click += mnuSaveAs_Click;
            mnuSaveAs.Loaded += mnuNew_Loaded;

            mnuSettings.Click += mnuSettings_Click;
            mnuSettings.Loaded += mnuNew_Loaded;

            mnuExit.Click += mnuExit_Click;
            mnuExit.Loaded += mnuNew_Loaded;

            mnuItemsave.Click += mnuItemsave_Click;
            mnuItemsave.Loaded += mnuNew_Loaded;

            mnuItemADD.Click += mnuItemADD_Click;
            mnuItemADD.Loaded += mnuNew_Loaded;

            mnuItemCopy.Click += mnuItemCopy_Click;
            mnuItemCopy.Loaded += mnuNew_Loaded;

            mnuItemDelete.Click += mnuItemDelete_Click;
            mnuItemDelete.Loaded += mnuNew_Loaded;

            mnuItemCompare.Click += mnuItemCompare_Click;
            mnuItemCompare.Loaded += mnuNew_Loaded;

            mnuFlangeHelper.Click += mnuFlangeHelper_Click;
            mnuPED.Click += mnuPED_Click;
            mnuExportToCsv.Click += mnuExportToCsv_Click;

            chkShowAllRev.Checked += chkShowAllRev_Checked;
            chkShowAllRev.Unchecked += chkShowAllRev_Unchecked;
        }
    }
}
