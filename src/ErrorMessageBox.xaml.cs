/*
 * Modal error dialog with a single continue button. Show sets the title and text and blocks in
 * ShowDialog. It returns Yes for the button, Cancel for Escape, or None if the window is closed
 * any other way.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SeltaVik
{
    /// <summary>
    /// Interaction logic for ErrorMessageBox.xaml
    /// </summary>
    public partial class ErrorMessageBox : Window
    {
        MessageBoxResult _result;

        public ErrorMessageBox()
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
            // Set before DialogResult, because assigning DialogResult closes the window and Show
            // then reads _result.
            _result = MessageBoxResult.Yes;
            this.DialogResult = true;
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Cancel();
            }
        }

        /// <summary>
        /// Called only from the Escape key handler, since this dialog has no abort button handler.
        /// </summary>
        private void Cancel()
        {
            _result = MessageBoxResult.Cancel;
            this.DialogResult = false;
        }
    }
}
