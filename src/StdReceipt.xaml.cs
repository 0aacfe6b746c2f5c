/*
 * Code-behind for the receipt user control; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SeltaVik
{
    /// <summary>
    /// stdreceipt.xaml の相互作用ロジック
    /// </summary>
    public partial class StdReceipt : UserControl
    {
        public StdReceipt()
        {
            InitializeComponent();
        }

    }

}
