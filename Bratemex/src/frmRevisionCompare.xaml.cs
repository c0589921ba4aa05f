/*
 * Compares the stored data of one line item in two revisions of the current project, section by
 * section, and can also copy a revision as a new one. Tree, combo and checkbox events all lead to
 * ShowAttributesOfSelectedItem, which calls ShowAttributesValve. That method asks
 * RevisionAttributes for one table per section group; RevisionAttributes reads the attribute list
 * from the RevisionCompare table and then hands both revisions' rows to a section builder. The
 * builders turn each stored value into display text through GetAttributeDescFirst/Second and
 * setUOM. The `count` field decides whether the tree selection or the default LineItem1 key is
 * used, the two `count...Revision` flags block combo events while SetRevisionCombos rebinds, and
 * every query reads the two combos' SelectedValue, so GetLineItem must fill the combos before any
 * comparison runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using SGlobal;
namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmRevisionCompare.xaml
    /// </summary>
    public partial class frmRevisionCompare : Window
    {
        #region "Data member"
        /// <summary>
        /// Keys for the comparison sections. Code compares the enum names as strings with the Name
        /// of the selected TreeViewItem, so each name must equal the x:Name of a tree item. The
        /// numeric values are never read in this class.
        /// </summary>
        enum e_CompareAttribute
        {
            Sizing = 1,
            FluidData = 2,
            PipeLineData = 3,
            ServiceConditionMin = 4,
            ServiceConditionNorm = 5,
            ServiceConditionMax = 6,
            ValveFinder = 7,
            RegulatorType = 8,
            ValveData1 = 9,
            ServiceCondition = 10,
            LineItem1 = 11
        };

        /// <summary>
        /// Column positions of the three-column result tables: attribute label, first revision
        /// value, compared revision value.
        /// </summary>
        enum e_GridColumns
        {
            Attribute = 0,
            FirstColumns_RevisionData = 1,
            SecondColumns_RevisionData = 2
        };
        /// <summary>
        /// Overwritten by every setUOM call with the PipeSizeUOM column of the Sizing row of the
        /// revision being formatted, so it holds whatever the last call read.
        /// </summary>
        string PipeSizeUOM;
        /// <summary>
        /// Together with countCompareRevision, this acts as a guard for the combo SelectionChanged
        /// handlers. SetRevisionCombos clears both flags before it rebinds the combos and sets them
        /// again only at its end, so selection events raised by the rebinding do nothing. If that
        /// method throws partway, both flags stay false and combo changes are ignored until a later
        /// call completes.
        /// </summary>
        bool countFirstRevision;
        bool countCompareRevision;
        /// <summary>
        /// Read once when the window is built. Queries append it unquoted as a number, so changing
        /// the global line later does not affect an open window.
        /// </summary>
        string sCurrentLineId = clsGlobalVariables.objclsGlobalVariables.G_iLineID.ToString();
        /// <summary>
        /// Escaped once with SqlText, which doubles single quotes, because every query places it
        /// between single quotes. SqlText is static, so it can be called from this field
        /// initializer.
        /// </summary>
        string sCurrentProjectName = SqlText(clsGlobalVariables.objclsGlobalVariables.G_sProjectName.ToString());
        /// <summary>
        /// Counts tree selection changes and never goes back down. While it is zero,
        /// ShowAttributesOfSelectedItem and GetAttributeDescFirst/Second use LineItem1 as the key.
        /// Once it is above zero, they read the selected tree item instead.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Used only by setUOM, to turn a stored flange diameter into the text shown for it.
        /// </summary>
        clquaroDorSelection objclquaroDorSelection = new clquaroDorSelection();
        /// <summary>
        /// Runs the INSERT statements built in chkBxLatestRevCopy_Click.
        /// </summary>
        clsSaveData objclsSaveData = new clsSaveData();
        /// <summary>
        /// Column header text for the first revision, rebuilt by each BindDatatableToGrid call as
        /// "# &lt;line&gt;[ &lt;revision&gt;]".
        /// </summary>
        string headerFirstLineItemDesc;
        string headerSecondLineItemDesc;
        /// <summary>
        /// The key that ShowAttributesOfSelectedItem resolved last. SelectedItemname is the key
        /// that GetAttributeDescFirst/Second resolve again on every call.
        /// </summary>
        string Selectedvalue;
        string SelectedItemname;
        OleDbConnection conn;
        #endregion
        public frmRevisionCompare()
        {
            // InitializeComponent must run first, because the later lines and SetUILanguage set
            // properties on named elements from the XAML.
            InitializeComponent();
            // The compare-line combo only ever receives the current line ID (see GetLineItem), so
            // it stays disabled. Only revisions of this one line item can be compared.
            cmbCompareLineItem.IsEnabled = false;
            txtCurrentLine.IsEnabled = false;
            SetUILanguage();
        }
        /// <summary>
        /// For loading first time when the window is loaded it will call the GetLineItem() & ShowAttributesOfSelectedItem() Method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts as false. It becomes true only after the user confirms a copy in
            // chkBxLatestRevCopy_Click.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.bSaveAsCompareRevision = false;
            // GetLineItem must come first, because it binds the revision combos and selects
            // defaults. ShowAttributesOfSelectedItem reads cmbFirstRevision.SelectedValue and
            // cmbCompareRevision.SelectedValue in every query. Since count is still zero here, the
            // Line Item Information section is shown.
            GetLineItem();
            ShowAttributesOfSelectedItem();
        }
        /// <summary>
        /// This function enables/disables the ShowDifferentAttributes functionality.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chboxDiffAttri_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both branches do the same thing. ShowAttributesValve reads the checkbox itself
                // to choose between the differences-only table and the full table, so a redraw is
                // all that is needed here. The null test leaves out the third state of a
                // three-state checkbox.
                if (chboxDiffAttri.IsChecked == true && chboxDiffAttri.IsChecked != null)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                if (chboxDiffAttri.IsChecked == false && chboxDiffAttri.IsChecked != null)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                // As in every handler here, any exception is shown with its full text in the
                // shared message box and the event ends. Nothing is rethrown.
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// OnSelectedIndexChanged of cmbFirstRevision it will call the Two Methods.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFirstRevision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Both branches are the same; the flags block runs caused by SetRevisionCombos
                // rebinding the combos. The grid is redrawn first, with the new selection, and
                // then the combos are rebound so that neither lists the revision chosen in the
                // other. Example with revisions 1, 2, 3, first = 3 and compare = 1: picking first
                // = 2 leaves the first combo listing 2, 3 and the compare combo listing 1, 3.
                if (countFirstRevision == true && countCompareRevision == true && count > 0)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    SetRevisionCombos(ref cmbFirstRevision, ref cmbCompareRevision, cmbFirstRevision.SelectedValue.ToString(), cmbCompareRevision.SelectedValue.ToString());
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                else if (countFirstRevision == true && countCompareRevision == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    SetRevisionCombos(ref cmbFirstRevision, ref cmbCompareRevision, cmbFirstRevision.SelectedValue.ToString(), cmbCompareRevision.SelectedValue.ToString());
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// OnSelectedIndexChanged of cmbCompareRevision it will call the Two Methods.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCompareRevision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Same guard as in the first-revision handler. Here the combos are passed in
                // swapped order, so cmbCompareRevision is cmb1 (it lists every revision except the
                // first combo's) and cmbFirstRevision is cmb2. Each combo ends up keeping its
                // chosen value.
                if (countFirstRevision == true && countCompareRevision == true && count > 0)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    SetRevisionCombos(ref cmbCompareRevision, ref cmbFirstRevision, cmbCompareRevision.SelectedValue.ToString(), cmbFirstRevision.SelectedValue.ToString());
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                else if (countFirstRevision == true && countCompareRevision == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    ShowAttributesOfSelectedItem();
                    SetRevisionCombos(ref cmbCompareRevision, ref cmbFirstRevision, cmbCompareRevision.SelectedValue.ToString(), cmbFirstRevision.SelectedValue.ToString());
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }
        /// <summary>
        /// Event handler for treeAttributes_SelectedItemChanged. it will call ShowAttributesOfSelectedItem Method only. 
        /// This will call when the only selction of item is changed in treeview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeAtributes_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The increment comes before the redraw, so this first tree change already
                // switches every lookup from the LineItem1 default to the tree selection. From
                // then on, the selection is always read from the tree.
                count++;
                Mouse.OverrideCursor = Cursors.Wait;
                ShowAttributesOfSelectedItem();
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// This Method will used for change the Color of rows with difference.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dataGridCompareResult_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // The first cell holds the attribute label. For section header rows it holds the
            // header text created from the language resources. Columns 1 and 2 hold the two
            // revisions' values, as strings.
            string ColVal = ((System.Data.DataRowView)(e.Row.Item)).Row.ItemArray[0].ToString();
            try
            {
                string strFirstRevisitionId;
                string strSecondRevisionID;
                // These literals are the section header texts in each language the resources
                // supply. Header rows are bold only when the label matches one of them exactly, so
                // a changed resource text would make its header render in normal weight.
                switch (ColVal)
                {

                    case "Line Item Information":
                    case "Fluid Data":
                    case "Pipe Data":
                    case "Service Condition Min":
                    case "Service Condition Norm":
                    case "Service Condition Max":
                    case "Regulator Data":
                    case "Valve Data":
                    case "Einzelpositionsinformation":
                    case "Mediumdaten":
                    case "Rohrdaten":
                    case "Betriebsbedingungen Min":
                    case "Betriebsbedingungen Norm":
                    case "Betriebsbedingungen Max":
                    case "Reglerdaten":
                    case "Ventildaten":
                    case "Información de la posición":
                    case "Características del fluido":
                    case "Características de la tubería":
                    case "Condiciones de servicio Min":
                    case "Condiciones de servicio Norm":
                    case "Condiciones de servicio Max":
                    case "Datos del regulador":
                    case "Datos de la válvula":
                    case "Antud toote teave":
                    case "Fluidumi andmed":
                    case "Toru andmed":
                    case "Min. töötingimused":
                    case "Norm. Töötingimused":
                    case "Maks. töötingimused":
                    case "Regulaatori andmed":
                    case "Ventiili andmed":
                    case "Information de positions":
                    case "Caractéristiques du fluide":
                    case "Données de la conduite":
                    case "Conditions de fonctionnement Min":
                    case "Conditions de fonctionnement Norm":
                    case "Conditions de fonctionnement Max":
                    case "Données du régulateur":
                    case "Données de la vanne":
                    case "Informazioni sulle posizioni":
                    case "Caratteristiche del fluido":
                    case "Dati del condotto":
                    case "Condizioni d'esercizio min.":
                    case "Condizioni d'esercizio norm.":
                    case "Condizioni d'esercizio mass.":
                    case "Dati della valvola regolatrice":
                    case "Dati della valvola":
                    case "Regel informatie":
                    case "Mediumeigenschappen":
                    case "Leidingeigenschappen":
                    case "Procesgegevens min":
                    case "Procesgegevens norm":
                    case "Procesgegevens max":
                    case "Klepgegevens":
                    case "Информация об элементе":
                    case "Данные о среде":
                    case "Данные о трубопроводе":
                    case "Условия работы, мин":
                    case "Условия работы, норм":
                    case "Условия работы, макс":
                    case "Данные регулятора":
                    case "Данные клапана":
                    case "Satır Pozisyon Bilgisi":
                    case "Akışkan Bilgisi":
                    case "Boru Bilgisi":
                    case "Servis Şartları Dak.":
                    case "Servis Şartları Norm.":
                    case "Servis Şartları Max.":
                    case "Regülator Data ":
                    case "Vana Bilgisi":
                    case "单项信息":
                    case "介质数据":
                    case "管路数据":
                    case "工作条件 最小":
                    case "工作条件 正常":
                    case "工作条件 最大":
                    case "阀门参数":
                    case "阀门数据处理":
                        // FontWeight is set in both cases so that a row never keeps a weight it
                        // was given earlier.
                        e.Row.FontWeight = FontWeights.Bold;
                        break;

                    default:
                        e.Row.FontWeight = FontWeights.Normal;
                        break;
                }
                // Rows are coloured only in the all-attributes mode. The two value strings are
                // compared exactly, so "1.5 bar" and "1,5 bar" count as different. Header rows
                // have two empty values and stay black. In differences-only mode, this block does
                // not change Foreground.
                if (chboxDiffAttri.IsChecked == false && chboxDiffAttri.IsChecked != null)
                {
                    strFirstRevisitionId = ((System.Data.DataRowView)(e.Row.Item)).Row.ItemArray[1].ToString();
                    strSecondRevisionID = ((System.Data.DataRowView)(e.Row.Item)).Row.ItemArray[2].ToString();
                    if (strFirstRevisitionId != strSecondRevisionID)
                    {
                        e.Row.Foreground = new BrushConverter().ConvertFromString("#FFB7052d") as SolidColorBrush;
                    }
                    else
                    {
                        e.Row.Foreground = new SolidColorBrush(Colors.Black);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// To Show difference Between Attributes Result For a Selected TreeItem
        /// </summary>
        /// <param name="treeItemValue"></param>
        public void ShowAttributesValve(string treeItemValue)
        {
            // Builds up to eight section tables, one per RevisionCompare group, for the key taken
            // from the tree. Only the groups under that key are queried. The others stay as empty
            // tables with no columns, so they add no rows when merged. Example: key FluidData
            // fills only dtFluidData, through group 2 on the Sizing table. The header string
            // passed to RevisionAttributes becomes the first row of its section. It also decides
            // which builder RevisionAttributes uses.
            DataTable dtLineItem = new DataTable();
            DataTable dtCompareValveDiff = new DataTable();
            DataTable dtRegulatorValve = new DataTable();
            DataTable dtValveData = new DataTable();
            DataTable dtLineItemData = new DataTable();
            DataTable dtFluidData = new DataTable();
            DataTable dtPipeLineData = new DataTable();
            DataTable dtServiceConditionMin = new DataTable();
            DataTable dtServiceConditionNorm = new DataTable();
            DataTable dtServiceConditionMax = new DataTable();

            DataRow dr;
            DataSet ds = new DataSet();
            // dtCompareValveDiff collects every attribute row of the loaded sections. dtLineItem,
            // cloned here with the same three columns and no rows, collects only the section
            // headers and rows whose values differ.
            dtCompareValveDiff.Columns.Add("Attribute");
            dtCompareValveDiff.Columns.Add("FirstAllData");
            dtCompareValveDiff.Columns.Add("SecondAllData");
            dtLineItem = dtCompareValveDiff.Clone();
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            try
            {
                #region LineItem/Sizing  Item is selected
                // The default LineItem1 key loads all eight groups. Groups 1 to 8 are GroupID
                // values in RevisionCompare, and the second argument names the project table read
                // for both revisions: LineIndex for group 1, Sizing for 2 to 6, ValveFinder for 7
                // and 8.
                if (treeItemValue == e_CompareAttribute.LineItem1.ToString())
                {
                    //Attribute Data For the First Revision
                    dtLineItemData = RevisionAttributes(1, "LineIndex", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resLineItemInfo,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtFluidData = RevisionAttributes(2, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtPipeLineData = RevisionAttributes(3, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeData,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtServiceConditionMin = RevisionAttributes(4, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtServiceConditionNorm = RevisionAttributes(5, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtServiceConditionMax = RevisionAttributes(6, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtRegulatorValve = RevisionAttributes(7, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegulatorData,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtValveData = RevisionAttributes(8, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));


                }
                #endregion

                #region ValveFinder Item is selected
                //Attribute Data For the First Revision
                if (treeItemValue == e_CompareAttribute.ValveFinder.ToString())
                {
                    // The ValveFinder key covers the regulator and valve sections, groups 7 and 8.
                    dtRegulatorValve = RevisionAttributes(7, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegulatorData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    dtValveData = RevisionAttributes(8, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region Regulartor type is selected
                // This key loads only group 7.
                if (treeItemValue == e_CompareAttribute.RegulatorType.ToString())
                {
                    //Get the Revision Attributes For Regulator Data.
                    dtRegulatorValve = RevisionAttributes(7, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegulatorData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region ValveData is selected
                // This literal equals e_CompareAttribute.ValveData1.ToString(), so it matches the
                // same tree item as the enum name does.
                if (treeItemValue == "ValveData1")
                {
                    //Get the Revision Attributes For Valve Data.
                    dtValveData = RevisionAttributes(8, "ValveFinder", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));

                }
                #endregion

                #region Sizing is selected
                // For Selected Item Is Sizing
                if (treeItemValue == e_CompareAttribute.Sizing.ToString())
                {
                    //Fluid Data.
                    dtFluidData = RevisionAttributes(2, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Pipe Data.
                    dtPipeLineData = RevisionAttributes(3, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Service Condition Min.
                    dtServiceConditionMin = RevisionAttributes(4, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Service Condition Norm.
                    dtServiceConditionNorm = RevisionAttributes(5, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Service Condition Max.
                    dtServiceConditionMax = RevisionAttributes(6, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));

                }
                #endregion


                #region ServiceCondition is selected
                //For Selected Item Is ServiceCondition
                if (treeItemValue == e_CompareAttribute.ServiceCondition.ToString())
                {
                    //Service Condition Min.
                    dtServiceConditionMin = RevisionAttributes(4, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Service Condition Norm.
                    dtServiceConditionNorm = RevisionAttributes(5, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                    //Service Condition Max.
                    dtServiceConditionMax = RevisionAttributes(6, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region FluidData is selected
                // For Selected Item Is FluidData
                if (treeItemValue == e_CompareAttribute.FluidData.ToString())
                {
                    // Fluid Data
                    dtFluidData = RevisionAttributes(2, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region PipeLineData is selected
                //For Selected Item Is PipeLineData
                if (treeItemValue == e_CompareAttribute.PipeLineData.ToString())
                {
                    //Pipe Data.
                    dtPipeLineData = RevisionAttributes(3, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region ServiceConditionMin is selected
                //For Selected Item Is ServiceCondition Min
                if (treeItemValue == e_CompareAttribute.ServiceConditionMin.ToString())
                {
                    // This key loads only group 4, the minimum service-condition level.
                    dtServiceConditionMin = RevisionAttributes(4, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion


                #region ServiceConditionNorm is selected
                //For Selected Item Is ServiceCondition Norm
                if (treeItemValue == e_CompareAttribute.ServiceConditionNorm.ToString())
                {
                    // This key loads only group 5, the normal level.
                    dtServiceConditionNorm = RevisionAttributes(5, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion

                #region ServiceConditionMax is selected
                //For Selected Item Is ServiceCondition Max
                if (treeItemValue == e_CompareAttribute.ServiceConditionMax.ToString())
                {
                    // This key loads only group 6, the maximum level.
                    dtServiceConditionMax = RevisionAttributes(6, "Sizing", String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol));
                }
                #endregion


                #region ADD Table to DataSet
                // All eight tables are added, even the empty ones, so that the renaming below can
                // rely on fixed positions 0 to 7. Each table comes from RevisionAttributes as a
                // fresh copy that belongs to no DataSet, so adding it does not throw.
                ds.Tables.Add(dtLineItemData);
                ds.Tables.Add(dtFluidData);
                ds.Tables.Add(dtPipeLineData);
                ds.Tables.Add(dtServiceConditionMin);
                ds.Tables.Add(dtServiceConditionNorm);
                ds.Tables.Add(dtServiceConditionMax);
                ds.Tables.Add(dtRegulatorValve);
                ds.Tables.Add(dtValveData);

                // The names follow the order of the Add calls above. The loop below then walks the
                // sections in this order: line item, fluid, pipe, service min, norm, max,
                // regulator, valve.
                ds.Tables[0].TableName = "dtLineItem";
                ds.Tables[1].TableName = "dtFluidData";
                ds.Tables[2].TableName = "dtPipeLineData";
                ds.Tables[3].TableName = "dtServiceConditionMin";
                ds.Tables[4].TableName = "dtServiceConditionNorm";
                ds.Tables[5].TableName = "dtServiceConditionMax";
                ds.Tables[6].TableName = "dtRegulatorValve";
                ds.Tables[7].TableName = "dtValveData";
                #endregion

                #region Attribute Data
                // Because the tables have no primary key, Merge appends every row, headers
                // included, to the all-attributes table. For the differences-only table, each
                // section keeps its header row (row 0) and every later row whose two value strings
                // differ.
                foreach (DataTable dt in ds.Tables)
                {
                    //Merge Two Tables.
                    dtCompareValveDiff.Merge(dt);
                    //Get Only Difference Attributes.
                    DataTable dt1 = new DataTable(dt.TableName + "Diff");
                    dt1 = dt.Clone();
                    // Empty sections are skipped. Row 0 is always the header that the builder
                    // added, so copying only its label keeps the header text with blank values.
                    if (dt.Rows.Count > 0)
                    {
                        //FirstHeader
                        dr = dt1.NewRow();
                        dr["Attribute"] = dt.Rows[0][0];
                        dt1.Rows.Add(dr);
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i][1].ToString() != dt.Rows[i][2].ToString())
                            {
                                dr = dt1.NewRow();
                                dr["Attribute"] = dt.Rows[i][0];
                                dr["FirstAllData"] = dt.Rows[i][1];
                                dr["SecondAllData"] = dt.Rows[i][2];
                                dt1.Rows.Add(dr);
                            }
                        }
                        // A section reaches dtLineItem only if at least one row differs. Example:
                        // a Fluid Data section with 5 attributes, 2 of them different, adds 3 rows
                        // (header plus 2). With no differences, dt1 keeps only the header and is
                        // dropped, so the section disappears from the differences view.
                        if (dt1.Rows.Count > 1)
                        {
                            dtLineItem.Merge(dt1);
                        }
                    }
                }
                #endregion

                #region Show Difference in 'Revision Compare Result' Grid.
                #region Select Attributes to Show Difference
                // Differences-only mode. The null test excludes the third checkbox state, which
                // falls through to the all-attributes branch below.
                if (chboxDiffAttri.IsChecked == true && chboxDiffAttri.IsChecked != null)
                {
                    #region data is present then bind dtData.
                    if (dtLineItem.Rows.Count > 0)
                    {
                        // Stored values can use either decimal mark, so they are shown with the
                        // current culture's mark. Here, for a "." culture, every comma in a value
                        // becomes ".", as in "1,5 bar" becoming "1.5 bar". Rows whose lower-cased
                        // label equals the formatted warning resource are left as they are.
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            for (int i = 0; i < dtLineItem.Rows.Count; i++)
                            {
                                if (dtLineItem.Rows[i][1].ToString().Contains(','))
                                {
                                    if (dtLineItem.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                    {
                                        dtLineItem.Rows[i][1] = dtLineItem.Rows[i][1].ToString().Replace(',', '.');
                                    }
                                }
                                if (dtLineItem.Rows[i][2].ToString().Contains(','))
                                {
                                    if (dtLineItem.Rows[i][0].ToString().ToLower() !=String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                    {
                                        dtLineItem.Rows[i][2] = dtLineItem.Rows[i][2].ToString().Replace(',', '.');
                                    }
                                }
                            }
                        }
                        else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            // For a "," culture, each "." becomes ",", as in "2.75 m/s" becoming
                            // "2,75 m/s". Rows labelled with the warning resource or with "type"
                            // in any casing keep their dots, since those values are text rather
                            // than numbers.
                            for (int i = 0; i < dtLineItem.Rows.Count; i++)
                            {
                                if (dtLineItem.Rows[i][1].ToString().Contains('.'))
                                {
                                    if (dtLineItem.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && dtLineItem.Rows[i][0].ToString().ToLower()!="type")
                                    {
                                        dtLineItem.Rows[i][1] = dtLineItem.Rows[i][1].ToString().Replace('.', ','); 
                                    }
                                }
                                if (dtLineItem.Rows[i][2].ToString().Contains('.'))
                                {
                                    if (dtLineItem.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && dtLineItem.Rows[i][0].ToString().ToLower() != "type")
                                    {
                                        dtLineItem.Rows[i][2] = dtLineItem.Rows[i][2].ToString().Replace('.', ',');
                                    }
                                }
                            }
                        }
                        BindDatatableToGrid(dtLineItem);
                    }
                    else { dataGridCompareResult.ItemsSource = null; }
                    #endregion

                }
                #endregion

                #region Select All Attributes
                else
                {
                    // All-attributes mode, with the same decimal-mark conversion applied to the
                    // full table. If the table has no rows, the grid is not rebound and keeps its
                    // previous content.
                    if (dtCompareValveDiff.Rows.Count > 0)
                    {
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {

                            for (int i = 0; i < dtCompareValveDiff.Rows.Count; i++)
                            {
                                if (dtCompareValveDiff.Rows[i][1].ToString().Contains(','))
                                {
                                    if (dtCompareValveDiff.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                    {
                                        dtCompareValveDiff.Rows[i][1] = dtCompareValveDiff.Rows[i][1].ToString().Replace(',', '.');
                                    }
                                }
                                if (dtCompareValveDiff.Rows[i][2].ToString().Contains(','))
                                {
                                    if (dtCompareValveDiff.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                    {
                                        dtCompareValveDiff.Rows[i][2] = dtCompareValveDiff.Rows[i][2].ToString().Replace(',', '.');
                                    }
                                }
                            }
                        }
                        else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            for (int i = 0; i < dtCompareValveDiff.Rows.Count; i++)
                            {
                                if (dtCompareValveDiff.Rows[i][1].ToString().Contains('.'))
                                {
                                    if (dtCompareValveDiff.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && dtCompareValveDiff.Rows[i][0].ToString().ToLower() != "type")
                                    {
                                        dtCompareValveDiff.Rows[i][1] = dtCompareValveDiff.Rows[i][1].ToString().Replace('.', ',');
                                    }
                                }
                                if (dtCompareValveDiff.Rows[i][2].ToString().Contains('.'))
                                {
                                    if (dtCompareValveDiff.Rows[i][0].ToString().ToLower() != String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && dtCompareValveDiff.Rows[i][0].ToString().ToLower() != "type")
                                    {
                                        dtCompareValveDiff.Rows[i][2] = dtCompareValveDiff.Rows[i][2].ToString().Replace('.', ',');
                                    }
                                }
                            }
                        }

                        BindDatatableToGrid(dtCompareValveDiff);
                    }
                }
                #endregion
                // Columns exist only after a table has been bound, so the grid is hidden until
                // some comparison has produced data.
                if (dataGridCompareResult.Columns.Count > 0) { dataGridCompareResult.Visibility = Visibility.Visible; }
                else { dataGridCompareResult.Visibility = Visibility.Hidden; }

                // In a DataTable filter, '=' is an exact comparison and not a wildcard match, so
                // this finds values that are literally "CNC*" (setUOM produces or keeps this
                // marker without a unit). The label is shown if either revision has such a value
                // anywhere in the loaded sections, whichever mode is active.
                if (dtCompareValveDiff.Select("FirstAllData='CNC*' OR SecondAllData='CNC*'").Length > 0) { lblCNCMessage.Visibility = Visibility.Visible; }
                else { lblCNCMessage.Visibility = Visibility.Hidden; }
                // The cursor is also reset by the calling handlers. Here it is reset for callers
                // that set the wait cursor but do not clear it.
                Mouse.OverrideCursor = Cursors.Arrow;
                #endregion
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This function is used for bind the datatable to Datagrid.
        /// </summary>
        /// <param name="dtData"></param>
        private void BindDatatableToGrid(DataTable dtData)
        {
            try
            {
                headerFirstLineItemDesc = "# " + sCurrentLineId + "[ " + cmbFirstRevision.SelectedValue.ToString() + "]";
                headerSecondLineItemDesc = "# " + sCurrentLineId + "[ " + cmbCompareRevision.SelectedValue.ToString() + "]";
                if (dtData.Rows.Count > 0)
                {
                    // ItemsSource is cleared first so that the grid regenerates its columns for
                    // the new table. The automatic headers, which are the internal column names,
                    // are then replaced by the language resource text and the two revision
                    // headers.
                    dataGridCompareResult.ItemsSource = null;
                    dataGridCompareResult.ItemsSource = dtData.DefaultView;
                    dataGridCompareResult.Columns[0].Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAtt,SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo);
                    dataGridCompareResult.Columns[1].Header = headerFirstLineItemDesc;
                    dataGridCompareResult.Columns[2].Header = headerSecondLineItemDesc;
                }
                else
                {
                    // With no rows, an empty table is bound whose column names are the header
                    // texts themselves, so the grid shows its headers with no rows beneath.
                    dataGridCompareResult.ItemsSource = null;
                    DataTable dt = new DataTable();
                    dt.Columns.Add(String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAtt,SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo));
                    dt.Columns.Add(headerFirstLineItemDesc);
                    dt.Columns.Add(headerSecondLineItemDesc);
                    dataGridCompareResult.ItemsSource = dt.DefaultView;
                }
            }
            catch (Exception ex) { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
        }

        /// <summary>
        /// This function is used for return Datatable.
        /// Binding the Specified Attribute Description in to Datatable , used for Diffrent Attribute.
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="sTableName"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        public DataTable RevisionAttributes(int GroupId, string sTableName, string sAttributeHeader)
        {
            // All section builders produce tables with these three columns. A header that matches
            // none of the builders below returns this empty three-column table.
            DataTable dt = new DataTable();
            DataTable dtAttributes = new DataTable();
            DataTable dtFirstProjectData = new DataTable();
            DataTable dtSecondProjectData = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            try
            {
                string sSqlStrQuery = "";
                string sProjectQuery = "";
                string sProjectQuery_1 = "";
                // Reads the attribute definitions of one group from the input database, in
                // Sequence order, which is the display order. The description column is chosen by
                // appending the language suffix, so the table must have an AttributesDesc_<suffix>
                // column for every supported language.
                sSqlStrQuery = "SELECT AttributeColumnName,AttributeIdColumnName,AttributesDesc_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS AttributesDesc,AttributesRef_TableName,ProjectColumnName,Sequence,GroupID FROM RevisionCompare "
                                + " WHERE  GroupID=" + GroupId + " ORDER BY Sequence";
                dtAttributes = clsObjectClass.objCommon.FillDataTable(sSqlStrQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                // The columns read for each revision are exactly the ProjectColumnName values of
                // the group, joined by GetFields.
                string sProjectColName = GetFields(dtAttributes);
                // The two queries differ only in the RevisionID: one takes it from the first
                // combo, the other from the compare combo. Both read the project database. The
                // builders take row 0 of each result as that revision's data.
                sProjectQuery = "Select " + sProjectColName + " From " + sTableName + " Where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                sProjectQuery_1 = "Select " + sProjectColName + " From " + sTableName + " Where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                dtFirstProjectData = clsObjectClass.objCommon.FillDataTable(sProjectQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                dtSecondProjectData = clsObjectClass.objCommon.FillDataTable(sProjectQuery_1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                // The builder is chosen by comparing the header with the same formatted resource
                // strings that ShowAttributesValve passes in. Callers must therefore pass exactly
                // those strings, or no builder runs.
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLineItemInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = LineItem(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidData,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = FluidDataCompare(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = PipeLineDataCompare(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
                // The three service-condition levels share one builder, which uses the header to
                // tell Min, Norm and Max apart.
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) ||
                    sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) ||
                    sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = ServiceConditionDataCompare(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegulatorData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = RegulatorValve(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
                if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    dt = ValveData(dtFirstProjectData, dtSecondProjectData, dtAttributes, sAttributeHeader);
                }
            }
            catch (Exception ex) { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            // On an exception the message box is shown and the table built so far is returned. A
            // copy is returned so that the caller owns a table that belongs to no DataSet.
            return dt.Copy();
        }


        /// <summary>
        /// This function returns the bracketed, comma separated list of project columns named in the attribute table.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string GetFields(DataTable dt)
        {
            // Example: ProjectColumnName values "InletPressureMin", "" and "TemperatureMin" give
            // "[InletPressureMin], [TemperatureMin], ". The final Remove cuts the trailing ", " to
            // leave "[InletPressureMin], [TemperatureMin]". The brackets let column names such as
            // Type or Connection be used as-is.
            string sProjectColName = "";
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["ProjectColumnName"].ToString() != string.Empty)
                    {
                        sProjectColName = sProjectColName + "[" + row["ProjectColumnName"] + "], ";
                    }
                }
                // If no row has a column name, the string is empty and Remove is called with -2,
                // which throws. The catch shows the error and the method returns an empty string.
                sProjectColName = sProjectColName.Remove(sProjectColName.Length - 2);
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            return sProjectColName;
        }
        /// <summary>
        /// This function returns FluidDataCompare Attributes Which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable FluidDataCompare(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            // Row 0 of the result is always the section header, with blank values.
            // ShowAttributesValve relies on this when it builds the differences view.
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String sCurrentValue = "";
                    String sCompareValue = "";
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String OtherFirstInput = "";
                    String OtherSecondInput = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    // Row 0 of each revision's data is used. If a revision has no row, this
                    // throws, the catch shows the error and only the rows built so far are
                    // returned.
                    sCurrentValue = dtCurrentData.Rows[0][sFieldName].ToString();
                    sCompareValue = dtCompareData.Rows[0][sFieldName].ToString();
                    // These read the OtherFluidName column of each revision's Sizing row, through
                    // the project-table branch of GetAttributeDescFirst/Second. A non-empty name
                    // takes priority over the stored fluid reference.
                    OtherFirstInput = GetAttributeDescFirst(Refflag, 0, "Sizing", "OtherFluidName");
                    OtherSecondInput = GetAttributeDescSecond(Refflag, 0, "Sizing", "OtherFluidName");
                    AttributeColName = dtAttributes.Rows[i]["AttributeColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    if (AttributeColName != string.Empty)
                    {
                        // The two halves together are true whenever OtherFirstInput is not empty,
                        // whatever sCurrentValue holds. The result is then the localised "other"
                        // text, a dash and the typed name, as in "<other>-MyGas".
                        if (((sCurrentValue == clsGlobalVariables.e_FluidNames.Other.ToString() && OtherFirstInput != string.Empty)) || (sCurrentValue != clsGlobalVariables.e_FluidNames.Other.ToString() && OtherFirstInput != string.Empty))
                        {
                            FirstresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOther, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)+"-" + OtherFirstInput;
                        }
                        if (((sCompareValue == clsGlobalVariables.e_FluidNames.Other.ToString() && OtherSecondInput != string.Empty)) || (sCompareValue != clsGlobalVariables.e_FluidNames.Other.ToString() && OtherSecondInput != string.Empty))
                        {
                            SecondresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOther, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)+"-" + OtherSecondInput;
                        }
                        // When no free-text name exists and the stored value is not the Other enum
                        // name, the value is taken as an integer key into the reference table. The
                        // description comes from that table. An empty or non-numeric value makes
                        // Convert.ToInt32 throw and ends the loop through the catch.
                        if (sCurrentValue != clsGlobalVariables.e_FluidNames.Other.ToString() && OtherFirstInput == string.Empty)
                        {
                            FirstresValue = GetAttributeDescFirst(Refflag, System.Convert.ToInt32(sCurrentValue), sTableName, AttributeColName);
                        }
                        if (sCompareValue != clsGlobalVariables.e_FluidNames.Other.ToString() && OtherSecondInput == string.Empty)
                        {
                            SecondresValue = GetAttributeDescSecond(Refflag, System.Convert.ToInt32(sCompareValue), sTableName, AttributeColName);
                        }
                    }
                    // A row with no AttributeColumnName is the fluid-type row. Its value comes
                    // from Sizing.InputFluidType of each revision, and "water" or "liquid" map to
                    // the liquid resource while "steam" or "gas" map to the gas resource, in any
                    // casing. Any other text is shown as read, including its unit if setUOM adds
                    // one.
                    if (AttributeColName == string.Empty)
                    {
                        FirstresValue = GetAttributeDescFirst(Refflag, 0, "Sizing", "InputFluidType");
                        if (FirstresValue.ToLower() == "water" || FirstresValue.ToLower() == "liquid")
                        {
                            FirstresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLiquid,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        if (FirstresValue.ToLower() == "steam" || FirstresValue.ToLower() == "gas")
                        {
                            FirstresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGas, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        SecondresValue = GetAttributeDescSecond(Refflag, 0, "Sizing", "InputFluidType");
                        if (SecondresValue.ToLower() == "water" || SecondresValue.ToLower() == "liquid")
                        {
                            SecondresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLiquid,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        if (SecondresValue.ToLower() == "steam" || SecondresValue.ToLower() == "gas")
                        {
                            SecondresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGas,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                    }
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            } 
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// This function returns PipeLineData Attributes Which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable PipeLineDataCompare(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            // Unlike the other builders, every pipe attribute is treated as an integer key into
            // its reference table. The displayed value is the looked-up description with its unit.
            // An empty or non-integer stored value makes Convert.ToInt32 throw, and the catch
            // returns the rows built before that attribute.
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String sCurrentValue = "";
                    String sCompareValue = "";
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    sCurrentValue = dtCurrentData.Rows[0][sFieldName].ToString();
                    sCompareValue = dtCompareData.Rows[0][sFieldName].ToString();
                    AttributeColName = dtAttributes.Rows[i]["AttributeColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    FirstresValue = GetAttributeDescFirst(Refflag, System.Convert.ToInt32(sCurrentValue), sTableName, AttributeColName);
                    SecondresValue = GetAttributeDescSecond(Refflag, System.Convert.ToInt32(sCompareValue), sTableName, AttributeColName);
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// This function returns ServiceConditionDataCompare Attributes Which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable ServiceConditionDataCompare(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String sCurrentValue = "";
                    String sCompareValue = "";
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    sCurrentValue = dtCurrentData.Rows[0][sFieldName].ToString();
                    sCompareValue = dtCompareData.Rows[0][sFieldName].ToString();
                    // Service-condition values are read directly from the Sizing column named by
                    // ProjectColumnName. The ID column and key arguments are not used on that
                    // path, so setUOM appends the unit of that revision.
                    AttributeColName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    FirstresValue = GetAttributeDescFirst(Refflag, 0, "Sizing", AttributeColName);
                    SecondresValue = GetAttributeDescSecond(Refflag, 0, "Sizing", AttributeColName);
                    // Reduction-ratio rows need four more single-value queries: the RegulatorType
                    // of each revision from ValveFinder and the ProjectMode of each revision from
                    // Sizing. Each reads row 0, so a missing row throws and ends the section
                    // through the catch.
                    if ((sFieldName == "ReductionRatioMin" || sFieldName == "ReductionRatioNorm" || sFieldName == "ReductionRatioMax"))
                    {
                        DataTable dtRegular = new DataTable();
                        string sg = "Select RegulatorType  From ValveFinder where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dtRegular = clsObjectClass.objCommon.FillDataTable(sg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        string strregValue = dtRegular.Rows[0][0].ToString();
                        dtRegular = null;
                        sg = "Select RegulatorType  From ValveFinder where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dtRegular = clsObjectClass.objCommon.FillDataTable(sg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        string strSecondregValue = dtRegular.Rows[0][0].ToString();
                        dtRegular = null;
                        sg = "Select ProjectMode  From Sizing where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dtRegular = clsObjectClass.objCommon.FillDataTable(sg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        string strprojModeValue = dtRegular.Rows[0][0].ToString();
                        dtRegular = null;
                        sg = "Select  ProjectMode  From Sizing where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dtRegular = clsObjectClass.objCommon.FillDataTable(sg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        string strprojModeSecondValue = dtRegular.Rows[0][0].ToString();
                        dtRegular = null;
                        // In the Norm and Max sections, a revision whose ProjectMode equals the
                        // integer of eProjectMode.Sizing shows its reduction ratio as blank. The
                        // Min section is not affected by this rule.
                        if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) || sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                        {
                            if (strprojModeValue == ((int)clsGlobalVariables.eProjectMode.Sizing).ToString() && (sFieldName == "ReductionRatioMin" || sFieldName == "ReductionRatioNorm" || sFieldName == "ReductionRatioMax"))
                            {
                                FirstresValue = "";
                            }
                            if (strprojModeSecondValue == ((int)clsGlobalVariables.eProjectMode.Sizing).ToString() && (sFieldName == "ReductionRatioMin" || sFieldName == "ReductionRatioNorm" || sFieldName == "ReductionRatioMax"))
                            {
                                SecondresValue = "";
                            }
                        }
                        // Each level blanks its own reduction ratio for a revision whose inlet
                        // pressure at that level is empty. Example: in Service Condition Min, a
                        // first revision with InletPressureMin "" and a second with "6" show a
                        // blank first value and the looked-up second value.
                        if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && sFieldName == "ReductionRatioMin")
                        {
                            string sResult = dtCurrentData.Rows[0]["InletPressureMin"].ToString();
                            string sSecondResult = dtCompareData.Rows[0]["InletPressureMin"].ToString();
                            if (sResult == string.Empty) { FirstresValue = ""; }
                            if (sSecondResult == string.Empty) { SecondresValue = ""; }
                        }
                        if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && sFieldName == "ReductionRatioNorm")
                        {
                            string sResult = dtCurrentData.Rows[0]["InletPressureNorm"].ToString();
                            string sSecondResult = dtCompareData.Rows[0]["InletPressureNorm"].ToString();
                            if (sResult == string.Empty) { FirstresValue = ""; }
                            if (sSecondResult == string.Empty) { SecondresValue = ""; }
                        }
                        if (sAttributeHeader == String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) && sFieldName == "ReductionRatioMax")
                        {
                            string sResult = dtCurrentData.Rows[0]["InletPressureMax"].ToString();
                            string sSecondResult = dtCompareData.Rows[0]["InletPressureMax"].ToString();
                            if (sResult == string.Empty) { FirstresValue = ""; }
                            if (sSecondResult == string.Empty) { SecondresValue = ""; }
                        }
                        // Finally, a revision whose stored RegulatorType equals the integer of
                        // e_RegulatorType.Safety_Relief_Valve shows every reduction ratio as
                        // blank, whatever the level and the checks above.
                        if ((sFieldName == "ReductionRatioMin" || sFieldName == "ReductionRatioNorm" || sFieldName == "ReductionRatioMax") && strregValue == ((int)clsGlobalVariables.e_RegulatorType.Safety_Relief_Valve).ToString())
                        {
                            FirstresValue = "";
                        }
                        if ((sFieldName == "ReductionRatioMin" || sFieldName == "ReductionRatioNorm" || sFieldName == "ReductionRatioMax") && strSecondregValue == ((int)clsGlobalVariables.e_RegulatorType.Safety_Relief_Valve).ToString())
                        {
                            SecondresValue = "";
                        }
                    }
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// This function returns LineItem Attributes Which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable LineItem(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            // Line item values ignore the two data tables passed in. Each attribute is fetched
            // again by its own query on LineIndex, so n attributes cost 2n queries. When LineItem1
            // is the active key, GetAttributeDescFirst/Second read the named LineIndex column
            // directly and reformat RevisionDate.
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    AttributeColName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    FirstresValue = GetAttributeDescFirst(Refflag, 0, "LineIndex", AttributeColName);
                    SecondresValue = GetAttributeDescSecond(Refflag, 0, "LineIndex", AttributeColName);
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// This function returns ValveData Attributes Which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable ValveData(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            string sCurrentValue = "";
            string sCompareValue = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    // Row 0 of each revision is read before anything else. A revision with no
                    // ValveFinder row throws here and returns only the header row.
                    sCurrentValue = dtCurrentData.Rows[0][sFieldName].ToString();
                    sCompareValue = dtCompareData.Rows[0][sFieldName].ToString();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    AttributeColName = dtAttributes.Rows[i]["AttributeColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    // Material is stored as an integer key and shown as its description from the
                    // reference table. An empty stored value leaves the cell blank and is not
                    // converted.
                    if (sFieldName == "Material" && sCurrentValue != string.Empty)
                    {
                        FirstresValue = GetAttributeDescFirst(Refflag, System.Convert.ToInt32(sCurrentValue), sTableName, AttributeColName);
                    }
                    if (sFieldName == "Material" && sCompareValue != string.Empty)
                    {
                        SecondresValue = GetAttributeDescSecond(Refflag, System.Convert.ToInt32(sCompareValue), sTableName, AttributeColName);
                    }
                    // These three fields are stored as display text and shown unchanged. Any field
                    // not listed here or above is shown as blank.
                    if (sFieldName == "categories" || sFieldName == "Type" || sFieldName == "Article")
                    {
                        if (sCurrentValue != string.Empty)
                            FirstresValue = sCurrentValue;
                    }
                    if (sFieldName == "categories" || sFieldName == "Type" || sFieldName == "Article")
                    {
                        if (sCompareValue != string.Empty)
                            SecondresValue = sCompareValue;
                    }
                    // A value of "0" is shown as the localised "all" text, as in Article "0"
                    // becoming "<all>". This runs after the lookups, so it applies to any field
                    // whose final text is "0".
                    if (FirstresValue == "0") { FirstresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol); }
                    if (SecondresValue == "0") { SecondresValue = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol); }
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// This function returns regulatorValveattributes which need to show difference, added in to datatable (dtAttribute).
        /// </summary>
        /// <param name="dtCurrentData"></param>
        /// <param name="dtCompareData"></param>
        /// <param name="dtAttributes"></param>
        /// <param name="sAttributeHeader"></param>
        /// <returns></returns>
        private DataTable RegulatorValve(DataTable dtCurrentData, DataTable dtCompareData, DataTable dtAttributes, string sAttributeHeader)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Attribute");
            dt.Columns.Add("FirstAllData");
            dt.Columns.Add("SecondAllData");
            DataRow dr = dt.NewRow();
            dr["Attribute"] = sAttributeHeader;
            dt.Rows.Add(dr);
            String AttributeColName = "";
            String Refflag = ""; string sTableName = "";
            try
            {
                int i;
                for (i = 0; i < dtAttributes.Rows.Count; i++)
                {
                    String sCurrentValue = "";
                    String sCompareValue = "";
                    String FirstresValue = "";
                    String SecondresValue = "";
                    String sFieldName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    dr = dt.NewRow();
                    sCurrentValue = dtCurrentData.Rows[0][sFieldName].ToString();
                    sCompareValue = dtCompareData.Rows[0][sFieldName].ToString();
                    if (dtAttributes.Rows[i]["AttributesDesc"].ToString() != string.Empty)
                    {
                        dr["Attribute"] = dtAttributes.Rows[i]["AttributesDesc"];
                    }
                    // The lookup column is ProjectColumnName, and both stored values must be
                    // integers. If the reference table is ValveFinder and the key is
                    // RegulatorType, the column is read directly for that revision. Otherwise, the
                    // localised description for the key is read from the reference table. A
                    // non-integer stored value throws and ends the section through the catch.
                    AttributeColName = dtAttributes.Rows[i]["ProjectColumnName"].ToString();
                    sTableName = dtAttributes.Rows[i]["AttributesRef_TableName"].ToString();
                    Refflag = dtAttributes.Rows[i]["AttributeIdColumnName"].ToString();
                    FirstresValue = GetAttributeDescFirst(Refflag, System.Convert.ToInt32(sCurrentValue), sTableName, AttributeColName);
                    SecondresValue = GetAttributeDescSecond(Refflag, System.Convert.ToInt32(sCompareValue), sTableName, AttributeColName);
                    dr["FirstAllData"] = FirstresValue;
                    dr["SecondAllData"] = SecondresValue;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// This function return the First Revisited Description From DataBase, i.e, Retursn Description Value for the First Revision.
        /// </summary>
        /// <param name="AttributeIDColName"></param>
        /// <param name="Value"></param>
        /// <param name="sRefTableName"></param>
        /// <param name="AttributeColName"></param>
        /// <returns></returns>
        public string GetAttributeDescFirst(string AttributeIDColName, int Value, string sRefTableName, string AttributeColName)
        {
            // The key is worked out again on every call, in the same way as in
            // ShowAttributesOfSelectedItem: LineItem1 before any tree change, otherwise the Name
            // of the selected tree item. The result is null when no row is found or an exception
            // occurs.
            if (count > 0)
            {
                SelectedItemname = GetSelectedTreeItem();

            }
            if (count == 0)
            {
                SelectedItemname = e_CompareAttribute.LineItem1.ToString();
            }
            DataTable dt = null;
            string strresult = null; string strQuery = "";
            try
            {
                // Project-table path: the key's own section table (Sizing or ValveFinder) is read
                // directly for the first revision, and setUOM appends the unit. Example: key
                // ServiceConditionMin, table Sizing, column TemperatureMin with value "20" returns
                // "20 <temperature unit>". The Value and ID-column arguments are not used on this
                // path.
                if ((SelectedItemname == e_CompareAttribute.ServiceConditionMin.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.ServiceConditionNorm.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.ServiceConditionMax.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.ServiceCondition.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.Sizing.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.FluidData.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.PipeLineData.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.LineItem1.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.RegulatorType.ToString() && sRefTableName == "ValveFinder") || (SelectedItemname == e_CompareAttribute.ValveData1.ToString() && sRefTableName == "ValveFinder") ||
                        SelectedItemname == e_CompareAttribute.ValveFinder.ToString() && sRefTableName == "ValveFinder")
                {
                    strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                    dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    if (dt.Rows.Count > 0)
                    {
                        strresult = dt.Rows[0][0].ToString();

                        strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbFirstRevision.SelectedValue.ToString());
                    }
                }
                else if (SelectedItemname == e_CompareAttribute.RegulatorType.ToString() || SelectedItemname == e_CompareAttribute.ValveData1.ToString() || SelectedItemname == e_CompareAttribute.ValveFinder.ToString())
                {
                    if (sRefTableName != "ValveFinder")
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                    }
                }
                else if (SelectedItemname == e_CompareAttribute.LineItem1.ToString())
                {
                    // With the LineItem1 key, LineIndex columns are read raw for the revision.
                    // RevisionDate is reparsed and written as day-month-year, so a stored date of
                    // 5 March 2021 shows as "05-03-2021".
                    if (sRefTableName == "LineIndex")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                        if (AttributeColName == "RevisionDate")
                        {
                            DateTime dtTime = System.Convert.ToDateTime(strresult);
                            strresult = dtTime.ToString("dd-MM-yyyy");
                        }
                    }
                    else if (sRefTableName == "ValveFinder")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbFirstRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                    }
                    else if (sRefTableName == "Piping_L")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbFirstRevision.SelectedValue.ToString());
                        }
                    }
                    else
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbFirstRevision.SelectedValue.ToString());
                        }
                    }
                }
                else
                {
                    // Any other case, such as a sizing key with a reference table other than
                    // Sizing, follows the same two lookups: Piping_L by plain column name,
                    // everything else by language-suffixed column. Both append the unit.
                    if (sRefTableName == "Piping_L")
                    {

                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbFirstRevision.SelectedValue.ToString());
                        }
                    }
                    else
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbFirstRevision.SelectedValue.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                // The lookup table is disposed whichever path was taken. It stays null when no
                // branch ran a query.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
            return strresult;
        }

        /// <summary>
        /// This function is used for Insert UOM by checking the Column Name and Table Name.
        /// </summary>
        /// <param name="AttributeColName"></param>
        /// <param name="sValue"></param>
        /// <param name="sRefTableName"></param>
        /// <param name="sCurrentRevision"></param>
        /// <returns></returns>
        public string setUOM(string AttributeColName, string sValue, string sRefTableName, string sCurrentRevision)
        {
            string strQuery;
            DataTable dtResult = null;
            try
            {
                // Every call reads the unit columns of the revision's Sizing row again, so each
                // formatted value costs one more query, plus two Units_S lookups for the pressure
                // units. A revision with no Sizing row throws at Rows[0], and the value is
                // returned unchanged after the error is shown.
                strQuery = "Select InletPressureUOM ,OutletPressureUOM,TemperatureUOM,FlowrateUOM,PipeSizeUOM,RelDensityUOM,AbsoluteViscosityUOM,PipeSizeMin,InletFlangeDiameterMin,InletFlangeDiameterNorm,InletFlangeDiameterMax,OutletFlangeDiameterMin,OutletFlangeDiameterNorm,OutletFlangeDiameterMax From Sizing where LineID=" + sCurrentLineId.ToString() + "AND RevisionID=" + sCurrentRevision.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                dtResult = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                string strPressureUOM = GetDisplayUnitValue(dtResult.Rows[0][0].ToString(), "Pressure");
                string strSecondPressureUOM = GetDisplayUnitValue(dtResult.Rows[0][1].ToString(), "Pressure");
                string strTemperatureUOM = dtResult.Rows[0][2].ToString();
                string strFlowrateUOM = dtResult.Rows[0][3].ToString();
                PipeSizeUOM = dtResult.Rows[0][4].ToString();
                string strRelDensityUOM = dtResult.Rows[0][5].ToString();
                string strViscosityUOM = dtResult.Rows[0][6].ToString();
                string sPipesizeMin = dtResult.Rows[0][7].ToString();
                // Pipe sizes are renamed to the Sizing column names so that they fall into the
                // "mm" branch below. The renamed name is also the one checked by every later test.
                if (AttributeColName == "InletPipeSize") { AttributeColName = "PipeSizeMin"; }
                if (AttributeColName == "OutletPipeSize") { AttributeColName = "PipeSizeMax"; }
                // Only the first matching branch runs, and each one requires a non-empty value, so
                // an empty value always comes back empty. Examples: "5" with an inlet-pressure
                // display unit U becomes "5 U"; "12.5" as KvNorm becomes "12.5 m3/h".
                if ((AttributeColName == "InletPressureMin" && sValue != string.Empty) || (AttributeColName == "InletPressureNorm" && sValue != string.Empty) || (AttributeColName == "InletPressureMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strPressureUOM;
                }
                else if ((AttributeColName == "OutletPressureMin" && sValue != string.Empty) || (AttributeColName == "OutletPressureNorm" && sValue != string.Empty) || (AttributeColName == "OutletPressureMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strSecondPressureUOM;
                }
                else if ((AttributeColName == "TemperatureMin" && sValue != string.Empty) || (AttributeColName == "TemperatureNorm" && sValue != string.Empty) || (AttributeColName == "TemperatureMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strTemperatureUOM;
                }
                else if ((AttributeColName == "FlowrateMin" && sValue != string.Empty) || (AttributeColName == "FlowrateNorm" && sValue != string.Empty) || (AttributeColName == "FlowrateMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strFlowrateUOM;
                }
                else if ((AttributeColName == "PipeSizeMin" && sValue != string.Empty) || (AttributeColName == "PipeSizeMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + "mm";
                }
                else if ((AttributeColName == "NoiseMin" && sValue != string.Empty) || (AttributeColName == "NoiseNorm" && sValue != string.Empty) || (AttributeColName == "NoiseMax" && sValue != string.Empty))
                {
                    // Values stored as "CNC*" are kept without a unit, so the CNC* filter in
                    // ShowAttributesValve can still match them exactly.
                    if (sValue != "CNC*")
                    {
                        sValue = sValue + " " + "dBA";
                    }
                }
                else if ((AttributeColName == "KvMin" && sValue != string.Empty) || (AttributeColName == "KvNorm" && sValue != string.Empty) || (AttributeColName == "KvMax" && sValue != string.Empty) ||
                          (AttributeColName == "KvsMin" && sValue != string.Empty) || (AttributeColName == "KvsNorm" && sValue != string.Empty) || (AttributeColName == "KvsMax" && sValue != string.Empty))
                {
                    if (sValue != "CNC*")
                    {
                        sValue = sValue + " " + "m3/h";
                    }
                }
                else if ((AttributeColName == "VapourPressureMin" && sValue != string.Empty) || (AttributeColName == "VapourPressureNorm" && sValue != string.Empty) || (AttributeColName == "VapourPressureMax" && sValue != string.Empty) ||
                          (AttributeColName == "CriticalPressureMin" && sValue != string.Empty) || (AttributeColName == "CriticalPressureNorm" && sValue != string.Empty) || (AttributeColName == "CriticalPressureMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strPressureUOM;
                }
                else if ((AttributeColName == "MolecularWtMin" && sValue != string.Empty) || (AttributeColName == "MolecularWtNorm" && sValue != string.Empty) || (AttributeColName == "MolecularWtMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + "Kg/Kmol";
                }
                else if ((AttributeColName == "CvMin" && sValue != string.Empty) || (AttributeColName == "CvNorm" && sValue != string.Empty) || (AttributeColName == "CvMax" && sValue != string.Empty) ||
                          (AttributeColName == "CvsMin" && sValue != string.Empty) || (AttributeColName == "CvsNorm" && sValue != string.Empty) || (AttributeColName == "CvsMax" && sValue != string.Empty))
                {
                    if (sValue != "CNC*") { sValue = sValue + " " + "USgal/min"; }
                }
                else if ((AttributeColName == "InletVelocityMin" && sValue != string.Empty) || (AttributeColName == "InletVelocityNorm" && sValue != string.Empty) || (AttributeColName == "InletVelocityMax" && sValue != string.Empty) ||
                         (AttributeColName == "OutletVelocityMin" && sValue != string.Empty) || (AttributeColName == "OutletVelocityNorm" && sValue != string.Empty) || (AttributeColName == "OutletVelocityMax" && sValue != string.Empty))
                {
                    // A velocity of exactly "0" is shown as "CNC*" with no unit. "0.0" and other
                    // values get " m/s".
                    if (sValue == "0") { sValue = "CNC*"; }
                    if (sValue != "CNC*")
                    {
                        sValue = sValue + " " + "m/s";
                    }
                }
                else if ((AttributeColName == "InletFlangeDiameterMin" && sValue != string.Empty) || (AttributeColName == "InletFlangeDiameterNorm" && sValue != string.Empty) || (AttributeColName == "InletFlangeDiameterMax" && sValue != string.Empty) ||
                        (AttributeColName == "OutletFlangeDiameterMin" && sValue != string.Empty) || (AttributeColName == "OutletFlangeDiameterNorm" && sValue != string.Empty) || (AttributeColName == "OutletFlangeDiameterMax" && sValue != string.Empty))
                {
                    if (sValue != "CNC*")
                    {
                        if (AttributeColName == "InletFlangeDiameterMin")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["InletFlangeDiameterMin"].ToString()));
                        }
                        else if (AttributeColName == "InletFlangeDiameterNorm")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["InletFlangeDiameterNorm"].ToString()));
                        }
                        else if (AttributeColName == "InletFlangeDiameterMax")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["InletFlangeDiameterMax"].ToString()));
                        }
                        else if (AttributeColName == "OutletFlangeDiameterMin")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["OutletFlangeDiameterMin"].ToString()));
                        }
                        else if (AttributeColName == "OutletFlangeDiameterNorm")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["OutletFlangeDiameterNorm"].ToString()));
                        }
                        else if (AttributeColName == "OutletFlangeDiameterMax")
                        {
                            sValue = objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(dtResult.Rows[0]["OutletFlangeDiameterMax"].ToString()));
                        }
                        sValue = sValue + " " + "mm/(inch)";
                    }
                }

                else if ((AttributeColName == "PipeID_MM" && sValue != string.Empty) || (AttributeColName == "PIPEOD_MM" && sValue != string.Empty))
                {
                    // Pipe inner and outer diameters are both shown as the print description of
                    // the revision's PipeSizeMin entry in PipeSize_Ref. The stored value itself is
                    // discarded, so the two fields show the same text.
                    strQuery = "Select PipeSizePrintDesc From PipeSize_Ref Where PipeSizeID = " + sPipesizeMin;
                    dtResult = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    sValue = dtResult.Rows[0][0].ToString();
                    sValue = sValue + " " + "mm/(inch)";
                }
                else if ((AttributeColName == "RelativeDensityMin" && sValue != string.Empty) || (AttributeColName == "RelativeDensityNorm" && sValue != string.Empty) || (AttributeColName == "RelativeDensityMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strRelDensityUOM;
                }
                else if ((AttributeColName == "ViscosityMin" && sValue != string.Empty) || (AttributeColName == "ViscosityNorm" && sValue != string.Empty) || (AttributeColName == "ViscosityMax" && sValue != string.Empty))
                {
                    sValue = sValue + " " + strViscosityUOM;
                }
                else if ((AttributeColName == "FlangeInletVelocityMin" && sValue != string.Empty) || (AttributeColName == "FlangeInletVelocityNorm" && sValue != string.Empty) || (AttributeColName == "FlangeInletVelocityMax" && sValue != string.Empty) ||
                         (AttributeColName == "FlangeOutletVelocityMin" && sValue != string.Empty) || (AttributeColName == "FlangeOutletVelocityNorm" && sValue != string.Empty) || (AttributeColName == "FlangeOutletVelocityMax" && sValue != string.Empty))
                {
                    // Flange velocities that parse to NaN, infinity or 0 become "CNC*". Other
                    // numbers get " m/s". A value that does not parse throws, and the catch
                    // returns it unchanged.
                    if (!double.IsNaN(Convert.ToDouble(sValue)) && Convert.ToDouble(sValue) != 0 && !double.IsInfinity(Convert.ToDouble(sValue)))
                    { sValue = sValue + " " + "m/s"; }
                    else { sValue = "CNC*"; }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return sValue;
        }
        /// <summary>
        /// This function returns the Display Units For the Current Revisited Description From DataBase.
        /// </summary>
        /// <param name="sUnitValue"></param>
        /// <param name="sUnitsFor"></param>
        /// <returns></returns>
        public string GetDisplayUnitValue(string sUnitValue, string sUnitsFor)
        {
            string strDisplayUnits = "";
            string strQuery;
            try
            {
                strQuery = string.Empty;
                // Both arguments go through SqlText because they sit inside quoted literals.
                // Convert.ToString turns a null or DBNull result into an empty string, so an
                // unknown unit adds only a trailing space to the value.
                strQuery = " SELECT  UnitsDisplay  FROM    Units_S  WHERE  UnitsValue = '" + SqlText(sUnitValue) + "'    AND   UnitsFor = '" + SqlText(sUnitsFor) + "'";
                strDisplayUnits = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString));
                // Two viscosity labels are cut to their short forms so that the values stay
                // compact in the grid.
                if (strDisplayUnits == "cP (CentiPoise)")
                {
                    strDisplayUnits = "cP";
                }
                else if (strDisplayUnits == "cSt (Centistokes)")
                {
                    strDisplayUnits = "cSt";
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return strDisplayUnits;
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Example: Tank 'A' becomes Tank ''A''. A null value becomes an empty string rather
            // than throwing.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }


        /// <summary>
        /// This function return the Second Revisited Description From DataBase, i.e, Retursn Description Value for the Second Revision.
        /// </summary>
        /// <param name="AttributeIDColName"></param>
        /// <param name="Value"></param>
        /// <param name="sRefTableName"></param>
        /// <param name="AttributeColName"></param>
        /// <returns></returns>
        public string GetAttributeDescSecond(string AttributeIDColName, int Value, string sRefTableName, string AttributeColName)
        {
            // Mirrors GetAttributeDescFirst branch for branch, but every project query and unit
            // lookup uses cmbCompareRevision. Both methods must be changed together, or the two
            // columns will be formatted differently.
            if (count > 0)
            {
                SelectedItemname = GetSelectedTreeItem();
            }
            if (count == 0)
            {
                SelectedItemname = e_CompareAttribute.LineItem1.ToString();
            }

            DataTable dt = null;
            string strresult = null;
            string strQuery = "";
            try
            {
                // Same project-table path as in the first-revision method. It reads the key's own
                // Sizing or ValveFinder column for the compared revision and appends the unit from
                // that revision's Sizing row.
                if ((SelectedItemname == e_CompareAttribute.ServiceConditionMin.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.ServiceConditionNorm.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.ServiceConditionMax.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.ServiceCondition.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.Sizing.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.FluidData.ToString() && sRefTableName == "Sizing") || (SelectedItemname == e_CompareAttribute.PipeLineData.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.LineItem1.ToString() && sRefTableName == "Sizing") ||
                        (SelectedItemname == e_CompareAttribute.RegulatorType.ToString() && sRefTableName == "ValveFinder") || (SelectedItemname == e_CompareAttribute.ValveData1.ToString() && sRefTableName == "ValveFinder") ||
                        SelectedItemname == e_CompareAttribute.ValveFinder.ToString() && sRefTableName == "ValveFinder")
                {
                    strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                    dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    if (dt.Rows.Count > 0)
                    {
                        strresult = dt.Rows[0][0].ToString();
                        strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbCompareRevision.SelectedValue.ToString());
                    }
                }
                else if (SelectedItemname == e_CompareAttribute.RegulatorType.ToString() || SelectedItemname == e_CompareAttribute.ValveData1.ToString() || SelectedItemname == e_CompareAttribute.ValveFinder.ToString())
                {
                    if (sRefTableName != "ValveFinder")
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                    }

                }
                else if (SelectedItemname == e_CompareAttribute.LineItem1.ToString())
                {
                    // Under the LineItem1 key, LineIndex is read for the compared revision, with
                    // RevisionDate reformatted to day-month-year just as for the first revision.
                    if (sRefTableName == "LineIndex")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                        if (AttributeColName == "RevisionDate")
                        {
                            DateTime dtTime = System.Convert.ToDateTime(strresult);
                            strresult = dtTime.ToString("dd-MM-yyyy");
                        }

                    }
                    else if (sRefTableName == "ValveFinder")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " where LineID=" + sCurrentLineId + "AND RevisionID=" + cmbCompareRevision.SelectedValue.ToString() + " AND ProjectName= '" + sCurrentProjectName.ToString() + "'";
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        if (dt.Rows.Count > 0) { strresult = dt.Rows[0][0].ToString(); }
                    }
                    else if (sRefTableName == "Piping_L")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbCompareRevision.SelectedValue.ToString());
                        }
                    }
                    else
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbCompareRevision.SelectedValue.ToString());
                        }

                    }
                }
                else
                {
                    // The fallback lookups match the first-revision method, with units taken from
                    // the compared revision's Sizing row.
                    if (sRefTableName == "Piping_L")
                    {
                        strQuery = "Select [" + AttributeColName + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbCompareRevision.SelectedValue.ToString());
                        }

                    }
                    else
                    {
                        strQuery = "Select [" + AttributeColName + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "]  From " + sRefTableName + " Where " + AttributeIDColName + "=" + Value;
                        dt = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        if (dt.Rows.Count > 0)
                        {
                            strresult = dt.Rows[0][0].ToString();
                            strresult = setUOM(AttributeColName, strresult, sRefTableName, cmbCompareRevision.SelectedValue.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
            return strresult;
        }

        /// <summary>
        /// This function is Used to get the first LineItemInformation such as ProjectName & LineNumber.
        /// </summary>
        public void GetLineItem()
        {
            try
            {
                // Empty selections make SetRevisionCombos pick its defaults: the first combo gets
                // the highest revision and the compare combo the lowest other one. Example:
                // revisions 1, 2, 4 give first = 4 and compare = 1.
                SetRevisionCombos(ref cmbFirstRevision, ref cmbCompareRevision, string.Empty, string.Empty);
                cmbCompareLineItem.Items.Add(sCurrentLineId.ToString());
                // The displayed line number has no space after "#", unlike the grid headers.
                txtCurrentLine.Text = "#" + sCurrentLineId;
            }
            catch (Exception ex) { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
        }
        /// <summary>
        /// This function is Used to Set the Revision combobox Items such as Projectname and LineNumber.
        /// </summary>
        /// <param name="cmb1"></param>
        /// <param name="cmb2"></param>
        /// <param name="cmb1SelectedValue"></param>
        /// <param name="cmb2SelectedValue"></param>
        private void SetRevisionCombos(ref ComboBox cmb1, ref ComboBox cmb2, string cmb1SelectedValue, string cmb2SelectedValue)
        {
            // cmb1's list is every revision of the line except the one in cmb2, and cmb2's list is
            // every revision except cmb1's. The same query therefore runs twice, once for each
            // list. Example: revisions 1, 2, 3 with cmb1 = 3 and cmb2 = 1 give cmb1 the list 2, 3
            // and cmb2 the list 1, 2.
            DataTable dt = new DataTable();
            DataTable dtFixedRev = new DataTable();
            countFirstRevision = false;
            countCompareRevision = false;
            try
            {
                string sSqlStrQuery = "Select LineID,RevisionID from Sizing where LineID =" + sCurrentLineId + " And ProjectName='" + sCurrentProjectName.ToString() + "' ORDER BY RevisionID ASC ";
                dt = clsObjectClass.objCommon.FillDataTable(sSqlStrQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                dtFixedRev = clsObjectClass.objCommon.FillDataTable(sSqlStrQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                DataRow[] foundrows;
                // An empty cmb2SelectedValue means there is no selection yet. The removal from
                // cmb1's list then happens further down, once the default has been chosen.
                if (cmb2SelectedValue != "")
                {
                    foundrows = dt.Select("RevisionID=" + cmb2SelectedValue);
                    if (foundrows.Length > 0) { dt.Rows.Remove(foundrows[0]); }
                }
                // Clearing ItemsSource first forces the combo to rebind. Any SelectionChanged
                // raised here is ignored because both guard flags were just cleared.
                cmb1.ItemsSource = null;
                cmb1.ItemsSource = dt.DefaultView;
                cmb1.SelectedValuePath = "RevisionID";
                cmb1.DisplayMemberPath = "RevisionID";
                // The list is sorted by ascending RevisionID, so the last index is the highest
                // revision that remains.
                int iMaxRev = dt.Rows.Count - 1;
                if (cmb1SelectedValue != "")
                {
                    cmb1.SelectedValue = cmb1SelectedValue;
                }
                else
                {
                    cmb1.SelectedIndex = iMaxRev;
                    cmb1SelectedValue = cmb1.SelectedValue.ToString();
                }
                // If the chosen value is not in the list, Select returns no rows and indexing [0]
                // throws. The catch shows the error, and the guard flags stay false.
                DataRow[] foundrow = dtFixedRev.Select("RevisionID=" + cmb1SelectedValue);
                dtFixedRev.Rows.Remove(foundrow[0]);
                cmb2.ItemsSource = null;
                cmb2.ItemsSource = dtFixedRev.DefaultView;
                cmb2.SelectedValuePath = "RevisionID";
                cmb2.DisplayMemberPath = "RevisionID";
                if (cmb2SelectedValue != "")
                {
                    countFirstRevision = false;
                    countCompareRevision = false;
                    cmb2.SelectedValue = cmb2SelectedValue;

                }
                else
                {
                    // The default for cmb2 is its lowest revision, which is then removed from
                    // cmb1's list. dt's DefaultView is live, so the first combo drops that entry
                    // at once. With only one revision, cmb2's list is empty, SelectedValue is null
                    // and the call ends in the catch.
                    cmb2.SelectedIndex = 0;
                    cmb2SelectedValue = cmb2.SelectedValue.ToString();
                    DataRow[] foundrows2;
                    foundrows2 = dt.Select("RevisionID=" + cmb2SelectedValue);
                    dt.Rows.Remove(foundrows2[0]);
                }
                // The flags are set only after both combos are bound and selected, which
                // re-enables the combo handlers.
                countCompareRevision = true;
                countFirstRevision = true;

            }
            catch (Exception ex) { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
        }


        /// <summary>
        /// This function is Used to Show the Attributes which need to show differnce for the both Revision.
        /// If count is greter than one then it will get the selected tree Item and considering the Selected tree item Show Attributes Which need to show difference.
        /// </summary>
        private void ShowAttributesOfSelectedItem()
        {
            try
            {
                // Before any tree change, LineItem1 is the key. After one, the tree's selected
                // item Name is used. A Name that matches none of the keys below leaves the grid
                // unchanged.
                if (count == 0) { Selectedvalue = e_CompareAttribute.LineItem1.ToString(); }
                if (count > 0) { Selectedvalue = GetSelectedTreeItem(); }
                // Both lists call the same method, and together they cover all eleven keys. Valve
                // and line-item keys are in the first list; sizing keys are in the second.
                if (Selectedvalue == e_CompareAttribute.RegulatorType.ToString() || Selectedvalue == e_CompareAttribute.ValveData1.ToString() || Selectedvalue == e_CompareAttribute.ValveFinder.ToString() || Selectedvalue == e_CompareAttribute.LineItem1.ToString())
                {
                    ShowAttributesValve(Selectedvalue);
                }
                if (Selectedvalue == e_CompareAttribute.FluidData.ToString() || Selectedvalue == e_CompareAttribute.ServiceConditionMin.ToString() || Selectedvalue == e_CompareAttribute.ServiceConditionNorm.ToString() ||
                    Selectedvalue == e_CompareAttribute.PipeLineData.ToString() || Selectedvalue == e_CompareAttribute.ServiceConditionMax.ToString() || Selectedvalue == e_CompareAttribute.Sizing.ToString() || Selectedvalue == e_CompareAttribute.ServiceCondition.ToString())
                {
                    ShowAttributesValve(Selectedvalue);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// This function returns the selected treeitem name.
        /// </summary>
        /// <returns></returns>
        public string GetSelectedTreeItem()
        {
            TreeViewItem selTreeV = new TreeViewItem();
            try
            {
                // If SelectedItem is not a TreeViewItem, the cast throws and the catch leaves the
                // blank TreeViewItem made above, whose empty Name matches no key.
                selTreeV = (TreeViewItem)treeAtributes.SelectedItem;
            }
            catch (Exception ex)
            { frmMessageBox.ShowMsg(ex.ToString(), "Revision Compare Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true); }
            return selTreeV.Name;
        }
        /// <summary>
        /// This function sets the texts of the window in the preferred language.
        /// </summary>
        private void SetUILanguage()
        {
            // Only the headers of the tree items are translated; their x:Name values stay fixed.
            // So the key lookup by Name works the same in every language.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            txtLineItem.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLineItemRevInfo,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            tBlockCurrentLine.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCurrLineItem, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtblkCurrentRevision.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCurrRevision, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            tBlockComopareLineitem.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCompRevision, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            chboxDiffAttri.Content = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resShowDiffAttr, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtAttributeToCmp.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAttrToComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtCompareResult.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCompResults, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblCNCMessage.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCNC, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            LineItem1.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLineItemInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            Sizing.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.requaroDor, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            FluidData.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            PipeLineData.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ServiceCondition.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCond, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ServiceConditionMin.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ServiceConditionNorm.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ServiceConditionMax.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServCondMax,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ValveFinder.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveFinder, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            RegulatorType.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegulatorData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            ValveData1.Header = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            this.Title = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCompareLineItem,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            chkBxLatestRevCopy.Content = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCopyLatestRev, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
        }
        /// <summary>
        /// This function is used to save and insert the latest revison when checkpoint revison check box is checked..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBxLatestRevCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copies the revision selected in the first combo into a new revision of the same
            // line, numbered one above the highest RevisionID in LineIndex. It copies LineIndex,
            // Sizing and ValveFinder, and PressureLoss and PED only when those rows exist.
            // Example: a highest revision of 4 creates revision 5 with LineItemDesc "<line>[Rev
            // 5]".
            if (chkBxLatestRevCopy.IsChecked == true)
            {
                if (frmMessageBox.ShowMsg(String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resSaveAsRevision,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataSet ds = new DataSet();
                    string strQuery;
                    OleDbDataAdapter da = new OleDbDataAdapter();

                    // Each source row is loaded into its own named table in one DataSet. The
                    // inserts below then read row 0 of each by column name.
                    strQuery = "Select * From LineIndex Where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' AND RevisionID=" + cmbFirstRevision.SelectedValue + " AND LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "LineIndex");
                    da.Dispose();

                    strQuery = "Select * From Sizing Where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' AND RevisionID=" + cmbFirstRevision.SelectedValue + " AND LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "Sizing");
                    da.Dispose();

                    strQuery = "Select * From ValveFinder Where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' AND RevisionID=" + cmbFirstRevision.SelectedValue + " AND LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "ValveFinder");
                    da.Dispose();

                    strQuery = "Select * From PressureLoss Where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' AND RevisionID=" + cmbFirstRevision.SelectedValue + " AND LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "PressureLoss");
                    da.Dispose();

                    // PED rows are selected by project and line. The first one found is copied.
                    strQuery = "Select * From PED Where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' AND LineId=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "PED");
                    da.Dispose();

                    // The new revision number is taken from LineIndex over every revision of this
                    // line, not only those listed in the combos.
                    strQuery = "Select Max(RevisionID) From LineIndex where ProjectName= '" + SqlText(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "' And LineID = " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " ";
                    da = new OleDbDataAdapter(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    da.Fill(ds, "Revision");
                    int iRevId = Convert.ToInt32(ds.Tables["Revision"].Rows[0][0].ToString());
                    iRevId = iRevId + 1;
                    //Now insert the Data
                    strQuery = "INSERT INTO LineIndex (ProjectName,LineID,RevisionID,RevisionComment,RevisionDate,Tag,LineItemDesc,Version)" +
                        " Values ('" + SqlText(ds.Tables["LineIndex"].Rows[0]["ProjectName"]) + "' ," +
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " ," +
                        iRevId +
                        " ,'" + SqlText(ds.Tables["LineIndex"].Rows[0]["RevisionComment"]) + "' ,'" +
                        SqlText(ds.Tables["LineIndex"].Rows[0]["RevisionDate"]) + "' ,'" +
                        SqlText(ds.Tables["LineIndex"].Rows[0]["Tag"]) + "' ,'" +
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + iRevId + "]" + "' ,'" +
                         SqlText(ds.Tables["LineIndex"].Rows[0]["Version"]) + "' )";

                    objclsSaveData.InsertQueryForCopyRevision(strQuery);
                    // PressureLoss is copied only if the source revision has such a row. Every
                    // column, numbers included, is written as a quoted text literal.
                    if (ds.Tables["PressureLoss"].Rows.Count > 0)
                    {
                    strQuery = " INSERT INTO PressureLoss ( ProjectName,LineID,RevisionID,FlowrateMin,FlowrateNorm,FlowrateMax,PipeSize,PressureLossMin,PressureLossNorm,"
                           + "PressureLossMax,MaxPermissibleMin,MaxPermissibleNorm,MaxPermissibleMax,kinematicViscosityMin,kinematicViscosityNorm,kinematicViscosityMax,"
                           + "DensityMin,DensityNorm,DensityMax,InletPressureMin,InletPressureNorm,InletPressureMax,WarningMin,WarningNorm,WarningMax)"
                           + " Values ('" + SqlText(ds.Tables["PressureLoss"].Rows[0]["ProjectName"]) + "',"
                           + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID +
                           "," + iRevId + "," +
                             "'" + SqlText(ds.Tables["PressureLoss"].Rows[0]["FlowrateMin"]) + "', '" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["FlowrateNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["FlowrateMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["PipeSize"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["PressureLossMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["PressureLossNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["PressureLossMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["MaxPermissibleMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["MaxPermissibleNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["MaxPermissibleMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["kinematicViscosityMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["kinematicViscosityNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["kinematicViscosityMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["DensityMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["DensityNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["DensityMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["InletPressureMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["InletPressureNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["InletPressureMax"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["WarningMin"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["WarningNorm"]) + "','" +
                           SqlText(ds.Tables["PressureLoss"].Rows[0]["WarningMax"]) + "')";

                    objclsSaveData.InsertQueryForCopyRevision(strQuery);
                    }

                    // Most columns are written as quoted literals escaped by SqlText. ProjectMode,
                    // IsRecalculate, IsSRVCalculated and IsPEDCalculated are written unquoted as
                    // their ToString text, so those stored values must be valid SQL literals.
                    strQuery = " INSERT INTO Sizing ("
                                 + "ProjectName,LineID,RevisionID,ProjectMode,InputFluidType,OutputFluidType,FluidName,FluidId,InletPressureUOM, OutletPressureUOM, TemperatureUOM, FlowrateUOM, PipeSizeUOM,"
                                 + " VelocityUOM , InletPressureMin ,InletPressureNorm , InletPressureMax , OutletPressureMin , OutletPressureNorm , OutletPressureMax, TemperatureMin , TemperatureNorm , TemperatureMax,"
                                 + " FlowrateMin, FlowrateNorm, FlowrateMax, VapourPressureMin,VapourPressureNorm, VapourPressureMax, CriticalPressureMin, CriticalPressureNorm, CriticalPressureMax, SpecificHeatRatioMin,"
                                 + "SpecificHeatRatioNorm, SpecificHeatRatioMax, MolecularWtMin, MolecularWtNorm, MolecularWtMax, CompressZMin, CompressZNorm, CompressZMax, ViscosityMin, ViscosityNorm, ViscosityMax,"
                                 + " RelativeDensityMax,RelativeDensityMin, RelativeDensityNorm, VelocityLimitMax, VelocityLimitMin, PipeSizeMax, PipeSizeMin, CvMin, CvNorm, CvMax, KvMin, KvNorm, KvMax, KvsMin ,"
                                 + " KvsNorm , KvsMax, NoiseMin, NoiseNorm, NoiseMax, InletVelocityMin, InletVelocityNorm, InletVelocityMax, OutletVelocityMin, OutletVelocityNorm, OutletVelocityMax,"
                                 + " InletFlangeDiameterMin, InletFlangeDiameterNorm, InletFlangeDiameterMax, OutletFlangeDiameterMin, OutletFlangeDiameterNorm, OutletFlangeDiameterMax, OtherFluidName,IsSelected_VelocityLimitOrPipeSize,TagDescription,IsRecalculate,RelDensityUOM,AbsoluteViscosityUOM,WarningMin,WarningNorm,WarningMax,WarningsId," +
                                 "PipeExtension,ReductionRatioMin,ReductionRatioNorm,ReductionRatioMax,FlangeInletVelocityMin,FlangeInletVelocityNorm,FlangeInletVelocityMax,FlangeOutletVelocityMin,FlangeOutletVelocityNorm,FlangeOutletVelocityMax,CvsMax, CvsNorm, CvsMin, FlowMin,FlowNorm,FlowMax,IsSRVCalculated,IsPEDCalculated)"
                                 + " Values ( '" + SqlText(ds.Tables["Sizing"].Rows[0]["ProjectName"]) + "' ," +
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID +
                             " ," + iRevId +
                             " ," + ds.Tables["Sizing"].Rows[0]["ProjectMode"].ToString() + " , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InputFluidType"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutputFluidType"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FluidName"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FluidId"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletPressureUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletPressureUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["TemperatureUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowrateUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["PipeSizeUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VelocityUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletPressureMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletPressureNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletPressureMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletPressureMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletPressureNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletPressureMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["TemperatureMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["TemperatureNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["TemperatureMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowrateMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowrateNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowrateMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VapourPressureMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VapourPressureNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VapourPressureMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CriticalPressureMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CriticalPressureNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CriticalPressureMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["SpecificHeatRatioMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["SpecificHeatRatioNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["SpecificHeatRatioMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["MolecularWtMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["MolecularWtNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["MolecularWtMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CompressZMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CompressZNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CompressZMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ViscosityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ViscosityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ViscosityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["RelativeDensityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["RelativeDensityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["RelativeDensityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VelocityLimitMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["VelocityLimitMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["PipeSizeMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["PipeSizeMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvsMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvsNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["KvsMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["NoiseMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["NoiseNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["NoiseMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletVelocityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletVelocityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletVelocityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletVelocityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletVelocityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletVelocityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletFlangeDiameterMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletFlangeDiameterNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["InletFlangeDiameterMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletFlangeDiameterMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletFlangeDiameterNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OutletFlangeDiameterMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["OtherFluidName"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["IsSelected_VelocityLimitOrPipeSize"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["TagDescription"]) + "' ," +
                                 ds.Tables["Sizing"].Rows[0]["IsRecalculate"].ToString() + "  , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["RelDensityUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["AbsoluteViscosityUOM"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["WarningMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["WarningNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["WarningMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["WarningsId"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["PipeExtension"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ReductionRatioMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ReductionRatioNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["ReductionRatioMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeInletVelocityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeInletVelocityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeInletVelocityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeOutletVelocityMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeOutletVelocityNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlangeOutletVelocityMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvsMax"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvsNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["CvsMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowMin"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowNorm"]) + "' , '" +
                                 SqlText(ds.Tables["Sizing"].Rows[0]["FlowMax"]) + "' ," +
                                 ds.Tables["Sizing"].Rows[0]["IsSRVCalculated"].ToString() + "  ," +
                                 ds.Tables["Sizing"].Rows[0]["IsPEDCalculated"].ToString() + ")";
                    objclsSaveData.InsertQueryForCopyRevision(strQuery);
                    // RegulatorType and ValveSize are written unquoted. Connection is bracketed in
                    // the column list, while the other text columns are quoted and escaped.
                    strQuery = "INSERT INTO ValveFinder (ProjectName,LineID,RevisionID,Material,[Connection],Type,Article,RegulatorType,Elastomers,ValveSize,ArtDescKvs,categories,dPrevKvs)" +
                    " Values ('" + SqlText(ds.Tables["ValveFinder"].Rows[0]["ProjectName"]) + "' ," +
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID +
                    " ," + iRevId +
                                    " , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["Material"]) + "'  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["Connection"]) + "'  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["Type"]) + "'  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["Article"]) + "'  ," +
                    ds.Tables["ValveFinder"].Rows[0]["RegulatorType"].ToString() + "  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["Elastomers"]) + "'  ," +
                    ds.Tables["ValveFinder"].Rows[0]["ValveSize"].ToString() + "  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["ArtDescKvs"]) + "'  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["categories"]) + "'  , '" +
                    SqlText(ds.Tables["ValveFinder"].Rows[0]["dPrevKvs"]) + "'  )";

                    objclsSaveData.InsertQueryForCopyRevision(strQuery);

                    if (ds.Tables["PED"].Rows.Count > 0)
                    {
                    // PEDText has its quotes doubled here by hand, which has the same effect as
                    // SqlText. GroupId and IsPEDExist go in unquoted. PED has no RevisionID column
                    // in the insert.
                    string sPedText = ds.Tables["PED"].Rows[0]["PEDText"].ToString();
                    if (sPedText.Contains("'"))
                    {
                        sPedText = sPedText.Replace("'", "''");
                    }
                    strQuery = " INSERT INTO PED" +
                        "(ArticalNumber,Diagram,DeviceSafety,GasorLiquid,PressurePN,PressurePNuom,Temperature,TemperatureUOM,NominalDiameter" +
                        ",NominalDiameterUOM,PressureChamberVolume,PEDCategory,PEDCategoryMsg,Code,PEDText,GroupId,LineId,ProjectName,IsPEDExist)" +
                        " Values('" +

                        SqlText(ds.Tables["PED"].Rows[0]["ArticalNumber"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["Diagram"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["DeviceSafety"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["GasorLiquid"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["PressurePN"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["PressurePNuom"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["Temperature"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["TemperatureUOM"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["NominalDiameter"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["NominalDiameterUOM"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["PressureChamberVolume"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["PEDCategory"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["PEDCategoryMsg"]) + "" +
                        "','" + SqlText(ds.Tables["PED"].Rows[0]["Code"]) + "" +
                        "','" + sPedText + "" +
                        "'," + ds.Tables["PED"].Rows[0]["GroupId"].ToString() + "" +
                        "," + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + "" +
                        ",'" + SqlText(ds.Tables["PED"].Rows[0]["ProjectName"]) + "'" +
                        "," + ds.Tables["PED"].Rows[0]["IsPEDExist"].ToString() + ")";
                    objclsSaveData.InsertQueryForCopyRevision(strQuery);
                    }

                    // Rebinding uses the defaults again, so the first combo now shows the new
                    // highest revision (the copy) and the compare combo shows the lowest other
                    // one. The grid is then redrawn for the current key.
                    GetLineItem();

                    ShowAttributesOfSelectedItem();
                    clsGlobalVariables.objclsGlobalVariables.bSaveAsCompareRevision = true;
                }
                else
                    clsGlobalVariables.objclsGlobalVariables.bSaveAsCompareRevision = false;
                // The box is unchecked whether or not the copy was confirmed, so it works as a
                // one-shot action rather than a lasting setting.
                chkBxLatestRevCopy.IsChecked = false;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void dataGridCompareResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every selection is cleared as soon as it is made, so grid cells never stay selected.
            dataGridCompareResult.UnselectAllCells();
        }
    }
}
