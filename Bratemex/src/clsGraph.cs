using System;
using System.Collections;
using SGlobal;

namespace Bratemex
{
    /// <summary>
    /// Characteristic curves of a self-operated regulator for frmGraph: the controlled pressure
    /// (p2 of a pressure reducing valve, p1 of a back pressure regulator, in bar g) over Kv from 0
    /// to the valve's Kvs. The tables map Kv (boxed double) to pressure.
    /// </summary>
    class clsGraph
    {
        // Kv points of the curves in percent of Kvs; the graph marks the working range between
        // the points 2 and 4 and labels the curves at point 3. The last point is Kvs itself, the
        // key frmGraph looks the curves up by.
        private readonly double[] dPressRedPer = { 0, 10, 20, 40, 60, 80, 100 };
        private readonly double[] dBackPressPer = { 0, 10, 30, 50, 70, 90, 100 };

        // Proportional deviation of the controlled pressure at full Kvs, as a share of the pressure
        // at Kv 0.
        private const double dDeviation = 0.2;

        public void Calculate_BackPress_KvsPer(double dKvs, ref double[] dPerKvs)
        {
            for (int i = 0; i < dPerKvs.Length; i++)
                dPerKvs[i] = dBackPressPer[i] == 100 ? dKvs : dKvs * dBackPressPer[i] / 100;
        }

        public void Calculate_PressRed_KvsPer(double dKvs, ref double[] dPerKvs)
        {
            for (int i = 0; i < dPerKvs.Length; i++)
                dPerKvs[i] = dPressRedPer[i] == 100 ? dKvs : dKvs * dPressRedPer[i] / 100;
        }

        /// <summary>
        /// Lower characteristic: from the lower end of the chosen valve's set range at Kv 0,
        /// falling (pressure reducing) or rising (back pressure) by the deviation towards Kvs.
        /// </summary>
        public void Calculate_P2Min(ref double[] dPerKvs, ref Hashtable htP2Min)
        {
            double dKvs = dPerKvs[dPerKvs.Length - 1];
            double dSetPressure = clsGlobalVariables.objclsGlobalVariables.G_dValveInletPres;
            double dSign = clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)clsGlobalVariables.e_RegulatorType.Back_Pressure_Regulator ? 1 : -1;
            foreach (double dKv in dPerKvs)
                htP2Min[dKv] = dSetPressure * (1 + dSign * dDeviation * dKv / dKvs);
        }

        /// <summary>
        /// Upper characteristic: the lower one moved up to the upper end of the set range.
        /// </summary>
        public void Calculate_P2Max(ref double[] dPerKvs, ref Hashtable htP2Min, ref Hashtable htP2Max)
        {
            double dRange = clsGlobalVariables.objclsGlobalVariables.G_dValveOutletPres - clsGlobalVariables.objclsGlobalVariables.G_dValveInletPres;
            foreach (double dKv in dPerKvs)
                htP2Max[dKv] = (double)htP2Min[dKv] + dRange;
        }

        /// <summary>
        /// Curve of one operating condition ("Min", "Norm" or "Max"): the lower characteristic
        /// moved so that it passes through the condition's pressure at the working point 3.
        /// </summary>
        public void Calculate_P2Norm(ref double[] dPerKvs, ref Hashtable htP2Min, ref Hashtable htP2Max, ref Hashtable htP2Norm, double dPressure, string sCondition)
        {
            double dShift = dPressure - (double)htP2Min[dPerKvs[3]];
            foreach (double dKv in dPerKvs)
                htP2Norm[dKv] = (double)htP2Min[dKv] + dShift;
        }
    }
}
