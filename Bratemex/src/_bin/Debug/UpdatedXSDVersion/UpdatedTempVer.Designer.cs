namespace Bratemex.bin.Debug.UpdatedXSDVersion {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class UpdatedTempVer : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SizingDataTable : global::System.Data.TypedTableBase<SizingRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CvsMinColumn {
                get {
                    return this.columnCvsMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsPEDCalculatedColumn {
                get {
                    return this.columnIsPEDCalculated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsSRVCalculatedColumn {
                get {
                    return this.columnIsSRVCalculated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn IsUserChangeColumn {
                get {
                    return this.columnIsUserChange;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FlowMinColumn {
                get {
                    return this.columnFlowMin;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FlowNormColumn {
                get {
                    return this.columnFlowNorm;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FlowMaxColumn {
                get {
                    return this.columnFlowMax;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SizingRow this[int index] {
                get {
                    return ((SizingRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event SizingRowChangeEventHandler SizingRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event SizingRowChangeEventHandler SizingRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event SizingRowChangeEventHandler SizingRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event SizingRowChangeEventHandler SizingRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddSizingRow(SizingRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SizingRow AddSizingRow(string ProjectName, LineIndexRow parentLineIndexRowByLineIndexSizing, int RevisionID, string InputFluidType, string OutputFluidType, string FluidName, string FluidId, string InletPressureUOM, string OutletPressureUOM, string TemperatureUOM, string FlowrateUOM, string PipeSizeUOM, string VelocityUOM, string InletPressureMin, string InletPressureNorm, string InletPressureMax, string OutletPressureMin, string OutletPressureNorm, string OutletPressureMax, string TemperatureMin, string TemperatureNorm, string TemperatureMax, string FlowrateMin, string FlowrateNorm, string FlowrateMax, string VapourPressureMin, string VapourPressureNorm, string VapourPressureMax, string CriticalPressureMin, string CriticalPressureNorm, string CriticalPressureMax, string SpecificHeatRatioMin, string SpecificHeatRatioNorm, string SpecificHeatRatioMax, string MolecularWtMin, string MolecularWtNorm, string MolecularWtMax, string CompressZMin, string CompressZNorm, string CompressZMax, string ViscosityMin, string ViscosityNorm, string ViscosityMax, string RelativeDensityMax, string RelativeDensityMin, string RelativeDensityNorm, string VelocityLimitMax, string VelocityLimitMin, string PipeSizeMax, string PipeSizeMin, string CvMin, string CvNorm, string CvMax, string KvMin, string KvNorm, string KvMax, string KvsMin, string KvsNorm, string KvsMax, string NoiseMin, string NoiseNorm, string NoiseMax, string InletVelocityMin, string InletVelocityNorm, string InletVelocityMax, string OutletVelocityMin, string OutletVelocityNorm, string OutletVelocityMax, string InletFlangeDiameterMin, string InletFlangeDiameterNorm, string InletFlangeDiameterMax, string OutletFlangeDiameterMin, string OutletFlangeDiameterNorm, string OutletFlangeDiameterMax, int ProjectMode, string OtherFluidName, string IsSelected_VelocityLimitOrPipeSize, string TagDescription, bool IsRecalculate, string RelDensityUOM, string AbsoluteViscosityUOM, string WarningMin, string WarningNorm, string WarningMax, string WarningsId, string PipeExtension, string ReductionRatioNorm, string ReductionRatioMax, string ReductionRatioMin, string FlangeInletVelocityMin, string FlangeInletVelocityNorm, string FlangeInletVelocityMax, string FlangeOutletVelocityMin, string FlangeOutletVelocityNorm, string FlangeOutletVelocityMax, string CvsMax, string CvsNorm, string CvsMin, bool IsPEDCalculated, bool IsSRVCalculated, bool IsUserChange, string FlowMin, string FlowNorm, string FlowMax) {
                SizingRow rowSizingRow = ((SizingRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ProjectName,
                        null,
                        RevisionID,
                        InputFluidType,
                        OutputFluidType,
                        FluidName,
                        FluidId,
                        InletPressureUOM,
                        OutletPressureUOM,
                        TemperatureUOM,
                        FlowrateUOM,
                        PipeSizeUOM,
                        VelocityUOM,
                        InletPressureMin,
                        InletPressureNorm,
                        InletPressureMax,
                        OutletPressureMin,
                        OutletPressureNorm,
                        OutletPressureMax,
                        TemperatureMin,
                        TemperatureNorm,
                        TemperatureMax,
                        FlowrateMin,
                        FlowrateNorm,
                        FlowrateMax,
                        VapourPressureMin,
                        VapourPressureNorm,
                        VapourPressureMax,
                        CriticalPressureMin,
                        CriticalPressureNorm,
                        CriticalPressureMax,
                        SpecificHeatRatioMin,
                        SpecificHeatRatioNorm,
                        SpecificHeatRatioMax,
                        MolecularWtMin,
                        MolecularWtNorm,
                        MolecularWtMax,
                        CompressZMin,
                        CompressZNorm,
                        CompressZMax,
                        ViscosityMin,
                        ViscosityNorm,
                        ViscosityMax,
                        RelativeDensityMax,
                        RelativeDensityMin,
                        RelativeDensityNorm,
                        VelocityLimitMax,
                        VelocityLimitMin,
                        PipeSizeMax,
                        PipeSizeMin,
                        CvMin,
                        CvNorm,
                        CvMax,
                        KvMin,
                        KvNorm,
                        KvMax,
                        KvsMin,
                        KvsNorm,
                        KvsMax,
                        NoiseMin,
                        NoiseNorm,
                        NoiseMax,
                        InletVelocityMin,
                        InletVelocityNorm,
                        InletVelocityMax,
                        OutletVelocityMin,
                        OutletVelocityNorm,
                        OutletVelocityMax,
                        InletFlangeDiameterMin,
                        InletFlangeDiameterNorm,
                        InletFlangeDiameterMax,
                        OutletFlangeDiameterMin,
                        OutletFlangeDiameterNorm,
                        OutletFlangeDiameterMax,
                        ProjectMode,
                        OtherFluidName,
                        IsSelected_VelocityLimitOrPipeSize,
                        TagDescription,
                        IsRecalculate,
                        RelDensityUOM,
                        AbsoluteViscosityUOM,
                        WarningMin,
                        WarningNorm,
                        WarningMax,
                        WarningsId,
                        PipeExtension,
                        ReductionRatioNorm,
                        ReductionRatioMax,
                        ReductionRatioMin,
                        FlangeInletVelocityMin,
                        FlangeInletVelocityNorm,
                        FlangeInletVelocityMax,
                        FlangeOutletVelocityMin,
                        FlangeOutletVelocityNorm,
                        FlangeOutletVelocityMax,
                        CvsMax,
                        CvsNorm,
                        CvsMin,
                        IsPEDCalculated,
                        IsSRVCalculated,
                        IsUserChange,
                        FlowMin,
                        FlowNorm,
                        FlowMax};
                if ((parentLineIndexRowByLineIndexSizing != null)) {
                    columnValuesArray[1] = parentLineIndexRowByLineIndexSizing[1];
                }
                rowSizingRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowSizingRow);
                return rowSizingRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SizingRow FindByLineIDRevisionID(int LineID, int RevisionID) {
                return ((SizingRow)(this.Rows.Find(new object[] {
                            LineID,
                            RevisionID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SizingDataTable cln = ((SizingDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SizingDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnProjectName = base.Columns["ProjectName"];
                this.columnLineID = base.Columns["LineID"];
                this.columnRevisionID = base.Columns["RevisionID"];
                this.columnInputFluidType = base.Columns["InputFluidType"];
                this.columnOutputFluidType = base.Columns["OutputFluidType"];
                this.columnFluidName = base.Columns["FluidName"];
                this.columnFluidId = base.Columns["FluidId"];
                this.columnInletPressureUOM = base.Columns["InletPressureUOM"];
                this.columnOutletPressureUOM = base.Columns["OutletPressureUOM"];
                this.columnTemperatureUOM = base.Columns["TemperatureUOM"];
                this.columnFlowrateUOM = base.Columns["FlowrateUOM"];
                this.columnPipeSizeUOM = base.Columns["PipeSizeUOM"];
                this.columnVelocityUOM = base.Columns["VelocityUOM"];
                this.columnInletPressureMin = base.Columns["InletPressureMin"];
                this.columnInletPressureNorm = base.Columns["InletPressureNorm"];
                this.columnInletPressureMax = base.Columns["InletPressureMax"];
                this.columnOutletPressureMin = base.Columns["OutletPressureMin"];
                this.columnOutletPressureNorm = base.Columns["OutletPressureNorm"];
                this.columnOutletPressureMax = base.Columns["OutletPressureMax"];
                this.columnTemperatureMin = base.Columns["TemperatureMin"];
                this.columnTemperatureNorm = base.Columns["TemperatureNorm"];
                this.columnTemperatureMax = base.Columns["TemperatureMax"];
                this.columnFlowrateMin = base.Columns["FlowrateMin"];
                this.columnFlowrateNorm = base.Columns["FlowrateNorm"];
                this.columnFlowrateMax = base.Columns["FlowrateMax"];
                this.columnVapourPressureMin = base.Columns["VapourPressureMin"];
                this.columnVapourPressureNorm = base.Columns["VapourPressureNorm"];
                this.columnVapourPressureMax = base.Columns["VapourPressureMax"];
                this.columnCriticalPressureMin = base.Columns["CriticalPressureMin"];
                this.columnCriticalPressureNorm = base.Columns["CriticalPressureNorm"];
                this.columnCriticalPressureMax = base.Columns["CriticalPressureMax"];
                this.columnSpecificHeatRatioMin = base.Columns["SpecificHeatRatioMin"];
                this.columnSpecificHeatRatioNorm = base.Columns["SpecificHeatRatioNorm"];
                this.columnSpecificHeatRatioMax = base.Columns["SpecificHeatRatioMax"];
                this.columnMolecularWtMin = base.Columns["MolecularWtMin"];
                this.columnMolecularWtNorm = base.Columns["MolecularWtNorm"];
                this.columnMolecularWtMax = base.Columns["MolecularWtMax"];
                this.columnCompressZMin = base.Columns["CompressZMin"];
                this.columnCompressZNorm = base.Columns["CompressZNorm"];
                this.columnCompressZMax = base.Columns["CompressZMax"];
                this.columnViscosityMin = base.Columns["ViscosityMin"];
                this.columnViscosityNorm = base.Columns["ViscosityNorm"];
                this.columnViscosityMax = base.Columns["ViscosityMax"];
                this.columnRelativeDensityMax = base.Columns["RelativeDensityMax"];
                this.columnRelativeDensityMin = base.Columns["RelativeDensityMin"];
                this.columnRelativeDensityNorm = base.Columns["RelativeDensityNorm"];
                this.columnVelocityLimitMax = base.Columns["VelocityLimitMax"];
                this.columnVelocityLimitMin = base.Columns["VelocityLimitMin"];
                this.columnPipeSizeMax = base.Columns["PipeSizeMax"];
                this.columnPipeSizeMin = base.Columns["PipeSizeMin"];
                this.columnCvMin = base.Columns["CvMin"];
                this.columnCvNorm = base.Columns["CvNorm"];
                this.columnCvMax = base.Columns["CvMax"];
                this.columnKvMin = base.Columns["KvMin"];
                this.columnKvNorm = base.Columns["KvNorm"];
                this.columnKvMax = base.Columns["KvMax"];
                this.columnKvsMin = base.Columns["KvsMin"];
                this.columnKvsNorm = base.Columns["KvsNorm"];
                this.columnKvsMax = base.Columns["KvsMax"];
                this.columnNoiseMin = base.Columns["NoiseMin"];
                this.columnNoiseNorm = base.Columns["NoiseNorm"];
                this.columnNoiseMax = base.Columns["NoiseMax"];
                this.columnInletVelocityMin = base.Columns["InletVelocityMin"];
                this.columnInletVelocityNorm = base.Columns["InletVelocityNorm"];
                this.columnInletVelocityMax = base.Columns["InletVelocityMax"];
                this.columnOutletVelocityMin = base.Columns["OutletVelocityMin"];
                this.columnOutletVelocityNorm = base.Columns["OutletVelocityNorm"];
                this.columnOutletVelocityMax = base.Columns["OutletVelocityMax"];
                this.columnInletFlangeDiameterMin = base.Columns["InletFlangeDiameterMin"];
                this.columnInletFlangeDiameterNorm = base.Columns["InletFlangeDiameterNorm"];
                this.columnInletFlangeDiameterMax = base.Columns["InletFlangeDiameterMax"];
                this.columnOutletFlangeDiameterMin = base.Columns["OutletFlangeDiameterMin"];
                this.columnOutletFlangeDiameterNorm = base.Columns["OutletFlangeDiameterNorm"];
                this.columnOutletFlangeDiameterMax = base.Columns["OutletFlangeDiameterMax"];
                this.columnProjectMode = base.Columns["ProjectMode"];
                this.columnOtherFluidName = base.Columns["OtherFluidName"];
                this.columnIsSelected_VelocityLimitOrPipeSize = base.Columns["IsSelected_VelocityLimitOrPipeSize"];
                this.columnTagDescription = base.Columns["TagDescription"];
                this.columnIsRecalculate = base.Columns["IsRecalculate"];
                this.columnRelDensityUOM = base.Columns["RelDensityUOM"];
                this.columnAbsoluteViscosityUOM = base.Columns["AbsoluteViscosityUOM"];
                this.columnWarningMin = base.Columns["WarningMin"];
                this.columnWarningNorm = base.Columns["WarningNorm"];
                this.columnWarningMax = base.Columns["WarningMax"];
                this.columnWarningsId = base.Columns["WarningsId"];
                this.columnPipeExtension = base.Columns["PipeExtension"];
                this.columnReductionRatioNorm = base.Columns["ReductionRatioNorm"];
                this.columnReductionRatioMax = base.Columns["ReductionRatioMax"];
                this.columnReductionRatioMin = base.Columns["ReductionRatioMin"];
                this.columnFlangeInletVelocityMin = base.Columns["FlangeInletVelocityMin"];
                this.columnFlangeInletVelocityNorm = base.Columns["FlangeInletVelocityNorm"];
                this.columnFlangeInletVelocityMax = base.Columns["FlangeInletVelocityMax"];
                this.columnFlangeOutletVelocityMin = base.Columns["FlangeOutletVelocityMin"];
                this.columnFlangeOutletVelocityNorm = base.Columns["FlangeOutletVelocityNorm"];
                this.columnFlangeOutletVelocityMax = base.Columns["FlangeOutletVelocityMax"];
                this.columnCvsMax = base.Columns["CvsMax"];
                this.columnCvsNorm = base.Columns["CvsNorm"];
                this.columnCvsMin = base.Columns["CvsMin"];
                this.columnIsPEDCalculated = base.Columns["IsPEDCalculated"];
                this.columnIsSRVCalculated = base.Columns["IsSRVCalculated"];
                this.columnIsUserChange = base.Columns["IsUserChange"];
                this.columnFlowMin = base.Columns["FlowMin"];
                this.columnFlowNorm = base.Columns["FlowNorm"];
                this.columnFlowMax = base.Columns["FlowMax"];
            }
            
        }
    }
}

#pragma warning restore 1591
