/*
 * Prepares settings and blocks a second running instance. OnStartup upgrades user settings once,
 * then tries to create a memory-mapped file named by the assembly's Guid attribute. If that name
 * is already taken, it shows an error window and shuts down. The mapping stays open in a field for
 * the whole run, so the name remains claimed until OnExit disposes it and saves the settings.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

namespace SeltaVik
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private MemoryMappedFile _mmf;

        protected override void OnStartup(StartupEventArgs e)
        {
            this.UpgradeSettings();

            // 二重起動防止
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            GuidAttribute guidAttr
            = Attribute.GetCustomAttribute(asm, typeof(GuidAttribute))
            as GuidAttribute;
            try
            {
                _mmf = MemoryMappedFile.CreateNew(guidAttr.Value, 16);
            }
            catch
            {
                var errwindow = new ErrorMessageBox()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ShowInTaskbar = true,
                    Topmost = true
                };
                errwindow.Show(string.Format("\"{0}\"\nは既に起動しているようです。", SeltaVik.Properties.Resources.AppTitle), "エラー");
                // Returning here skips base.OnStartup, so Startup event handlers never run for the
                // duplicate instance.
                this.Shutdown();
                return;
            }

            base.OnStartup(e);
        }

        private void UpgradeSettings()
        {
            if(SeltaVik.Properties.Settings.Default.Upgraded == false)
            {
                SeltaVik.Properties.Settings.Default.Upgrade();
                SeltaVik.Properties.Settings.Default.Upgraded = true;
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_mmf != null)
                _mmf.Dispose();

            // 設定保存
            SeltaVik.Properties.Settings.Default.Save();
           
            base.OnExit(e);
        }
    }
}
