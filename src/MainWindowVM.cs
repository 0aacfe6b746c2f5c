/*
 * Root view model. It creates the IssuePageVM with a back-reference to itself and holds the
 * MainWindow, which IssuePageVM uses as the owner of its dialogs.
 */
using PropertyChanged;

namespace SeltaVik
{
    [AddINotifyPropertyChangedInterface]
    public class MainWindowVM : Bindable
    {
        public MainWindowVM()
        {
            IssuePageVM = new IssuePageVM(this);
        }
        public IssuePageVM IssuePageVM { get; private set; }
        private MainWindow _mainWindow;
        public MainWindow MainWindow
        {
            get
            {
                return _mainWindow;
            }
            set
            {
                SetProp(ref _mainWindow, value, "MainWindow");
            }
        }
    }
}
