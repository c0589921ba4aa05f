#pragma warning disable 1591

namespace Bratemex.bin.Debug.UpdatedXSDVersion {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("UpdatedTempVer")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class UpdatedTempVer : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SizingDataTable : global::System.Data.TypedTableBase<SizingRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnProjectName = new global::System.Data.DataColumn("ProjectName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectName);
                this.columnLineID = new global::System.Data.DataColumn("LineID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLineID);
                this.columnRevisionID = new global::System.Data.DataColumn("RevisionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRevisionID);
                this.columnInputFluidType = new global::System.Data.DataColumn("InputFluidType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInputFluidType);
                this.columnOutputFluidType = new global::System.Data.DataColumn("OutputFluidType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutputFluidType);
                this.columnFluidName = new global::System.Data.DataColumn("FluidName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFluidName);
                this.columnFluidId = new global::System.Data.DataColumn("FluidId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFluidId);
                this.columnInletPressureUOM = new global::System.Data.DataColumn("InletPressureUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletPressureUOM);
                this.columnOutletPressureUOM = new global::System.Data.DataColumn("OutletPressureUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletPressureUOM);
                this.columnTemperatureUOM = new global::System.Data.DataColumn("TemperatureUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureUOM);
                this.columnFlowrateUOM = new global::System.Data.DataColumn("FlowrateUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowrateUOM);
                this.columnPipeSizeUOM = new global::System.Data.DataColumn("PipeSizeUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPipeSizeUOM);
                this.columnVelocityUOM = new global::System.Data.DataColumn("VelocityUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVelocityUOM);
                this.columnInletPressureMin = new global::System.Data.DataColumn("InletPressureMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletPressureMin);
                this.columnInletPressureNorm = new global::System.Data.DataColumn("InletPressureNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletPressureNorm);
                this.columnInletPressureMax = new global::System.Data.DataColumn("InletPressureMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletPressureMax);
                this.columnOutletPressureMin = new global::System.Data.DataColumn("OutletPressureMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletPressureMin);
                this.columnOutletPressureNorm = new global::System.Data.DataColumn("OutletPressureNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletPressureNorm);
                this.columnOutletPressureMax = new global::System.Data.DataColumn("OutletPressureMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletPressureMax);
                this.columnTemperatureMin = new global::System.Data.DataColumn("TemperatureMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureMin);
                this.columnTemperatureNorm = new global::System.Data.DataColumn("TemperatureNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureNorm);
                this.columnTemperatureMax = new global::System.Data.DataColumn("TemperatureMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureMax);
                this.columnFlowrateMin = new global::System.Data.DataColumn("FlowrateMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowrateMin);
                this.columnFlowrateNorm = new global::System.Data.DataColumn("FlowrateNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowrateNorm);
                this.columnFlowrateMax = new global::System.Data.DataColumn("FlowrateMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowrateMax);
                this.columnVapourPressureMin = new global::System.Data.DataColumn("VapourPressureMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVapourPressureMin);
                this.columnVapourPressureNorm = new global::System.Data.DataColumn("VapourPressureNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVapourPressureNorm);
                this.columnVapourPressureMax = new global::System.Data.DataColumn("VapourPressureMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVapourPressureMax);
                this.columnCriticalPressureMin = new global::System.Data.DataColumn("CriticalPressureMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCriticalPressureMin);
                this.columnCriticalPressureNorm = new global::System.Data.DataColumn("CriticalPressureNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCriticalPressureNorm);
                this.columnCriticalPressureMax = new global::System.Data.DataColumn("CriticalPressureMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCriticalPressureMax);
                this.columnSpecificHeatRatioMin = new global::System.Data.DataColumn("SpecificHeatRatioMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecificHeatRatioMin);
                this.columnSpecificHeatRatioNorm = new global::System.Data.DataColumn("SpecificHeatRatioNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecificHeatRatioNorm);
                this.columnSpecificHeatRatioMax = new global::System.Data.DataColumn("SpecificHeatRatioMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecificHeatRatioMax);
                this.columnMolecularWtMin = new global::System.Data.DataColumn("MolecularWtMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMolecularWtMin);
                this.columnMolecularWtNorm = new global::System.Data.DataColumn("MolecularWtNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMolecularWtNorm);
                this.columnMolecularWtMax = new global::System.Data.DataColumn("MolecularWtMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMolecularWtMax);
                this.columnCompressZMin = new global::System.Data.DataColumn("CompressZMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompressZMin);
                this.columnCompressZNorm = new global::System.Data.DataColumn("CompressZNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompressZNorm);
                this.columnCompressZMax = new global::System.Data.DataColumn("CompressZMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompressZMax);
                this.columnViscosityMin = new global::System.Data.DataColumn("ViscosityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnViscosityMin);
                this.columnViscosityNorm = new global::System.Data.DataColumn("ViscosityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnViscosityNorm);
                this.columnViscosityMax = new global::System.Data.DataColumn("ViscosityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnViscosityMax);
                this.columnRelativeDensityMax = new global::System.Data.DataColumn("RelativeDensityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeDensityMax);
                this.columnRelativeDensityMin = new global::System.Data.DataColumn("RelativeDensityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeDensityMin);
                this.columnRelativeDensityNorm = new global::System.Data.DataColumn("RelativeDensityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeDensityNorm);
                this.columnVelocityLimitMax = new global::System.Data.DataColumn("VelocityLimitMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVelocityLimitMax);
                this.columnVelocityLimitMin = new global::System.Data.DataColumn("VelocityLimitMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVelocityLimitMin);
                this.columnPipeSizeMax = new global::System.Data.DataColumn("PipeSizeMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPipeSizeMax);
                this.columnPipeSizeMin = new global::System.Data.DataColumn("PipeSizeMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPipeSizeMin);
                this.columnCvMin = new global::System.Data.DataColumn("CvMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvMin);
                this.columnCvNorm = new global::System.Data.DataColumn("CvNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvNorm);
                this.columnCvMax = new global::System.Data.DataColumn("CvMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvMax);
                this.columnKvMin = new global::System.Data.DataColumn("KvMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvMin);
                this.columnKvNorm = new global::System.Data.DataColumn("KvNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvNorm);
                this.columnKvMax = new global::System.Data.DataColumn("KvMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvMax);
                this.columnKvsMin = new global::System.Data.DataColumn("KvsMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvsMin);
                this.columnKvsNorm = new global::System.Data.DataColumn("KvsNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvsNorm);
                this.columnKvsMax = new global::System.Data.DataColumn("KvsMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKvsMax);
                this.columnNoiseMin = new global::System.Data.DataColumn("NoiseMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseMin);
                this.columnNoiseNorm = new global::System.Data.DataColumn("NoiseNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseNorm);
                this.columnNoiseMax = new global::System.Data.DataColumn("NoiseMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoiseMax);
                this.columnInletVelocityMin = new global::System.Data.DataColumn("InletVelocityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletVelocityMin);
                this.columnInletVelocityNorm = new global::System.Data.DataColumn("InletVelocityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletVelocityNorm);
                this.columnInletVelocityMax = new global::System.Data.DataColumn("InletVelocityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletVelocityMax);
                this.columnOutletVelocityMin = new global::System.Data.DataColumn("OutletVelocityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletVelocityMin);
                this.columnOutletVelocityNorm = new global::System.Data.DataColumn("OutletVelocityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletVelocityNorm);
                this.columnOutletVelocityMax = new global::System.Data.DataColumn("OutletVelocityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletVelocityMax);
                this.columnInletFlangeDiameterMin = new global::System.Data.DataColumn("InletFlangeDiameterMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletFlangeDiameterMin);
                this.columnInletFlangeDiameterNorm = new global::System.Data.DataColumn("InletFlangeDiameterNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletFlangeDiameterNorm);
                this.columnInletFlangeDiameterMax = new global::System.Data.DataColumn("InletFlangeDiameterMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInletFlangeDiameterMax);
                this.columnOutletFlangeDiameterMin = new global::System.Data.DataColumn("OutletFlangeDiameterMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletFlangeDiameterMin);
                this.columnOutletFlangeDiameterNorm = new global::System.Data.DataColumn("OutletFlangeDiameterNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletFlangeDiameterNorm);
                this.columnOutletFlangeDiameterMax = new global::System.Data.DataColumn("OutletFlangeDiameterMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutletFlangeDiameterMax);
                this.columnProjectMode = new global::System.Data.DataColumn("ProjectMode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectMode);
                this.columnOtherFluidName = new global::System.Data.DataColumn("OtherFluidName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOtherFluidName);
                this.columnIsSelected_VelocityLimitOrPipeSize = new global::System.Data.DataColumn("IsSelected_VelocityLimitOrPipeSize", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSelected_VelocityLimitOrPipeSize);
                this.columnTagDescription = new global::System.Data.DataColumn("TagDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTagDescription);
                this.columnIsRecalculate = new global::System.Data.DataColumn("IsRecalculate", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRecalculate);
                this.columnRelDensityUOM = new global::System.Data.DataColumn("RelDensityUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelDensityUOM);
                this.columnAbsoluteViscosityUOM = new global::System.Data.DataColumn("AbsoluteViscosityUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbsoluteViscosityUOM);
                this.columnWarningMin = new global::System.Data.DataColumn("WarningMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarningMin);
                this.columnWarningNorm = new global::System.Data.DataColumn("WarningNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarningNorm);
                this.columnWarningMax = new global::System.Data.DataColumn("WarningMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarningMax);
                this.columnWarningsId = new global::System.Data.DataColumn("WarningsId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarningsId);
                this.columnPipeExtension = new global::System.Data.DataColumn("PipeExtension", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPipeExtension);
                this.columnReductionRatioNorm = new global::System.Data.DataColumn("ReductionRatioNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReductionRatioNorm);
                this.columnReductionRatioMax = new global::System.Data.DataColumn("ReductionRatioMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReductionRatioMax);
                this.columnReductionRatioMin = new global::System.Data.DataColumn("ReductionRatioMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReductionRatioMin);
                this.columnFlangeInletVelocityMin = new global::System.Data.DataColumn("FlangeInletVelocityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeInletVelocityMin);
                this.columnFlangeInletVelocityNorm = new global::System.Data.DataColumn("FlangeInletVelocityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeInletVelocityNorm);
                this.columnFlangeInletVelocityMax = new global::System.Data.DataColumn("FlangeInletVelocityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeInletVelocityMax);
                this.columnFlangeOutletVelocityMin = new global::System.Data.DataColumn("FlangeOutletVelocityMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeOutletVelocityMin);
                this.columnFlangeOutletVelocityNorm = new global::System.Data.DataColumn("FlangeOutletVelocityNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeOutletVelocityNorm);
                this.columnFlangeOutletVelocityMax = new global::System.Data.DataColumn("FlangeOutletVelocityMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlangeOutletVelocityMax);
                this.columnCvsMax = new global::System.Data.DataColumn("CvsMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvsMax);
                this.columnCvsNorm = new global::System.Data.DataColumn("CvsNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvsNorm);
                this.columnCvsMin = new global::System.Data.DataColumn("CvsMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCvsMin);
                this.columnIsPEDCalculated = new global::System.Data.DataColumn("IsPEDCalculated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPEDCalculated);
                this.columnIsSRVCalculated = new global::System.Data.DataColumn("IsSRVCalculated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSRVCalculated);
                this.columnIsUserChange = new global::System.Data.DataColumn("IsUserChange", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsUserChange);
                this.columnFlowMin = new global::System.Data.DataColumn("FlowMin", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowMin);
                this.columnFlowNorm = new global::System.Data.DataColumn("FlowNorm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowNorm);
                this.columnFlowMax = new global::System.Data.DataColumn("FlowMax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlowMax);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLineID,
                                this.columnRevisionID}, true));
                this.columnProjectName.MaxLength = 100;
                this.columnLineID.AllowDBNull = false;
                this.columnRevisionID.AllowDBNull = false;
                this.columnInputFluidType.MaxLength = 50;
                this.columnOutputFluidType.MaxLength = 50;
                this.columnFluidName.MaxLength = 100;
                this.columnFluidId.MaxLength = 20;
                this.columnInletPressureUOM.MaxLength = 50;
                this.columnOutletPressureUOM.MaxLength = 50;
                this.columnTemperatureUOM.MaxLength = 50;
                this.columnFlowrateUOM.MaxLength = 50;
                this.columnPipeSizeUOM.MaxLength = 50;
                this.columnVelocityUOM.MaxLength = 50;
                this.columnInletPressureMin.MaxLength = 50;
                this.columnInletPressureNorm.MaxLength = 50;
                this.columnInletPressureMax.MaxLength = 50;
                this.columnOutletPressureMin.MaxLength = 50;
                this.columnOutletPressureNorm.MaxLength = 50;
                this.columnOutletPressureMax.MaxLength = 50;
                this.columnTemperatureMin.MaxLength = 50;
                this.columnTemperatureNorm.MaxLength = 50;
                this.columnTemperatureMax.MaxLength = 50;
                this.columnFlowrateMin.MaxLength = 50;
                this.columnFlowrateNorm.MaxLength = 50;
                this.columnFlowrateMax.MaxLength = 50;
                this.columnVapourPressureMin.MaxLength = 50;
                this.columnVapourPressureNorm.MaxLength = 50;
                this.columnVapourPressureMax.MaxLength = 50;
                this.columnCriticalPressureMin.MaxLength = 50;
                this.columnCriticalPressureNorm.MaxLength = 50;
                this.columnCriticalPressureMax.MaxLength = 50;
                this.columnSpecificHeatRatioMin.MaxLength = 50;
                this.columnSpecificHeatRatioNorm.MaxLength = 50;
                this.columnSpecificHeatRatioMax.MaxLength = 50;
                this.columnMolecularWtMin.MaxLength = 50;
                this.columnMolecularWtNorm.MaxLength = 50;
                this.columnMolecularWtMax.MaxLength = 50;
                this.columnCompressZMin.MaxLength = 50;
                this.columnCompressZNorm.MaxLength = 50;
                this.columnCompressZMax.MaxLength = 50;
                this.columnViscosityMin.MaxLength = 50;
                this.columnViscosityNorm.MaxLength = 50;
                this.columnViscosityMax.MaxLength = 50;
                this.columnRelativeDensityMax.MaxLength = 50;
                this.columnRelativeDensityMin.MaxLength = 50;
                this.columnRelativeDensityNorm.MaxLength = 50;
                this.columnVelocityLimitMax.MaxLength = 50;
                this.columnVelocityLimitMin.MaxLength = 50;
                this.columnPipeSizeMax.MaxLength = 50;
                this.columnPipeSizeMin.MaxLength = 50;
                this.columnCvMin.MaxLength = 50;
                this.columnCvNorm.MaxLength = 50;
                this.columnCvMax.MaxLength = 50;
                this.columnKvMin.MaxLength = 50;
                this.columnKvNorm.MaxLength = 50;
                this.columnKvMax.MaxLength = 50;
                this.columnKvsMin.MaxLength = 50;
                this.columnKvsNorm.MaxLength = 50;
                this.columnKvsMax.MaxLength = 50;
                this.columnNoiseMin.MaxLength = 50;
                this.columnNoiseNorm.MaxLength = 50;
                this.columnNoiseMax.MaxLength = 50;
                this.columnInletVelocityMin.MaxLength = 50;
                this.columnInletVelocityNorm.MaxLength = 50;
                this.columnInletVelocityMax.MaxLength = 50;
                this.columnOutletVelocityMin.MaxLength = 50;
                this.columnOutletVelocityNorm.MaxLength = 50;
                this.columnOutletVelocityMax.MaxLength = 50;
                this.columnInletFlangeDiameterMin.MaxLength = 50;
                this.columnInletFlangeDiameterNorm.MaxLength = 50;
                this.columnInletFlangeDiameterMax.MaxLength = 50;
                this.columnOutletFlangeDiameterMin.MaxLength = 50;
                this.columnOutletFlangeDiameterNorm.MaxLength = 50;
                this.columnOutletFlangeDiameterMax.MaxLength = 50;
                this.columnOtherFluidName.MaxLength = 100;
                this.columnIsSelected_VelocityLimitOrPipeSize.MaxLength = 5;
                this.columnTagDescription.MaxLength = 255;
                this.columnRelDensityUOM.MaxLength = 255;
                this.columnAbsoluteViscosityUOM.MaxLength = 255;
                this.columnWarningMin.MaxLength = 255;
                this.columnWarningNorm.MaxLength = 255;
                this.columnWarningMax.MaxLength = 255;
                this.columnWarningsId.MaxLength = 255;
                this.columnPipeExtension.MaxLength = 255;
                this.columnReductionRatioNorm.MaxLength = 50;
                this.columnReductionRatioMax.MaxLength = 50;
                this.columnReductionRatioMin.MaxLength = 50;
                this.columnFlangeInletVelocityMin.MaxLength = 10;
                this.columnFlangeInletVelocityNorm.MaxLength = 10;
                this.columnFlangeInletVelocityMax.MaxLength = 10;
                this.columnFlangeOutletVelocityMin.MaxLength = 10;
                this.columnFlangeOutletVelocityNorm.MaxLength = 10;
                this.columnFlangeOutletVelocityMax.MaxLength = 10;
                this.columnCvsMax.MaxLength = 30;
                this.columnCvsNorm.MaxLength = 30;
                this.columnCvsMin.MaxLength = 30;
                this.columnFlowMin.MaxLength = 30;
                this.columnFlowNorm.MaxLength = 30;
                this.columnFlowMax.MaxLength = 30;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SizingRow NewSizingRow() {
                return ((SizingRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SizingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SizingRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SizingRowChanged != null)) {
                    this.SizingRowChanged(this, new SizingRowChangeEvent(((SizingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SizingRowChanging != null)) {
                    this.SizingRowChanging(this, new SizingRowChangeEvent(((SizingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SizingRowDeleted != null)) {
                    this.SizingRowDeleted(this, new SizingRowChangeEvent(((SizingRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SizingRowDeleting != null)) {
                    this.SizingRowDeleting(this, new SizingRowChangeEvent(((SizingRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveSizingRow(SizingRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
