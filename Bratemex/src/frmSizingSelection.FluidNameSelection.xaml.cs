#region
// System NameSpaces (alphabetized)
using System;
using System.Drawing.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Windows.Controls.Primitives;
using System.Windows.Shell;

using System.Resources;
using System.Data.Sql;
using System.Data.SqlClient;

using Bratemex.LanguageResources;
using SGlobal;

#endregion




namespace Bratemex
{
  public partial class frmSizingSelection : Window
  {
    #region
    /// <summary>
    /// Runs when the user picks another fluid. After data has loaded, it resets the fluid-dependent
    /// inputs and works out the fluid type for each pressure condition. It then picks the flow-rate
    /// unit list and unit, and clears calculated flags. The flow-rate label is refreshed on every
    /// call. Any exception is caught at the end and shown in a message box, and whatever was
    /// changed before the throw stays changed.
    /// </summary>
    private void cmboxFluidName_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //***************************************************
      //TAG:     private void cmboxFluidName_SelectionChanged
      //PURPOSE: Fluid Name Selection Change
      //***************************************************

      try
      {
        // Holds the custom fluid name as it is cleared here. In Comparison mode it is set again,
        // and each value is copied into the global other-fluid name.
        string strOtherFluidName;
        // While the form is still loading this flag is false, so the whole reset block is skipped.
        // Only the flow-type lookup and the flow-rate label update after this block run.
        if (this.bIsDataLoaded == true)
        {
          // Holds the fluid type as it was before this change. The liquid-only reload, the
          // unit-restore step and the unit-change message later compare against it.
          sPrevFluidTypeTemp = clsGlobalVariables.Sizing.G_sInputFluidType;
          // Saves the unit the user had selected before the change, so it can be put back if the
          // fluid type ends up the same. If no unit is selected, ToString on a null value throws
          // and the catch block reports it.
          sPrevFluidTypeUOM = cboFlowRateUOM.SelectedValue.ToString();
          clsGlobalVariables.Sizing.G_bIsUserChange = false;
          this.IsMsgShown = false;
          IsCustomerEntry = false;
          //Sets Fluid Type Static Text to its Default Value.
          ClearFluidPropertiesTxtBx();


          // The group box and its border are set to the same height together, so the two stay in
          // line.
          grpFluidName.Height = 100;
          brdFliudName.Height = 100;
          //Selects High Velocity Index from C.B.
          cboVelocityOrPipeSize.SelectedIndex = 0;
          //Clears Custom Fluid Name TextBox.
          txtOtherFluidName.Text = strOtherFluidName = "";
          // Clears the global custom name as well as the text box, so a name typed for an earlier
          // fluid is not kept.
          clsGlobalVariables.Sizing.G_sOtherFluidName = strOtherFluidName;
          string strFluidStateTemp = cboFlowRateUOM.SelectedValue.ToString();

          // The properties check box is shown by default on each change. Only fluid id 40 hides it
          // again further down.
          chkShowProperties.Visibility = System.Windows.Visibility.Visible;
          // If nothing is selected, G_sFluidId keeps the previous id, and the name lookup below
          // resolves that earlier id.
          if (cmboxFluidName.SelectedValue != null)
          {
            clsGlobalVariables.Sizing.G_sFluidId = cmboxFluidName.SelectedValue.ToString();
          }
          clsGlobalVariables.Sizing.G_sFluidName = clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(clsGlobalVariables.Sizing.G_sFluidId);
          // Resets the state label to the generic text. Fluid ids 38 and 40, and the Temperature
          // section, replace it later.
          txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
            Bratemex.LanguageResources.Resource.resFluidState, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
          // A chained assignment that gives the current combo unit to all three condition rows and
          // the global. In arrFlowRate, column 0 holds the flow value and column 1 holds its unit.
          arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
            cboFlowRateUOM.SelectedValue.ToString();

          #region Code for Valve Finder
          // Fluid id 31 hides the valve finder button and the application, material, connection
          // and elastomer inputs. It shows the selection and article borders with blank label
          // text. Every other fluid only makes the button visible again.
          if (clsGlobalVariables.Sizing.G_sFluidId == "31") //Fluid Property : Valve Selection
          {
            btnValvefinder.Visibility = System.Windows.Visibility.Hidden;
            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;
            lblArticle.Text = lblValveSelection.Text = "  ";
            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
            txtConnection.Visibility = System.Windows.Visibility.Hidden;
            comboConn.Visibility = System.Windows.Visibility.Hidden;
            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
            comboElasto.Visibility = System.Windows.Visibility.Hidden;
            txtblkType.Visibility = System.Windows.Visibility.Hidden;
            brdType.Visibility = System.Windows.Visibility.Hidden;
            txtblkType.Visibility = System.Windows.Visibility.Hidden;
            brdApplication.Visibility = System.Windows.Visibility.Hidden;
            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
            borderSelection.Visibility = System.Windows.Visibility.Visible;
            BorderArticle.Visibility = System.Windows.Visibility.Visible;
            // The image URI is built from baseDir with UriKind.Absolute, so baseDir must form an
            // absolute URI. Otherwise the Uri constructor throws and the catch block reports it.
            btnValvefinder.Background = new ImageBrush()
            {
              ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
              Stretch = Stretch.None,
              TileMode = TileMode.None
            };
          }

          else
          {
            btnValvefinder.Visibility = System.Windows.Visibility.Visible;
          }
          #endregion Code for Valve Finder        
          //Disables Re-Calculate Buttons if Calculation is  done already.
          if (isCalculatedFlg)
          {
            SetBtnRecalculate_CmbBox();
          }
          // The grid source is cleared before the reset binding, so rows from the previous fluid
          // are not shown while it is rebuilt.
          grdSizing.ItemsSource = null;

          BindSizingGrid_RESET();

          // Both custom-fluid inputs are hidden by default. In Comparison mode, fluid id 57 then
          // goes through OtherFluidOperations.
          txtOtherFluidName.Visibility = System.Windows.Visibility.Hidden;
          cboFluidStateForOther.Visibility = System.Windows.Visibility.Hidden;

          // Sets sPrevFluidType to the type held at this point. Every per-condition check in the
          // switch compares against it, and it is not updated between conditions.
          sPrevFluidTypeTemp = sPrevFluidType = clsGlobalVariables.Sizing.G_sInputFluidType;
          // Mode 1 handles condition 1 only. Modes 2 and 3 handle conditions 1 to 3 in order, each
          // reading its own row of the arrays. Any other mode value skips the switch completely.
          switch (clsGlobalVariables.G_iProjectMode)
          {
            //Single.
            case 1:
              // If the condition has an inlet pressure, its temperature is reset or reformatted
              // and the type comes from DetermineFluidType. Without a pressure, the type comes
              // from DetermineFluidForDensity and the unit list may be reloaded.
              if (txtInletPressure1.Text != string.Empty)
              {
                // The saved inlet pressure is zeroed each time a condition with a pressure is
                // processed, before that condition's type is worked out again.
                dbloldInletPress = 0;
                // For fluid ids 38 and 40, the entered temperature is dropped from both the text
                // box and row 0 of the array. SetDefaultTempValue(1) then fills in a default, and
                // the unit is taken from the temperature combo afterwards.
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.
                  arrTemperature[0, 0] = txtTemperature1.Text = String.Empty;
                  SetDefaultTempValue(1);
                  arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                }
                else
                {
                  //For other Fluid Type.
                  txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                }
                // Runs after the temperature text is settled, so the type is worked out from the
                // cleared default or the reformatted value.
                DetermineFluidType(1);
              }

              else //No Inlet pressure.
              {
                DetermineFluidForDensity(1);
                // The list is reloaded only for a real type change that is not between Liquid and
                // Liquid_Compressible. For example, Liquid to Gas loads the gas list, and Liquid
                // to Liquid_Compressible keeps the list. Gas to Steam passes the checks but
                // matches neither the Gas nor the Liquid branch, so nothing is reloaded.
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      //Sets the Flow Unit According to Fluid State.
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        // When no gas preference is stored, whatever PopFlowrate left selected is
                        // kept. The resulting unit is then copied to all three rows and the
                        // global.
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        // Same as the gas branch, but uses the liquid list and the liquid
                        // preference.
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }
              break;

            //Expert.
            case 2:
              //First pressure condition
              if (txtInletPressure1.Text != string.Empty)
              {
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                  clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.
                  arrTemperature[0, 0] = txtTemperature1.Text = String.Empty;
                  SetDefaultTempValue(1);
                  arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                }
                else
                {
                  //For other Fluid Type.
                  txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                }
                DetermineFluidType(1);
              }
              else
              {
                DetermineFluidForDensity(1);
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                          clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }

              //Second pressure condition
              if (txtInletPressure2.Text != string.Empty)
              {
                // Condition 2 uses row 1 of arrTemperature and SetDefaultTempValue(2). Apart from
                // the index, the steps are the same as for condition 1.
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.
                  arrTemperature[1, 0] = txtTemperature2.Text = "";
                  SetDefaultTempValue(2);
                  arrTemperature[1, 1] = cboTempUOM.SelectedValue.ToString();

                }
                else
                {
                  //For other Fluid Type.
                  txtTemperature2.Text = getTempfromText(txtTemperature2.Text);
                }
                DetermineFluidType(2);
              }
              else
              {
                // Works out the density-based type for condition 2. The unit checks that follow
                // compare that result against the pre-change type.
                DetermineFluidForDensity(2);
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                          clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }

