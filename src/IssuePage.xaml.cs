using System.Windows;
using System.Windows.Controls;

namespace SeltaVik
{
    /// <summary>
    /// Interaction logic for IssuePage.xaml
    /// </summary>
    public partial class IssuePage : Page
    {
        /// <summary>
        /// All bindings, including the print command parameter, are declared in the XAML.
        /// </summary>
        public IssuePage()
        {
            InitializeComponent();
        }
    }
}
