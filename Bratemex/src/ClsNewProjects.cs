/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bratemex
{
    class ClsNewProjects
    {
        public ClsNewProjects()
        {
        }
    }
}
