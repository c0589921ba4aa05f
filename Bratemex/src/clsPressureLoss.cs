/*
 * Computes the pressure loss of flow through a pipe, and a permissible limit, from public fields
 * the caller sets beforehand. CalculatePresssureLoss runs four steps in order, and each step
 * writes fields the next one reads. The steps are: the Reynolds number from Q_m3s, D_meters and
 * kinematicViscosity; then Lambda by flow regime; then PVR from Lambda, rho_kgperm3 and velocity;
 * then PVR_Permissible from the shared pressure-loss form. Errors are shown through frmMessageBox
 * rather than rethrown, so a failing step leaves its field unchanged and the later steps still
 * run.
 */
using System;

namespace Bratemex
{
    class clsPressureLoss
    {
        public double Lambda;
        public double rho_kgperm3;
        public double Q_m3s;
        public double D_meters;
        public double D_mm;
        public double kinematicViscosity;
        public double PVR;
        public double Reynoldsnumber;
        public double PVR_Permissible;
        public double velocity;
        public double L_meters = 10;
        public double k = 5e-05;

        /// <summary>
        /// Order matters here: Step2 reads the Reynoldsnumber that Step1 writes, and Step3 reads
        /// the Lambda that Step2 writes, while Step4 reads neither.
        /// </summary>
        public void CalculatePresssureLoss()
        {
            try
            {
                Calculate_Step1_Reynoldsnumber();
                Calculate_Step2_PipeFriction();
                Calculate_Step3_pressureloss();
                Calculate_Step4_Maxpermissiblepressureloss();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void Calculate_Step1_Reynoldsnumber()
        {
            try
            {
                // Q divided by the cross-section area is the mean speed, so this equals v·D/ν; Q
                // 0.01, D 0.1 and viscosity 1e-6 give about 127324.
                Reynoldsnumber = (Q_m3s * D_meters / ((Math.PI / 4) * (Math.Pow(D_meters, 2)) * kinematicViscosity));
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void Calculate_Step2_PipeFriction()
        {
            // At 2320 or below the flow is treated as laminar; a NaN Reynolds number matches
            // neither branch and leaves Lambda unchanged.
            if (Reynoldsnumber <= 2320)
            {
                CalculateLambda_LaminarFlow();
            }
            else if (Reynoldsnumber > 2320)
            {
                CalculateLambda_TurbulantFlow();
            }
        }

        private void Calculate_Step3_pressureloss()
        {
            try
            {
                // Darcy-Weisbach with the pipe length L_meters. velocity must already be set, since
                // this class never computes it. rho 1000, v 2, Lambda 0.02, L 10 and D 0.1 give 4000.
                PVR = (rho_kgperm3 * Math.Pow(velocity, 2) / 2) * Lambda * L_meters / D_meters;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void Calculate_Step4_Maxpermissiblepressureloss()
        {
            try
            {
                // Creates the shared form on first use so that p1 can be read.
                if (clsObjectClass.objfrmPressureLoss == null)
                {
                    clsObjectClass.frmPressureLoss_Instance();
                }

                // The limit is a tenth of p1, so a p1 of 5 gives 0.5.
                PVR_Permissible = 0.1 * clsObjectClass.objfrmPressureLoss.p1;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void CalculateLambda_TurbulantFlow()
        {
            int i = 1;
            double value = 0;
            double slambda = 0;
            try
            {
                // The regime test Re·sqrt(Lambda)·k/D > 200 starts from the fully rough Lambda,
                // which also seeds the Colebrook-White passes.
                Lambda = Math.Pow((1 / ((2 * Math.Log10(D_meters / k) + 1.14))), 2);
                // With D 0.1 and k 5e-05 the seed Lambda is about 0.0167, so Re 127324 gives a
                // value of about 8.2 and takes the iterative branch.
                value = (Reynoldsnumber * Math.Sqrt(Lambda) * (k / D_meters));
                if (value <= 200)
                {
                    // Runs a fixed three passes, each feeding the previous Lambda back in; no
                    // convergence test is made.
                    for (i = 1; i <= 3; i++)
                    {
                        slambda = (-2 * Math.Log10 (((k / (D_meters * 3.71)) + (2.51 / (Reynoldsnumber * Math.Sqrt(Lambda))))));
                        Lambda = Math.Pow((1 / slambda), 2);
                    }
                }
                else if (value > 200)
                {
                    Lambda = Math.Pow((1 / ((2 * Math.Log10(D_meters / k) + 1.14))), 2);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void CalculateLambda_LaminarFlow()
        {
            try
            {
                // Re 1000 gives 0.064, and Re 0 gives infinity, since double division does not
                // throw.
                Lambda = 64 / Reynoldsnumber;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
