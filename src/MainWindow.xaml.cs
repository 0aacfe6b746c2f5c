/*
 * Main navigation window that links itself to the shared MainWindowVM resource, loads saved data
 * into the view models on initialization and writes it back to settings on close.
 */
using SeltaVik.Properties;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SeltaVik
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : NavigationWindow
    {
        private const string MAINWINDOWVM = "mainWindowVM";

        public MainWindow()
        {
            InitializeComponent();
            this.Title = Properties.Resources.AppTitle;
        }

        protected override void OnInitialized(EventArgs e)
        {
            // VMの取得
            var mainWindowVM = this.Resources[MAINWINDOWVM] as MainWindowVM;
            mainWindowVM.MainWindow = this;

            // StdReceiptVM updates are enabled only after its LoadFromSettings, because that load
            // sets Jyuryouhouhou while Kingaku is still null, and an active handler would run
            // UpdateVM on it.
            mainWindowVM.IssuePageVM.EnableUpdateView = true;

            // 発行ページのロード
            mainWindowVM.IssuePageVM.LoadAppDataFromSettings();

            // 設定のロード
            mainWindowVM.IssuePageVM.StdReceiptVM.LoadFromSettings();

            // ViewModelの有効化
            mainWindowVM.IssuePageVM.StdReceiptVM.EnableUpdateView = true;

            base.OnInitialized(e);

        }

        /// <summary>
        /// The values copied here are written to disk later by Settings.Save in App.OnExit.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // 終了時の処理

            var mainWindowVM = this.Resources[MAINWINDOWVM] as MainWindowVM;

            // 設定の保存
            mainWindowVM.IssuePageVM.SaveToSettings();
            mainWindowVM.IssuePageVM.StdReceiptVM.SaveToSettings();

            base.OnClosed(e);
        }
    }
}
