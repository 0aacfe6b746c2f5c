/*
 * Modal Yes/Cancel dialog. Show sets the title and text, then blocks in ShowDialog and returns
 * whatever result the button or Escape handler stored before closing the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SeltaVik
{
    /// <summary>
    /// Interaction logic for ConfirmMessageBox.xaml
    /// </summary>
    public partial class ConfirmMessageBox : Window
    {
        /// <summary>
        /// Stays at default(MessageBoxResult), which is None, if the window is closed without a
        /// button or Escape, for example from the title bar. In that case Show returns None.
        /// </summary>
        MessageBoxResult _result;

        public ConfirmMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メッセージボックスを表示し、結果を返す
        /// </summary>
        /// <param name="message">メッセージ本文</param>
        /// <param name="title">タイトル</param>
        /// <returns></returns>
        public MessageBoxResult Show(string message, string title)
        {
            //Window.Titleプロパティの値を設定する。
            Title = title;

            //Messageの値を設定する。
            Message.Text = message;

            //モーダルダイアログにする。
            ShowDialog();

            return _result;
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.Yes;
            // _result must be set first, because setting DialogResult closes the modal window and
            // lets ShowDialog in Show return and read it.
            this.DialogResult = true;
        }

        private void btnAbort_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Cancel();
            }
        }

        private void Cancel()
        {
            _result = MessageBoxResult.Cancel;
            this.DialogResult = false;
        }
    }
}