              //Third pressure condition
              if (txtInletPressure3.Text != "")
              {
                // Condition 3 uses row 2 of the arrays and index 3 for the helper calls.
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.
                  arrTemperature[2, 0] = txtTemperature3.Text = "";
                  SetDefaultTempValue(3);
                  arrTemperature[2, 1] = cboTempUOM.SelectedValue.ToString();
                }
                else
                {
                  //For other Fluid Type.
                  txtTemperature3.Text = getTempfromText(txtTemperature3.Text);
                }
                DetermineFluidType(3);
              }
              else
              {
                DetermineFluidForDensity(3);
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                          cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }
              break;

            //Comparison.
            case 3:
              // Fluid id 57 goes through OtherFluidOperations and stores two spaces as the custom
              // name. Every other id empties both the name and its text box and hides the state
              // combo.
              if (clsGlobalVariables.Sizing.G_sFluidId == "57")
              {
                OtherFluidOperations();

                clsGlobalVariables.Sizing.G_sOtherFluidName = strOtherFluidName = "  ";
              }
              else
              {
                clsGlobalVariables.Sizing.G_sOtherFluidName = strOtherFluidName = txtOtherFluidName.Text = string.Empty;
                cboFluidStateForOther.Visibility = Visibility.Hidden;
              }
              //First pressure condition
              if (txtInletPressure1.Text != string.Empty)
              {
                // The first comparison condition follows the same steps as in the other modes.
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                  clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.         
                  arrTemperature[0, 0] = txtTemperature1.Text = "";
                  SetDefaultTempValue(1);
                  arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                }

