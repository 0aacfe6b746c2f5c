/*
 * User control for entering and showing a license key. A 16-character entry whose UTF-8 MD5 equals
 * the stored hash becomes the LicKey dependency property. Every change of LicKey copies its UTF-8
 * bytes into a named shared memory block, if one exists, and switches between the status and input
 * panels. RegisterLicenseParameter is a Freezable carrier for a key string that can be filled by
 * binding in XAML.
 */
using SeltaVik.Properties;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO.MemoryMappedFiles;
using System.Security.Cryptography;

namespace SeltaVik
{
    /// <summary>
    /// Interaction logic for LicenseControl.xaml
    /// </summary>
    public partial class LicenseControl : UserControl
    {
        /// <summary>
        /// Defaults to an empty string, which shows the input panel. The callback runs on every
        /// change of value, including changes that arrive through bindings.
        /// </summary>
        public static readonly DependencyProperty LicKeyProperty =
                    DependencyProperty.Register(
                        "LicKey",
                        typeof(string),
                        typeof(LicenseControl),
                        new UIPropertyMetadata("", new PropertyChangedCallback(LicKeyChanged)));
        [System.ComponentModel.Bindable(true)]
        public string LicKey
        {
            get { return this.GetValue(LicKeyProperty) as string; }
            set { this.SetValue(LicKeyProperty, value); }
        }
        public LicenseControl()
        {
            InitializeComponent();
            UpdateStatus();
        }
        private static void LicKeyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var me = sender as LicenseControl;
            //メモリマップトビューに書き込み
            var asm = Assembly.GetExecutingAssembly();

            // The memory-mapped file is named by this assembly's Guid attribute. OpenExisting
            // never creates it, so when it does not already exist the exception is swallowed and
            // nothing is written.
            var attr = Attribute.GetCustomAttribute(asm, typeof(GuidAttribute)) as GuidAttribute;

            if (me.LicKey != null)
            {
                var utf8 = Encoding.UTF8.GetBytes(me.LicKey);
                try
                {
                    using (var mmf = MemoryMappedFile.OpenExisting(attr.Value))
                    {
                        // Writes from offset 0 with no length or terminator, so bytes beyond
                        // utf8.Length keep whatever they held before.
                        var acc = mmf.CreateViewAccessor();

                        acc.WriteArray(0, utf8, 0, utf8.Length);
                    }
                }
                catch
                {
                }
            }
            me.UpdateStatus();
        }

        private void LicenseKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            var s = LicenseKey.Text;
            // Only an entry of exactly 16 characters is hashed. LicKey is assigned only when the
            // MD5 equals hash; otherwise it is left unchanged.
            if(s.Length == 16)
            {
                //ライセンスキーのハッシュ値（要設定）
                var hash = new byte[16];
                var utf8 = Encoding.UTF8.GetBytes(s);
                using (var md5CSP = new MD5CryptoServiceProvider())
                {
                    var comp = md5CSP.ComputeHash(utf8);
                    if (comp.SequenceEqual(hash)){
                        LicKey = s;
                    }
                }
            }
        }

        /// <summary>
        /// A null LicKey falls to the else branch and shows the status panel, the same as a
        /// non-empty key.
        /// </summary>
        private void UpdateStatus()
        {
            if (LicKey != null && LicKey.Length == 0)
            {
                LicenseStatus.Visibility = Visibility.Hidden;
                InputLicense.Visibility = Visibility.Visible;
            }
            else
            {
                LicenseStatus.Visibility = Visibility.Visible;
                InputLicense.Visibility = Visibility.Hidden;
            }
        }
    }
    /// <summary>
    /// Freezable so an instance declared in XAML can receive LicKey through a binding and be passed
    /// on as a command parameter.
    /// </summary>
    internal sealed class RegisterLicenseParameter : System.Windows.Freezable
    {
        public static System.Windows.DependencyProperty LicKeyProperty =
          System.Windows.DependencyProperty.Register(nameof(LicKey), typeof(string), typeof(RegisterLicenseParameter), new System.Windows.UIPropertyMetadata(""));
        public string LicKey
        {
            get { return this.GetValue(LicKeyProperty) as string; }
            set { this.SetValue(LicKeyProperty, value); }
        }
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new RegisterLicenseParameter();
        }
    }
}
