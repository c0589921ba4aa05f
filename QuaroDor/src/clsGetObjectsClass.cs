/*
 * Keeps one object per calculation class in static fields, so every instance of this class, and
 * there may be many, hands back the same objects. A caller constructs the holder and calls the
 * _Instance method it needs, and objects of different classes come into being independently, each
 * on its own first request.
 */
using System;

namespace QuaroDor
{
    /// <summary>
    /// Hands out the shared calculation objects; each _Instance method creates its object only
    /// when the field is still null. The constructor creates nothing, since the database and
    /// property classes make an instance of this class in their field initialisers.
    /// </summary>
    public class clsGetObjectsClass
    {
        #region Public Members

        /// <summary>
        /// These fields are public and static, so assigning one directly changes the object every
        /// later _Instance call returns, and setting one back to null makes the next call build a
        /// fresh object.
        /// </summary>
        public static Sizing_GetDataFromDatabase objGetLiquidDataFromDatabase = null;

        public static clsUnitsConversion objUnitsConversion = null;

        public static Sizing_CalculateThermoDynamicProperties objPvCalculation = null;

        public static Sizing_CommonFunctions objSizingCommonFunctions = null;

        public static Sizing_Aerodynamic_IEC_2010_11 objSizingAerodynamic = null;

        public static Sizing_GaquaroDorCalculations objGaquaroDorCalculations = null;

        public static Sizing_LiquidSizingCalculations objLiquidSizingCalculations = null;

        #endregion

        #region Public Methods

        public Sizing_GetDataFromDatabase clsGetLiquidDataFromDatabase_Instance()
        {
            if (objGetLiquidDataFromDatabase == null)
                objGetLiquidDataFromDatabase = new Sizing_GetDataFromDatabase();
            return objGetLiquidDataFromDatabase;
        }

        public clsUnitsConversion clsUnitsConversion_Instance()
        {
            if (objUnitsConversion == null)
                objUnitsConversion = new clsUnitsConversion();
            return objUnitsConversion;
        }

        /// <summary>
        /// The field and method carry Pv in their names but hold the
        /// Sizing_CalculateThermoDynamicProperties object, which the compressibility factor is also
        /// reached through.
        /// </summary>
        public Sizing_CalculateThermoDynamicProperties clsPvCalculation_Instance()
        {
            if (objPvCalculation == null)
                objPvCalculation = new Sizing_CalculateThermoDynamicProperties();
            return objPvCalculation;
        }

        /// <summary>
        /// Sizing_CommonFunctions keeps no state between calls besides its N2 constant, so the one
        /// shared object can serve every sizing calculation at once.
        /// </summary>
        public Sizing_CommonFunctions Sizing_CommonFunctions_Instance()
        {
            if (objSizingCommonFunctions == null)
                objSizingCommonFunctions = new Sizing_CommonFunctions();
            return objSizingCommonFunctions;
        }

        public Sizing_Aerodynamic_IEC_2010_11 Sizing_Aerodynamic_IEC_2010_11_Instance()
        {
            if (objSizingAerodynamic == null)
                objSizingAerodynamic = new Sizing_Aerodynamic_IEC_2010_11();
            return objSizingAerodynamic;
        }

        public Sizing_GaquaroDorCalculations clsGaquaroDorCalculations_Instance()
        {
            if (objGaquaroDorCalculations == null)
                objGaquaroDorCalculations = new Sizing_GaquaroDorCalculations();
            return objGaquaroDorCalculations;
        }

        public Sizing_LiquidSizingCalculations clsLiquidSizingCalculations_Instance()
        {
            if (objLiquidSizingCalculations == null)
                objLiquidSizingCalculations = new Sizing_LiquidSizingCalculations();
            return objLiquidSizingCalculations;
        }

        #endregion
    }
}
