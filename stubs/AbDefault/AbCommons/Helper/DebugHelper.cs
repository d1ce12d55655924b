// Stands in for the maker's AbCommons library: only the members that the project calls.
using System.ComponentModel;
using System.Windows;

namespace AbCommons.Helper
{
    public static class DebugHelper
    {
        /// <summary>
        /// True while a designer, not the running program, has created the caller.
        /// </summary>
        public static bool IsDesignTime()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }
}
