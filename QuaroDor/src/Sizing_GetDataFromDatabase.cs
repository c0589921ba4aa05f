/*
 * Looks up valve sizing data (flow types, pipe sizes, rating classes, rated Cv, fluid properties,
 * coefficient tables and noise factors) from an OLE DB database, using the connection string read
 * from the global settings object. Most lookups concatenate their arguments into SQL text and run
 * it on one shared connection through GetDataReader. They overwrite locals for each row, so the
 * last row read wins, then close the reader and return the value or fill ref arguments.
 * GetTravel_FromDatabase, GetBounds and Interpolate together turn a Cv ratio into travel, and
 * travel into interpolated table coefficients. Most failures are appended to the global
 * ExceptionMessage and passed to clsException.catchErr, and the method's default value is
 * returned.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Resources;

using SGlobal;

namespace QuaroDor
{
    /// <summary>
    /// Each instance keeps one connection, command, reader and query text in fields that every
    /// lookup reuses, so one instance must not run two lookups at once. Lookups leave the
    /// connection open for the next call unless closeConnection or GetSingleValue closes it.
    /// </summary>
    public class Sizing_GetDataFromDatabase
    {
        clsGetObjectsClass objclsObjectClass = new clsGetObjectsClass();
        clsUnitsConversion objclsUnitsConversion = new clsUnitsConversion();

        /// <summary>
        /// Replaced with a new command on every query, so it only ever refers to the most recent
        /// statement.
        /// </summary>
        System.Data.OleDb.OleDbCommand objCmd;
        public static String DbPath = String.Empty;
        /// <summary>
        /// Shared query text. GetValveSizeID_FromDatabase, GetValveSizeFromID_FromDatabase,
        /// GetOrificeNoise_FromDatabase and GetPipeODWallThickness_FromDatabase assign it only
        /// inside matching switch or if branches. An unmatched unit or fluid type therefore runs
        /// whatever text the previous call left here.
        /// </summary>
        string Query = string.Empty;
        /// <summary>
        /// Starts as an unopened connection with no connection string. The reader helpers replace
        /// it with a new connection built from their argument whenever it is not open.
        /// </summary>
        OleDbConnection objCon = new OleDbConnection();
        /// <summary>
        /// Holds the reader from the latest lookup. Each lookup closes it before returning, and
        /// GetFlowState_FromDatabase also closes any leftover one before running its own query.
        /// </summary>
        OleDbDataReader objDR;
        /// <summary>
        /// Filled in the constructor and refreshed by convertValveSizeToMM; most lookups pass it to
        /// GetDataReader.
        /// </summary>
        string strConnection = string.Empty;
        public Sizing_GetDataFromDatabase()
        {
            try
            {
                // If reading the global setting throws, strConnection stays empty and the error is
                // recorded instead of raised, so the instance is still built.
                strConnection = clsGlobalVariables.objclsGlobalVariables.sInputConnString;
                clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
            }
            catch (Exception ex)
            {
                // Errors accumulate: each failure appends its message and a label to the global
                // ExceptionMessage rather than replacing what is already there.
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  Sizing_GetDataFromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Closes the shared connection only if it is open, so calling it twice, or before any
        /// query, does nothing. The next lookup then builds a fresh connection.
        /// </summary>
        public void closeConnection()
        {
            try
            {
                if (objCon.State == System.Data.ConnectionState.Open)
                {
                    objCon.Close();
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  closeConnection()";
                clsException.catchErr(ex);
            }
        }

        #region "Get data from database util."
        /// <summary>
        /// Runs a SELECT on the shared connection and returns an open reader that the caller must
        /// close. If the connection is already open it is reused and ConnectionString is ignored;
        /// otherwise a new connection is built from ConnectionString and opened. On any failure the
        /// error is recorded and null is returned, so a caller that then touches HasRows throws
        /// NullReferenceException.
        /// </summary>
        public OleDbDataReader GetDataReader(String query, string ConnectionString)
        {
            OleDbDataReader dataReader = null;
            try
            {
                // The connection stays open after the reader is returned, so the next lookup can
                // reuse it.
                if (objCon.State != System.Data.ConnectionState.Open)
                {
                    objCon = new OleDbConnection(ConnectionString);
                    objCon.Open();
                }
                //Create OleDbCommand object
                objCmd = new OleDbCommand();
                objCmd.CommandText = query;
                objCmd.Connection = objCon;
                //Set the Command Type and assign the recordset from method executereader()
                dataReader = objCmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetDataReader()";
                clsException.catchErr(ex);
            }
            return dataReader;
        }

        /// <summary>
        /// Same flow as GetDataReader, but it binds values to the query's ? placeholders. OLE DB
        /// binds them by position, not by the "?" name, so the values must be passed in the order
        /// their placeholders appear in the text. A null value is sent as an empty string.
        /// </summary>
        private OleDbDataReader GetDataReaderWithParameters(String query, string ConnectionString, params string[] parameters)
        {
            OleDbDataReader dataReader = null;
            try
            {
                if (objCon.State != System.Data.ConnectionState.Open)
                {
                    objCon = new OleDbConnection(ConnectionString);
                    objCon.Open();
                }
                objCmd = new OleDbCommand();
                objCmd.CommandText = query;
                objCmd.Connection = objCon;
                foreach (string parameter in parameters)
                {
                    // AddWithValue infers the parameter type from the string, so every value is
                    // sent as text.
                    objCmd.Parameters.AddWithValue("?", parameter ?? string.Empty);
                }
                dataReader = objCmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetDataReader()";
                clsException.catchErr(ex);
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the first column of the first row via ExecuteScalar, which gives null when no
        /// row comes back. If the query fails, the placeholder object created below is returned
        /// instead. Unlike the reader helpers, it closes the shared connection in finally, so the
        /// next lookup opens a new one.
        /// </summary>
        public object GetSingleValue(String query, string ConnectionString)
        {
            object objValue = new object();
            try
            {
                if (objCon.State != System.Data.ConnectionState.Open)
                {
                    objCon = new OleDbConnection(ConnectionString);
                    objCon.Open();
                }
                //Create OleDbCommand object
                objCmd = new OleDbCommand();
                objCmd.CommandText = query;
                objCmd.Connection = objCon;
                //Set the Command Type and assign the recordset from method executereader()
                objValue = objCmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetDataReader()";
                clsException.catchErr(ex);
            }
            finally
            {
                objCon.Close();
            }
            return objValue;
        }
        #endregion
        /// <summary>
        /// Finds the fluid flow type for a flow-rate unit and a fluid type from units_s. FluidType
        /// is matched with LIKE, so wildcard characters in it act as patterns, while FlowRateUM
        /// must equal unitsvalue. With several matching rows the last one read is returned; with
        /// none, an empty string.
        /// </summary>
        public string GetFlowType_FromDatabase(string FlowRateUM, string FluidType)
        {
            string FlowType = string.Empty;
            try
            {
                Query = @" SELECT fluidflowtype  FROM units_s  WHERE unitsfor Like ?  AND unitsvalue = ?";

                // The argument order FluidType, FlowRateUM matches the placeholder order unitsfor,
                // then unitsvalue. Swapping them would compare each value against the wrong
                // column.
                objDR = GetDataReaderWithParameters(Query, strConnection, FluidType, FlowRateUM);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        FlowType = System.Convert.ToString(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                // Unlike most lookups, this one also shows the error in a message box before
                // recording it.
                MessageBox.Show(ex.Message);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFlowType_FromDatabase()";
                clsException.catchErr(ex);
            }

            return FlowType;
        }

        /// <summary>
        /// Reads the pipe inside diameter for a valve size and pipe schedule from Piping_L. Returns
        /// 0 when no row matches or the read fails.
        /// </summary>
        public double GetPipeInsideDiameter_FromDatabase(double ValveSizeID, double schId)
        {
            double PipeODIn = 0;
            try
            {
                // The doubles are concatenated into the SQL text using their default ToString form
                // under the thread's current culture. For example 4.0 becomes "4", and the decimal
                // separator of a value like 2.5 follows that culture.
                Query = @" SELECT PipeID_In  FROM Piping_L  WHERE valvesizeid = " + ValveSizeID + @" AND PipeSchedid = " + schId;

                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        PipeODIn = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {

                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFlowType_FromDatabase()";
                clsException.catchErr(ex);
            }

            return PipeODIn;
        }

        /// <summary>
        /// Returns the rating text for a rating ID from rating_ref. Convert.ToString turns a null
        /// database value into an empty string, so a row with no rating gives the same result as no
        /// row at all.
        /// </summary>
        public string GetRatingClass_FromDatabase(double RatingID)
        {
            string RatingClass = string.Empty;
            DataSet ds;
            try
            {
                Query = @" SELECT rating  FROM rating_ref  WHERE rating_ref.ratingid = " + RatingID;

                // The inner try records reader failures; the outer try only covers building the
                // query text.
                try
                {
                    objDR = GetDataReader(Query, strConnection);

                    if (objDR.HasRows)
                    {
                        while (objDR.Read())
                        {
                            RatingClass = System.Convert.ToString(objDR[0]).ToString();
                        }
                    }
                    objDR.Close();
                }
                catch (Exception ex)
                {
                    clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetRatingClass_FromDatabase()";
                    clsException.catchErr(ex);
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetRatingClass_FromDatabase()";
                clsException.catchErr(ex);
            }
            return RatingClass;
        }

        /// <summary>
        /// Finds the rated Cv for a valve configuration. Every ID except the valve model also
        /// matches rows stored with -1, so rows that apply to any value of that attribute are
        /// included. The pressure filter keeps rows whose MinPress..MaxPress range contains the
        /// MinPress argument, or whose range has -1 at either end. Example: MinPress 12 keeps a row
        /// with 10..20 and a row with MinPress -1, but not a row with 15..30.
        /// </summary>
        public Double GetRatedCv_FromDatabase(double ValveSizeID, double RatingId, double TrimTypeID, double CageTypeID, double TrimCharID, double TravelID, double valveModelID, double MinPress)
        {
            double RatedCV = 0.0;
            String ratedCV_Desc = String.Empty;
            DataSet ds;
            try
            {
                // The query also builds a labelled text column and returns RatedCVID and
                // OrderingCode. Only the third column, RatedCVValue, is read below, so that column
                // must stay third in the SELECT list.
                Query = "SELECT " +
           " rf.RatedCV & \" (\" & IIF(UCASE(CV_Perc)='OTHER',CV_Perc,CV_Perc & '%') & \"-\" &  CVType & \")\"  as [RatedCV], " +
           " rf.RatedCVID,rf.RatedCV AS [RatedCVValue], rl.OrderingCode " +
           " FROM RatedCV_Ref rf, RatedCV_L rl " +
           " WHERE rf.RatedCVID=rl.RatedCVID AND " +
           " (ValveSizeID = " + ValveSizeID + @" OR ValveSizeID = -1) AND " +
           @" (RatingID = " + RatingId + " OR RatingID = -1) AND " +
           @" (TrimTypeID = " + TrimTypeID + " OR TrimTypeID = -1) AND " +
           @" (CageTypeID = " + CageTypeID + " OR CageTypeID = -1) AND " +
           @" (TrimCharID = " + TrimCharID + " OR TrimCharID = -1) AND " +
            @"  (TravelID = " + TravelID + " OR TravelID = -1) AND " +
           @"   ValveModelID = " + valveModelID +

           " AND languageid= 1 " +

           @" AND ((rl.MinPress<= " + MinPress + " AND " +
          @" rl.MaxPress>= " + MinPress + " ) OR " +
           @"   rl.MinPress=-1 OR rl.MaxPress=-1) " +
           @" ORDER BY SortBy DESC ,Rank ASC";

                try
                {
                    objDR = GetDataReader(Query, strConnection);

                    if (objDR.HasRows)
                    {
                        while (objDR.Read())
                        {
                            // Rows arrive sorted by SortBy descending, then Rank ascending, and
                            // each read overwrites RatedCV. The value returned therefore comes
                            // from the last row in that order: the lowest SortBy and, within it,
                            // the highest Rank.
                            RatedCV = System.Convert.ToDouble(objDR[2].ToString());
                        }
                    }
                    objDR.Close();
                }
                catch (Exception ex)
                {
                    clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetRatingClass_FromDatabase()";
                    clsException.catchErr(ex);
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetRatingClass_FromDatabase()";
                clsException.catchErr(ex);
            }
            return RatedCV;
        }


        /// <summary>
        /// Returns the flowcondition text, the first selected column, for a flow state ID in the
        /// given language. Returns an empty string when no row matches.
        /// </summary>
        public string GetFlowState_FromDatabase(int FloStateCondition, int LanguageID)
        {
            string FlowState = string.Empty;
            DataTable dt;
            try
            {
                Query = @" SELECT flowstatecondition_ref.flowcondition, flowstatecondition_ref.flowcondition_longdesc " +
                        @"FROM flowstatecondition_ref " +
               " WHERE flowstatecondition_ref.flowstateid = " + FloStateCondition + "" +
               @" AND flowstatecondition_ref.languageid = " + LanguageID + ";";

                // Closes any reader a previous lookup left in the shared field before a new one is
                // opened on the same connection.
                if (objDR != null)
                {
                    objDR.Close();
                }
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        FlowState = objDR[0].ToString();
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFlowState_FromDatabase()";
                clsException.catchErr(ex);
            }
            return FlowState;
        }

        /// <summary>
        /// Returns Kc from KcLimit_C for the given data ID, or 0.0 when no row matches or the read
        /// fails.
        /// </summary>
        public double GetKcLimit_FromDatabase(double KcLimitId)
        {
            double Kc = 0.0;
            Query = @" SELECT Kc  FROM KcLimit_C " +
                                     " WHERE Kc_Data_Id = " + KcLimitId;
            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        Kc = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetKcLimit_FromDatabase()";
                clsException.catchErr(ex);
            }

            return Kc;
        }

        /// <summary>
        /// Returns the Mach number limit stored for a body material, or 0.0 when none is stored.
        /// </summary>
        public double GetMachNumberLimit_FromDatabase(double bodyMaterialID)
        {
            double MachNumber = 0.0;
            Query = @" SELECT MachNumber  FROM MachNumber_C " +
                                    " WHERE  BodyMaterialID = " + bodyMaterialID;
            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        MachNumber = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetMachNumberLimit_FromDatabase()";
                clsException.catchErr(ex);
            }

            return MachNumber;
        }

        /// <summary>
        /// Returns the velocity limit for a brand and fluid type; service and body material also
        /// match rows stored as -1. When both a specific row and a -1 row match, there is no ORDER
        /// BY. The row read last, and therefore returned, depends on the order the database gives
        /// them.
        /// </summary>
        public double GetVelocityLimit_FromDatabase(double serviceID, double bodyMaterialID, double brandID, double fluidId)
        {
            double velocityLimit = 0;
            // -1 is a universal setting.
            Query = @" SELECT Velocitylimit  FROM services_L " +
                                  " WHERE BrandID = " + brandID +
                                  " AND (serviceid = " + serviceID + " OR serviceid = -1) " +
                                 " AND (BodyMaterialID = " + bodyMaterialID + " OR BodyMaterialID = -1) " +
                                " AND FluidTypeid = " + fluidId;
            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        velocityLimit = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetVelocityLimit_FromDatabase()";
                clsException.catchErr(ex);
            }

            return velocityLimit;
        }


        /// <summary>
        /// Returns the ZRA column of FluidListName_L for a fluid, or 0 when the fluid has no row.
        /// </summary>
        public double GetZRA_FromDatabase(double fluidId)
        {
            double ZRA = 0;
            Query = @" SELECT ZRA  FROM FluidListName_L " +
                                        " WHERE fluidId = " + fluidId;
            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        ZRA = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetSoundSpeed_FromDatabase()";
                clsException.catchErr(ex);
            }

            return ZRA;
        }

        /// <summary>
        /// Two-step lookup. The model, size and trim size (the last two also matching -1) give a
        /// seat ring diameter ID from SeatRingDia_L, and that ID then selects the diameter from
        /// SeatRingDia_Ref. If the first step finds nothing, the second query runs with ID 0. The
        /// result is then whatever a row with ID 0 holds, or 0 if there is none.
        /// </summary>
        public double GetSeatRingDia_FromDatabase(double valveSizeId, double trimSizeId, double ValveModelID)
        {
            double SeatRigDiaID = 0;
            double SeatRigDia = 0;
            Query = @" SELECT SeatRingDiaID  FROM SeatRingDia_L " +
                                      " WHERE Valvemodelid = " + ValveModelID +
                                      " AND (Valvesizeid = " + valveSizeId +
                                      " OR Valvesizeid = -1) " +
                                      " AND (trimSizeId = " + trimSizeId + " OR trimSizeId = -1)";

            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        SeatRigDiaID = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();

                // The first reader is closed before this second query reuses the shared connection
                // and reader field.
                Query = @" SELECT SeatRingDia  FROM SeatRingDia_Ref " +
                                    " WHERE SeatRingDiaID = " + SeatRigDiaID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        SeatRigDia = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetSeatRingDia_FromDatabase()";
                clsException.catchErr(ex);
            }
            return SeatRigDia;
        }
        
        /// <summary>
        /// Converts an inch valve size to millimetres by matching the size's text against
        /// valvesizein, so the text must equal the stored value exactly. Whole sizes are written
        /// without a decimal part: 2.0 gives "2". For 2.5, Convert.ToInt32 rounds to 2 (ties go to
        /// the even number), which differs from 2.5, so the text "2.5" is used. Returns 0.0 when no
        /// row matches.
        /// </summary>
        public double convertValveSizeToMM(double valveSize)
        {
            // Rereads the connection string from the global settings, so this method uses the
            // current global value even if it changed after construction.
            strConnection = clsGlobalVariables.objclsGlobalVariables.sInputConnString;
            string valveSizeStringIn = "";
            int valveSizeInt = 0;
            // This conversion runs before the try, so a size too large for an int throws
            // OverflowException to the caller.
            valveSizeInt = Convert.ToInt32(valveSize);
            if (valveSizeInt == valveSize)
            {
                valveSizeStringIn = valveSize.ToString().Replace(".0", "");
            }
            else
            {
                valveSizeStringIn = valveSize.ToString();
            }
            double valveSizeMM = 0.0;
            Query = @" SELECT DISTINCT valvesizemm  FROM valvesize_ref " +
                      " WHERE valvesizein = '" + valveSizeStringIn + "'";
            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        valveSizeMM = System.Convert.ToDouble(objDR[0]);
                    }
                }

                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  convertValveSizeToMM()";
                clsException.catchErr(ex);
            }

            return valveSizeMM;
        }

        /// <summary>
        /// Picks the sizing data ID for a valve configuration from sizingdatalinks_c. valvemodelid
        /// must match exactly, and each other ID matches its own value or -1. A zero valveLineID
        /// returns 10000 at once without querying, and the query excludes rows with ID 10000, so
        /// that value only ever comes from the shortcut. With no matching row the result is 0.0.
        /// </summary>
        public double GetSizingDataCodeID_FromDatabase(double valveLineID,
                                                            double trimTypeID,
                                                            double flowDirectionID,
                                                            double lng_SIZE_ID,
                                                            double trimCharID,
                                                            double trimFormID,
                                                            double trimSizeID,
                                                            double cageTypeID,
                                                            double valveTypeId,
                                                            double ratingClassId,
                                                            double plugTypeId,
                                                            double ratingStandardId,
                                                            double Strokeid)
        {
            string query = string.Empty;
            double SizingData_ID = 0.0;
            if (valveLineID == 0)
            {
                SizingData_ID = 10000;
                return SizingData_ID;
            }
            Query = @" SELECT sizingdatalinks_c.sizingdata_id  FROM sizingdatalinks_c  WHERE sizingdatalinks_c.valvemodelid = " + valveLineID +
                                      " AND (sizingdatalinks_c.flowdirectid = " + flowDirectionID +
                                      " OR sizingdatalinks_c.flowdirectid = -1)" +
                                      " AND (sizingdatalinks_c.ValveTypeID = " + valveTypeId +
                                      " OR sizingdatalinks_c.ValveTypeID = -1)" +
                                      " AND (sizingdatalinks_c.TrimCharid = " + trimCharID +
                                      " OR sizingdatalinks_c.TrimCharid = -1)" +
                                      " AND (sizingdatalinks_c.trimsizeid = " +
                                      trimSizeID + " OR sizingdatalinks_c.trimsizeid = -1)" +
                                      " AND (sizingdatalinks_c.trimtypeid = " +
                                      trimTypeID + " OR sizingdatalinks_c.trimtypeid = -1)" +
                                      " AND (sizingdatalinks_c.trimformid = " +
                                      trimFormID + " OR sizingdatalinks_c.trimformid = -1)" +
                                      " AND (sizingdatalinks_c.cagetypeid = " +
                                      cageTypeID + " OR sizingdatalinks_c.cagetypeid = -1)" +
                                      " AND (sizingdatalinks_c.ratingclassid = " +
                                      ratingClassId + " OR sizingdatalinks_c.ratingclassid = -1)" +
                                       " AND (sizingdatalinks_c.plugTypeid = " +
                                      plugTypeId + " OR sizingdatalinks_c.plugTypeid = -1)" +
                                       " AND (sizingdatalinks_c.ratingStdid = " +
                                      ratingStandardId + " OR sizingdatalinks_c.ratingStdid = -1)" +
                                      " AND (sizingdatalinks_c.Strokeid = " +
                                      Strokeid + " OR sizingdatalinks_c.Strokeid = -1)" +
                                      " AND (sizingdatalinks_c.size_id = " +
                                      lng_SIZE_ID + " OR sizingdatalinks_c.size_id = -1)" + " AND" +
                                      " sizingdatalinks_c.sizingdata_id <> 10000";

            try
            {
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        // Each row overwrites the ID and there is no ORDER BY. With several
                        // matches, such as one specific row and one -1 row, the one returned
                        // depends on the order the database gives them.
                        SizingData_ID = System.Convert.ToDouble(objDR[0]);
                    }
                }

                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetSizingDataCodeID_FromDatabase()";
                clsException.catchErr(ex);
            }
            return SizingData_ID;
        }

        /// <summary>
        /// Finds a valve size ID from a size given in "in"/"inches" or "mm", comparing against the
        /// size column as quoted text. The size's default string form (3 gives "3") must therefore
        /// equal the stored text. Any other unit string leaves the shared Query unchanged and
        /// reruns the previous lookup's statement.
        /// </summary>
        public double GetValveSizeID_FromDatabase(double valveSize, string LengthUM)
        {
            double valveSize_ID = 0.0;
            try
            {
                switch (LengthUM)
                {
                    case "in":
                    case "inches":
                        Query = @" SELECT valvesizeid  FROM valvesize_ref " +
                    " WHERE valvesizein = '" + valveSize + "'"; ;
                        break;
                    case "mm":
                        Query = @" SELECT valvesizeid  FROM valvesize_ref " +
                    " WHERE valvesizemm = '" + valveSize + "'"; ;
                        break;
                }

                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        valveSize_ID = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetValveSizeID_FromDatabase()";
                clsException.catchErr(ex);
            }

            return valveSize_ID;
        }

        /// <summary>
        /// Reverse lookup: reads valvesizein for "in" or valvesizemm for "mm" and converts it to a
        /// double. Only those two exact strings select a query. Any other string, "inches"
        /// included, leaves the previous query text in place.
        /// </summary>
        public double GetValveSizeFromID_FromDatabase(double valveSize_ID, string LengthUM)
        {
            double valveSize = 0.0;
            try
            {
                switch (LengthUM)
                {
                    case "in":
                        Query = @" SELECT valvesizein  FROM valvesize_ref " +
                    " WHERE valvesizeid = " + valveSize_ID;
                        break;
                    case "mm":
                        Query = @" SELECT valvesizemm  FROM valvesize_ref " +
                    " WHERE valvesizeid = " + valveSize_ID;
                        break;
                }

                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        valveSize = System.Convert.ToDouble(objDR[0]);
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetValveSizeFromID_FromDatabase()";
                clsException.catchErr(ex);
            }
            return valveSize;
        }

        /// <summary>
        /// Loads the coefficient table IDs linked to a sizing data ID: FL, Xt and Fd, the rw value,
        /// the Cv curve ID and the Kc limit ID. Four outputs are reset to 0 first. Xt_Data_ID and
        /// KcLimitId are written only when a row is read, so otherwise they keep the caller's
        /// values. A null column makes its conversion throw, and outputs assigned before it stay
        /// set.
        /// </summary>
        public void GetSizingDataCodes_FromDatabase(double SizingData_ID,
                                                        ref double Cv_Curve_ID,
                                                        ref double FL_DATA_ID,
                                                        ref double FD_DATA_ID,
                                                        ref double Xt_Data_ID,
                                                        ref double RW,
                                                        ref double trimType_ID, ref double KcLimitId)
        {
            Cv_Curve_ID = 0.0;
            FL_DATA_ID = 0.0;
            FD_DATA_ID = 0.0;
            RW = 0.0;
            
            try
            {
                Query = " SELECT  flid, xtid, fdid, rw, cvcurveid, KcLimitID" +
                                      " FROM sizingdatalinks_c " +
                                      " WHERE sizingdata_id = " + SizingData_ID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        // The enum members are used as column ordinals into the SELECT list above
                        // (flid, xtid, fdid, rw, cvcurveid, KcLimitID). Reordering that list means
                        // the enum must change with it.
                        FL_DATA_ID = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.Fl_Data_ID].ToString());
                        Xt_Data_ID = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.Xt_Data_ID].ToString());
                        FD_DATA_ID = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.FD_Data_ID].ToString());
                        RW = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.RW].ToString());
                        Cv_Curve_ID = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.CvCurveID].ToString());
                        KcLimitId = System.Convert.ToDouble(objDR[(int)clsGlobalVariables.eSizingDatalinks_Fields.KcLimitID].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetSizingDataCodes_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Returns Fd at the travel implied by Ci and ratedCv; a zero FDDataID returns 0 without
        /// touching the database. Travel is clamped into 10..99.999 and the neighbouring travel
        /// columns are found, in 10% steps below 20 and 20% steps from 20 up. Both columns are read
        /// from fd_c, and Fd is interpolated linearly between them.
        /// </summary>
        public double GetFd_FromDatabase(double valveModelID, double FDDataID, double CvCurveID, double Ci, double ratedCv, double ModelId, double deltaPByP1, double cageType)
        {
            string Query = string.Empty,
                            fd01str, fd02str;
            double travel = 0.0,
                        travelUB = 0.0,
                        travelLB = 0.0,

                        fd = 0.0,
                        fdLB = 0.0,
                        fdUB = 0.0;
            try
            {
                if (FDDataID == 0)
                {
                    return fd;
                }

                travel = GetTravel_FromDatabase(valveModelID, CvCurveID, ratedCv, Ci);
                // Using 99.999 keeps the upper bound at 100; at exactly 100, GetBounds with 20
                // would give columns fd100 and fd120. Example: 99.999 truncates to 99, and 99 % 20
                // = 19, so the columns are fd80 and fd100.
                if (travel >= 100.0)
                {
                    //travel for 100.00 is 99.999
                    travel = 99.999;
                }
                if (travel < 10)
                {
                    travel = 10.0;
                }

                // Example: travel 15 gives fd10 and fd20. Travel 47.3 gives 47 - 47 % 20 = 40, so
                // fd40 and fd60. Since travel is at least 10 here, the lowest pair is fd10 and
                // fd20.
                if (travel < 20)
                {                 
                    GetBounds(travel, 10, ref travelLB, ref travelUB);
                }
                else
                {
                    GetBounds(travel, 20, ref travelLB, ref travelUB);
                }

                // The bounds are doubles concatenated into column names. Whole numbers format
                // without a decimal part, so 40.0 gives the column name fd40.
                Query = " SELECT fd" + travelLB + ", fd" + travelUB +
                        " FROM fd_c " +
                        " WHERE fd_data_id = " + FDDataID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        fd01str = (objDR[0].ToString() == null) ? 0.0.ToString() : objDR[0].ToString();
                        fd02str = (objDR[1].ToString() == null) ? 0.0.ToString() : objDR[1].ToString();
                        fdLB = System.Convert.ToDouble(fd01str);
                        fdUB = System.Convert.ToDouble(fd02str);
                    }
                }
                objDR.Close();

                // Example: travel 47.3 between fd40 = 0.30 and fd60 = 0.40 gives 0.30 + (0.10 /
                // 20) times 7.3 = 0.3365.
                fd = Interpolate(travel, travelLB, travelUB, fdLB, fdUB, ref fd);
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFd_FromDatabase()";
                clsException.catchErr(ex);
            }

            return fd;
        }

        /// <summary>
        /// Converts a Cv into a travel percentage on a Cv curve. Cv is first expressed as a
        /// percentage of ratedCv. The curve's nearest points strictly below and strictly above that
        /// percentage are then read and interpolated. A zero model ID returns 0.
        /// </summary>
        public double GetTravel_FromDatabase(double valveModelID, double CvCurveID, double ratedCv, double Cv)
        {
            double travelPerc = 0.0;
            double CvLB = 0.0,
                        CvUB = 0.0,
                        travelLB = 0.0,
                        travelUB = 0.0,
                        travel = 0.0;
            DataTable dt;

            int rCount;
            try
            {
                if (valveModelID == 0)
                {
                    return 0.0;
                }

                // Example: Cv 45 with ratedCv 150 gives 30. If the curve holds points (25, 40) and
                // (35, 52), travel is 40 + (12 / 10) times 5 = 46.
                travelPerc = (Cv / ratedCv) * 100.0;
                // A ratio of 100% or more returns 100 without querying. A ratedCv of 0 with a
                // positive Cv gives an infinite percentage, which also takes this branch.
                if (travelPerc >= 100.0)
                {
                    return 100.0;
                }

                // Each half of the UNION picks the row with the largest stored Cv below the
                // percentage, or the smallest above it. Both comparisons are strict, so a
                // percentage equal to a stored point is bracketed by its neighbours rather than
                // matched. Outside the curve's range only one row comes back.
                Query = "SELECT Cv, Travel from TravelPercentForCv_C " +
                " WHERE Cv = (select max(Cv) from TravelPercentForCv_C where Cv < " + travelPerc + " and CvCurveID = " + CvCurveID + ") " +
                " AND CvCurveID = " + CvCurveID + " " +
                " UNION " +
                " SELECT Cv, Travel from TravelPercentForCv_C " +
                " WHERE Cv = (select min(Cv) from TravelPercentForCv_C where Cv > " + travelPerc + " and CvCurveID = " + CvCurveID + ") " +
                " AND CvCurveID = " + CvCurveID + " ";

                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    // The first row read is taken as the lower point and the second as the upper;
                    // any further rows are ignored. When only one row arrives, the upper point
                    // stays 0 for both Cv and travel.
                    rCount = 0;
                    while (objDR.Read())
                    {
                        if (rCount == 0)
                        {
                            CvLB = System.Convert.ToDouble(objDR[0].ToString());
                            travelLB = System.Convert.ToDouble(objDR[1].ToString());
                        }
                        else if (rCount == 1)
                        {
                            CvUB = System.Convert.ToDouble(objDR[0].ToString());
                            travelUB = System.Convert.ToDouble(objDR[1].ToString());
                        }
                        rCount = rCount + 1;
                    }
                }
                objDR.Close();
                // The travel pair serves as dependent values over the Cv pair. If both Cv points
                // are equal, the upper travel is returned directly.
                travel = Interpolate(travelPerc, CvLB, CvUB, travelLB, travelUB, ref travel);

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetTravel_FromDatabase()";
                clsException.catchErr(ex);
            }
            return travel;
        }

        /// <summary>
        /// Returns FL at the travel implied by Cv and ratedCv, interpolated between two 10% columns
        /// of FL_C. A non-positive ratedCv or a negative Cv returns the default 0.90 without
        /// querying. The catch also returns 0.90 when the read fails before interpolation.
        /// </summary>
        public double GetFL_FromDatabase(string ValveLine, double ValveModelID, double FLDataID, double CvCurveID, double ratedCv, double Cv)
        {
            double travel = 0.0,
                        travelLB = 0.0,
                        travelUB = 0.0,
                        FLLB = 0.0,
                        FLUB = 0.0;

            string Query = string.Empty;
            double fl = 0.90;
            if (ratedCv <= 0 || Cv < 0)
            {
                return fl;
            }

            try
            {
                travel = GetTravel_FromDatabase(ValveModelID, CvCurveID, ratedCv, Cv);

                // A travel of 0 is treated as full travel. That includes the zero
                // GetTravel_FromDatabase returns for a zero model ID or a failed read.
                if (travel == 0)
                {
                    travel = 100.0;
                }

                // Example: travel 45.6 reads columns Fl40 and Fl50. At 100 or more both bounds
                // become 100, and the zero-width span makes Interpolate return Fl100. Below 10,
                // the pair Fl10 and Fl20 is used and the line through them is extended downward.
                // Travel 5 with Fl10 = 0.80 and Fl20 = 0.85 gives 0.80 + 0.005 times (-5) = 0.775.
                GetBounds(travel, 10, ref travelLB, ref travelUB);
                if (travel >= 100)
                {
                    travelLB = 100.0;
                    travelUB = 100.0;
                }
                if (travel < 10)
                {
                    travelLB = 10.0;
                    travelUB = 20.0;
                }

                Query = "SELECT Fl" + travelLB + ", Fl" + travelUB +
                        " FROM FL_C " +
                        " WHERE Fl_data_id = " + FLDataID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        FLLB = System.Convert.ToDouble(objDR[0].ToString());
                        FLUB = System.Convert.ToDouble(objDR[1].ToString());
                    }
                }
                objDR.Close();

                fl = Interpolate(travel, travelLB, travelUB, FLLB, FLUB, ref fl);
            }
            catch (Exception ex)
            {
                // Here the error goes only to clsException.catchErr; nothing is appended to
                // ExceptionMessage.
                clsException.catchErr(ex);
            }

            return fl;
        }

        /// <summary>
        /// Mirrors GetFL_FromDatabase over Xt_C. The default 0.75 is returned for a non-positive
        /// ratedCv, a negative Cv, or a read that fails before interpolation.
        /// </summary>
        public double GetXt_FromDatabase(string ValveLine, double ValveModelID, double XtDataID, double CvCurveID, double ratedCv, double Cv)
        {
            double travel = 0.0,
                        travelLB = 0.0,
                        travelUB = 0.0,
                        XtLB = 0.0,
                        XtUB = 0.0;
            string Query = string.Empty;
            double xt = 0.75;
            if (ratedCv <= 0 || Cv < 0)
            {
                return xt;
            }
            try
            {
                travel = GetTravel_FromDatabase(ValveModelID, CvCurveID, ratedCv, Cv);
                if (travel == 0)
                {
                    travel = 100.0;
                }

                // The same bounds rules as for FL apply: travel 63.2 reads Xt60 and Xt70, travel
                // of 100 or more reads Xt100 alone, and travel below 10 uses Xt10 and Xt20.
                GetBounds(travel, 10, ref travelLB, ref travelUB);
                if (travel >= 100)
                {
                    travelLB = 100.0;
                    travelUB = 100.0;
                }
                if (travel < 10)
                {
                    travelLB = 10.0;
                    travelUB = 20.0;
                }

                Query = "SELECT Xt" + travelLB + ", Xt" + travelUB +
                        " FROM Xt_C " +
                        " WHERE Xt_data_id = " + XtDataID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        XtLB = System.Convert.ToDouble(objDR[0].ToString());
                        XtUB = System.Convert.ToDouble(objDR[1].ToString());
                    }
                }
                objDR.Close();

                xt = Interpolate(travel, travelLB, travelUB, XtLB, XtUB, ref xt);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
            }

            return xt;
        }

        /// <summary>
        /// Finds the multiple of Interval at or below the truncated IV, and the next multiple up.
        /// Example: IV 37.8 with Interval 10 gives 37 - 7 = 30 and 40; with Interval 20 it gives 37
        /// - 17 = 20 and 40. A whole IV that is already a multiple becomes the lower bound: 40
        /// gives 40 and 50. For negative IV the C# % keeps the sign, so -3.7 gives 0 and 10.
        /// </summary>
        public void GetBounds(double IV, double Interval, ref double IVLB, ref double IVUB)
        {
            IVLB = 0.0;
            IVUB = 0.0;
            try
            {
                IVLB = System.Math.Truncate(IV) - (System.Math.Truncate(IV) % Interval);
                IVUB = IVLB + Interval;
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetBounds()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Linear interpolation of the dependent value at IV between (IVLB, DVLB) and (IVUB, DVUB);
        /// the result is written into DV and also returned. A zero-width span returns DVUB instead
        /// of dividing by zero. An IV outside the span is extrapolated along the same line.
        /// Example: IV 37.8 between (30, 0.80) and (40, 0.90) gives 0.80 + 0.01 times 7.8 = 0.878.
        /// </summary>
        public double Interpolate(double IV, double IVLB, double IVUB, double DVLB, double DVUB, ref double DV)
        {
            try
            {
                if ((IVUB - IVLB) == 0)
                {
                    DV = DVUB;
                }
                else
                {
                    DV = DVLB + (((DVUB - DVLB) / (IVUB - IVLB)) * (IV - IVLB));
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  Interpolate()";
                clsException.catchErr(ex);
            }
            return DV;
        }

        /// <summary>
        /// Fills acentricFactor, Pc, Tc and Mw from the fluid's FluidListName_L row. Empty database
        /// values become 0 rather than throwing. If the fluid has no row, the ref arguments keep
        /// the caller's values.
        /// </summary>
        public void GetAcentricFactor_FromDatabase(double _fluidid, ref double acentricFactor, ref double Pc, ref double Tc, ref double Mw)
        {
            try
            {
                Query = @" SELECT acentricfactor, pc, tc, Mw " +
                        @" FROM FluidListName_L " +
                        @" WHERE fluidid = " + _fluidid;
                objDR = GetDataReader(Query, strConnection);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        acentricFactor = System.Convert.ToDouble(objDR[0].ToString() == "" ? "0" : objDR[0].ToString());
                        Pc = System.Convert.ToDouble(objDR[1].ToString() == "" ? "0" : objDR[1].ToString());
                        Tc = System.Convert.ToDouble(objDR[2].ToString() == "" ? "0" : objDR[2].ToString());
                        Mw = System.Convert.ToDouble(objDR[3].ToString() == "" ? "0" : objDR[3].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, in a message box before
                // recording it.
                MessageBox.Show(ex.ToString());
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetCorrelationConstants_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Fills Pv from FluidListName_L, reading an empty value as 0. Pv is left unchanged when
        /// the fluid has no row.
        /// </summary>
        public void GetVapourPressure_FromDatabase(double _fluidid, ref double Pv)
        {
            try
            {
                Query = @" SELECT Pv" +
                        @" FROM FluidListName_L " +
                        @" WHERE fluidid = " + _fluidid;
                objDR = GetDataReader(Query, strConnection);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        Pv = System.Convert.ToDouble(objDR[0].ToString() == "" ? "0" : objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetCorrelationConstants_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Same pattern for Density, except that a failure is not shown in a message box.
        /// </summary>
        public void GetDensity_FromDatabase(double _fluidid, ref double Density)
        {
            try
            {
                Query = @" SELECT Density" +
                        @" FROM FluidListName_L " +
                        @" WHERE fluidid = " + _fluidid;
                objDR = GetDataReader(Query, strConnection);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        Density = System.Convert.ToDouble(objDR[0].ToString() == "" ? "0" : objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetCorrelationConstants_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Same pattern for kinameticviscosity: an empty value reads as 0, and a missing row leaves
        /// the argument unchanged.
        /// </summary>
        public void Getkinameticviscosity_FromDatabase(double _fluidid, ref double kinameticviscosity)
        {
            try
            {
                Query = @" SELECT kinameticviscosity" +
                        @" FROM FluidListName_L " +
                        @" WHERE fluidid = " + _fluidid;
                objDR = GetDataReader(Query, strConnection);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        kinameticviscosity = System.Convert.ToDouble(objDR[0].ToString() == "" ? "0" : objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetCorrelationConstants_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Fills Pc, Tc, Mw and k for a fluid. Unlike GetAcentricFactor_FromDatabase, empty values
        /// are not mapped to 0, so the conversion throws. Outputs assigned before the empty column
        /// keep their new values, and the rest keep the caller's.
        /// </summary>
        public void GetGasProperties_FromDatabase(double _FluidID, ref double Pc, ref double Tc, ref double Mw, ref double k)
        {
            try
            {
                Query = @" SELECT fluidlistname_L.pc, fluidlistname_L.tc, fluidlistname_L.mw, fluidlistname_L.k " +
                        @" FROM fluidlistname_L " +
                        @" WHERE fluidlistname_L.fluidId = " + _FluidID;
                objDR = GetDataReader(Query, strConnection);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        Pc = System.Convert.ToDouble(objDR[0].ToString());
                        Tc = System.Convert.ToDouble(objDR[1].ToString());
                        Mw = System.Convert.ToDouble(objDR[2].ToString());
                        k = System.Convert.ToDouble(objDR[3].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetGasProperties_FromDatabase()";
                clsException.catchErr(ex);
            }
            finally
            {
                // The finally closes the reader again, so it is also released when the read throws
                // partway.
                if (objDR != null)
                {
                    objDR.Close();
                }
            }
        }

        /// <summary>
        /// Returns the dBA reduction for a pipe insulation and thickness, or 0.0 when no row
        /// matches. This method has no try block, so a failed query or conversion reaches the
        /// caller as an exception.
        /// </summary>
        public double GetDBAReduction(double insulationId, double thicknessId)
        {
            double dbaRed = 0.0;

            Query = "SELECT dbaReduction " +
                " FROM dbaReduction_c " +
                " WHERE PipeinsulationId=" + insulationId +
                " AND thicknessId=" + thicknessId;

            objDR = GetDataReader(Query, strConnection);
            if (objDR.HasRows)
            {
                while (objDR.Read())
                {
                    dbaRed = System.Convert.ToDouble(objDR[0]);
                }
            }
            objDR.Close();

            return dbaRed;
        }

        /// <summary>
        /// Fills Tr1, Tr2, Mu1 and Mu2 from the fluid's mintempVisc, maxtempVisc, minVisc and
        /// maxVisc columns, read by name. Each ref argument is updated only when its column is not
        /// empty. With no try block, errors reach the caller. On success the shared connection is
        /// closed, so the next lookup opens a new one.
        /// </summary>
        public void getMinMaxViscosity(double fluidId, ref double Tr1, ref double Tr2, ref double Mu1, ref double Mu2)
        {
            Query = "SELECT mintempVisc, maxtempVisc, minVisc, maxVisc " +
                "FROM FluidlistName_l " +
                " WHERE FluidId=" + fluidId;

            objDR = GetDataReader(Query, strConnection);
            if (objDR.HasRows)
            {
                while (objDR.Read())
                {
                    if (objDR["mintempVisc"].ToString() != string.Empty)
                    {
                        Tr1 = Convert.ToDouble(objDR["mintempVisc"].ToString());
                    }

                    if (objDR["maxtempVisc"].ToString() != string.Empty)
                    {
                        Tr2 = Convert.ToDouble(objDR["maxtempVisc"].ToString());
                    }

                    if (objDR["minVisc"].ToString() != string.Empty)
                    {
                        Mu1 = Convert.ToDouble(objDR["minVisc"].ToString());
                    }

                    if (objDR["maxVisc"].ToString() != string.Empty)
                    {
                        Mu2 = Convert.ToDouble(objDR["maxVisc"].ToString());
                    }
                }
            }
            objDR.Close();
            this.closeConnection();
        }

        /// <summary>
        /// Returns an orifice noise factor interpolated against the pressure ratio: the gas table
        /// is used for "gas" or "steam", the liquid table for "liquid". The rows just below and
        /// just above deltaPbyP1 are read, the first as the lower point and the second as the
        /// upper. Example: 0.35 between (0.3, 4) and (0.4, 6) gives 4 + 20 times 0.05 = 5.
        /// </summary>
        public double GetOrificeNoise_FromDatabase(double deltaPbyP1, string fluidType)
        {
            double factor = 0;
            double deltaPbyP1LB = 0,
                        deltaPByP1UB = 0,
                        factorLB = 0,
                        factorUB = 0;
            DataTable dt;
            try
            {
                if (fluidType == "gas" || fluidType == "steam")
                {
                    // Strict comparisons mean a ratio equal to a stored value is bracketed by its
                    // neighbours. Outside the table only one row returns, and the upper point
                    // stays 0.
                    Query = "SELECT DeltaPByP1, FactorBDBA from GasOrificeNoise_C " +
                " WHERE DeltaPByP1 = (select max(DeltaPByP1) from GasOrificeNoise_C where DeltaPByP1 < " + deltaPbyP1 + " )" +
                " UNION " +
                " SELECT DeltaPByP1, FactorBDBA from GasOrificeNoise_C " +
                " WHERE DeltaPByP1 = (select min(DeltaPByP1) from GasOrificeNoise_C where DeltaPByP1 > " + deltaPbyP1 + ") ";
                }
                else
                    if (fluidType == "liquid")
                {
                    Query = "SELECT DeltaPByP1MinusPv, FactorCDBA from LiquidOrificeNoise_C " +
                " WHERE DeltaPByP1MinusPv = (select max(DeltaPByP1MinusPv) from LiquidOrificeNoise_C where DeltaPByP1MinusPv < " + deltaPbyP1 + " )" +
                " UNION " +
                " SELECT DeltaPByP1MinusPv, FactorCDBA from LiquidOrificeNoise_C " +
                " WHERE DeltaPByP1MinusPv = (select min(DeltaPByP1MinusPv) from LiquidOrificeNoise_C where DeltaPByP1MinusPv > " + deltaPbyP1 + ") ";
                }

                // Any fluid type other than the three strings above leaves the shared Query as the
                // previous lookup set it.
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    int rCount = 0;
                    while (objDR.Read())
                    {
                        if (rCount == 0)
                        {
                            deltaPbyP1LB = System.Convert.ToDouble(objDR[0].ToString());
                            factorLB = System.Convert.ToDouble(objDR[1].ToString());
                        }
                        else if (rCount == 1)
                        {
                            deltaPByP1UB = System.Convert.ToDouble(objDR[0].ToString());
                            factorUB = System.Convert.ToDouble(objDR[1].ToString());
                        }
                        rCount = rCount + 1;
                    }
                }
                objDR.Close();
                factor = Interpolate(deltaPbyP1, deltaPbyP1LB, deltaPByP1UB, factorLB, factorUB, ref factor);

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetTravel_FromDatabase()";
                clsException.catchErr(ex);
            }
            return factor;
        }

        /// <summary>
        /// Fills the pipe outside diameter and wall thickness for a valve size and schedule, in
        /// inches ("in" or "inches") or in mm ("mm"). The outputs keep the caller's values when no
        /// row matches.
        /// </summary>
        public void GetPipeODWallThickness_FromDatabase(double ValveSizeID, double schId, string UOM, ref double PipeOD, ref double PipeWallThickness)
        {
            try
            {
                switch (UOM)
                {
                    case "in":
                    case "inches":
                        Query = @" SELECT PipeoD_In, WallThickness_In " +
                                 " FROM Piping_L " +
                                " WHERE valvesizeid = " + ValveSizeID +
                                @" AND PipeSchedid = " + schId;
                        break;
                    case "mm":
                        Query = @" SELECT PipeoD_MM, WallThickness_MM " +
                                 " FROM Piping_L " +
                                " WHERE valvesizeid = " + ValveSizeID +
                                @" AND PipeSchedid = " + schId;
                        break;
                }

                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        PipeOD = System.Convert.ToDouble(objDR[0]);
                        PipeWallThickness = System.Convert.ToDouble(objDR[1]);
                    }
                }

                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFlowType_FromDatabase()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Fills the C, C1 and C2 coefficients into C_Stage[1] to C_Stage[3], and fills Fd, for a
        /// valve size and fluid type. Rating class, trim size, cage type and trim characteristic
        /// also match -1 rows. C_Stage needs at least four elements, and index 0 is not written.
        /// Empty columns leave their targets unchanged, and errors are only written to the console.
        /// </summary>
        public void getDSeriesMultiStageNoiseParameter(double ValveSizeId, double RatingClassId,
            double TrimSizeId, double FluidTypeId, double cageTypeID, double trimCharID, ref double[] C_Stage, ref double Fd)
        {
            try
            {
                // Fluid type 3 is looked up as 2, and 5 as 1, so those types share the rows of the
                // types they are mapped to.
                if (FluidTypeId == 3) FluidTypeId = 2;
                if (FluidTypeId == 5) FluidTypeId = 1;
                // Closing first makes GetDataReader build a new connection from the global
                // connection string passed below, instead of reusing an already open connection.
                this.closeConnection();
                Query = "SELECT C, C1, InnerHoleDia_mm, N, C2, OuteHoleDia_mm, N0,InnerHoleDia_mm, An, A, Iw, Fd " +
                    "FROM DSeriesMultiStageNoiseParams_C " +
                    " WHERE ValveSizeId = " + ValveSizeId +
                    " AND (RatingClassId = " + RatingClassId + @" OR RatingClassId = -1)" +
                    " AND (trimsizeId = " + TrimSizeId + @" OR trimsizeId = -1) " +
                    " AND (cageTypeID = " + cageTypeID + @" OR cageTypeID = -1) " +
                    " AND (trimCharID = " + trimCharID + @" OR trimCharID = -1) " +
                    " AND Fluidtypeid = " + FluidTypeId;
                objDR = GetDataReader(Query, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        if (objDR["C"].ToString() != string.Empty)
                        {
                            C_Stage[1] = Convert.ToDouble(objDR["C"].ToString());
                        }

                        if (objDR["C1"].ToString() != string.Empty)
                        {
                            C_Stage[2] = Convert.ToDouble(objDR["C1"].ToString());
                        }

                        if (objDR["C2"].ToString() != string.Empty)
                        {
                            C_Stage[3] = Convert.ToDouble(objDR["C2"].ToString());
                        }

                        if (objDR["Fd"].ToString() != string.Empty)
                        {
                            Fd = Convert.ToDouble(objDR["Fd"].ToString());
                        }
                    }
                }

                objDR.Close();
                // Closed again afterwards, so the next lookup also starts with a new connection.
                this.closeConnection();
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the Fl value for a leakage valve type from LeakageFLXt_C, or 0 when no row
        /// matches.
        /// </summary>
        public double GetFLLeakage_FromDatabase(double valveTypeLeakageId)
        {
            double fl = 0;
            try
            {
                Query = @" SELECT Fl  FROM LeakageFLXt_C " +
                                      " WHERE ValveTypeLeakageID = " + valveTypeLeakageId;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        fl = Convert.ToDouble(objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetFLLeakage_FromDatabase()";
                clsException.catchErr(ex);
            }

            return fl;
        }

        /// <summary>
        /// Returns the Xt value from the same LeakageFLXt_C table, or 0 when no row matches.
        /// </summary>
        public double GetXtLeakage_FromDatabase(double valveTypeLeakageId)
        {
            double xt = 0;
            try
            {
                Query = @" SELECT Xt  FROM LeakageFLXt_C " +
                                      " WHERE ValveTypeLeakageID = " + valveTypeLeakageId;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        xt = Convert.ToDouble(objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetXtLeakage_FromDatabase()";
                clsException.catchErr(ex);
            }

            return xt;
        }

        /// <summary>
        /// Returns the yield stress for a material from BWEYieldSress_C, or 0 when no row matches
        /// or the read fails.
        /// </summary>
        public double GetBWEYieldStress_FromDatabase(double MaterialID)
        {
            double Yield = 0;
            try
            {
                Query = @" SELECT YieldStress  FROM BWEYieldSress_C " +
                                      " WHERE MaterialID = " + MaterialID;
                objDR = GetDataReader(Query, strConnection);

                if (objDR.HasRows)
                {
                    while (objDR.Read())
                    {
                        Yield = Convert.ToDouble(objDR[0].ToString());
                    }
                }
                objDR.Close();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage = clsGlobalVariables.objclsGlobalVariables.ExceptionMessage + ex.Message + "  GetBWEYieldStress_FromDatabase()";
                clsException.catchErr(ex);
            }
            return Yield;
        }
    }
}
