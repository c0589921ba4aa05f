namespace Bratemex.bin.Debug.UpdatedXSDVersion.UpdatedTempVerTableAdapters {
    public partial class SizingTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        ///Insert Command using direct SQL statements.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string ProjectName, global::System.Nullable<int> LineID, global::System.Nullable<int> RevisionID, string InputFluidType, string OutputFluidType, string FluidName, string FluidId, string InletPressureUOM, string OutletPressureUOM, string TemperatureUOM, string FlowrateUOM, string PipeSizeUOM, string VelocityUOM, string InletPressureMin, string InletPressureNorm, string InletPressureMax, string OutletPressureMin, string OutletPressureNorm, string OutletPressureMax, string TemperatureMin, string TemperatureNorm, string TemperatureMax, string FlowrateMin, string FlowrateNorm, string FlowrateMax, string VapourPressureMin, string VapourPressureNorm, string VapourPressureMax, string CriticalPressureMin, string CriticalPressureNorm, string CriticalPressureMax, string SpecificHeatRatioMin, string SpecificHeatRatioNorm, string SpecificHeatRatioMax, string MolecularWtMin, string MolecularWtNorm, string MolecularWtMax, string CompressZMin, string CompressZNorm, string CompressZMax, string ViscosityMin, string ViscosityNorm, string ViscosityMax, string RelativeDensityMax, string RelativeDensityMin, string RelativeDensityNorm, string VelocityLimitMax, string VelocityLimitMin, string PipeSizeMax, string PipeSizeMin, string CvMin, string CvNorm, string CvMax, string KvMin, string KvNorm, string KvMax, string KvsMin, string KvsNorm, string KvsMax, string NoiseMin, string NoiseNorm, string NoiseMax, string InletVelocityMin, string InletVelocityNorm, string InletVelocityMax, string OutletVelocityMin, string OutletVelocityNorm, string OutletVelocityMax, string InletFlangeDiameterMin, string InletFlangeDiameterNorm, string InletFlangeDiameterMax, string OutletFlangeDiameterMin, string OutletFlangeDiameterNorm, string OutletFlangeDiameterMax, global::System.Nullable<int> ProjectMode, string OtherFluidName, string IsSelected_VelocityLimitOrPipeSize, string TagDescription, bool IsRecalculate, string RelDensityUOM, string AbsoluteViscosityUOM, string WarningMin, string WarningNorm, string WarningMax, string WarningsId, string PipeExtension, string ReductionRatioNorm, string ReductionRatioMax, string ReductionRatioMin, string FlangeInletVelocityMin, string FlangeInletVelocityNorm, string FlangeInletVelocityMax, string FlangeOutletVelocityMin, string FlangeOutletVelocityNorm, string FlangeOutletVelocityMax, string CvsMax, string CvsNorm, string CvsMin, bool IsPEDCalculated, bool IsSRVCalculated, bool IsUserChange, string FlowMin, string FlowNorm, string FlowMax) {
            if ((ProjectName == null)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((object)(ProjectName));
            }
            if ((LineID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((object)(LineID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((RevisionID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((object)(RevisionID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((InputFluidType == null)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((object)(InputFluidType));
            }
            if ((OutputFluidType == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((object)(OutputFluidType));
            }
            if ((FluidName == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((object)(FluidName));
            }
            if ((FluidId == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((object)(FluidId));
            }
            if ((InletPressureUOM == null)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = ((object)(InletPressureUOM));
            }
            if ((OutletPressureUOM == null)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((object)(OutletPressureUOM));
            }
            if ((TemperatureUOM == null)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = ((object)(TemperatureUOM));
            }
            if ((FlowrateUOM == null)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = ((object)(FlowrateUOM));
            }
            if ((PipeSizeUOM == null)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((object)(PipeSizeUOM));
            }
            if ((VelocityUOM == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((object)(VelocityUOM));
            }
            if ((InletPressureMin == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((object)(InletPressureMin));
            }
            if ((InletPressureNorm == null)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = ((object)(InletPressureNorm));
            }
            if ((InletPressureMax == null)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = ((object)(InletPressureMax));
            }
            if ((OutletPressureMin == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((object)(OutletPressureMin));
            }
            if ((OutletPressureNorm == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((object)(OutletPressureNorm));
            }
            if ((OutletPressureMax == null)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((object)(OutletPressureMax));
            }
            if ((TemperatureMin == null)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = ((object)(TemperatureMin));
            }
            if ((TemperatureNorm == null)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = ((object)(TemperatureNorm));
            }
            if ((TemperatureMax == null)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = ((object)(TemperatureMax));
            }
            if ((FlowrateMin == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((object)(FlowrateMin));
            }
            if ((FlowrateNorm == null)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = ((object)(FlowrateNorm));
            }
            if ((FlowrateMax == null)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((object)(FlowrateMax));
            }
            if ((VapourPressureMin == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((object)(VapourPressureMin));
            }
            if ((VapourPressureNorm == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((object)(VapourPressureNorm));
            }
            if ((VapourPressureMax == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((object)(VapourPressureMax));
            }
            if ((CriticalPressureMin == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((object)(CriticalPressureMin));
            }
            if ((CriticalPressureNorm == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((object)(CriticalPressureNorm));
            }
            if ((CriticalPressureMax == null)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = ((object)(CriticalPressureMax));
            }
            if ((SpecificHeatRatioMin == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((object)(SpecificHeatRatioMin));
            }
            if ((SpecificHeatRatioNorm == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((object)(SpecificHeatRatioNorm));
            }
            if ((SpecificHeatRatioMax == null)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = ((object)(SpecificHeatRatioMax));
            }
            if ((MolecularWtMin == null)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = ((object)(MolecularWtMin));
            }
            if ((MolecularWtNorm == null)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = ((object)(MolecularWtNorm));
            }
            if ((MolecularWtMax == null)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = ((object)(MolecularWtMax));
            }
            if ((CompressZMin == null)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = ((object)(CompressZMin));
            }
            if ((CompressZNorm == null)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((object)(CompressZNorm));
            }
            if ((CompressZMax == null)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = ((object)(CompressZMax));
            }
            if ((ViscosityMin == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((object)(ViscosityMin));
            }
            if ((ViscosityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = ((object)(ViscosityNorm));
            }
            if ((ViscosityMax == null)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = ((object)(ViscosityMax));
            }
            if ((RelativeDensityMax == null)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = ((object)(RelativeDensityMax));
            }
            if ((RelativeDensityMin == null)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((object)(RelativeDensityMin));
            }
            if ((RelativeDensityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = ((object)(RelativeDensityNorm));
            }
            if ((VelocityLimitMax == null)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = ((object)(VelocityLimitMax));
            }
            if ((VelocityLimitMin == null)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = ((object)(VelocityLimitMin));
            }
            if ((PipeSizeMax == null)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = ((object)(PipeSizeMax));
            }
            if ((PipeSizeMin == null)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = ((object)(PipeSizeMin));
            }
            if ((CvMin == null)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((object)(CvMin));
            }
            if ((CvNorm == null)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = ((object)(CvNorm));
            }
            if ((CvMax == null)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = ((object)(CvMax));
            }
            if ((KvMin == null)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = ((object)(KvMin));
            }
            if ((KvNorm == null)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = ((object)(KvNorm));
            }
            if ((KvMax == null)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = ((object)(KvMax));
            }
            if ((KvsMin == null)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = ((object)(KvsMin));
            }
            if ((KvsNorm == null)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = ((object)(KvsNorm));
            }
            if ((KvsMax == null)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = ((object)(KvsMax));
            }
            if ((NoiseMin == null)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = ((object)(NoiseMin));
            }
            if ((NoiseNorm == null)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = ((object)(NoiseNorm));
            }
            if ((NoiseMax == null)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = ((object)(NoiseMax));
            }
            if ((InletVelocityMin == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((object)(InletVelocityMin));
            }
            if ((InletVelocityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = ((object)(InletVelocityNorm));
            }
            if ((InletVelocityMax == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((object)(InletVelocityMax));
            }
            if ((OutletVelocityMin == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((object)(OutletVelocityMin));
            }
            if ((OutletVelocityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[66].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((object)(OutletVelocityNorm));
            }
            if ((OutletVelocityMax == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((object)(OutletVelocityMax));
            }
            if ((InletFlangeDiameterMin == null)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = ((object)(InletFlangeDiameterMin));
            }
            if ((InletFlangeDiameterNorm == null)) {
                this.Adapter.InsertCommand.Parameters[69].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((object)(InletFlangeDiameterNorm));
            }
            if ((InletFlangeDiameterMax == null)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = ((object)(InletFlangeDiameterMax));
            }
            if ((OutletFlangeDiameterMin == null)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = ((object)(OutletFlangeDiameterMin));
            }
            if ((OutletFlangeDiameterNorm == null)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = ((object)(OutletFlangeDiameterNorm));
            }
            if ((OutletFlangeDiameterMax == null)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = ((object)(OutletFlangeDiameterMax));
            }
            if ((ProjectMode.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((object)(ProjectMode.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((OtherFluidName == null)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = ((object)(OtherFluidName));
            }
            if ((IsSelected_VelocityLimitOrPipeSize == null)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = ((object)(IsSelected_VelocityLimitOrPipeSize));
            }
            if ((TagDescription == null)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = ((object)(TagDescription));
            }
            this.Adapter.InsertCommand.Parameters[78].Value = ((object)(IsRecalculate));
            if ((RelDensityUOM == null)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = ((object)(RelDensityUOM));
            }
            if ((AbsoluteViscosityUOM == null)) {
                this.Adapter.InsertCommand.Parameters[80].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = ((object)(AbsoluteViscosityUOM));
            }
            if ((WarningMin == null)) {
                this.Adapter.InsertCommand.Parameters[81].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = ((object)(WarningMin));
            }
            if ((WarningNorm == null)) {
                this.Adapter.InsertCommand.Parameters[82].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = ((object)(WarningNorm));
            }
            if ((WarningMax == null)) {
                this.Adapter.InsertCommand.Parameters[83].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = ((object)(WarningMax));
            }
            if ((WarningsId == null)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = ((object)(WarningsId));
            }
            if ((PipeExtension == null)) {
                this.Adapter.InsertCommand.Parameters[85].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = ((object)(PipeExtension));
            }
            if ((ReductionRatioNorm == null)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = ((object)(ReductionRatioNorm));
            }
            if ((ReductionRatioMax == null)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = ((object)(ReductionRatioMax));
            }
            if ((ReductionRatioMin == null)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = ((object)(ReductionRatioMin));
            }
            if ((FlangeInletVelocityMin == null)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = ((object)(FlangeInletVelocityMin));
            }
            if ((FlangeInletVelocityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = ((object)(FlangeInletVelocityNorm));
            }
            if ((FlangeInletVelocityMax == null)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = ((object)(FlangeInletVelocityMax));
            }
            if ((FlangeOutletVelocityMin == null)) {
                this.Adapter.InsertCommand.Parameters[92].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = ((object)(FlangeOutletVelocityMin));
            }
            if ((FlangeOutletVelocityNorm == null)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = ((object)(FlangeOutletVelocityNorm));
            }
            if ((FlangeOutletVelocityMax == null)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = ((object)(FlangeOutletVelocityMax));
            }
            if ((CvsMax == null)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = ((object)(CvsMax));
            }
            if ((CvsNorm == null)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = ((object)(CvsNorm));
            }
            if ((CvsMin == null)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = ((object)(CvsMin));
            }
            this.Adapter.InsertCommand.Parameters[98].Value = ((object)(IsPEDCalculated));
            this.Adapter.InsertCommand.Parameters[99].Value = ((object)(IsSRVCalculated));
            this.Adapter.InsertCommand.Parameters[100].Value = ((object)(IsUserChange));
            if ((FlowMin == null)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = ((object)(FlowMin));
            }
            if ((FlowNorm == null)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = ((object)(FlowNorm));
            }
            if ((FlowMax == null)) {
                this.Adapter.InsertCommand.Parameters[103].Value = ((object)(global::System.DBNull.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = ((object)(FlowMax));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
