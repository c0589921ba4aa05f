namespace Bratemex.bin.Debug.UpdatedXSDVersion.UpdatedTempVerTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSD" +
        "esigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class SizingTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(string ProjectName, global::System.Nullable<int> LineID, global::System.Nullable<int> RevisionID, string InputFluidType, string OutputFluidType, string FluidName, string FluidId, string InletPressureUOM, string OutletPressureUOM, string TemperatureUOM, string FlowrateUOM, string PipeSizeUOM, string VelocityUOM, string InletPressureMin, string InletPressureNorm, string InletPressureMax, string OutletPressureMin, string OutletPressureNorm, string OutletPressureMax, string TemperatureMin, string TemperatureNorm, string TemperatureMax, string FlowrateMin, string FlowrateNorm, string FlowrateMax, string VapourPressureMin, string VapourPressureNorm, string VapourPressureMax, string CriticalPressureMin, string CriticalPressureNorm, string CriticalPressureMax, string SpecificHeatRatioMin, string SpecificHeatRatioNorm, string SpecificHeatRatioMax, string MolecularWtMin, string MolecularWtNorm, string MolecularWtMax, string CompressZMin, string CompressZNorm, string CompressZMax, string ViscosityMin, string ViscosityNorm, string ViscosityMax, string RelativeDensityMax, string RelativeDensityMin, string RelativeDensityNorm, string VelocityLimitMax, string VelocityLimitMin, string PipeSizeMax, string PipeSizeMin, string CvMin, string CvNorm, string CvMax, string KvMin, string KvNorm, string KvMax, string KvsMin, string KvsNorm, string KvsMax, string NoiseMin, string NoiseNorm, string NoiseMax, string InletVelocityMin, string InletVelocityNorm, string InletVelocityMax, string OutletVelocityMin, string OutletVelocityNorm, string OutletVelocityMax, string InletFlangeDiameterMin, string InletFlangeDiameterNorm, string InletFlangeDiameterMax, string OutletFlangeDiameterMin, string OutletFlangeDiameterNorm, string OutletFlangeDiameterMax, global::System.Nullable<int> ProjectMode, string OtherFluidName, string IsSelected_VelocityLimitOrPipeSize, string TagDescription, bool IsRecalculate, string RelDensityUOM, string AbsoluteViscosityUOM, string WarningMin, string WarningNorm, string WarningMax, string WarningsId, string PipeExtension, string ReductionRatioNorm, string ReductionRatioMax, string ReductionRatioMin, string FlangeInletVelocityMin, string FlangeInletVelocityNorm, string FlangeInletVelocityMax, string FlangeOutletVelocityMin, string FlangeOutletVelocityNorm, string FlangeOutletVelocityMax, string CvsMax, string CvsNorm, string CvsMin, bool IsPEDCalculated, bool IsSRVCalculated, bool IsUserChange, string FlowMin, string FlowNorm, string FlowMax, string Original_ProjectName, global::System.Nullable<int> Original_LineID, global::System.Nullable<int> Original_RevisionID, string Original_InputFluidType, string Original_OutputFluidType, string Original_FluidName, string Original_FluidId, string Original_InletPressureUOM, string Original_OutletPressureUOM, string Original_TemperatureUOM, string Original_FlowrateUOM, string Original_PipeSizeUOM, string Original_VelocityUOM, string Original_InletPressureMin, string Original_InletPressureNorm, string Original_InletPressureMax, string Original_OutletPressureMin, string Original_OutletPressureNorm, string Original_OutletPressureMax, string Original_TemperatureMin, string Original_TemperatureNorm, string Original_TemperatureMax, string Original_FlowrateMin, string Original_FlowrateNorm, string Original_FlowrateMax, string Original_VapourPressureMin, string Original_VapourPressureNorm, string Original_VapourPressureMax, string Original_CriticalPressureMin, string Original_CriticalPressureNorm, string Original_CriticalPressureMax, string Original_SpecificHeatRatioMin, string Original_SpecificHeatRatioNorm, string Original_SpecificHeatRatioMax, string Original_MolecularWtMin, string Original_MolecularWtNorm, string Original_MolecularWtMax, string Original_CompressZMin, string Original_CompressZNorm, string Original_CompressZMax, string Original_ViscosityMin, string Original_ViscosityNorm, string Original_ViscosityMax, string Original_RelativeDensityMax, string Original_RelativeDensityMin, string Original_RelativeDensityNorm, string Original_VelocityLimitMax, string Original_VelocityLimitMin, string Original_PipeSizeMax, string Original_PipeSizeMin, string Original_CvMin, string Original_CvNorm, string Original_CvMax, string Original_KvMin, string Original_KvNorm, string Original_KvMax, string Original_KvsMin, string Original_KvsNorm, string Original_KvsMax, string Original_NoiseMin, string Original_NoiseNorm, string Original_NoiseMax, string Original_InletVelocityMin, string Original_InletVelocityNorm, string Original_InletVelocityMax, string Original_OutletVelocityMin, string Original_OutletVelocityNorm, string Original_OutletVelocityMax, string Original_InletFlangeDiameterMin, string Original_InletFlangeDiameterNorm, string Original_InletFlangeDiameterMax, string Original_OutletFlangeDiameterMin, string Original_OutletFlangeDiameterNorm, string Original_OutletFlangeDiameterMax, global::System.Nullable<int> Original_ProjectMode, string Original_OtherFluidName, string Original_IsSelected_VelocityLimitOrPipeSize, string Original_TagDescription, bool Original_IsRecalculate, string Original_RelDensityUOM, string Original_AbsoluteViscosityUOM, string Original_WarningMin, string Original_WarningNorm, string Original_WarningMax, string Original_WarningsId, string Original_PipeExtension, string Original_ReductionRatioNorm, string Original_ReductionRatioMax, string Original_ReductionRatioMin, string Original_FlangeInletVelocityMin, string Original_FlangeInletVelocityNorm, string Original_FlangeInletVelocityMax, string Original_FlangeOutletVelocityMin, string Original_FlangeOutletVelocityNorm, string Original_FlangeOutletVelocityMax, string Original_CvsMax, string Original_CvsNorm, string Original_CvsMin, bool Original_IsPEDCalculated, bool Original_IsSRVCalculated, bool Original_IsUserChange, string Original_FlowMin, string Original_FlowNorm, string Original_FlowMax) {
            if ((ProjectName == null)) {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((object)(ProjectName));
            }
            if ((LineID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((object)(LineID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((RevisionID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((object)(RevisionID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((InputFluidType == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((object)(InputFluidType));
            }
            if ((OutputFluidType == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((object)(OutputFluidType));
            }
            if ((FluidName == null)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((object)(FluidName));
            }
            if ((FluidId == null)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((object)(FluidId));
            }
            if ((InletPressureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((object)(InletPressureUOM));
            }
            if ((OutletPressureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((object)(OutletPressureUOM));
            }
            if ((TemperatureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((object)(TemperatureUOM));
            }
            if ((FlowrateUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((object)(FlowrateUOM));
            }
            if ((PipeSizeUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((object)(PipeSizeUOM));
            }
            if ((VelocityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((object)(VelocityUOM));
            }
            if ((InletPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((object)(InletPressureMin));
            }
            if ((InletPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((object)(InletPressureNorm));
            }
            if ((InletPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((object)(InletPressureMax));
            }
            if ((OutletPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((object)(OutletPressureMin));
            }
            if ((OutletPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((object)(OutletPressureNorm));
            }
            if ((OutletPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((object)(OutletPressureMax));
            }
            if ((TemperatureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((object)(TemperatureMin));
            }
            if ((TemperatureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((object)(TemperatureNorm));
            }
            if ((TemperatureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((object)(TemperatureMax));
            }
            if ((FlowrateMin == null)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((object)(FlowrateMin));
            }
            if ((FlowrateNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((object)(FlowrateNorm));
            }
            if ((FlowrateMax == null)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((object)(FlowrateMax));
            }
            if ((VapourPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((object)(VapourPressureMin));
            }
            if ((VapourPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((object)(VapourPressureNorm));
            }
            if ((VapourPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((object)(VapourPressureMax));
            }
            if ((CriticalPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((object)(CriticalPressureMin));
            }
            if ((CriticalPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((object)(CriticalPressureNorm));
            }
            if ((CriticalPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((object)(CriticalPressureMax));
            }
            if ((SpecificHeatRatioMin == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((object)(SpecificHeatRatioMin));
            }
            if ((SpecificHeatRatioNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(SpecificHeatRatioNorm));
            }
            if ((SpecificHeatRatioMax == null)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((object)(SpecificHeatRatioMax));
            }
            if ((MolecularWtMin == null)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(MolecularWtMin));
            }
            if ((MolecularWtNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((object)(MolecularWtNorm));
            }
            if ((MolecularWtMax == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(MolecularWtMax));
            }
            if ((CompressZMin == null)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((object)(CompressZMin));
            }
            if ((CompressZNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(CompressZNorm));
            }
            if ((CompressZMax == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((object)(CompressZMax));
            }
            if ((ViscosityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(ViscosityMin));
            }
            if ((ViscosityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((object)(ViscosityNorm));
            }
            if ((ViscosityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(ViscosityMax));
            }
            if ((RelativeDensityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((object)(RelativeDensityMax));
            }
            if ((RelativeDensityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(RelativeDensityMin));
            }
            if ((RelativeDensityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((object)(RelativeDensityNorm));
            }
            if ((VelocityLimitMax == null)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(VelocityLimitMax));
            }
            if ((VelocityLimitMin == null)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((object)(VelocityLimitMin));
            }
            if ((PipeSizeMax == null)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(PipeSizeMax));
            }
            if ((PipeSizeMin == null)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((object)(PipeSizeMin));
            }
            if ((CvMin == null)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(CvMin));
            }
            if ((CvNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(CvNorm));
            }
            if ((CvMax == null)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(CvMax));
            }
            if ((KvMin == null)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(KvMin));
            }
            if ((KvNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(KvNorm));
            }
            if ((KvMax == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(KvMax));
            }
            if ((KvsMin == null)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(KvsMin));
            }
            if ((KvsNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(KvsNorm));
            }
            if ((KvsMax == null)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(KvsMax));
            }
            if ((NoiseMin == null)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(NoiseMin));
            }
            if ((NoiseNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(NoiseNorm));
            }
            if ((NoiseMax == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(NoiseMax));
            }
            if ((InletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(InletVelocityMin));
            }
            if ((InletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(InletVelocityNorm));
            }
            if ((InletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(InletVelocityMax));
            }
            if ((OutletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(OutletVelocityMin));
            }
            if ((OutletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(OutletVelocityNorm));
            }
            if ((OutletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(OutletVelocityMax));
            }
            if ((InletFlangeDiameterMin == null)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(InletFlangeDiameterMin));
            }
            if ((InletFlangeDiameterNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(InletFlangeDiameterNorm));
            }
            if ((InletFlangeDiameterMax == null)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(InletFlangeDiameterMax));
            }
            if ((OutletFlangeDiameterMin == null)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(OutletFlangeDiameterMin));
            }
            if ((OutletFlangeDiameterNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(OutletFlangeDiameterNorm));
            }
            if ((OutletFlangeDiameterMax == null)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(OutletFlangeDiameterMax));
            }
            if ((ProjectMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(ProjectMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((OtherFluidName == null)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(OtherFluidName));
            }
            if ((IsSelected_VelocityLimitOrPipeSize == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(IsSelected_VelocityLimitOrPipeSize));
            }
            if ((TagDescription == null)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(TagDescription));
            }
            this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(IsRecalculate));
            if ((RelDensityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(RelDensityUOM));
            }
            if ((AbsoluteViscosityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(AbsoluteViscosityUOM));
            }
            if ((WarningMin == null)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(WarningMin));
            }
            if ((WarningNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((object)(WarningNorm));
            }
            if ((WarningMax == null)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(WarningMax));
            }
            if ((WarningsId == null)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((object)(WarningsId));
            }
            if ((PipeExtension == null)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(PipeExtension));
            }
            if ((ReductionRatioNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((object)(ReductionRatioNorm));
            }
            if ((ReductionRatioMax == null)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(ReductionRatioMax));
            }
            if ((ReductionRatioMin == null)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((object)(ReductionRatioMin));
            }
            if ((FlangeInletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(FlangeInletVelocityMin));
            }
            if ((FlangeInletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((object)(FlangeInletVelocityNorm));
            }
            if ((FlangeInletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(FlangeInletVelocityMax));
            }
            if ((FlangeOutletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((object)(FlangeOutletVelocityMin));
            }
            if ((FlangeOutletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(FlangeOutletVelocityNorm));
            }
            if ((FlangeOutletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((object)(FlangeOutletVelocityMax));
            }
            if ((CvsMax == null)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(CvsMax));
            }
            if ((CvsNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((object)(CvsNorm));
            }
            if ((CvsMin == null)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(CvsMin));
            }
            this.Adapter.UpdateCommand.Parameters[98].Value = ((object)(IsPEDCalculated));
            this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(IsSRVCalculated));
            this.Adapter.UpdateCommand.Parameters[100].Value = ((object)(IsUserChange));
            if ((FlowMin == null)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(FlowMin));
            }
            if ((FlowNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((object)(FlowNorm));
            }
            if ((FlowMax == null)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(FlowMax));
            }
            if ((Original_ProjectName == null)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(Original_ProjectName));
            }
            if ((Original_LineID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((object)(Original_LineID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((Original_RevisionID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(Original_RevisionID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            if ((Original_InputFluidType == null)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(Original_InputFluidType));
            }
            if ((Original_OutputFluidType == null)) {
                this.Adapter.UpdateCommand.Parameters[110].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[110].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(Original_OutputFluidType));
            }
            if ((Original_FluidName == null)) {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(Original_FluidName));
            }
            if ((Original_FluidId == null)) {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[114].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(Original_FluidId));
            }
            if ((Original_InletPressureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(Original_InletPressureUOM));
            }
            if ((Original_OutletPressureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(Original_OutletPressureUOM));
            }
            if ((Original_TemperatureUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(Original_TemperatureUOM));
            }
            if ((Original_FlowrateUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(Original_FlowrateUOM));
            }
            if ((Original_PipeSizeUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[124].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[124].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(Original_PipeSizeUOM));
            }
            if ((Original_VelocityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[126].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[126].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(Original_VelocityUOM));
            }
            if ((Original_InletPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[128].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[128].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(Original_InletPressureMin));
            }
            if ((Original_InletPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[130].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[130].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(Original_InletPressureNorm));
            }
            if ((Original_InletPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(Original_InletPressureMax));
            }
            if ((Original_OutletPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[134].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[134].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(Original_OutletPressureMin));
            }
            if ((Original_OutletPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[136].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[136].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(Original_OutletPressureNorm));
            }
            if ((Original_OutletPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(Original_OutletPressureMax));
            }
            if ((Original_TemperatureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(Original_TemperatureMin));
            }
            if ((Original_TemperatureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[142].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[142].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(Original_TemperatureNorm));
            }
            if ((Original_TemperatureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[144].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[144].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(Original_TemperatureMax));
            }
            if ((Original_FlowrateMin == null)) {
                this.Adapter.UpdateCommand.Parameters[146].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[146].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(Original_FlowrateMin));
            }
            if ((Original_FlowrateNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[148].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[148].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(Original_FlowrateNorm));
            }
            if ((Original_FlowrateMax == null)) {
                this.Adapter.UpdateCommand.Parameters[150].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[150].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(Original_FlowrateMax));
            }
            if ((Original_VapourPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[152].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(Original_VapourPressureMin));
            }
            if ((Original_VapourPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[154].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(Original_VapourPressureNorm));
            }
            if ((Original_VapourPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[156].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[156].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(Original_VapourPressureMax));
            }
            if ((Original_CriticalPressureMin == null)) {
                this.Adapter.UpdateCommand.Parameters[158].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[158].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(Original_CriticalPressureMin));
            }
            if ((Original_CriticalPressureNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[160].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[160].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(Original_CriticalPressureNorm));
            }
            if ((Original_CriticalPressureMax == null)) {
                this.Adapter.UpdateCommand.Parameters[162].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[162].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(Original_CriticalPressureMax));
            }
            if ((Original_SpecificHeatRatioMin == null)) {
                this.Adapter.UpdateCommand.Parameters[164].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[164].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(Original_SpecificHeatRatioMin));
            }
            if ((Original_SpecificHeatRatioNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[166].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[166].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(Original_SpecificHeatRatioNorm));
            }
            if ((Original_SpecificHeatRatioMax == null)) {
                this.Adapter.UpdateCommand.Parameters[168].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[168].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(Original_SpecificHeatRatioMax));
            }
            if ((Original_MolecularWtMin == null)) {
                this.Adapter.UpdateCommand.Parameters[170].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[170].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(Original_MolecularWtMin));
            }
            if ((Original_MolecularWtNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[172].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[172].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(Original_MolecularWtNorm));
            }
            if ((Original_MolecularWtMax == null)) {
                this.Adapter.UpdateCommand.Parameters[174].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[174].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(Original_MolecularWtMax));
            }
            if ((Original_CompressZMin == null)) {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[176].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(Original_CompressZMin));
            }
            if ((Original_CompressZNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[178].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[178].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(Original_CompressZNorm));
            }
            if ((Original_CompressZMax == null)) {
                this.Adapter.UpdateCommand.Parameters[180].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[180].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(Original_CompressZMax));
            }
            if ((Original_ViscosityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[182].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[182].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(Original_ViscosityMin));
            }
            if ((Original_ViscosityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[184].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[184].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(Original_ViscosityNorm));
            }
            if ((Original_ViscosityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[186].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[186].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(Original_ViscosityMax));
            }
            if ((Original_RelativeDensityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[188].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[188].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(Original_RelativeDensityMax));
            }
            if ((Original_RelativeDensityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[190].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(Original_RelativeDensityMin));
            }
            if ((Original_RelativeDensityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[192].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[192].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(Original_RelativeDensityNorm));
            }
            if ((Original_VelocityLimitMax == null)) {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[194].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(Original_VelocityLimitMax));
            }
            if ((Original_VelocityLimitMin == null)) {
                this.Adapter.UpdateCommand.Parameters[196].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[196].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(Original_VelocityLimitMin));
            }
            if ((Original_PipeSizeMax == null)) {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[198].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(Original_PipeSizeMax));
            }
            if ((Original_PipeSizeMin == null)) {
                this.Adapter.UpdateCommand.Parameters[200].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[200].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(Original_PipeSizeMin));
            }
            if ((Original_CvMin == null)) {
                this.Adapter.UpdateCommand.Parameters[202].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[202].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(Original_CvMin));
            }
            if ((Original_CvNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[204].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[204].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(Original_CvNorm));
            }
            if ((Original_CvMax == null)) {
                this.Adapter.UpdateCommand.Parameters[206].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[206].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(Original_CvMax));
            }
            if ((Original_KvMin == null)) {
                this.Adapter.UpdateCommand.Parameters[208].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[208].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(Original_KvMin));
            }
            if ((Original_KvNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[210].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[210].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(Original_KvNorm));
            }
            if ((Original_KvMax == null)) {
                this.Adapter.UpdateCommand.Parameters[212].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[212].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(Original_KvMax));
            }
            if ((Original_KvsMin == null)) {
                this.Adapter.UpdateCommand.Parameters[214].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[214].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(Original_KvsMin));
            }
            if ((Original_KvsNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[216].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(Original_KvsNorm));
            }
            if ((Original_KvsMax == null)) {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[218].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(Original_KvsMax));
            }
            if ((Original_NoiseMin == null)) {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[220].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(Original_NoiseMin));
            }
            if ((Original_NoiseNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[222].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(Original_NoiseNorm));
            }
            if ((Original_NoiseMax == null)) {
                this.Adapter.UpdateCommand.Parameters[224].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[224].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(Original_NoiseMax));
            }
            if ((Original_InletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[226].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[226].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(Original_InletVelocityMin));
            }
            if ((Original_InletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[228].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[228].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(Original_InletVelocityNorm));
            }
            if ((Original_InletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[230].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[230].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(Original_InletVelocityMax));
            }
            if ((Original_OutletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[232].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[232].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(Original_OutletVelocityMin));
            }
            if ((Original_OutletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[234].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[234].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(Original_OutletVelocityNorm));
            }
            if ((Original_OutletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[236].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[236].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(Original_OutletVelocityMax));
            }
            if ((Original_InletFlangeDiameterMin == null)) {
                this.Adapter.UpdateCommand.Parameters[238].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[238].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[239].Value = ((object)(Original_InletFlangeDiameterMin));
            }
            if ((Original_InletFlangeDiameterNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[240].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[240].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[241].Value = ((object)(Original_InletFlangeDiameterNorm));
            }
            if ((Original_InletFlangeDiameterMax == null)) {
                this.Adapter.UpdateCommand.Parameters[242].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[242].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[243].Value = ((object)(Original_InletFlangeDiameterMax));
            }
            if ((Original_OutletFlangeDiameterMin == null)) {
                this.Adapter.UpdateCommand.Parameters[244].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[244].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[245].Value = ((object)(Original_OutletFlangeDiameterMin));
            }
            if ((Original_OutletFlangeDiameterNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[246].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[246].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[247].Value = ((object)(Original_OutletFlangeDiameterNorm));
            }
            if ((Original_OutletFlangeDiameterMax == null)) {
                this.Adapter.UpdateCommand.Parameters[248].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[248].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[249].Value = ((object)(Original_OutletFlangeDiameterMax));
            }
            if ((Original_ProjectMode.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[250].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(Original_ProjectMode.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[250].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[251].Value = ((object)(global::System.DBNull.Value));
            }
            if ((Original_OtherFluidName == null)) {
                this.Adapter.UpdateCommand.Parameters[252].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[252].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[253].Value = ((object)(Original_OtherFluidName));
            }
            if ((Original_IsSelected_VelocityLimitOrPipeSize == null)) {
                this.Adapter.UpdateCommand.Parameters[254].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[254].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[255].Value = ((object)(Original_IsSelected_VelocityLimitOrPipeSize));
            }
            if ((Original_TagDescription == null)) {
                this.Adapter.UpdateCommand.Parameters[256].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[256].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[257].Value = ((object)(Original_TagDescription));
            }
            this.Adapter.UpdateCommand.Parameters[258].Value = ((object)(((int)(0))));
            this.Adapter.UpdateCommand.Parameters[259].Value = ((object)(Original_IsRecalculate));
            if ((Original_RelDensityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[260].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[260].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[261].Value = ((object)(Original_RelDensityUOM));
            }
            if ((Original_AbsoluteViscosityUOM == null)) {
                this.Adapter.UpdateCommand.Parameters[262].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[262].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[263].Value = ((object)(Original_AbsoluteViscosityUOM));
            }
            if ((Original_WarningMin == null)) {
                this.Adapter.UpdateCommand.Parameters[264].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[264].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[265].Value = ((object)(Original_WarningMin));
            }
            if ((Original_WarningNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[266].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[266].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[267].Value = ((object)(Original_WarningNorm));
            }
            if ((Original_WarningMax == null)) {
                this.Adapter.UpdateCommand.Parameters[268].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[268].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[269].Value = ((object)(Original_WarningMax));
            }
            if ((Original_WarningsId == null)) {
                this.Adapter.UpdateCommand.Parameters[270].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[270].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[271].Value = ((object)(Original_WarningsId));
            }
            if ((Original_PipeExtension == null)) {
                this.Adapter.UpdateCommand.Parameters[272].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[272].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[273].Value = ((object)(Original_PipeExtension));
            }
            if ((Original_ReductionRatioNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[274].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[274].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[275].Value = ((object)(Original_ReductionRatioNorm));
            }
            if ((Original_ReductionRatioMax == null)) {
                this.Adapter.UpdateCommand.Parameters[276].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[276].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[277].Value = ((object)(Original_ReductionRatioMax));
            }
            if ((Original_ReductionRatioMin == null)) {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[278].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[279].Value = ((object)(Original_ReductionRatioMin));
            }
            if ((Original_FlangeInletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[280].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[281].Value = ((object)(Original_FlangeInletVelocityMin));
            }
            if ((Original_FlangeInletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[282].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[283].Value = ((object)(Original_FlangeInletVelocityNorm));
            }
            if ((Original_FlangeInletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[284].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[285].Value = ((object)(Original_FlangeInletVelocityMax));
            }
            if ((Original_FlangeOutletVelocityMin == null)) {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[286].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[287].Value = ((object)(Original_FlangeOutletVelocityMin));
            }
            if ((Original_FlangeOutletVelocityNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[288].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[289].Value = ((object)(Original_FlangeOutletVelocityNorm));
            }
            if ((Original_FlangeOutletVelocityMax == null)) {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[290].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[291].Value = ((object)(Original_FlangeOutletVelocityMax));
            }
            if ((Original_CvsMax == null)) {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[292].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[293].Value = ((object)(Original_CvsMax));
            }
            if ((Original_CvsNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[294].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[295].Value = ((object)(Original_CvsNorm));
            }
            if ((Original_CvsMin == null)) {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[296].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[297].Value = ((object)(Original_CvsMin));
            }
            this.Adapter.UpdateCommand.Parameters[298].Value = ((object)(((int)(0))));
            this.Adapter.UpdateCommand.Parameters[299].Value = ((object)(Original_IsPEDCalculated));
            this.Adapter.UpdateCommand.Parameters[300].Value = ((object)(((int)(0))));
            this.Adapter.UpdateCommand.Parameters[301].Value = ((object)(Original_IsSRVCalculated));
            this.Adapter.UpdateCommand.Parameters[302].Value = ((object)(((int)(0))));
            this.Adapter.UpdateCommand.Parameters[303].Value = ((object)(Original_IsUserChange));
            if ((Original_FlowMin == null)) {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[305].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[304].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[305].Value = ((object)(Original_FlowMin));
            }
            if ((Original_FlowNorm == null)) {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[307].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[306].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[307].Value = ((object)(Original_FlowNorm));
            }
            if ((Original_FlowMax == null)) {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(((int)(1))));
                this.Adapter.UpdateCommand.Parameters[309].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[308].Value = ((object)(((int)(0))));
                this.Adapter.UpdateCommand.Parameters[309].Value = ((object)(Original_FlowMax));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
