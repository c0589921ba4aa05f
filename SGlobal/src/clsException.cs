using System;
using System.Windows.Forms;
namespace SGlobal
{
    /// <summary>
    /// This Class Provides the Application Level Exception Management
    /// </summary>
    class clsException
    {
        #region Catch OOPS errors.
        /// <summary>
        /// Method to catch Oops errors on the program
        /// </summary>
        /// <param name="ex">The exception associated with the error.</param>
        public static void catchErr(Exception ex)
        {
        }
        #endregion
        #region Handling Exception and Writing to Errorlog File
        /// <summary>
        /// Method to handle an exception raised in a class member.
        /// </summary>
        /// <param name="ex">The exception associated with the error.</param>
        /// <param name="sClassName">Class Name in which the exception will be generated</param>
        /// <param name="sMemberFunction">Member Function of the Class.</param>
        public static void WriteErrorLog(Exception ex, string sClassName, string sMemberFunction)
        {

        }
        #endregion
       
    }
}
