/*
 * WinUI user control that loads its XAML layout and exposes a welcome view model for binding.
 */
using Microsoft.UI.Xaml.Controls;
using Wintoys.ViewModels;

namespace Wintoys.View.Controls
{
    public sealed partial class WelcomeExperience : UserControl
    {
        /// <summary>
        /// Assigned before the constructor body runs, so VM is set before InitializeComponent loads
        /// the layout.
        /// </summary>
        public readonly WelcomeViewModel VM = ViewModelLocator.Welcome;

        public WelcomeExperience()
        {
            InitializeComponent();
        }
    }
}
