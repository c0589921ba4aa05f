namespace Bratemex.bin.Debug.UpdatedXSDVersion.UpdatedTempVerTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class SizingTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(string Original_ProjectName, global::System.Nullable<int> Original_LineID, global::System.Nullable<int> Original_RevisionID, string Original_InputFluidType, string Original_OutputFluidType, string Original_FluidName, string Original_FluidId, string Original_InletPressureUOM, string Original_OutletPressureUOM, string Original_TemperatureUOM, string Original_FlowrateUOM, string Original_PipeSizeUOM, string Original_VelocityUOM, string Original_InletPressureMin, string Original_InletPressureNorm, string Original_InletPressureMax, string Original_OutletPressureMin, string Original_OutletPressureNorm, string Original_OutletPressureMax, string Original_TemperatureMin, string Original_TemperatureNorm, string Original_TemperatureMax, string Original_FlowrateMin, string Original_FlowrateNorm, string Original_FlowrateMax, string Original_VapourPressureMin, string Original_VapourPressureNorm, string Original_VapourPressureMax, string Original_CriticalPressureMin, string Original_CriticalPressureNorm, string Original_CriticalPressureMax, string Original_SpecificHeatRatioMin, string Original_SpecificHeatRatioNorm, string Original_SpecificHeatRatioMax, string Original_MolecularWtMin, string Original_MolecularWtNorm, string Original_MolecularWtMax, string Original_CompressZMin, string Original_CompressZNorm, string Original_CompressZMax, string Original_ViscosityMin, string Original_ViscosityNorm, string Original_ViscosityMax, string Original_RelativeDensityMax, string Original_RelativeDensityMin, string Original_RelativeDensityNorm, string Original_VelocityLimitMax, string Original_VelocityLimitMin, string Original_PipeSizeMax, string Original_PipeSizeMin, string Original_CvMin, string Original_CvNorm, string Original_CvMax, string Original_KvMin, string Original_KvNorm, string Original_KvMax, string Original_KvsMin, string Original_KvsNorm, string Original_KvsMax, string Original_NoiseMin, string Original_NoiseNorm, string Original_NoiseMax, string Original_InletVelocityMin, string Original_InletVelocityNorm, string Original_InletVelocityMax, string Original_OutletVelocityMin, string Original_OutletVelocityNorm, string Original_OutletVelocityMax, string Original_InletFlangeDiameterMin, string Original_InletFlangeDiameterNorm, string Original_InletFlangeDiameterMax, string Original_OutletFlangeDiameterMin, string Original_OutletFlangeDiameterNorm, string Original_OutletFlangeDiameterMax, global::System.Nullable<int> Original_ProjectMode, string Original_OtherFluidName, string Original_IsSelected_VelocityLimitOrPipeSize, string Original_TagDescription, bool Original_IsRecalculate, string Original_RelDensityUOM, string Original_AbsoluteViscosityUOM, string Original_WarningMin, string Original_WarningNorm, string Original_WarningMax, string Original_WarningsId, string Original_PipeExtension, string Original_ReductionRatioNorm, string Original_ReductionRatioMax, string Original_ReductionRatioMin, string Original_FlangeInletVelocityMin, string Original_FlangeInletVelocityNorm, string Original_FlangeInletVelocityMax, string Original_FlangeOutletVelocityMin, string Original_FlangeOutletVelocityNorm, string Original_FlangeOutletVelocityMax, string Original_CvsMax, string Original_CvsNorm, string Original_CvsMin, bool Original_IsPEDCalculated, bool Original_IsSRVCalculated, bool Original_IsUserChange, string Original_FlowMin, string Original_FlowNorm, string Original_FlowMax) {
            if ((Original_ProjectName == null)) {
                this.Adapter.DeleteCommand.Parameters[0].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[0].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[1].Value = ((object)(Original_ProjectName));
            }
            if ((Original_LineID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((object)(Original_LineID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Original_RevisionID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[3].Value = ((object)(Original_RevisionID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Original_InputFluidType == null)) {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[4].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[5].Value = ((object)(Original_InputFluidType));
            }
            if ((Original_OutputFluidType == null)) {
                this.Adapter.DeleteCommand.Parameters[6].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[6].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[7].Value = ((object)(Original_OutputFluidType));
            }
            if ((Original_FluidName == null)) {
                this.Adapter.DeleteCommand.Parameters[8].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[8].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[9].Value = ((object)(Original_FluidName));
            }
            if ((Original_FluidId == null)) {
                this.Adapter.DeleteCommand.Parameters[10].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[10].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[11].Value = ((object)(Original_FluidId));
            }
            if ((Original_InletPressureUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[12].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[12].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[13].Value = ((object)(Original_InletPressureUOM));
            }
            if ((Original_OutletPressureUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[14].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[14].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[15].Value = ((object)(Original_OutletPressureUOM));
            }
            if ((Original_TemperatureUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[16].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[16].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[17].Value = ((object)(Original_TemperatureUOM));
            }
            if ((Original_FlowrateUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[18].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[18].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[19].Value = ((object)(Original_FlowrateUOM));
            }
            if ((Original_PipeSizeUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[20].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[20].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[21].Value = ((object)(Original_PipeSizeUOM));
            }
            if ((Original_VelocityUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[22].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[22].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[23].Value = ((object)(Original_VelocityUOM));
            }
            if ((Original_InletPressureMin == null)) {
                this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[24].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[25].Value = ((object)(Original_InletPressureMin));
            }
            if ((Original_InletPressureNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[26].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[26].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[27].Value = ((object)(Original_InletPressureNorm));
            }
            if ((Original_InletPressureMax == null)) {
                this.Adapter.DeleteCommand.Parameters[28].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[28].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[29].Value = ((object)(Original_InletPressureMax));
            }
            if ((Original_OutletPressureMin == null)) {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[30].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[31].Value = ((object)(Original_OutletPressureMin));
            }
            if ((Original_OutletPressureNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[32].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[33].Value = ((object)(Original_OutletPressureNorm));
            }
            if ((Original_OutletPressureMax == null)) {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[34].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[35].Value = ((object)(Original_OutletPressureMax));
            }
            if ((Original_TemperatureMin == null)) {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[36].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[37].Value = ((object)(Original_TemperatureMin));
            }
            if ((Original_TemperatureNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[38].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[39].Value = ((object)(Original_TemperatureNorm));
            }
            if ((Original_TemperatureMax == null)) {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[40].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[41].Value = ((object)(Original_TemperatureMax));
            }
            if ((Original_FlowrateMin == null)) {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[42].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[43].Value = ((object)(Original_FlowrateMin));
            }
            if ((Original_FlowrateNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[44].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[44].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[45].Value = ((object)(Original_FlowrateNorm));
            }
            if ((Original_FlowrateMax == null)) {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[46].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[47].Value = ((object)(Original_FlowrateMax));
            }
            if ((Original_VapourPressureMin == null)) {
                this.Adapter.DeleteCommand.Parameters[48].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[48].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[49].Value = ((object)(Original_VapourPressureMin));
            }
            if ((Original_VapourPressureNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[50].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[50].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[51].Value = ((object)(Original_VapourPressureNorm));
            }
            if ((Original_VapourPressureMax == null)) {
                this.Adapter.DeleteCommand.Parameters[52].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[52].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[53].Value = ((object)(Original_VapourPressureMax));
            }
            if ((Original_CriticalPressureMin == null)) {
                this.Adapter.DeleteCommand.Parameters[54].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[54].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[55].Value = ((object)(Original_CriticalPressureMin));
            }
            if ((Original_CriticalPressureNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[56].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[56].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[57].Value = ((object)(Original_CriticalPressureNorm));
            }
            if ((Original_CriticalPressureMax == null)) {
                this.Adapter.DeleteCommand.Parameters[58].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[58].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[59].Value = ((object)(Original_CriticalPressureMax));
            }
            if ((Original_SpecificHeatRatioMin == null)) {
                this.Adapter.DeleteCommand.Parameters[60].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[60].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[61].Value = ((object)(Original_SpecificHeatRatioMin));
            }
            if ((Original_SpecificHeatRatioNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[62].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[62].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[63].Value = ((object)(Original_SpecificHeatRatioNorm));
            }
            if ((Original_SpecificHeatRatioMax == null)) {
                this.Adapter.DeleteCommand.Parameters[64].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[64].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[65].Value = ((object)(Original_SpecificHeatRatioMax));
            }
            if ((Original_MolecularWtMin == null)) {
                this.Adapter.DeleteCommand.Parameters[66].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[66].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[67].Value = ((object)(Original_MolecularWtMin));
            }
            if ((Original_MolecularWtNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[68].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[68].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[69].Value = ((object)(Original_MolecularWtNorm));
            }
            if ((Original_MolecularWtMax == null)) {
                this.Adapter.DeleteCommand.Parameters[70].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[70].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[71].Value = ((object)(Original_MolecularWtMax));
            }
            if ((Original_CompressZMin == null)) {
                this.Adapter.DeleteCommand.Parameters[72].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[72].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[73].Value = ((object)(Original_CompressZMin));
            }
            if ((Original_CompressZNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[74].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[74].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[75].Value = ((object)(Original_CompressZNorm));
            }
            if ((Original_CompressZMax == null)) {
                this.Adapter.DeleteCommand.Parameters[76].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[76].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[77].Value = ((object)(Original_CompressZMax));
            }
            if ((Original_ViscosityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[78].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[78].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[79].Value = ((object)(Original_ViscosityMin));
            }
            if ((Original_ViscosityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[80].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[80].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[81].Value = ((object)(Original_ViscosityNorm));
            }
            if ((Original_ViscosityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[82].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[82].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[83].Value = ((object)(Original_ViscosityMax));
            }
            if ((Original_RelativeDensityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[84].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[84].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[85].Value = ((object)(Original_RelativeDensityMax));
            }
            if ((Original_RelativeDensityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[86].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[86].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[87].Value = ((object)(Original_RelativeDensityMin));
            }
            if ((Original_RelativeDensityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[88].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[88].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[89].Value = ((object)(Original_RelativeDensityNorm));
            }
            if ((Original_VelocityLimitMax == null)) {
                this.Adapter.DeleteCommand.Parameters[90].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[90].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[91].Value = ((object)(Original_VelocityLimitMax));
            }
            if ((Original_VelocityLimitMin == null)) {
                this.Adapter.DeleteCommand.Parameters[92].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[92].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[93].Value = ((object)(Original_VelocityLimitMin));
            }
            if ((Original_PipeSizeMax == null)) {
                this.Adapter.DeleteCommand.Parameters[94].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[94].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[95].Value = ((object)(Original_PipeSizeMax));
            }
            if ((Original_PipeSizeMin == null)) {
                this.Adapter.DeleteCommand.Parameters[96].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[96].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[97].Value = ((object)(Original_PipeSizeMin));
            }
            if ((Original_CvMin == null)) {
                this.Adapter.DeleteCommand.Parameters[98].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[98].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[99].Value = ((object)(Original_CvMin));
            }
            if ((Original_CvNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[100].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[100].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[101].Value = ((object)(Original_CvNorm));
            }
            if ((Original_CvMax == null)) {
                this.Adapter.DeleteCommand.Parameters[102].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[102].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[103].Value = ((object)(Original_CvMax));
            }
            if ((Original_KvMin == null)) {
                this.Adapter.DeleteCommand.Parameters[104].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[104].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[105].Value = ((object)(Original_KvMin));
            }
            if ((Original_KvNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[106].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[106].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[107].Value = ((object)(Original_KvNorm));
            }
            if ((Original_KvMax == null)) {
                this.Adapter.DeleteCommand.Parameters[108].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[108].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[109].Value = ((object)(Original_KvMax));
            }
            if ((Original_KvsMin == null)) {
                this.Adapter.DeleteCommand.Parameters[110].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[110].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[111].Value = ((object)(Original_KvsMin));
            }
            if ((Original_KvsNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[112].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[113].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[112].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[113].Value = ((object)(Original_KvsNorm));
            }
            if ((Original_KvsMax == null)) {
                this.Adapter.DeleteCommand.Parameters[114].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[115].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[114].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[115].Value = ((object)(Original_KvsMax));
            }
            if ((Original_NoiseMin == null)) {
                this.Adapter.DeleteCommand.Parameters[116].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[116].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[117].Value = ((object)(Original_NoiseMin));
            }
            if ((Original_NoiseNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[118].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[118].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[119].Value = ((object)(Original_NoiseNorm));
            }
            if ((Original_NoiseMax == null)) {
                this.Adapter.DeleteCommand.Parameters[120].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[120].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[121].Value = ((object)(Original_NoiseMax));
            }
            if ((Original_InletVelocityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[122].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[123].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[122].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[123].Value = ((object)(Original_InletVelocityMin));
            }
            if ((Original_InletVelocityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[124].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[125].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[124].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[125].Value = ((object)(Original_InletVelocityNorm));
            }
            if ((Original_InletVelocityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[126].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[127].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[126].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[127].Value = ((object)(Original_InletVelocityMax));
            }
            if ((Original_OutletVelocityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[128].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[129].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[128].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[129].Value = ((object)(Original_OutletVelocityMin));
            }
            if ((Original_OutletVelocityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[130].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[131].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[130].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[131].Value = ((object)(Original_OutletVelocityNorm));
            }
            if ((Original_OutletVelocityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[132].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[133].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[132].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[133].Value = ((object)(Original_OutletVelocityMax));
            }
            if ((Original_InletFlangeDiameterMin == null)) {
                this.Adapter.DeleteCommand.Parameters[134].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[135].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[134].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[135].Value = ((object)(Original_InletFlangeDiameterMin));
            }
            if ((Original_InletFlangeDiameterNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[136].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[137].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[136].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[137].Value = ((object)(Original_InletFlangeDiameterNorm));
            }
            if ((Original_InletFlangeDiameterMax == null)) {
                this.Adapter.DeleteCommand.Parameters[138].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[139].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[138].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[139].Value = ((object)(Original_InletFlangeDiameterMax));
            }
            if ((Original_OutletFlangeDiameterMin == null)) {
                this.Adapter.DeleteCommand.Parameters[140].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[141].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[140].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[141].Value = ((object)(Original_OutletFlangeDiameterMin));
            }
            if ((Original_OutletFlangeDiameterNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[142].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[143].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[142].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[143].Value = ((object)(Original_OutletFlangeDiameterNorm));
            }
            if ((Original_OutletFlangeDiameterMax == null)) {
                this.Adapter.DeleteCommand.Parameters[144].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[145].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[144].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[145].Value = ((object)(Original_OutletFlangeDiameterMax));
            }
            if ((Original_ProjectMode.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[146].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[147].Value = ((object)(Original_ProjectMode.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[146].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[147].Value = global::System.DBNull.Value;
            }
            if ((Original_OtherFluidName == null)) {
                this.Adapter.DeleteCommand.Parameters[148].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[149].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[148].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[149].Value = ((object)(Original_OtherFluidName));
            }
            if ((Original_IsSelected_VelocityLimitOrPipeSize == null)) {
                this.Adapter.DeleteCommand.Parameters[150].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[151].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[150].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[151].Value = ((object)(Original_IsSelected_VelocityLimitOrPipeSize));
            }
            if ((Original_TagDescription == null)) {
                this.Adapter.DeleteCommand.Parameters[152].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[153].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[152].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[153].Value = ((object)(Original_TagDescription));
            }
            this.Adapter.DeleteCommand.Parameters[154].Value = ((object)(0));
            this.Adapter.DeleteCommand.Parameters[155].Value = ((object)(Original_IsRecalculate));
            if ((Original_RelDensityUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[156].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[157].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[156].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[157].Value = ((object)(Original_RelDensityUOM));
            }
            if ((Original_AbsoluteViscosityUOM == null)) {
                this.Adapter.DeleteCommand.Parameters[158].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[159].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[158].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[159].Value = ((object)(Original_AbsoluteViscosityUOM));
            }
            if ((Original_WarningMin == null)) {
                this.Adapter.DeleteCommand.Parameters[160].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[161].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[160].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[161].Value = ((object)(Original_WarningMin));
            }
            if ((Original_WarningNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[162].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[163].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[162].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[163].Value = ((object)(Original_WarningNorm));
            }
            if ((Original_WarningMax == null)) {
                this.Adapter.DeleteCommand.Parameters[164].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[165].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[164].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[165].Value = ((object)(Original_WarningMax));
            }
            if ((Original_WarningsId == null)) {
                this.Adapter.DeleteCommand.Parameters[166].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[167].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[166].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[167].Value = ((object)(Original_WarningsId));
            }
            if ((Original_PipeExtension == null)) {
                this.Adapter.DeleteCommand.Parameters[168].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[169].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[168].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[169].Value = ((object)(Original_PipeExtension));
            }
            if ((Original_ReductionRatioNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[170].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[171].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[170].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[171].Value = ((object)(Original_ReductionRatioNorm));
            }
            if ((Original_ReductionRatioMax == null)) {
                this.Adapter.DeleteCommand.Parameters[172].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[173].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[172].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[173].Value = ((object)(Original_ReductionRatioMax));
            }
            if ((Original_ReductionRatioMin == null)) {
                this.Adapter.DeleteCommand.Parameters[174].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[175].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[174].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[175].Value = ((object)(Original_ReductionRatioMin));
            }
            if ((Original_FlangeInletVelocityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[176].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[177].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[176].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[177].Value = ((object)(Original_FlangeInletVelocityMin));
            }
            if ((Original_FlangeInletVelocityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[178].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[179].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[178].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[179].Value = ((object)(Original_FlangeInletVelocityNorm));
            }
            if ((Original_FlangeInletVelocityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[180].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[181].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[180].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[181].Value = ((object)(Original_FlangeInletVelocityMax));
            }
            if ((Original_FlangeOutletVelocityMin == null)) {
                this.Adapter.DeleteCommand.Parameters[182].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[183].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[182].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[183].Value = ((object)(Original_FlangeOutletVelocityMin));
            }
            if ((Original_FlangeOutletVelocityNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[184].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[185].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[184].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[185].Value = ((object)(Original_FlangeOutletVelocityNorm));
            }
            if ((Original_FlangeOutletVelocityMax == null)) {
                this.Adapter.DeleteCommand.Parameters[186].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[187].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[186].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[187].Value = ((object)(Original_FlangeOutletVelocityMax));
            }
            if ((Original_CvsMax == null)) {
                this.Adapter.DeleteCommand.Parameters[188].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[189].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[188].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[189].Value = ((object)(Original_CvsMax));
            }
            if ((Original_CvsNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[190].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[191].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[190].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[191].Value = ((object)(Original_CvsNorm));
            }
            if ((Original_CvsMin == null)) {
                this.Adapter.DeleteCommand.Parameters[192].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[193].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[192].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[193].Value = ((object)(Original_CvsMin));
            }
            this.Adapter.DeleteCommand.Parameters[194].Value = ((object)(0));
            this.Adapter.DeleteCommand.Parameters[195].Value = ((object)(Original_IsPEDCalculated));
            this.Adapter.DeleteCommand.Parameters[196].Value = ((object)(0));
            this.Adapter.DeleteCommand.Parameters[197].Value = ((object)(Original_IsSRVCalculated));
            this.Adapter.DeleteCommand.Parameters[198].Value = ((object)(0));
            this.Adapter.DeleteCommand.Parameters[199].Value = ((object)(Original_IsUserChange));
            if ((Original_FlowMin == null)) {
                this.Adapter.DeleteCommand.Parameters[200].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[201].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[200].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[201].Value = ((object)(Original_FlowMin));
            }
            if ((Original_FlowNorm == null)) {
                this.Adapter.DeleteCommand.Parameters[202].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[203].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[202].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[203].Value = ((object)(Original_FlowNorm));
            }
            if ((Original_FlowMax == null)) {
                this.Adapter.DeleteCommand.Parameters[204].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[205].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.DeleteCommand.Parameters[204].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[205].Value = ((object)(Original_FlowMax));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
    }
}
#pragma warning restore 1591
