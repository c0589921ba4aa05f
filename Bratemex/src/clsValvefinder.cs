/*
 * Defines a class with no state or behaviour; constructing it does nothing.
 */
using System.Windows.Media.Media3D;
using System.Web.Services;
using System.Web.SessionState;
using SGlobal;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using System.Web;

namespace Bratemex
{
    /// <summary>
    /// Without an access modifier the class is internal, visible only within its assembly.
    /// </summary>
    class clsValvefinder
    {
        public clsValvefinder()
        {

        }


    }
}
