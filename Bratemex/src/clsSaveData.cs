/*
 * Writes one line item of a project file through OLE DB, spread over the tables LineIndex,
 * ValveFinder, Sizing, PressureLoss, PED and SafetyValve, and also saves, reads and deletes
 * related rows. SaveLineItem opens the shared connection field, starts one transaction and calls
 * the per-table save methods in a fixed order. Each of those builds a SQL string from the global
 * state in clsGlobalVariables and chooses INSERT or UPDATE by first asking an existence check
 * whether a row for the current project, line and revision is already stored. Every write goes
 * through InsertQuery, which runs on the conn field inside the transaction it is given, so a
 * caller must open conn before any step runs. A result of -1 from InsertQuery marks a failed write
 * and makes the caller roll back; user preferences live in a separate database with their own
 * connection and transaction.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using SGlobal;
using System.Windows;

namespace Bratemex
{
    /// <summary>
    /// Holds one connection field and one query-text field that nearly every method shares, so
    /// calls on one instance must not overlap: the existence checks overwrite sQuery, and several
    /// methods assign a new connection to conn.
    /// </summary>
    internal class clsSaveData
    {
        #region Global variables

        /// <summary>
        /// Reused by every method for the SQL it builds. IsLineItemExist and the other checks leave
        /// their SELECT here, which is why each save method runs its check first and only then
        /// assembles its own statement into this field.
        /// </summary>
        private string sQuery = string.Empty;
        /// <summary>
        /// Connection that InsertQuery runs on. SaveLineItem, UpdatePEDSVStatus and
        /// SaveUserPreferances each assign and open it before any write and close it in their
        /// finally blocks; InsertQueryForCopyRevision assigns it as well.
        /// </summary>
        private OleDbConnection conn;
        /// <summary>
        /// Result of the most recent step of a save chain; it starts true and is overwritten by
        /// each step's return value.
        /// </summary>
        private bool bIsDataSaved = true;
        /// <summary>
        /// Used only by SavePressureLoss, which calls InitializePressureLoss on it after every
        /// attempt to save pressure-loss data.
        /// </summary>
        private clsCommon objclscommon = new clsCommon();

        #endregion

        #region Save LineItem
        /// <summary>
        /// Class Level Function 
        /// Created on   : 19-Aug-2014
        /// Function Name: SaveLineItem()
        /// Parameter    : Null
        /// Purpose      : To Save Data
        /// </summary>
        public void SaveLineItem()
        {
            // The outer try catches failures while creating or opening the connection. The inner
            // try handles the writes and closes the connection in its finally block, which also
            // runs on each early return after a rollback, so the connection is never left open by
            // a failed step.
            try
            {
                // Nothing is written when no project is loaded or the line number is 0; the method
                // then returns without touching G_bIsdataSaved or any other global flag.
                if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty && clsGlobalVariables.objclsGlobalVariables.G_iLineID != 0)
                {
                    // A new connection is assigned to the shared field on every call, so the
                    // per-table methods and InsertQuery all write through this one connection and
                    // its transaction.
                    conn = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    conn.Open();

                    try
                    {

                        #region Local variables

                        OleDbTransaction objTrs;

                        #endregion

                        if (clsGlobalVariables.Sizing.G_sTagDescription != string.Empty)
                        {
                            if (!IsLineItemExist("ValveFinder") || clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                            {
                                IsTagExist();
                            }
                        }

                        // The transaction begins only after the checks above, which run through
                        // objCommon with the project connection string rather than through conn,
                        // so they read committed data only.
                        objTrs = conn.BeginTransaction();

                        //Save LineIndex                                      
                        bIsDataSaved = SaveLineIndex(objTrs);
                        // The steps run in a fixed order, and the first one that returns false
                        // rolls back everything written so far in this transaction, marks
                        // G_bIsdataSaved false and returns, with finally closing the connection. A
                        // step returns false when InsertQuery reports -1.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }

                        //Save ValveFinder                    
                        bIsDataSaved = SaveValveFinder(objTrs);
                        // ValveFinder is written second. Its Kvs value is taken from arrKvs on the
                        // sizing selection form, so that form must already hold at least three
                        // entries when a line item is saved.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }

                        //Save Sizing               
                        bIsDataSaved = SaveSizing(objTrs);
                        // Sizing follows. In save-as-revision mode it is, like LineIndex and
                        // ValveFinder, inserted as a new row under the current revision number
                        // instead of updating an existing one.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }

                        //Save Pressure Loss                        
                        bIsDataSaved = SavePressureLoss(objTrs);
                        // PressureLoss calls InitializePressureLoss whether this step succeeds or
                        // not, so that call has run by the time control comes back here, on both
                        // branches of the check below.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }

                        //Save PED
                        bIsDataSaved = SavePED(objTrs);
                        // PED chooses INSERT or UPDATE from row existence alone and does not look
                        // at the save-as-revision flag.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }
                        //Save Safety Valve
                        bIsDataSaved = SaveSafetyValveData(objTrs);
                        // SafetyValve, the last step, also decides from existence alone; its
                        // values come from the Sizing and SafetyValve globals together.
                        if (!bIsDataSaved)
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                            objTrs.Rollback();
                            return;
                        }

                        // All six statements become visible together here; nothing written by the
                        // steps above is permanent before this commit.
                        objTrs.Commit();

                        // These three flags tell the rest of the program that the line item is
                        // stored and that no edits are pending; they are set only after a
                        // successful commit, never on a rollback or an exception.
                        clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = true;
                        clsGlobalVariables.objclsGlobalVariables.G_bIsLineItemSaved = true;
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the steps lands here: the full exception text is
                        // shown, the connection is closed by finally, and the global flags keep
                        // the values they had before the call.
                        frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        /// <summary>
        /// Writes only the PED and SRV flags of the current Sizing row, in a transaction of its
        /// own. Unlike SaveLineItem it has no try around opening the connection, so a failure there
        /// reaches the caller. On success it marks the data and the line item saved but leaves
        /// G_bIsDataChanged as it was.
        /// </summary>
        public void UpdatePEDSVStatus()
        {
            // Same guard as SaveLineItem: with no project name or a line number of 0 nothing is
            // opened and nothing is written.
            if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty && clsGlobalVariables.objclsGlobalVariables.G_iLineID != 0)
            {
                // Assigned to the shared field because UpdatePEDSV writes through InsertQuery,
                // which only ever uses conn.
                conn = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                conn.Open();

                try
                {

                    #region Local variables

                    OleDbTransaction objTrs;

                    #endregion

                    // The single step below runs inside a transaction so that a -1 result from
                    // InsertQuery can be rolled back in the same way as the steps of SaveLineItem.
                    objTrs = conn.BeginTransaction();

                    //Update PED and SRV status
                    bIsDataSaved = UpdatePEDSV(objTrs);
                    if (!bIsDataSaved)
                    {
                        clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = false;
                        objTrs.Rollback();
                        return;
                    }
                    

                    // The commit makes the two flag columns permanent; the global saved flags are
                    // updated only after it.
                    objTrs.Commit();

                    clsGlobalVariables.objclsGlobalVariables.G_bIsdataSaved = true;
                    clsGlobalVariables.objclsGlobalVariables.G_bIsLineItemSaved = true;
                }
                catch (Exception ex)
                {
                    frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 06-Mar-2015
        /// Function Name: UpdatePEDSV(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Update Sizing for PED and SRV check box values only
        /// </summary>
        private bool UpdatePEDSV(OleDbTransaction objTrs)
        {
            try
            {
                // The UPDATE is built only when a Sizing row for the current project, line and
                // revision exists and no new revision is being saved as a copy.
                if (IsLineItemExist("Sizing") && !clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                {
                    // Both flags are appended unquoted, so their text form goes straight into the
                    // statement as SQL literals; the row is matched on line number, escaped
                    // project name and revision number.
                    sQuery = "UPDATE Sizing SET " +
                             " IsPEDCalculated=" + clsGlobalVariables.SafetyValve.IsPEDCalculated +
                             " ,IsSRVCalculated=" + clsGlobalVariables.SafetyValve.IsSRVCalculated
                            + " WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                            + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                            + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: SaveLineIndex(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save LineIndex Data
        /// </summary>
        public bool SaveLineIndex(OleDbTransaction objTrs)
        {
            try
            {
                //Save LineIndex
                if (!IsLineItemExist("LineIndex") || clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                {
                    // Called right before the revision date is formatted below; the "MMM" part of
                    // that format takes its month abbreviation from the current culture.
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    // A new row is inserted when none exists for this project, line and revision,
                    // or when the item is saved as a new revision; otherwise only the Tag column
                    // of the existing row is updated.
                    sQuery = "INSERT INTO LineIndex (ProjectName,LineID,RevisionID,RevisionComment,RevisionDate,Tag,LineItemDesc,Version)";
                    sQuery += " Values ('" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName);
                    sQuery += "' ," + clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    sQuery += " ," + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                    sQuery += " ,'" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment);
                    // Only the date part of the revision date is kept, written inside quotes as a
                    // two-digit day, a three-letter month and a four-digit year joined by hyphens.
                    sQuery += "' ,'" + clsGlobalVariables.objclsGlobalVariables.G_dRevisionDate.Date.ToString("dd-MMM-yyyy");
                    sQuery += "' ,'" + EscapeSql(clsGlobalVariables.Sizing.G_sTagDescription);
                    sQuery += "' ,'" + clsGlobalVariables.objclsGlobalVariables.G_iLineID.ToString() + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID.ToString() + "]";
                    sQuery += "' ,'" + clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + "' )";
                }
                else
                {
                    // On an existing row only the tag changes; the revision comment, date,
                    // description and version keep the values written when the row was inserted.
                    sQuery = "UPDATE LineIndex SET "
                            + "Tag = '" + EscapeSql(clsGlobalVariables.Sizing.G_sTagDescription)
                            + "' WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                            + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                            + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                }

                // InsertQuery gives -1 when ExecuteNonQuery threw. An UPDATE that matches no row
                // returns 0, which is not -1, so it still counts as success even though nothing
                // changed.
                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: IsTagExist()
        /// Parameter    : null
        /// Return Type  : bool
        /// Purpose      : To Check Is Tag Exist if Tag Exist return True else return False
        /// </summary>
        public bool IsTagExist()
        {
            try
            {
                // Counts Sizing rows carrying this tag across the whole project file, not only the
                // current project or line; the tag is escaped because it is free text typed by the
                // user.
                string sTagQuery = "SELECT COUNT(*) FROM Sizing where TagDescription = '" + EscapeSql(clsGlobalVariables.Sizing.G_sTagDescription) + "'";
                // The scalar result is converted to text and then to an int. A count of 0 falls
                // through to false, and any error while querying or converting is shown and also
                // gives false.
                int iTagExist = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sTagQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString());
                if (iTagExist > 0)
                {
                   return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: SaveValveFinder(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save ValveFinder Data
        /// </summary>
        public bool SaveValveFinder(OleDbTransaction objTrs)
        {
            // Value stored in the dPrevKvs column. It keeps -99999 unless the previous Kvs held by
            // ValveFinder differs from the largest current Kvs worked out below.
            double dkvs = -99999;
            try
            {
                // For fluid id "31" the valve-finder selections are blanked before saving, so the
                // row stores empty strings for categories, connection, type, article, elastomers
                // and material, and the shared ValveFinder instance keeps them empty afterwards.
                if (clsGlobalVariables.Sizing.G_sFluidId == "31")
                {
                    clsGlobalVariables.ValveFinder.Instance().sCategories = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sConnection = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sType = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sSelectedArticle = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sElastomers = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sMaterial = string.Empty;
                }

                // The largest Kvs among the first three entries of arrKvs is found here. Entry 0
                // seeds the maximum, and in the loop entries whose text is "Infinity" are skipped:
                // for 4.0, Infinity and 6.3 the result is 6.3.
                double ikvs = Convert.ToDouble(clsObjectClass.objfrmSizingSelection.arrKvs[0]);

                // Exactly indexes 0 to 2 are read, so arrKvs must have at least three elements or
                // the exception handler below is reached.
                for (int i = 0; i < 3; i++)
                {
                    if (clsObjectClass.objfrmSizingSelection.arrKvs[i].ToString() != "Infinity")
                    {
                        if (ikvs < Convert.ToDouble(clsObjectClass.objfrmSizingSelection.arrKvs[i]))
                        {
                            ikvs = Convert.ToDouble(clsObjectClass.objfrmSizingSelection.arrKvs[i]);
                        }

                    }
                }

                // With a previous Kvs of 5.0 and a current maximum of 6.3 the column gets 5.0;
                // when the two are equal it gets -99999. The comparison is exact, so values that
                // differ only in the last digit count as different.
                if (clsGlobalVariables.ValveFinder.Instance().dPrevKvs != ikvs)
                {
                    dkvs = clsGlobalVariables.ValveFinder.Instance().dPrevKvs;
                }
                else
                {
                    dkvs = -99999;
                }

                // The article description is the one ValveFinder text whose single quotes are
                // doubled before it goes into the SQL; a null stays null here and is written as an
                // empty string below.
                string sArtDescKvs = clsGlobalVariables.ValveFinder.Instance().sArtDescKvs;
                if (clsGlobalVariables.ValveFinder.Instance().sArtDescKvs != null && clsGlobalVariables.ValveFinder.Instance().sArtDescKvs.Contains("'"))
                {
                    sArtDescKvs = clsGlobalVariables.ValveFinder.Instance().sArtDescKvs.Replace("'", "''");
                }

                // Insert when no row exists for this project, line and revision, or when saving as
                // a new revision; otherwise the existing row is updated in place.
                if (!IsLineItemExist("ValveFinder") || clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                {
                    // Connection is written in brackets so the provider reads it as a column name;
                    // the UPDATE below brackets categories as well.
                    sQuery = "INSERT INTO ValveFinder (ProjectName,LineID,RevisionID,Material,[Connection],Type,Article,RegulatorType,Elastomers,ValveSize,ArtDescKvs,categories,dPrevKvs)";
                    sQuery += " Values ('" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName);
                    sQuery += "' ," + clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    sQuery += " ," + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                    // Null text values become empty strings. Connection, type, article, elastomers
                    // and categories are trimmed, while Material and ArtDescKvs are written as
                    // they are in this INSERT.
                    sQuery += " , '" + (clsGlobalVariables.ValveFinder.Instance().sMaterial != null ? clsGlobalVariables.ValveFinder.Instance().sMaterial.ToString() : "");
                    sQuery += "'  , '" + (clsGlobalVariables.ValveFinder.Instance().sConnection != null ? clsGlobalVariables.ValveFinder.Instance().sConnection.Trim() : "");
                    sQuery += "'  , '" + (clsGlobalVariables.ValveFinder.Instance().sType != null ? clsGlobalVariables.ValveFinder.Instance().sType.Trim() : "");
                    sQuery += "'  , '" + (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null ? clsGlobalVariables.ValveFinder.Instance().sSelectedArticle.Trim() : "");
                    sQuery += "'  ," + (clsGlobalVariables.ValveFinder.Instance().iRegulatorType <= 0 ? clsGlobalVariables.ValveFinder.Instance().iRegulatorType : clsGlobalVariables.ValveFinder.Instance().iRegulatorType);
                    sQuery += " , '" + (clsGlobalVariables.ValveFinder.Instance().sElastomers != null ? clsGlobalVariables.ValveFinder.Instance().sElastomers.Trim() : "");
                    sQuery += "'  ," + (clsGlobalVariables.ValveFinder.Instance().iValveSize <= 0 ? clsGlobalVariables.ValveFinder.Instance().iValveSize :clsGlobalVariables.ValveFinder.Instance().iValveSize);
                    sQuery += " , '" + (sArtDescKvs != null ? sArtDescKvs.ToString() : "");
                    sQuery += "'  , '" + (clsGlobalVariables.ValveFinder.Instance().sCategories != null ? clsGlobalVariables.ValveFinder.Instance().sCategories.Trim() : "");
                    // dPrevKvs goes in as quoted text from double.ToString, which uses the current
                    // culture's decimal separator.
                    sQuery += "'  , '" + dkvs.ToString();
                    sQuery += "' )";
                }
                else
                {
                    // The UPDATE sets the same columns as the INSERT and matches the row on line
                    // number, escaped project name and revision number; those key columns
                    // themselves are not changed.
                    sQuery = "UPDATE ValveFinder SET " +
                        "   Material = '" + (clsGlobalVariables.ValveFinder.Instance().sMaterial != null ? clsGlobalVariables.ValveFinder.Instance().sMaterial.ToString() : "") +
                        "'  , [Connection] = '" + (clsGlobalVariables.ValveFinder.Instance().sConnection != null ? clsGlobalVariables.ValveFinder.Instance().sConnection.Trim() : "") +
                        "'  , [categories] = '" + (clsGlobalVariables.ValveFinder.Instance().sCategories != null ? clsGlobalVariables.ValveFinder.Instance().sCategories.Trim() : "") +
                        "'  , Type = '" + (clsGlobalVariables.ValveFinder.Instance().sType != null ? clsGlobalVariables.ValveFinder.Instance().sType.Trim() : "") +
                        "'  , Article = '" + (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null ? clsGlobalVariables.ValveFinder.Instance().sSelectedArticle.Trim() : "") +
                        "'  , RegulatorType = " + (clsGlobalVariables.ValveFinder.Instance().iRegulatorType <= 0 ? clsGlobalVariables.ValveFinder.Instance().iRegulatorType : clsGlobalVariables.ValveFinder.Instance().iRegulatorType) +
                        " , Elastomers = '" + (clsGlobalVariables.ValveFinder.Instance().sElastomers != null ? clsGlobalVariables.ValveFinder.Instance().sElastomers.Trim() : "") +
                        "'  , ValveSize = " + (clsGlobalVariables.ValveFinder.Instance().iValveSize <= 0 ? clsGlobalVariables.ValveFinder.Instance().iValveSize : clsGlobalVariables.ValveFinder.Instance().iValveSize) +
                        " , ArtDescKvs = '" + (sArtDescKvs != null ? sArtDescKvs.Trim() : "") +
                        "'  , dPrevKvs = '" + dkvs.ToString() +
                        "'  WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                        + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                        + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: SaveSizing(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save Sizing Data
        /// </summary>
        public bool SaveSizing(OleDbTransaction objTrs)
        {
            try
            {
                //Save Sizing
                if (!IsLineItemExist("Sizing") || clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                {
                    if (clsGlobalVariables.Sizing.G_sTagDescription != string.Empty)
                    {
                        IsTagExist();
                    }
                    // The column list and the value list must stay in the same order, because
                    // values are matched by position: a column added to one list has to be added
                    // at the same place in the other. RelativeDensity goes Max, Min, Norm in both
                    // lists, and the FlowMin, FlowNorm and FlowMax columns receive the G_sLaminar
                    // values. ProjectMode, IsRecalculate, the PED and SRV flags and IsUserChange
                    // go in unquoted; every other value is quoted text.
                    sQuery = "INSERT INTO Sizing ("
                           + "  ProjectName,LineID,RevisionID,ProjectMode,InputFluidType,OutputFluidType,FluidName,FluidId,InletPressureUOM,"
                           + " OutletPressureUOM, TemperatureUOM, FlowrateUOM, PipeSizeUOM, VelocityUOM ,"
                           + " InletPressureMin ,InletPressureNorm , InletPressureMax , OutletPressureMin , OutletPressureNorm , OutletPressureMax,"
                           + " TemperatureMin , TemperatureNorm , TemperatureMax,"
                           + " FlowrateMin, FlowrateNorm, FlowrateMax,"
                           + " VapourPressureMin,VapourPressureNorm, VapourPressureMax,"
                           + " CriticalPressureMin, CriticalPressureNorm, CriticalPressureMax,"
                           + " SpecificHeatRatioMin, SpecificHeatRatioNorm, SpecificHeatRatioMax,"
                           + " MolecularWtMin, MolecularWtNorm, MolecularWtMax,"
                           + " CompressZMin, CompressZNorm, CompressZMax,"
                           + " ViscosityMin, ViscosityNorm, ViscosityMax,"
                           + " RelativeDensityMax,RelativeDensityMin, RelativeDensityNorm,"
                           + " VelocityLimitMax, VelocityLimitMin, PipeSizeMax, PipeSizeMin,"
                           + " CvMin, CvNorm, CvMax, KvMin, KvNorm, KvMax, KvsMin , KvsNorm , KvsMax,"
                           + " NoiseMin, NoiseNorm, NoiseMax,"
                           + " InletVelocityMin, InletVelocityNorm, InletVelocityMax,"
                           + " OutletVelocityMin, OutletVelocityNorm, OutletVelocityMax,"
                           + " InletFlangeDiameterMin, InletFlangeDiameterNorm, InletFlangeDiameterMax,"
                           + " OutletFlangeDiameterMin, OutletFlangeDiameterNorm, OutletFlangeDiameterMax,"
                           + " OtherFluidName,IsSelected_VelocityLimitOrPipeSize,TagDescription,IsRecalculate,RelDensityUOM,AbsoluteViscosityUOM,WarningMin,WarningNorm,WarningMax,WarningsId,PipeExtension,"
                           + " ReductionRatioMin,ReductionRatioNorm,ReductionRatioMax,"
                           + " FlangeInletVelocityMin,FlangeInletVelocityNorm,FlangeInletVelocityMax,"
                           + " FlangeOutletVelocityMin,FlangeOutletVelocityNorm,FlangeOutletVelocityMax,"
                           + " CvsMin,CvsNorm,CvsMax,IsPEDCalculated,IsSRVCalculated,IsUserChange,FlowMin,FlowNorm,FlowMax)"
                          

                           + " Values ( '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                           + "' ," + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                           + " ," + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID
                           + " ," + clsGlobalVariables.G_iProjectMode.ToString() + " , '" + clsGlobalVariables.Sizing.G_sInputFluidType + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutputFluidType + "' , '" + clsGlobalVariables.Sizing.G_sFluidName + "' , '"
                           + clsGlobalVariables.Sizing.G_sFluidId + "' , '" + clsGlobalVariables.Sizing.G_sInletPressureUOM + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletPressureUOM + "' , '" + clsGlobalVariables.Sizing.G_sTemperatureUOM + "' , '"
                           + clsGlobalVariables.Sizing.G_sFlowrateUOM + "' , '" + clsGlobalVariables.Sizing.G_sPipeSizeUOM + "' , '"
                           + clsGlobalVariables.Sizing.G_sVelocityUOM + "' , '" + clsGlobalVariables.Sizing.G_sInletPressureMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletPressureNorm + "' , '" + clsGlobalVariables.Sizing.G_sInletPressureMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletPressureMin + "' , '" + clsGlobalVariables.Sizing.G_sOutletPressureNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletPressureMax + "' , '" + clsGlobalVariables.Sizing.G_sTemperatureMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sTemperatureNorm + "' , '" + clsGlobalVariables.Sizing.G_sTemperatureMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sFlowrateMin + "' , '" + clsGlobalVariables.Sizing.G_sFlowrateNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sFlowrateMax + "' , '" + clsGlobalVariables.Sizing.G_sVapourPressureMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sVapourPressureNorm + "' , '" + clsGlobalVariables.Sizing.G_sVapourPressureMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sCriticalPressureMin + "' , '" + clsGlobalVariables.Sizing.G_sCriticalPressureNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sCriticalPressureMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sMolecularWtMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sMolecularWtNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sMolecularWtMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sCompressZMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sCompressZNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sCompressZMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sViscosityMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sViscosityNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sViscosityMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sRelativeDensityMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sRelativeDensityMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sRelativeDensityNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sVelocityLimitMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sVelocityLimitMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sPipeSizeMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sPipeSizeMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sCvMin + "' , '" + clsGlobalVariables.Sizing.G_sCvNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sCvMax + "' , '" +
                             clsGlobalVariables.Sizing.G_sKvMin + "' , '" +
                             clsGlobalVariables.Sizing.G_sKvNorm + "' , '" + clsGlobalVariables.Sizing.G_sKvMax
                           + "' , '" + clsGlobalVariables.Sizing.G_sKvsMin + "' , '" + clsGlobalVariables.Sizing.G_sKvsNorm + "' , '" + clsGlobalVariables.Sizing.G_sKvsMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sNoiseMin + "' , '" + clsGlobalVariables.Sizing.G_sNoiseNorm + "' , '" +
                           clsGlobalVariables.Sizing.G_sNoiseMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletVelocityMin + "' , '" + clsGlobalVariables.Sizing.G_sInletVelocityNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletVelocityMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletVelocityMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletVelocityNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletVelocityMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax + "' , '"
                           + EscapeSql(clsGlobalVariables.Sizing.G_sOtherFluidName) + "' , '"
                           + clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize + "' , '"
                           + EscapeSql(clsGlobalVariables.Sizing.G_sTagDescription) + "' ,"
                           + clsGlobalVariables.Sizing.G_bIsRecalculate + " , '"
                           + clsGlobalVariables.Sizing.G_sRelDensityUOM + "' , '"
                           + clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM + "' , '"
                           + clsGlobalVariables.Sizing.G_sWarningMin + "' , '" +
                             clsGlobalVariables.Sizing.G_sWarningNorm + "' , '"
                           + clsGlobalVariables.Sizing.G_sWarningMax + "' , '"
                           + clsGlobalVariables.objclsGlobalVariables.WarningsId + "' , '"
                           + clsGlobalVariables.Sizing.G_sPipeExtension
                           + "' , '" + clsGlobalVariables.Sizing.G_sReductionRatioMin
                           + "' , '" + clsGlobalVariables.Sizing.G_sReductionRatioNorm
                           + "' , '" + clsGlobalVariables.Sizing.G_sReductionRatioMax
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm
                           + "' , '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax
                           + "' , '" + clsGlobalVariables.Sizing.G_sCvsMin
                           + "' , '" + clsGlobalVariables.Sizing.G_sCvsNorm
                           + "' , '" + clsGlobalVariables.Sizing.G_sCvsMax
                           + "' ," + clsGlobalVariables.SafetyValve.IsPEDCalculated
                           + " ," + clsGlobalVariables.SafetyValve.IsSRVCalculated
                           + " ," + clsGlobalVariables.Sizing.G_bIsUserChange
                           + ", '" + clsGlobalVariables.Sizing.G_sLaminarMin +"', '"
                           + clsGlobalVariables.Sizing.G_sLaminarNorm + "', '"
                           + clsGlobalVariables.Sizing.G_sLaminarMax
                           + "' )";



                }
                else
                {
                    // The UPDATE names each column next to its value, so its order does not
                    // matter. It writes the same columns as the INSERT, including the G_sLaminar
                    // values into the Flow columns, and matches on line, escaped project name and
                    // revision without changing them.
                    sQuery = "UPDATE Sizing SET " +
                        " ProjectMode=" + clsGlobalVariables.G_iProjectMode.ToString() +
                        " ,InputFluidType= '" + clsGlobalVariables.Sizing.G_sInputFluidType +
                        "' ,OutputFluidType= '" + clsGlobalVariables.Sizing.G_sOutputFluidType +
                        "' ,FluidName= '" + clsGlobalVariables.Sizing.G_sFluidName +
                        "' ,FluidId= '" + clsGlobalVariables.Sizing.G_sFluidId +
                        "' ,InletPressureUOM=  '" + clsGlobalVariables.Sizing.G_sInletPressureUOM +
                        "' ,OutletPressureUOM=  '" + clsGlobalVariables.Sizing.G_sOutletPressureUOM +
                        "' ,TemperatureUOM=  '" + clsGlobalVariables.Sizing.G_sTemperatureUOM +
                        "' ,FlowrateUOM=  '" + clsGlobalVariables.Sizing.G_sFlowrateUOM +
                        "' ,PipeSizeUOM=  '" + clsGlobalVariables.Sizing.G_sPipeSizeUOM +
                        "' ,VelocityUOM =  '" + clsGlobalVariables.Sizing.G_sVelocityUOM +
                        "' ,InletPressureMin = '" + clsGlobalVariables.Sizing.G_sInletPressureMin +
                        "' ,InletPressureNorm =  '" + clsGlobalVariables.Sizing.G_sInletPressureNorm +
                        "' ,InletPressureMax =  '" + clsGlobalVariables.Sizing.G_sInletPressureMax +
                        "' ,OutletPressureMin =  '" + clsGlobalVariables.Sizing.G_sOutletPressureMin +
                        "' ,OutletPressureNorm =  '" + clsGlobalVariables.Sizing.G_sOutletPressureNorm +
                        "' ,OutletPressureMax=  '" + clsGlobalVariables.Sizing.G_sOutletPressureMax +
                        "' ,TemperatureMin =  '" + clsGlobalVariables.Sizing.G_sTemperatureMin +
                        "' ,TemperatureNorm =  '" + clsGlobalVariables.Sizing.G_sTemperatureNorm +
                        "' ,TemperatureMax=  '" + clsGlobalVariables.Sizing.G_sTemperatureMax +
                        "' ,FlowrateMin=  '" + clsGlobalVariables.Sizing.G_sFlowrateMin +
                        "' ,FlowrateNorm=  '" + clsGlobalVariables.Sizing.G_sFlowrateNorm +
                        "' ,FlowrateMax=  '" + clsGlobalVariables.Sizing.G_sFlowrateMax +
                        "' ,VapourPressureMin= '" + clsGlobalVariables.Sizing.G_sVapourPressureMin +
                        "' ,VapourPressureNorm=  '" + clsGlobalVariables.Sizing.G_sVapourPressureNorm +
                        "' ,VapourPressureMax=  '" + clsGlobalVariables.Sizing.G_sVapourPressureMax +
                        "' ,CriticalPressureMin=  '" + clsGlobalVariables.Sizing.G_sCriticalPressureMin +
                        "' ,CriticalPressureNorm=  '" + clsGlobalVariables.Sizing.G_sCriticalPressureNorm +
                        "' ,CriticalPressureMax=  '" + clsGlobalVariables.Sizing.G_sCriticalPressureMax +
                        "' ,SpecificHeatRatioMin=  '" + clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin +
                        "' ,SpecificHeatRatioNorm=  '" + clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm +
                        "' ,SpecificHeatRatioMax=  '" + clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax +
                        "' ,MolecularWtMin=  '" + clsGlobalVariables.Sizing.G_sMolecularWtMin +
                        "' ,MolecularWtNorm=  '" + clsGlobalVariables.Sizing.G_sMolecularWtNorm +
                        "' ,MolecularWtMax=  '" + clsGlobalVariables.Sizing.G_sMolecularWtMax +
                        "' ,CompressZMin=  '" + clsGlobalVariables.Sizing.G_sCompressZMin +
                        "' ,CompressZNorm=  '" + clsGlobalVariables.Sizing.G_sCompressZNorm +
                        "' ,CompressZMax=  '" + clsGlobalVariables.Sizing.G_sCompressZMax +
                        "' ,ViscosityMin=  '" + clsGlobalVariables.Sizing.G_sViscosityMin +
                        "' ,ViscosityNorm=  '" + clsGlobalVariables.Sizing.G_sViscosityNorm +
                        "' ,ViscosityMax=  '" + clsGlobalVariables.Sizing.G_sViscosityMax +
                        "' ,RelativeDensityMax= '" + clsGlobalVariables.Sizing.G_sRelativeDensityMax +
                        "' ,RelativeDensityMin=  '" + clsGlobalVariables.Sizing.G_sRelativeDensityMin +
                        "' ,RelativeDensityNorm=  '" + clsGlobalVariables.Sizing.G_sRelativeDensityNorm +
                        "' ,VelocityLimitMax=  '" + clsGlobalVariables.Sizing.G_sVelocityLimitMax +
                        "' ,VelocityLimitMin=  '" + clsGlobalVariables.Sizing.G_sVelocityLimitMin +
                        "' ,PipeSizeMax=  '" + clsGlobalVariables.Sizing.G_sPipeSizeMax +
                        "' ,PipeSizeMin=  '" + clsGlobalVariables.Sizing.G_sPipeSizeMin +
                        "' ,CvMin=  '" + clsGlobalVariables.Sizing.G_sCvMin +
                        "' ,CvNorm=  '" + clsGlobalVariables.Sizing.G_sCvNorm +
                        "' ,CvMax=  '" + clsGlobalVariables.Sizing.G_sCvMax +
                        "' ,KvMin=  '" + clsGlobalVariables.Sizing.G_sKvMin +
                        "' ,KvNorm=  '" + clsGlobalVariables.Sizing.G_sKvNorm +
                        "' ,KvMax=  '" + clsGlobalVariables.Sizing.G_sKvMax +
                        "' ,KvsMin =  '" + clsGlobalVariables.Sizing.G_sKvsMin +
                        "' ,KvsNorm =  '" + clsGlobalVariables.Sizing.G_sKvsNorm +
                        "' ,KvsMax=  '" + clsGlobalVariables.Sizing.G_sKvsMax +
                        "' ,NoiseMin=  '" + clsGlobalVariables.Sizing.G_sNoiseMin +
                        "' ,NoiseNorm=  '" + clsGlobalVariables.Sizing.G_sNoiseNorm +
                        "' ,NoiseMax=  '" + clsGlobalVariables.Sizing.G_sNoiseMax +
                        "' ,InletVelocityMin=  '" + clsGlobalVariables.Sizing.G_sInletVelocityMin +
                        "' ,InletVelocityNorm=  '" + clsGlobalVariables.Sizing.G_sInletVelocityNorm +
                        "' ,InletVelocityMax=  '" + clsGlobalVariables.Sizing.G_sInletVelocityMax +
                        "' ,OutletVelocityMin=  '" + clsGlobalVariables.Sizing.G_sOutletVelocityMin +
                        "' ,OutletVelocityNorm=  '" + clsGlobalVariables.Sizing.G_sOutletVelocityNorm +
                        "' ,OutletVelocityMax=  '" + clsGlobalVariables.Sizing.G_sOutletVelocityMax +
                        "' ,InletFlangeDiameterMin=  '" + clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin +
                        "' ,InletFlangeDiameterNorm=  '" + clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm +
                        "' ,InletFlangeDiameterMax=  '" + clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax +
                        "' ,OutletFlangeDiameterMin=  '" + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin +
                        "' ,OutletFlangeDiameterNorm=  '" + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm +
                        "' ,OutletFlangeDiameterMax=  '" + clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax +

                        "' ,OtherFluidName= '" + EscapeSql(clsGlobalVariables.Sizing.G_sOtherFluidName) +
                        "' ,IsSelected_VelocityLimitOrPipeSize= '" + clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize +
                        "' ,TagDescription= '" + EscapeSql(clsGlobalVariables.Sizing.G_sTagDescription) +
                        "' ,IsRecalculate=" + clsGlobalVariables.Sizing.G_bIsRecalculate +
                        " ,RelDensityUOM= '" + clsGlobalVariables.Sizing.G_sRelDensityUOM +
                        "' ,AbsoluteViscosityUOM= '" + clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM +
                        "' ,WarningMin= '" + clsGlobalVariables.Sizing.G_sWarningMin +
                        "' ,WarningNorm= '" + clsGlobalVariables.Sizing.G_sWarningNorm +
                        "' ,WarningMax= '" + clsGlobalVariables.Sizing.G_sWarningMax +
                        "' ,WarningsId= '" + clsGlobalVariables.objclsGlobalVariables.WarningsId +
                        "' ,PipeExtension= '" + clsGlobalVariables.Sizing.G_sPipeExtension
                        + "' ,ReductionRatioMin= '" + clsGlobalVariables.Sizing.G_sReductionRatioMin
                        + "' ,ReductionRatioNorm= '" + clsGlobalVariables.Sizing.G_sReductionRatioNorm
                        + "' ,ReductionRatioMax= '" + clsGlobalVariables.Sizing.G_sReductionRatioMax
                        + "' ,FlangeInletVelocityMin= '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin
                        + "' ,FlangeInletVelocityNorm= '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm
                        + "' ,FlangeInletVelocityMax= '" + clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax
                        + "' ,FlangeOutletVelocityMin= '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin
                        + "' ,FlangeOutletVelocityNorm= '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm
                        + "' ,FlangeOutletVelocityMax= '" + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax
                        + "' ,CvsMin= '" + clsGlobalVariables.Sizing.G_sCvsMin
                        + "' ,CvsNorm= '" + clsGlobalVariables.Sizing.G_sCvsNorm
                        + "' ,CvsMax= '" + clsGlobalVariables.Sizing.G_sCvsMax
                        + "' ,IsPEDCalculated=" + clsGlobalVariables.SafetyValve.IsPEDCalculated
                        + " ,IsSRVCalculated=" + clsGlobalVariables.SafetyValve.IsSRVCalculated
                        + " ,IsUserChange=" + clsGlobalVariables.Sizing.G_bIsUserChange
                        + ",FlowMin='" + clsGlobalVariables.Sizing.G_sLaminarMin
                        + "',FlowNorm='" + clsGlobalVariables.Sizing.G_sLaminarNorm
                        + "',FlowMax='"+ clsGlobalVariables.Sizing.G_sLaminarMax
                        + "' WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                        + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                        + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: SaveUserPreferances()
        /// Parameter    : null
        /// Return Type  : bool
        /// Purpose      : To Save User Preferances Data
        /// </summary>
        public bool SaveUserPreferances()
        {
            // Preferences live in a separate database reached through sPrefConnString. This method
            // assigns and opens the shared conn field for it, begins its own transaction and
            // commits or rolls back by itself, unlike the line-item steps that are handed a
            // transaction.
            conn = new OleDbConnection( clsGlobalVariables.objclsGlobalVariables.sPrefConnString);
            conn.Open();
            OleDbTransaction objTrs = conn.BeginTransaction();

            try
            {
                // The table is treated as holding a single row: if any row exists it is updated,
                // otherwise one new row is inserted.
                if (!IsUserPreferancesExist("UserPreferances"))
                {
                    // LanguageID, RegulatorID, ApplicationModeID and the print-dialog flag go in
                    // unquoted, so sRegulatorID and sApplicationModeID must hold numeric text.
                    // Name, company, location, contact and email are trimmed and escaped, the
                    // units only trimmed, and a null in any of them becomes an empty string.
                    sQuery = " INSERT INTO UserPreferances (LanguageID,RegulatorID,UserName,CompanyName,UserLocation,UserContact,UserEmail,"
                            + "GasFlowRateUOM, LiquidFlowRateUOM,PressureUOM,TempreatureUOM,PipeSizeUOM,VelocityUOM,AllowSPLdba,ApplicationModeID,ShowPrintDialoug) "
                            + " Values (" + clsGlobalVariables.UserPreferances.Instance().iLanguageID
                            + ", " + clsGlobalVariables.UserPreferances.Instance().sRegulatorID
                            + ", '" + (clsGlobalVariables.UserPreferances.Instance().sUserName != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserName.Trim()) : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sCompanyName != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sCompanyName.Trim()) : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sUserLocation != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserLocation.Trim()) : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sUserContact != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserContact.Trim()) : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sUserEmail != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserEmail.Trim()) : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM != null ? clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM.Trim() : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM != null ? clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM.Trim() : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sPressureUOM != null ? clsGlobalVariables.UserPreferances.Instance().sPressureUOM.Trim() : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM != null ? clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM.Trim() : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM != null ? clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM.Trim() : "")
                            + "' ,'" + (clsGlobalVariables.UserPreferances.Instance().sVelocityUOM != null ? clsGlobalVariables.UserPreferances.Instance().sVelocityUOM.Trim() : "")
                            + "' ,'" + clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba
                            + "' ," + clsGlobalVariables.UserPreferances.Instance().sApplicationModeID
                            + " ," + clsGlobalVariables.UserPreferances.Instance().bShowPrintDialougBox + " )";
                }
                else
                {

                    

                    // The UPDATE has no WHERE clause, so it rewrites every row of UserPreferances;
                    // GetUserPreferances reads back only the first row. This branch also writes
                    // SteamUOM, and it takes AllowSPLdba from fNoise rather than from the
                    // preferences instance.
                    sQuery = " UPDATE UserPreferances SET " +
                           " LanguageID = " + clsGlobalVariables.UserPreferances.Instance().iLanguageID +
                           ",  RegulatorID = " + clsGlobalVariables.UserPreferances.Instance().sRegulatorID +
                           ",  UserName = '" + (clsGlobalVariables.UserPreferances.Instance().sUserName != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserName.Trim()) : "") +
                           "',  CompanyName = '" + (clsGlobalVariables.UserPreferances.Instance().sCompanyName != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sCompanyName.Trim()) : "") +
                           "',  UserLocation = '" + (clsGlobalVariables.UserPreferances.Instance().sUserLocation != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserLocation.Trim()) : "") +
                           "',  UserContact = '" + (clsGlobalVariables.UserPreferances.Instance().sUserContact != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserContact.Trim()) : "") +
                           "',  UserEmail = '" + (clsGlobalVariables.UserPreferances.Instance().sUserEmail != null ? EscapeSql(clsGlobalVariables.UserPreferances.Instance().sUserEmail.Trim()) : "") +
                           "',  GasFlowRateUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM != null ? clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM.Trim() : "") +
                           "',  LiquidFlowRateUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM != null ? clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM.Trim() : "") +
                           "',  PressureUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sPressureUOM != null ? clsGlobalVariables.UserPreferances.Instance().sPressureUOM.Trim() : "") +
                           "',  TempreatureUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM != null ? clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM.Trim() : "") +
                           "',  PipeSizeUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM != null ? clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM.Trim() : "") +
                           "',  VelocityUOM = '" + (clsGlobalVariables.UserPreferances.Instance().sVelocityUOM != null ? clsGlobalVariables.UserPreferances.Instance().sVelocityUOM.Trim() : "") +
                           "',  AllowSPLdba = '" + clsGlobalVariables.objclsGlobalVariables.fNoise +
                           "',  ApplicationModeID = " + clsGlobalVariables.UserPreferances.Instance().sApplicationModeID +
                           ", ShowPrintDialoug = " + clsGlobalVariables.UserPreferances.Instance().bShowPrintDialougBox +
                           ", SteamUOM ='" + (clsGlobalVariables.UserPreferances.Instance().sSteamUOM != null ? clsGlobalVariables.UserPreferances.Instance().sSteamUOM.Trim() : "") +
                           "' " ;  

                }

                // The only commit of this method; a -1 result from InsertQuery rolls back instead
                // and returns false.
                if (InsertQuery(sQuery, objTrs) != -1)
                {
                    objTrs.Commit();
                }
                else
                {
                    objTrs.Rollback();
                    return false;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            finally
            {
                // The transaction is disposed and the connection closed on every path, including
                // the early return of false and the exception case.
                objTrs.Dispose();
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: SavePressureLoss(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save Pressure Loss Data 
        /// </summary>
        public bool SavePressureLoss(OleDbTransaction objTrs)
        {
            try
            {
                // Insert on a missing row or when saving as a new revision; every value, including
                // the pipe size and the warnings, is written as quoted text.
                if (!IsLineItemExist("PressureLoss") || clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev)
                {
                    // The PressureLossNorm and PressureLossMax columns are fed from the globals
                    // spelled sPressureLoseNorm and sPressureLoseMax.
                    sQuery = " INSERT INTO PressureLoss ( ProjectName,LineID,RevisionID," +
                             " FlowrateMin,FlowrateNorm,FlowrateMax,PipeSize," +
                           " PressureLossMin,PressureLossNorm,PressureLossMax,MaxPermissibleMin,MaxPermissibleNorm,MaxPermissibleMax," +
                           " kinematicViscosityMin,kinematicViscosityNorm,kinematicViscosityMax,DensityMin," +
                           " DensityNorm,DensityMax,InletPressureMin,InletPressureNorm,InletPressureMax," +
                           " WarningMin,WarningNorm,WarningMax)  " +
                           "Values ('" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                           + "'," + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                           + "," + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID
                           + ",'" + clsGlobalVariables.PressureLoss.sFlowrateMin
                           + "', '" + clsGlobalVariables.PressureLoss.sFlowrateNorm
                           + "','" + clsGlobalVariables.PressureLoss.sFlowrateMax
                           + "','" + clsGlobalVariables.PressureLoss.sPipeSize
                           + "','" + clsGlobalVariables.PressureLoss.sPressureLossMin
                           + "','" + clsGlobalVariables.PressureLoss.sPressureLoseNorm
                           + "','" + clsGlobalVariables.PressureLoss.sPressureLoseMax
                           + "','" + clsGlobalVariables.PressureLoss.sMaxPermissibleMin
                           + "','" + clsGlobalVariables.PressureLoss.sMaxPermissibleNorm
                           + "','" + clsGlobalVariables.PressureLoss.sMaxPermissibleMax
                           + "','" + clsGlobalVariables.PressureLoss.skinematicViscosityMin
                           + "','" + clsGlobalVariables.PressureLoss.skinematicViscosityNorm
                           + "','" + clsGlobalVariables.PressureLoss.skinematicViscosityMax
                           + "','" + clsGlobalVariables.PressureLoss.sDensityMin
                           + "','" + clsGlobalVariables.PressureLoss.sDensityNorm
                           + "','" + clsGlobalVariables.PressureLoss.sDensityMax
                           + "','" + clsGlobalVariables.PressureLoss.sInletPressureMin
                           + "','" + clsGlobalVariables.PressureLoss.sInletPressureNorm
                           + "','" + clsGlobalVariables.PressureLoss.sInletPressureMax
                           + "','" + clsGlobalVariables.PressureLoss.sWarningMin
                           + "','" + clsGlobalVariables.PressureLoss.sWarningNorm
                           + "','" + clsGlobalVariables.PressureLoss.sWarningMax + "')";
                }
                else
                {
                    sQuery = " UPDATE PressureLoss SET " +
                            " FlowrateMin = '" + clsGlobalVariables.PressureLoss.sFlowrateMin +
                            "', FlowrateNorm = '" + clsGlobalVariables.PressureLoss.sFlowrateNorm +
                            "', FlowrateMax ='" + clsGlobalVariables.PressureLoss.sFlowrateMax +
                            "',PipeSize='" + clsGlobalVariables.PressureLoss.sPipeSize +
                            "',PressureLossMin='" + clsGlobalVariables.PressureLoss.sPressureLossMin +
                              "', PressureLossNorm = '" + clsGlobalVariables.PressureLoss.sPressureLoseNorm +
                              "',  PressureLossMax = '" + clsGlobalVariables.PressureLoss.sPressureLoseMax +
                              "', MaxPermissibleMin ='" + clsGlobalVariables.PressureLoss.sMaxPermissibleMin +
                              "',MaxPermissibleNorm='" + clsGlobalVariables.PressureLoss.sMaxPermissibleNorm +
                              "',MaxPermissibleMax='" + clsGlobalVariables.PressureLoss.sMaxPermissibleMax +
                              "', kinematicViscosityMin = '" + clsGlobalVariables.PressureLoss.skinematicViscosityMin +
                              "',  kinematicViscosityNorm = '" + clsGlobalVariables.PressureLoss.skinematicViscosityNorm +
                              "', kinematicViscosityMax ='" + clsGlobalVariables.PressureLoss.skinematicViscosityMax +
                              "',DensityMin='" + clsGlobalVariables.PressureLoss.sDensityMin +
                              "',DensityNorm='" + clsGlobalVariables.PressureLoss.sDensityNorm +
                              "', DensityMax = '" + clsGlobalVariables.PressureLoss.sDensityMax +
                              "',  InletPressureMin = '" + clsGlobalVariables.Sizing.G_sInletPressureMin +
                              "', InletPressureNorm ='" + clsGlobalVariables.Sizing.G_sInletPressureNorm +
                              "',InletPressureMax='" + clsGlobalVariables.Sizing.G_sInletPressureMax +
                              "',WarningMin='" + clsGlobalVariables.PressureLoss.sWarningMin +
                              "',WarningNorm='" + clsGlobalVariables.PressureLoss.sWarningNorm +
                              "',WarningMax='" + clsGlobalVariables.PressureLoss.sWarningMax +
                 "' WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                 + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                 + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                 
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
                

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            finally
            {
                // InitializePressureLoss runs after success, after a -1 result and after an
                // exception alike, so it is called once for every attempt to save this table.
                objclscommon.InitializePressureLoss();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 14-Oct-2014
        /// Function Name: SavePED(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save PED Data
        /// </summary>
        public bool SavePED(OleDbTransaction objTrs)
        {
            try
            {
                // Backticks in the PED text become single quotes and then every single quote is
                // doubled, so a`b'c is written as a''b''c. Text containing neither character is
                // written unchanged.
                string sPEDText = clsGlobalVariables.PED.InstancePED().sPEDText;
                if (clsGlobalVariables.PED.InstancePED().sPEDText.Contains('`') || clsGlobalVariables.PED.InstancePED().sPEDText.Contains('\''))
                {
                    sPEDText = sPEDText.Replace("`", "'");
                    sPEDText = sPEDText.Replace("'", "''");
                }

                // Existence is checked by line, project and revision, and the save-as-revision
                // flag plays no part in the choice.
                if (!IsLineItemExist("PED"))
                {
                    // GroupId, LineId, ProjectName, IsPEDExist and RevisionID come last in this
                    // INSERT; the group, the line and revision numbers and the IsPEDExist flag go
                    // in unquoted, all other values as quoted text.
                    sQuery = "INSERT INTO PED(ArticalNumber,Diagram,"
                            + "DeviceSafety,GasorLiquid,PressurePN,PressurePNuom,Temperature,TemperatureUOM,"
                            + "NominalDiameter,NominalDiameterUOM,PressureChamberVolume,PEDCategory,PEDCategoryMsg,Code,PEDText,GroupId,LineId,ProjectName,IsPEDExist,RevisionID)"
                            + "values('" + clsGlobalVariables.PED.InstancePED().sArticalNumber + "','" + clsGlobalVariables.PED.InstancePED().sDiagram + "','" + clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun + "','" + clsGlobalVariables.PED.InstancePED().sGasorLiquid
                            + "','" + clsGlobalVariables.PED.InstancePED().sPressurePN + "','" + clsGlobalVariables.PED.InstancePED().sPressurePNUOM + "','" + clsGlobalVariables.PED.InstancePED().sTemperature + "','" + clsGlobalVariables.PED.InstancePED().sTemperatureUOM + "','" + clsGlobalVariables.PED.InstancePED().sNominalDiameter
                            + "','" + clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM + "','" + clsGlobalVariables.PED.InstancePED().sPressureChamberVolume + "','" + clsGlobalVariables.PED.InstancePED().sPEDCategory + "','" + clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg + "','" + clsGlobalVariables.PED.InstancePED().sCode + "','" + sPEDText
                            + "'," + clsGlobalVariables.PED.InstancePED().iGroup + "," + clsGlobalVariables.objclsGlobalVariables.G_iLineID + ",'" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "', "
                            + clsGlobalVariables.PED.InstancePED().bIsPEDExist + "," + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + ")";
                }
                else
                {
                    // The update matches on line, project and revision and leaves those three
                    // columns unchanged.
                    sQuery = " UPDATE PED SET " +
                             " ArticalNumber = '" + clsGlobalVariables.PED.InstancePED().sArticalNumber +
                             "',  Diagram = '" + clsGlobalVariables.PED.InstancePED().sDiagram +
                             "', DeviceSafety ='" + clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun +
                             "',GasorLiquid='" + clsGlobalVariables.PED.InstancePED().sGasorLiquid +
                             "',PressurePN='" + clsGlobalVariables.PED.InstancePED().sPressurePN +
                             "', PressurePNuom = '" + clsGlobalVariables.PED.InstancePED().sPressurePNUOM +
                             "',  Temperature = '" + clsGlobalVariables.PED.InstancePED().sTemperature +
                             "', TemperatureUOM = '" + clsGlobalVariables.PED.InstancePED().sTemperatureUOM +
                             "',NominalDiameter= '" + clsGlobalVariables.PED.InstancePED().sNominalDiameter +
                             "',NominalDiameterUOM= '" + clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM +
                             "', PressureChamberVolume = '" + clsGlobalVariables.PED.InstancePED().sPressureChamberVolume +
                             "',  PEDCategory = '" + clsGlobalVariables.PED.InstancePED().sPEDCategory +
                             "', PEDCategoryMsg = '" + clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg +
                               "',Code= '" + clsGlobalVariables.PED.InstancePED().sCode +
                               "',PEDText= '" + sPEDText +
                               "', GroupId = " + clsGlobalVariables.PED.InstancePED().iGroup +
                               ",IsPEDExist = " + clsGlobalVariables.PED.InstancePED().bIsPEDExist +
                           " WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                           + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                           + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                    
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 03-Mar-2015
        /// Function Name: SaveSafetyValveData(OleDbTransaction objTrs)
        /// Parameter    : object of OleDbTransaction 
        /// Return Type  : bool
        /// Purpose      : To Save SafetyValveData 
        /// </summary>
        public bool SaveSafetyValveData(OleDbTransaction objTrs)
        {
            try
            {
                // Existence alone picks INSERT or UPDATE for this table.
                if (!IsLineItemExist("SafetyValve"))
                {
                    // Several columns share one source: MaxPressMin, MaxPressNorm and MaxPressMax
                    // all take dMax, the three KvsValues columns take G_dValveKvs, and both Kv
                    // unit columns get the fixed text m³/h. The MaxPress and SetPressure units
                    // come from the Sizing inlet-pressure unit.
                    sQuery = "INSERT INTO SafetyValve(LineID,ProjectName,RevisionID,MaxPressUOM,MaxPressMin,MaxPressNorm,MaxPressMax,"
                            + "FluidState,FlowRateUOM,FlowRateMin,FlowRateNorm,FlowRateMax,KvValuesUOM,KvValuesMin,KvValuesNorm,KvValuesMax,"
                            + "KvsValuesUOM,KvsValuesMin,KvsValuesNorm,KvsValuesMax,SetPressureUOM,SetPressureMin,SetPressureNorm,SetPressureMax,"
                            + "MinDesPressureUOM,MinDesPressureMin,MinDesPressureNorm,MinDesPressureMax)"
                            + "values('" + clsGlobalVariables.objclsGlobalVariables.G_iLineID + "','" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                            + "','" + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "','" + clsGlobalVariables.Sizing.G_sInletPressureUOM
                            + "','" + clsGlobalVariables.SafetyValve.dMax + "','" + clsGlobalVariables.SafetyValve.dMax + "','" + clsGlobalVariables.SafetyValve.dMax
                            + "','" + clsGlobalVariables.Sizing.G_sInputFluidType + "','" + clsGlobalVariables.Sizing.G_sFlowrateUOM + "','" + clsGlobalVariables.Sizing.G_sFlowrateMin
                            + "','" + clsGlobalVariables.Sizing.G_sFlowrateNorm + "','" + clsGlobalVariables.Sizing.G_sFlowrateMax + "','m³/h','" + clsGlobalVariables.Sizing.G_sKvMin
                            + "','" + clsGlobalVariables.Sizing.G_sKvNorm + "','" + clsGlobalVariables.Sizing.G_sKvMax + "','m³/h','" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs
                            + "','" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs + "','" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs + "','" + clsGlobalVariables.Sizing.G_sInletPressureUOM
                            + "','" + clsGlobalVariables.SafetyValve.sPsvMin + "','" + clsGlobalVariables.SafetyValve.sPsvNorm + "','" + clsGlobalVariables.SafetyValve.sPsvMax
                            + "','" + clsGlobalVariables.Sizing.G_sFlowrateUOM + "','" + clsGlobalVariables.SafetyValve.sQsvMin + "','" + clsGlobalVariables.SafetyValve.sQsvNorm
                            + "','" + clsGlobalVariables.SafetyValve.sQsvMax
                            + "')";

                }
                else
                {
                    // Same column-to-value mapping as the INSERT, applied to the row of the
                    // current line, project and revision.
                    sQuery = " UPDATE SafetyValve SET " +
                             "  MaxPressUOM = '" + clsGlobalVariables.Sizing.G_sInletPressureUOM +
                             "', MaxPressMin = '" + clsGlobalVariables.SafetyValve.dMax +
                             "', MaxPressNorm ='" + clsGlobalVariables.SafetyValve.dMax +
                             "',MaxPressMax='" + clsGlobalVariables.SafetyValve.dMax +
                             "',FluidState='" + clsGlobalVariables.Sizing.G_sInputFluidType +
                             "',FlowRateUOM = '" + clsGlobalVariables.Sizing.G_sFlowrateUOM +
                             "', FlowRateMin = '" + clsGlobalVariables.Sizing.G_sFlowrateMin +
                             "', FlowRateNorm = '" + clsGlobalVariables.Sizing.G_sFlowrateNorm +
                             "',FlowRateMax= '" + clsGlobalVariables.Sizing.G_sFlowrateMax +
                             "',KvValuesUOM= 'm³/h',KvValuesMin = '" + clsGlobalVariables.Sizing.G_sKvMin +
                             "', KvValuesNorm = '" + clsGlobalVariables.Sizing.G_sKvNorm +
                             "', KvValuesMax = '" + clsGlobalVariables.Sizing.G_sKvMax +
                             "',KvsValuesUOM = 'm³/h',KvsValuesMin= '" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs +
                             "',KvsValuesNorm = '" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs +
                             "',KvsValuesMax = '" + clsGlobalVariables.objclsGlobalVariables.G_dValveKvs +
                             "',SetPressureUOM = '" + clsGlobalVariables.Sizing.G_sInletPressureUOM +
                             "',SetPressureMin = '" + clsGlobalVariables.SafetyValve.sPsvMin +
                             "',SetPressureNorm = '" + clsGlobalVariables.SafetyValve.sPsvNorm +
                             "',SetPressureMax= '" + clsGlobalVariables.SafetyValve.sPsvMax +
                             "',MinDesPressureUOM = '" + clsGlobalVariables.Sizing.G_sFlowrateUOM +
                             "',MinDesPressureMin = '" + clsGlobalVariables.SafetyValve.sQsvMin +
                             "',MinDesPressureNorm = '" + clsGlobalVariables.SafetyValve.sQsvNorm +
                             "',MinDesPressureMax = '" + clsGlobalVariables.SafetyValve.sQsvMax +

                "' WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                + "' AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                    
                }

                if (InsertQuery(sQuery, objTrs) == -1)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                objTrs.Rollback();
            }
            return true;
        } 
        #region Is Existing Table

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: IsLineItemExist(string sTableName)
        /// Parameter    : table name string
        /// Return Type  : bool
        /// Purpose      : To Check whether table has data or not for a particular Linethan we should query
        /// the table to load data
        /// </summary>
        public bool IsLineItemExist(string sTableName)
        {
            try
            {
                // The table name is placed into the SQL as it is, so callers pass fixed table
                // names; a row must match project, line and revision. The statement stays in
                // sQuery and replaces whatever was there.
                sQuery = "SELECT * FROM " + sTableName 
                       + " WHERE  ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) 
                       + "' AND  LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                       + " AND  RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                
                // FillDataTable is given the project connection string, not conn or a transaction.
                // One or more rows gives true; an error is shown and gives false, which leads the
                // save methods to insert.
                if (clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 24-Jul-2014
        /// Function Name: IsUserPreferancesExist(string sTableName)
        /// Parameter    : table name string
        /// Return Type  : bool
        /// Purpose      : Check UserPreferances table has values or not
        /// PreferencesConnectionString
        /// </summary>
        public bool IsUserPreferancesExist(string sTableName)
        {
            try
            {
                // Any row in the table counts, with no filter; the preferences database is reached
                // through its own connection string.
                sQuery = "SELECT * FROM " + sTableName;
                if (clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sPrefConnString).Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// Reads the saved user preferences into UserPreferances, at start and for the preferences
        /// window. Returns the table read, which has no row while nothing is saved yet.
        /// </summary>
        public DataTable GetUserPreferances()
        {
            // Starts as an empty table, so a caller still gets a table with no rows when reading
            // fails before the assignment below.
            DataTable dtUserPreferances = new DataTable();
            try
            {
                dtUserPreferances = clsObjectClass.objCommon.FillDataTable("Select * From UserPreferances", clsGlobalVariables.objclsGlobalVariables.sPrefConnString);
                // Only the first row is read; with no rows the shared UserPreferances instance is
                // left as it was.
                if (dtUserPreferances.Rows.Count > 0)
                {
                    // The row's columns are copied into the single shared instance, the same one
                    // SaveUserPreferances reads when writing them back.
                    DataRow drPreferances = dtUserPreferances.Rows[0];
                    clsGlobalVariables.UserPreferances objUserPreferances = clsGlobalVariables.UserPreferances.Instance();
                    // Convert.ToInt32 and Convert.ToBoolean throw on a database null, which ends
                    // the copying at that column and leaves earlier fields already updated;
                    // Convert.ToString turns a null into an empty string.
                    objUserPreferances.iLanguageID = Convert.ToInt32(drPreferances["LanguageID"]);
                    objUserPreferances.sRegulatorID = Convert.ToString(drPreferances["RegulatorID"]);
                    objUserPreferances.sUserName = Convert.ToString(drPreferances["UserName"]);
                    objUserPreferances.sCompanyName = Convert.ToString(drPreferances["CompanyName"]);
                    objUserPreferances.sUserLocation = Convert.ToString(drPreferances["UserLocation"]);
                    objUserPreferances.sUserContact = Convert.ToString(drPreferances["UserContact"]);
                    objUserPreferances.sUserEmail = Convert.ToString(drPreferances["UserEmail"]);
                    objUserPreferances.sGasFlowRateUOM = Convert.ToString(drPreferances["GasFlowRateUOM"]);
                    objUserPreferances.sLiquidFlowRateUOM = Convert.ToString(drPreferances["LiquidFlowRateUOM"]);
                    objUserPreferances.sPressureUOM = Convert.ToString(drPreferances["PressureUOM"]);
                    objUserPreferances.sTempreatureUOM = Convert.ToString(drPreferances["TempreatureUOM"]);
                    objUserPreferances.sPipeSizeUOM = Convert.ToString(drPreferances["PipeSizeUOM"]);
                    objUserPreferances.sVelocityUOM = Convert.ToString(drPreferances["VelocityUOM"]);
                    // An empty or null AllowSPLdba gives 0.0; any other text is parsed with the
                    // current culture, so 85 becomes 85.0.
                    objUserPreferances.dAllowSPLdba = Convert.ToString(drPreferances["AllowSPLdba"]) != "" ? Convert.ToDouble(Convert.ToString(drPreferances["AllowSPLdba"])) : 0.0;
                    objUserPreferances.sApplicationModeID = Convert.ToString(drPreferances["ApplicationModeID"]);
                    objUserPreferances.sSteamUOM = Convert.ToString(drPreferances["SteamUOM"]);
                    objUserPreferances.bShowPrintDialougBox = Convert.ToBoolean(drPreferances["ShowPrintDialoug"]);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dtUserPreferances;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 14-Oct-2014
        /// Function Name: IsPEDExist(string sTableName)
        /// Parameter    : table name string
        /// Return Type  : bool
        /// Purpose      : Check PED Table has values or not
        /// </summary>
        public bool IsPEDExist(string sTableName)
        {
            try
            {
                // Matches line and project only, so a PED row of any revision counts; the query
                // runs on the project connection string outside any open transaction.
                sQuery = "SELECT * FROM " + sTableName
                        + " where Lineid = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID
                        + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                if (clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: IsPressureLossExist(string sTableName)
        /// Parameter    : table name string
        /// Return Type  : bool
        /// Purpose      : To Check Pressure Loss Table has values or not
        /// </summary>
        public bool IsPressureLossExist(string sTableName)
        {
            try
            {
                // Any row in the table counts, whatever its project, line or revision.
                sQuery = "SELECT * FROM " + sTableName;
                if (clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).Rows.Count > 0)
                {
                    return true;                    
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Doubles the single quotes of a text value so that it stays inside its SQL string literal
        /// </summary>
        private static string EscapeSql(string sValue)
        {
            // Doubling keeps a quote inside the literal: Tank's inlet becomes Tank''s inlet. A
            // null passes through as null, which string concatenation then writes as nothing
            // between the quotes.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: InsertQuery(string sSql,OleDbTransaction objOleDBTrans)
        /// Parameter    : string query, object of OleDbTransaction  
        /// Return Type  : int
        /// Purpose      : To Insert data in to Project Tables
        /// </summary>
        public int InsertQuery(string sSql, OleDbTransaction objOleDBTrans)
        {
            // Stays -1 when ExecuteNonQuery throws, so callers read -1 as failure. For INSERT,
            // UPDATE and DELETE ExecuteNonQuery returns the number of rows affected, which can be
            // 0.
            int iRowsEffected = -1;
            OleDbCommand objOleDBCmd = new OleDbCommand();

            try
            {
                objOleDBCmd = new OleDbCommand();
                // Uses the shared conn field, so the caller must have opened it and begun
                // objOleDBTrans on it. OLE DB requires a command on a connection with a pending
                // transaction to carry that transaction, which the next lines set.
                objOleDBCmd.Connection = conn;
                objOleDBCmd.CommandType = CommandType.Text;
                objOleDBCmd.CommandText = sSql;
                objOleDBCmd.Transaction = objOleDBTrans;
                iRowsEffected = objOleDBCmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // The command is disposed on every path, while the connection stays open for the
                // caller's next statement.
                objOleDBCmd.Dispose();
            }
            return iRowsEffected;
        }

        /// <summary>
        /// Runs one statement on a new connection with no transaction. It assigns that connection
        /// to the shared conn field, so it must not be called while a save on this instance holds
        /// conn open.
        /// </summary>
        public void InsertQueryForCopyRevision(string sSql)
        {
            conn = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
            OleDbCommand objOleDBCmd = new OleDbCommand();

            try
            {
                objOleDBCmd = new OleDbCommand();
                objOleDBCmd.Connection = conn;
                objOleDBCmd.CommandType = CommandType.Text;
                objOleDBCmd.CommandText = sSql;
                // The connection is opened only after the command is set up and closed right after
                // the statement has run.
                conn.Open();
                objOleDBCmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 16-Jul-2014
        /// Function Name: Deletedata(string sTableName)
        /// Parameter    : table name string
        /// Return Type  : void
        /// Purpose      : Deletes the project's rows of a table
        /// </summary>
        public void Deletedata(string sTableName)
        {
            try
            {
                // A local connection, so the shared conn field is left untouched.
                OleDbConnection conn1 = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                // Removes every row of the named table for the current project, across all lines
                // and revisions, and the statement runs outside any transaction.
                sQuery = "DELETE FROM " + sTableName + " WHERE ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                OleDbCommand objOleDBCmd = new OleDbCommand();
                objOleDBCmd = new OleDbCommand();
                objOleDBCmd.Connection = conn1;
                objOleDBCmd.CommandType = CommandType.Text;
                objOleDBCmd.CommandText = sQuery;
                conn1.Open();
                objOleDBCmd.ExecuteNonQuery();
                conn1.Close();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 16-Jul-2014
        /// Function Name: Deletedata(ref OleDbConnection conn1, string sTableName, OleDbTransaction objTrs)
        /// Parameter    : connection, table name string, object of OleDbTransaction
        /// Return Type  : bool
        /// Purpose      : Deletes the data for perticular lineitem
        /// </summary>
        public bool Deletedata(ref OleDbConnection conn1, string sTableName,OleDbTransaction objTrs)
        {
            try
            {
                int iRowsEffected = -1;                                
                sQuery = "DELETE FROM " + sTableName + " WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID 
                       + " AND ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) +"'" ;

               
                OleDbCommand objOleDBCmd = new OleDbCommand();
                objOleDBCmd = new OleDbCommand();
                // Runs on the caller's connection and transaction, so nothing is final until the
                // caller commits.
                objOleDBCmd.Connection = conn1;
                objOleDBCmd.CommandType = CommandType.Text;
                objOleDBCmd.CommandText = sQuery;
                objOleDBCmd.Transaction = objTrs;
                iRowsEffected = objOleDBCmd.ExecuteNonQuery();

                if (iRowsEffected == -1)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return true;
        }

        /// <summary>
        /// Class Level Function 
        /// Created on   : 15-Jul-2014
        /// Function Name: DeleteLineItem()
        /// Parameter    : null
        /// Return Type  : void
        /// Purpose      : Deletes the data for perticular lineitem
        /// </summary>
        public void DeleteLineItem()
        {                                
            // A local connection that hides the shared conn field; the deletions below run through
            // it and through one transaction.
            OleDbConnection conn = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
            conn.Open();

            try
            {
                
                // Tables are cleared in the order LineIndex, Sizing, ValveFinder, SafetyValve,
                // PressureLoss, PED. A rollback in this chain undoes every deletion made before
                // it, shows the table name and returns, with finally closing the connection.
                OleDbTransaction objTrs = conn.BeginTransaction();

                //delete LineIndex               
                bool bRowdeleated = Deletedata(ref conn, "LineIndex", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - LineIndex", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                    
                }

                //delete Sizing                
                bRowdeleated = Deletedata(ref conn, "Sizing", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - Sizing", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                        
                }

                //delete ValveFinder               
                bIsDataSaved = Deletedata(ref conn, "ValveFinder", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - ValveFinder", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                        
                }

                //delete Safety Valve
                bRowdeleated = Deletedata(ref conn, "SafetyValve", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - SafetyValve", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                }

                //delete PressureLoss                
                bRowdeleated = Deletedata(ref conn, "PressureLoss", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - PressureLoss", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                        
                }

                //delete PED               
                bRowdeleated = Deletedata(ref conn, "PED", objTrs);
                if (!bRowdeleated)
                {
                    objTrs.Rollback();
                    frmMessageBox.ShowMsg("Data Is Not Deleted - PED", "DeleteLineItem", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    return;
                        
                }


                // Only here do the deletions become permanent.
                objTrs.Commit();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Sets ProjectName on every row of the six line-item tables to the current project name,
        /// each through its own ExecuteQuery call with no shared transaction. It stops at the first
        /// -1 and returns it, and tables already updated keep the new name. Otherwise it returns
        /// the result of the last update, on SafetyValve.
        /// </summary>
        public int UpdateSaveasProjectName()
        {
            int iResult = 0;
            try
            {
                // No WHERE clause: every row of the table takes the new name, so the file is
                // relabelled as a whole.
                sQuery = "UPDATE LineIndex Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }

                sQuery = "UPDATE Sizing Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }

                sQuery = "UPDATE ValveFinder Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }
                sQuery = "UPDATE PressureLoss Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }

                sQuery = "UPDATE PED Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }

                sQuery = "UPDATE SafetyValve Set ProjectName = '" + EscapeSql(clsGlobalVariables.objclsGlobalVariables.G_sProjectName) + "'";
                iResult = clsObjectClass.objCommon.ExecuteQuery(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (iResult == -1)
                {
                    return -1;
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSaveData Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // Holds the result of the last update that ran. An exception before the first
            // assignment leaves it at 0, and any exception is shown rather than passed to the
            // caller.
            return iResult;
        }
    }
}
