/*
 * Carries a working-area rectangle, which CustomWindow fills from SystemParameters.WorkArea.
 */
using System.Windows;

namespace Common.Infrastructure.DataModels
{
    public class ScreenSettings
    {
        public Rect ScaledWorkingArea { get; set; }
    }
}
