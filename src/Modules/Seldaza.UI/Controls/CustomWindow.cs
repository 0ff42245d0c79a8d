/*
 * Window base whose screen settings return a new object holding the primary display's work area on
 * each read.
 */
using Common.Infrastructure.DataModels;
using System.Windows;

namespace Seldaza.UI.Controls
{
    public class CustomWindow : Window
    {
        public ScreenSettings CurrentScreenSettings
        {
            get
            {
                return new ScreenSettings { ScaledWorkingArea = SystemParameters.WorkArea };
            }
        }
    }
}
