using System;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;



namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Resets every stored sizing output to string.Empty so that nothing from a previous
        /// calculation carries into the next result set. Call it before a new calculation, while
        /// the new values are still unset.
        /// </summary>
        public void ClearOutputSizingGlobalData()
        {
            // A failure part way through leaves the fields before it cleared and the fields after
            // it still holding old values. The method does not roll back.
            try
            {
                // Each quantity is stored as three strings, Min, Norm and Max, one per operating
                // case. All three are cleared together so that no case keeps a stale value while
                // the others are blank.
                SGlobal.clsGlobalVariables.Sizing.G_sCvMin = string.Empty;                     // Means Minimum Cv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sCvNorm = string.Empty;                    // Means Normal Cv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sCvMax = string.Empty;                     // Means Maximum Cv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sKvMin = string.Empty;                     // Means Minimum Kv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sKvNorm = string.Empty;                    // Means Normal Kv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sKvMax = string.Empty;                     // Means Maximum Kv value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sKvsMin = string.Empty;                    // Means Minimum Kvs value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm = string.Empty;                   // Means Normal Kvs value for sizing output 
                SGlobal.clsGlobalVariables.Sizing.G_sKvsMax = string.Empty;                    // Means Maximum Kvs value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMin = string.Empty;                   // Means Minimum noise output
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseNorm = string.Empty;                  // Means Normal noise output
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMax = string.Empty;                   // Means Maximum noise output
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMin = string.Empty;           // Means Minimum InLet velocity
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityNorm = string.Empty;          // Means Normal Inlet velocity
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMax = string.Empty;           // Means Maximum Inlet Velocity 
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMin = string.Empty;          // Means Minimum Outlet velocity
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityNorm = string.Empty;        // Means Normal Outlet Velocity
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMax = string.Empty;          // Means Maximum outlet velocity
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = string.Empty;     // Means Minimum inlet flange diameter
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = string.Empty;    // Means Normal inlet flange diameter
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = string.Empty;     // Means Maximum inlet flange diameter
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = string.Empty;    // Means Minimum outlet flange diameter
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = string.Empty;   // Means Normal outlet flange diameter
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = string.Empty;   // Means Maximum outlet flange diamter
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingMin = string.Empty;                // Means Minimum Flashing valuer
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingNorm = string.Empty;               // Means Normal Flashing value
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingMax = string.Empty;                // Means Maximum Flashing value
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationMin = string.Empty;              // Means Minimum cavitation value
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationNorm = string.Empty;             // Means Normal cavitation value
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationMax = string.Empty;              // Means Maximum caviatation value
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMin = string.Empty;                 // Means Minimum warning value
                SGlobal.clsGlobalVariables.Sizing.G_sWarningNorm = string.Empty;                // Means Normal warning value
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMax = string.Empty;                 // Means Maximum warning value
                // The warning message text is cleared along with the per-case warning values, so
                // no text from the last run stays attached to a fresh result.
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMessage = string.Empty;             // Means Sizing output warning message
                SGlobal.clsGlobalVariables.Sizing.G_sPipeExtension = string.Empty;              // Means Pipe extension value output
                // This field lives on objclsGlobalVariables, not on Sizing. Clearing only the
                // Sizing fields would leave the warning ids from the last run in place.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMax = string.Empty;

                // The flange inlet and outlet velocities are separate fields from the inlet and
                // outlet velocities cleared above. Both groups must be reset.
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = string.Empty;          // Means Minimum flange velocity
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = string.Empty;        // Means Normal flange velocity
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = string.Empty;          // Means Maximum flange velocity
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = string.Empty;          // Means Minimum flange velocity
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = string.Empty;        // Means Normal flange velocity
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = string.Empty;          // Means Maximum flange velocity
                // Cvs is cleared apart from Cv, Kv and Kvs. Adding a new output quantity means
                // adding its Min, Norm and Max fields here as well.
                SGlobal.clsGlobalVariables.Sizing.G_sCvsMin = string.Empty;                     // Means Minimum Cvs value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sCvsNorm = string.Empty;                    // Means Normal Cvs value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sCvsMax = string.Empty;                     // Means Maximum Cvs value for sizing output
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = string.Empty;                         // means Minimum laminar value of sizing
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = string.Empty;                        // means Normal laminar value of sizing
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception is reported in full text in an error box and is not rethrown. The
                // caller goes on with whatever fields were cleared before the failure.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
