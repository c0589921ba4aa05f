/*
 * Holds the static catchErr error hook, whose body does nothing.
 */
using System;
using System.Windows.Forms;

namespace QuaroDor
{
    class clsException
    {
        public static void catchErr(Exception ex)
        {
        }       
    }
}