                else
                {
                  //For other Fluid Type.
                  txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                }
                DetermineFluidType(1);
              }

              else //No Inlet pressure.
              {
                DetermineFluidForDensity(1);
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }
              //Second pressure condition
              if (txtInletPressure2.Text != string.Empty)
              {
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.         
                  arrTemperature[1, 0] = txtTemperature2.Text = "";
                  SetDefaultTempValue(2);
                  arrTemperature[1, 1] = cboTempUOM.SelectedValue.ToString();
                }

                else
                {
                  //For other Fluid Type.
                  txtTemperature2.Text = getTempfromText(txtTemperature2.Text);
                }
                DetermineFluidType(2);
              }

              else //No Inlet pressure.
              {
                // In this mode, conditions 2 and 3 without an inlet pressure do not call
                // DetermineFluidForDensity. The checks use the type left by the earlier steps.
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }
              //Third pressure condition
              if (txtInletPressure3.Text != string.Empty)
              {
                dbloldInletPress = 0;
                if (clsGlobalVariables.Sizing.G_sFluidId == "38" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                  //Clears out Temperature TextBox Control.         
                  arrTemperature[2, 0] = txtTemperature3.Text = string.Empty;
                  SetDefaultTempValue(3);
                  arrTemperature[2, 1] = cboTempUOM.SelectedValue.ToString();
                }
                else
                {
                  //For other Fluid Type.
                  txtTemperature3.Text = getTempfromText(txtTemperature3.Text);
                }
                DetermineFluidType(3);
              }
              else //No Inlet pressure.
              {
                // As for condition 2, the unit checks run against whatever type the earlier
                // conditions left.
                if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
                {
                  if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                      clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                  {
                    if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                    {
                      if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                      {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
                        cboFlowRateUOM.SelectedValue.ToString();
                      }
                    }
                  }
                }
              }
              break;
          }


          // Fluid id 38 is forced to Liquid whatever the per-condition logic set, and
          // its state text is set to the incompressible label. The liquid unit list is reloaded
          // unless the previous type was Liquid. Only the global unit is
          // updated here; the array slots are rewritten further down.
          if (clsGlobalVariables.Sizing.G_sFluidId == "38")
          {
            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Liquid.ToString();
            txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
              Bratemex.LanguageResources.Resource.resFlStInComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            // Taken together, the two checks skip the reload when the previous type was either
            // Liquid or Liquid_Compressible, because the new type is always Liquid here. A
            // previous Gas or Steam type loads the liquid list.
            if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                    clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
            {
              if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                  clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
              {
                clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;

                clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
              }
            }
          }


          // Fluid id 40 is set to Steam whatever the per-condition logic decided. It gets the
          // compressible label and the steam unit list with the steam preference, and its unit is
          // written to the rows and the global.
          if (clsGlobalVariables.Sizing.G_sFluidId == "40")
          {
            chkShowProperties.Visibility = System.Windows.Visibility.Hidden;
            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Steam.ToString();
            //UOM to be set from User Preferences
            txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
              Bratemex.LanguageResources.Resource.resFlStComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "SteamFlow");
            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sSteamUOM;

            arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = clsGlobalVariables.Sizing.G_sFlowrateUOM =
              cboFlowRateUOM.SelectedValue.ToString();

            // Inlet-pressure handling runs again once the type is Steam: for condition 1 only in
            // mode 1, and for all three conditions in modes 2 and 3.
            if (clsGlobalVariables.G_iProjectMode == 1)
            {
              OnInletPressureLeave(1);
            }
            else if (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3)
            {
              OnInletPressureLeave(1);
              OnInletPressureLeave(2);
              OnInletPressureLeave(3);
            }
          }

          // For every other fluid, the combo is set to the global unit that the per-condition
          // blocks may have chosen. Ids 38 and 40 keep the selection already made for them.
          if (clsGlobalVariables.Sizing.G_sFluidId != "40" && clsGlobalVariables.Sizing.G_sFluidId != "38")
          {
            cboFlowRateUOM.SelectedValue = clsGlobalVariables.Sizing.G_sFlowrateUOM;
          }
          // Falls back to the first entry so that the later ToString calls on SelectedValue have a
          // value, unless the list is empty.
          if (cboFlowRateUOM.SelectedValue == null)
              cboFlowRateUOM.SelectedIndex = 0;
          clsObjectClass.objclquaroDorSelection.IsFluidStateGas(clsGlobalVariables.Sizing.G_sFluidId);
          // Records this id as the previous fluid id for the next selection change.
          clsGlobalVariables.Sizing.G_sPrevFluidId = clsGlobalVariables.Sizing.G_sFluidId;
          // Runs after the type and unit are settled, so the properties and diagram text reflect
          // the new fluid.
          ShowFluidProperties();


          SetValveDiagramText();


          //Sets Velocity Limit.
          if (clsGlobalVariables.G_iProjectMode == 1)
          {
            if (txtInletPressure1.Text != "")
            {
              SetVelocityLimit(txtPipeSizeOrVelocity1, Convert.ToDouble(arrInletPressure[0, 0]), arrInletPressure[0, 1]);
            }
            if (txtOutletPressure1.Text != "")
            {
              SetVelocityLimit(txtPipeSizeOrVelocity3, Convert.ToDouble(arrOutletPressure[0, 0]), arrOutletPressure[0, 1]);
            }

          }
          else if (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3)
          {
            // If any one of the three inlet values is filled, the whole array goes to the
            // expert-mode method. The outlet array is handled the same way.
            if (!string.IsNullOrEmpty(arrInletPressure[0, 0]) ||
                !string.IsNullOrEmpty(arrInletPressure[1, 0]) ||
                !string.IsNullOrEmpty(arrInletPressure[2, 0]))
            {
              SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
            }

            if (!string.IsNullOrEmpty(arrOutletPressure[0, 0]) ||
                !string.IsNullOrEmpty(arrOutletPressure[1, 0]) ||
                !string.IsNullOrEmpty(arrOutletPressure[2, 0]))
            {
              SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
            }
          }


          // The flow values are copied from the three text boxes, and all three unit slots take
          // the final combo unit. This overwrites the units written earlier in this method.
          arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
          arrFlowRate[1, 0] = txtTotalFlowrate2.Text;
          arrFlowRate[2, 0] = txtTotalFlowrate3.Text;
          arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] =
            cboFlowRateUOM.SelectedValue.ToString();
          clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;


          // Saves the current state label text. The Temperature section compares it against the
          // fixed English text "Fluid State : Compressible", so that test matches only when the
          // formatted resource gives exactly that string.
          sPrevFliudState = txtFluidType.Text;

          // The save-data object is created on first use if it does not exist yet.
          if (clsObjectClass.objclsSaveData == null)
          {
            clsObjectClass.clsSaveData_Instance();
          }
          // When an article is chosen in the valve finder, the PED-calculated flag is cleared. The
          // PED-exists flag is then set to false, and the SRV-calculated flag is cleared in every
          // case.
          if (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null)
          {
            clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
          }
          bool ispedexist = clsGlobalVariables.PED.InstancePED().bIsPEDExist;
          clsGlobalVariables.PED.InstancePED().bIsPEDExist = false;
          if (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null)
          {
            clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
          }
          clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
          #region Temperature Section

          // Runs only when all three temperature boxes are empty. The type comes from
          // DetermineFluidForDensity(1), and the same change filter as in the switch decides
          // whether units are reworked.
          if (this.txtTemperature1.Text == "" && this.txtTemperature2.Text == "" && this.txtTemperature3.Text == "")
          {
            DetermineFluidForDensity(1);
            if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                          clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
            {
              if (!(sPrevFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                  clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
              {
                if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                  // Picks the list by type: Gas gives the gas list, either liquid type gives the
                  // liquid list, and anything else, such as Steam, gives the steam list.
                  if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                  }
                  else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() ||
                           clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString())
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                  }
                  else
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "SteamFlow");
                  }
                  txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                    Bratemex.LanguageResources.Resource.resFluidState, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                  // Fluid ids 15, 23 and 46 are set to Gas whatever the density-based result, and
                  // the gas list is loaded for them.
                  if (clsGlobalVariables.Sizing.G_sFluidId == "15" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "23" ||
                    clsGlobalVariables.Sizing.G_sFluidId == "46")
                  {
                    clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                  }
                  // Each following type block loads its list if needed, applies the stored
                  // preference (or keeps the current unit when the preference is null), and writes
                  // the unit to all three rows and the global.
                  if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() ||
                    clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString())
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();                   
                    // The chained assignment reads the row-2 unit back through every slot, so the
                    // global ends up equal to the unit just stored in the rows.
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
                  }
                  if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "SteamFlow");
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
                  }
                  // The gas list and preference are applied here only when the label saved earlier
                  // was not the compressible text. The last gas branch below applies the
                  // preference again in either case.
                  if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString() && sPrevFliudState != "Fluid State : Compressible")
                  {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
                  }
                  if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                  {
                    // When the id equals the literal string "null", only the compressible label is
                    // set. Any other gas fluid gets the gas preference unit in the combo, the rows
                    // and the global.
                    if (clsGlobalVariables.Sizing.G_sFluidId == "null"
                      || clsGlobalVariables.Sizing.G_sFluidId == "null")
                    {
                      txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                        Bratemex.LanguageResources.Resource.resFlStComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    }
                    else
                    {
                      // If the gas preference is null, the current selection is kept, as with the
                      // null checks used elsewhere in this method.
                      cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                      arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                      clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
                    }
                  }
                  else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                  {
                    // Steam gets the steam preference, and any remaining type falls to the liquid
                    // preference. The combo, rows and global are updated the same way in both
                    // cases.
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];

                  }
                  else
                  {
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
                  }
                }
              }
            }
          }


          // If the fluid type ends up the same as before the change, the unit the user had
          // selected is put back. The two excluded pairs always have different types, so only the
          // equality test decides. Only the combo is changed, not the rows or the global.
          if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                    clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
          {
            if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
            {
              if (sPrevFluidTypeTemp == clsGlobalVariables.Sizing.G_sInputFluidType)
              {
                cboFlowRateUOM.SelectedValue = this.sPrevFluidTypeUOM;
              }
            }
          }

          #endregion
          #region Steam
          // Fluid id 40 is set to Steam again after the restore step. The steam preference
          // therefore wins over any unit that was put back.
          if (clsGlobalVariables.Sizing.G_sFluidId == "40")
          {
            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Steam.ToString();
            clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "SteamFlow");
            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
            clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
            arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
            clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1];
          }
          #endregion

          // The message appears only when a flow value is entered, the type changed (not between
          // the two liquid types), and the unit now differs from the saved one. Entered values are
          // left as they are.
          if (txtTotalFlowrate1.Text != "" || txtTotalFlowrate2.Text != "" || txtTotalFlowrate3.Text != "")
          {
            if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid.ToString() &&
                    clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString()))
            {
              if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid_Compressible.ToString() &&
                  clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
              {

                if (sPrevFluidTypeTemp != clsGlobalVariables.Sizing.G_sInputFluidType && sPrevFluidTypeUOM != cboFlowRateUOM.SelectedValue.ToString())
                {
                  // Processes pending window messages so the form catches up on its updates before
                  // the modal message box opens.
                  System.Windows.Forms.Application.DoEvents();
                  frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                }
              }
            }
          }
        }
        // Runs on every call, including before data is loaded. It looks up whether the selected
        // unit is a mass or volume flow, using the LIQUIDFLOW category for both liquid types and
        // GASFLOW for gas and steam.
        QuaroDor.Sizing_GetDataFromDatabase objclquaroDorFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
        // Any other type, such as an empty one, matches no case, and flowType keeps its previous
        // value.
        switch (clsGlobalVariables.Sizing.G_sInputFluidType)
        {
          case "Liquid":
          case "Liquid_Compressible":
            if (cboFlowRateUOM.SelectedValue != null)
            {
              _sizingDataFromDatabase.flowType =
                objclquaroDorFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
            }
            break;
          case "Gas":
          case "Steam":
            if (cboFlowRateUOM.SelectedValue != null)
            {
              _sizingDataFromDatabase.flowType =
                objclquaroDorFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");
            }
            break;
        }
        // "Mass" adds ", W" to the flow-rate label. Any other value, including null, adds ", Q".
        if (_sizingDataFromDatabase.flowType == "Mass")
        {
          lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
            Bratemex.LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
        }
        else if (_sizingDataFromDatabase.flowType != "Mass")
        {
          lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
            Bratemex.LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q";
        }
        // Resets the custom-name box background to white on every call.
        txtOtherFluidName.Background = Brushes.White;
        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
      }
      catch (Exception ex)
      {
        // The full exception text, including the stack trace, is shown. Changes made before the
        // throw are not rolled back.
        frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
      }
    }
    #endregion 
  
  }

}
