/*
 * Handles three ribbon buttons of the sizing selection window: project settings, the PED values
 * window and the graph window. The settings handler uses the quick sizing box visibility and the
 * global changed and saved flags to choose whether to warn, save the line item, or show a revision
 * dialog before the preferences dialog opens. In most branches it then resets the unit combo boxes
 * to the user's preferred units and copies them into the shared sizing globals. After that it
 * reloads sizing and valve finder data when a project is named, and labels the flow rate as W or Q
 * from a database lookup. The PED handler copies the current temperature and inlet pipe size into
 * shared arrays before its dialog opens, and the graph handler opens its window only when valve
 * Kvs and both pressures are nonzero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SGlobal;
using System.Data.OleDb;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>

    public partial class frmSizingSelection : Window
    {
        #region - Ribbon Menu Events -
        /// <summary>
        /// Selects project settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSettings_Click(object sender, RoutedEventArgs e)
        {
            // The if/else-if chain below is checked top to bottom, and only the first matching
            // branch runs. For example, with the quick sizing box visible and G_bIsDataChanged
            // true, the first branch wins even when bIsDataSaved is also true. The settings and
            // PED handlers show an active button image while their dialog is open and the normal
            // image afterwards.
            try
            {
                // The active image stays on while the handler runs. Every exit below sets the
                // normal image again: the two early returns, the end of the chain and the catch
                // block.
                mnuSettings.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Project_Preferences.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                // The fluid picked before the dialog is remembered here so the branches can select
                // it again afterwards. If no fluid is selected, ToString on a null SelectedValue
                // throws and the catch block reports it.
                string selcetedfluid = cmboxFluidName.SelectedValue.ToString();
                // The fluid type is read once, before any dialog or clearing runs, so the unit
                // list chosen below follows the fluid in use when the button was pressed. The
                // lookup near the end reads this global again, after the reload.
                string fluidType = clsGlobalVariables.Sizing.G_sInputFluidType;

                // Quick sizing mode with edited inputs. The user must confirm first because this
                // branch calls ClearAllData after the dialog, as the prompt warns.
                if (txtQuickSizing.Visibility == Visibility.Visible && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true)
                {
                    System.Windows.Forms.DialogResult result = frmMessageBox.ShowMsg
                    (
                        "Sizing inputs may be lost. Do you want to continue?",
                        "ValvePilot",
                        frmMessageBox.MessageBoxButtons.YesNo,
                        frmMessageBox.MessageBoxIcons.Question
                    );
                    
                    // Only Yes goes on. Any other result restores the normal button image and
                    // returns without touching data or units.
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The dialog is modal and owned by this window, so the steps below run
                        // only after it closes and can use whatever preferences it stored.
                        frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                        _frmProjectPreferences.Owner = this;
                        _frmProjectPreferences.ShowDialog();
                        // Clearing runs after the dialog closes, so the inputs are reset even if
                        // the user closed the preferences without changing anything.
                        ClearAllData();

                        // The flow rate unit list depends on the fluid. Gas fills it with the
                        // GasFlow set, Liquid and LiquidCO2 share the LiquidFlow set, and Steam
                        // uses SteamFlow. Any other fluid type string leaves the flow rate combo
                        // as it was.
                        if (fluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            // The list is refilled before the preferred unit is assigned, because
                            // SelectedValue can only pick an entry already present in the combo
                            // box.
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        }
                        else if (fluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || fluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        }
                        else if (fluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                        }

                        // Pressure, temperature and velocity units go back to the stored
                        // preferences whatever the fluid type.
                        cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                        // The outlet pressure unit is only a label that copies the inlet combo's
                        // displayed text. It must therefore follow the inlet selection just above.
                        lblOutletPressureUOM.Text = cboInletPressureUOM.Text;
                        cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                        cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                        // The chained assignment gives the inlet and outlet pressure globals the
                        // same unit. These globals are read back from the combo boxes, so they
                        // hold whatever each box actually ended up selecting, and a box left with
                        // no selection makes ToString throw into the catch block.
                        clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureUOM = clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateUOM = clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                    }
                    else
                    {
                        // The image is reset here because this return skips the reset that follows
                        // the chain.
                        mnuSettings.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project_Preferences.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        return;
                    }
                }
                else if (txtQuickSizing.Visibility == Visibility.Visible && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == false)
                {
                    // Same sequence as the confirmed branch above, but with no prompt because
                    // nothing has been edited.
                    frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                    _frmProjectPreferences.Owner = this;
                    _frmProjectPreferences.ShowDialog();
                    // As in the first branch, clearing follows the dialog, and the remembered
                    // fluid and preferred units are applied after it.
                    ClearAllData();

                    if (fluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || fluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    }

                    cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                    lblOutletPressureUOM.Text = cboInletPressureUOM.Text;
                    cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                    cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                    clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sTemperatureUOM = clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                }
                else if (clsGlobalVariables.objclsGlobalVariables.bIsDataSaved == false && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true)
                {
                    // Reached only when neither quick sizing branch matched. Changed data that is
                    // not yet saved gets the same warning and, on Yes, the same dialog, clear and
                    // unit reset sequence.
                    System.Windows.Forms.DialogResult result = frmMessageBox.ShowMsg
                    (
                        "Sizing inputs may be lost. Do you want to continue?",
                        "ValvePilot",
                        frmMessageBox.MessageBoxButtons.YesNo,
                        frmMessageBox.MessageBoxIcons.Question
                    );
                    
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                        _frmProjectPreferences.Owner = this;
                        _frmProjectPreferences.ShowDialog();
                        ClearAllData();

                        if (fluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        }
                        else if (fluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || fluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        }
                        else if (fluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                        {
                            cmboxFluidName.SelectedValue = selcetedfluid;
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                        }

                        cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                        lblOutletPressureUOM.Text = cboInletPressureUOM.Text;
                        cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                        cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                        clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureUOM = clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateUOM = clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                    }
                    else
                    {
                        // Declining leaves data and units untouched and returns early, after
                        // restoring the button image.
                        mnuSettings.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project_Preferences.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        return;
                    }
                }
                else if (clsGlobalVariables.objclsGlobalVariables.bIsDataSaved == true && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true)
                {
                    // Saved project with new changes. While the line item list is hidden, the user
                    // chooses between saving the changes before the preferences open or opening
                    // them without saving.
                    if (cboLineItemList.Visibility == Visibility.Hidden)
                    {
                        // Addd line item window opened
                        System.Windows.Forms.DialogResult result = frmMessageBox.ShowMsg
                                                                 (
                                                                    string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWant2SaveChange, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                                    "ValvePilot",
                                                                    frmMessageBox.MessageBoxButtons.YesNo,
                                                                    frmMessageBox.MessageBoxIcons.Question
                                                                 );
                        
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The save object is created on first use, so SaveLineItem always has
                            // an instance to call.
                            if (clsObjectClass.objclsSaveData == null)
                            {
                                clsObjectClass.clsSaveData_Instance();
                            }
                            // Once the line item is stored, the saved flags and isAddItemSaved are
                            // set before the list is refilled.
                            clsObjectClass.objclsSaveData.SaveLineItem();
                            clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                            clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                            isAddItemSaved = true;

                            // bInInitializeComponent is raised only for the duration of
                            // LoadProjectLineItem, which refills cboLineItemList by reference. It
                            // is lowered straight after, so the flag is true only while the list
                            // is being refilled.
                            bInInitializeComponent = true;
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                            bInInitializeComponent = false;

                            // With the item stored, the line-item and changed flags are cleared.
                            // The window then switches from the quick sizing box to the line item
                            // list and chkShowAllRev.
                            clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = false;
                            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                            bIsLineItemAdded = false;
                            txtQuickSizing.Visibility = Visibility.Hidden;
                            cboLineItemList.Visibility = Visibility.Visible;
                            chkShowAllRev.Visibility = Visibility.Visible;

                            // The preferences dialog opens only after the save and list reload, so
                            // it appears with the item already stored and listed.
                            frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                            _frmProjectPreferences.Owner = this;
                            _frmProjectPreferences.ShowDialog();

                            // Add, Copy and Delete are enabled again with their normal images, now
                            // that the window is back in list mode.
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        }
                        else
                        {
                            // Declining the save still opens the preferences. Nothing is saved
                            // here, and the changed flag stays set until it is cleared further
                            // down.
                            frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                            _frmProjectPreferences.Owner = this;
                            _frmProjectPreferences.ShowDialog();
                        }
                    }
                    else //After title valve configuration.
                    {
                        // With the line item list showing, the revision dialog and then the
                        // preferences open only when a project name is set and a sizing line item
                        // exists. Otherwise this branch opens no dialog at all, though the reload
                        // after the chain still runs.
                        if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                        {
                            // The revision dialog is modal, so the preferences dialog opens only
                            // after it has closed.
                            frmSaveRevision _frmSaveRevision = new frmSaveRevision();
                            _frmSaveRevision.Owner = this;
                            _frmSaveRevision.ShowDialog();

                            frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                            _frmProjectPreferences.Owner = this;
                            _frmProjectPreferences.ShowDialog();
                        }
                    }
                }
                else if (clsGlobalVariables.objclsGlobalVariables.bIsDataSaved == true && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == false)
                {
                    // Saved and unchanged. Only the dialog opens, and the unit combo boxes are not
                    // reset in this branch.
                    frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                    _frmProjectPreferences.Owner = this;
                    _frmProjectPreferences.ShowDialog();
                }
                else if (txtQuickSizing.Visibility == Visibility.Hidden && clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == false)
                {
                    // Hidden quick sizing box and no changes. Units are reset as in the quick
                    // sizing branches, but ClearAllData is not called, so the entered values stay.
                    frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                    _frmProjectPreferences.Owner = this;
                    _frmProjectPreferences.ShowDialog();

                    if (fluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || fluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    }

                    cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                    lblOutletPressureUOM.Text = cboInletPressureUOM.Text;
                    cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                    cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                    clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sTemperatureUOM = clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                }
                else
                {
                    // Fallback for any state not matched above. It runs the same steps as the
                    // previous branch: dialog, fluid and units, no clearing.
                    frmProjectPreferences _frmProjectPreferences = new frmProjectPreferences();
                    _frmProjectPreferences.Owner = this;
                    _frmProjectPreferences.ShowDialog();

                    if (fluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || fluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    }
                    else if (fluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        cmboxFluidName.SelectedValue = selcetedfluid;
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    }

                    cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                    lblOutletPressureUOM.Text = cboInletPressureUOM.Text;
                    cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                    cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                    clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sTemperatureUOM = clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                }

                // The normal image is restored for every path that reaches the end of the chain.
                mnuSettings.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project_Preferences.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                // With a project named, sizing and valve finder data are cleared and set again
                // after the dialog. With an empty or null project name, this reload is skipped.
                if (!string.IsNullOrEmpty(clsGlobalVariables.objclsGlobalVariables.G_sProjectName))
                {
                    // Clearing comes before SetSizingData, so nothing left over from before the
                    // dialog remains when the data is set again.
                    ClearValveFinderdata();
                    ClearSizingGlobalData();
                    ClearServiceConditionTxtBx();

                    clsObjectClass.objclquaroDorSelection.SetSizingData();

                    // The sizing and valve finder load steps run only when bIquaroDorDataLoaded is
                    // true. Otherwise SetSizingData is the only call made after the clearing.
                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                    {
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                        LoadValveFinderData();
                    }
                    // The changed flag is cleared here after the reload, and again at the very end
                    // of the handler.
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                }

                // The flow type for the selected flow rate unit comes from the database. Liquid
                // and LiquidCO2 query the LIQUIDFLOW category, while Gas and Steam both query
                // GASFLOW, even though Steam filled the combo with the SteamFlow list. For any
                // other fluid type, flowType keeps its earlier value.
                Sizing_GetDataFromDatabase objGetDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.LiquidCO2.ToString())
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
                else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");

                // Only the exact string "Mass" gives the W suffix; any other flow type, including
                // null or empty, gives Q. For example, a unit looked up as "Mass" shows the
                // localized flow rate text followed by ", W".
                if (_sizingDataFromDatabase.flowType == "Mass")
                    lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
                else if (_sizingDataFromDatabase.flowType != "Mass")
                    lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q";

                // This final reset means that any branch running to the end leaves the window
                // marked as unchanged.
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
            }//Try
            catch (Exception ex)
            {
                // Failure path for any exception in the handler. It restores the normal button
                // image and shows the exception text in an OK message box.
                mnuSettings.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project_Preferences.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                frmMessageBox.ShowMsg
                (
                    ex.Message,
                    "ValvePilot",
                    frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Info
                );
            }
        }//mnuSettings_Click.

        /// <summary>
        /// Opens the PED Values Window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPED_Click(object sender, RoutedEventArgs e)
        {
            // Before the dialog opens, values are copied into row 0 of the shared two-column
            // arrays, with the value in column 0 and its unit in column 1.
            mnuPED.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_PED.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            
            // The temperature is copied only when G_iProjectMode equals 1. In any other mode,
            // arrTemperaturePED keeps whatever it held before.
            if (clsGlobalVariables.G_iProjectMode == 1)
            {
                arrTemperaturePED[0, 0] = txtTemperature1.Text;
                arrTemperaturePED[0, 1] = cboTempUOM.SelectedValue.ToString();
            }
            // The pipe size is copied only when one is selected, and its unit comes from the
            // velocity or pipe size unit combo. Without a selection, the array keeps its earlier
            // contents.
            if (cboInletPipeSize.SelectedValue != null)
            {
                arrInletPipeSizePED[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                arrInletPipeSizePED[0, 1] = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
            }
            
            // The dialog is modal and owned by this window, so the button image is reset only
            // after it closes.
            PED _frmPED = new PED();
            _frmPED.Owner = this;
            _frmPED.ShowDialog();

            mnuPED.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_PED.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
        }

        /// <summary>
        /// Opens the graph window only when valve Kvs, inlet pressure and outlet pressure are all
        /// nonzero. If any one is zero, for example Kvs 2.5 with inlet 10 and outlet 0, it shows
        /// the localized resPlsSelValveFinder message and returns. Unlike the other two buttons,
        /// its background image is not changed.
        /// </summary>
        private void mnuGraph_Click(object sender, RoutedEventArgs e)
        {
            // The test is for exact zero only, so any nonzero value, including a negative one,
            // passes.
            if (clsGlobalVariables.objclsGlobalVariables.G_dValveKvs == 0 || clsGlobalVariables.objclsGlobalVariables.G_dValveInletPres == 0 || clsGlobalVariables.objclsGlobalVariables.G_dValveOutletPres == 0)
            {
                // DoEvents handles queued window messages, such as repaints, before the modal
                // message box blocks the thread.
                System.Windows.Forms.Application.DoEvents();
                frmMessageBox.ShowMsg
                (
                    string.Format
                    (
                        clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                        LanguageResources.Resource.resPlsSelValveFinder,
                        clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol
                    ),
                    "ValvePilot",
                    frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Info
                );
                return;
            }
            // The graph window is modal and owned by this window, so the handler returns only
            // after it closes.
            frmGraph _frmGraph = new frmGraph();
            _frmGraph.Owner = this;
            _frmGraph.ShowDialog();
        }
        #endregion


    }//Class
}//Namespace
