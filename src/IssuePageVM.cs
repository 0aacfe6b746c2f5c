/*
 * View model behind the receipt issue page. It owns the AppData and StdReceiptVM, moves the
 * printer name and license key between AppData and the application settings, and exposes Print and
 * Clear commands. Printing first warns when the receipt number matches the last one printed. It
 * then decrypts a library embedded as a resource in ESPrintLibrary.dll, loads it in memory, and
 * calls its Print method with the printer, a timestamped job name and a StdReceipt bound to the
 * receipt view model. The license key is kept in settings only in encrypted form, tied to the
 * current Windows user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Input;
using SeltaVik;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.ComponentModel;
using PropertyChanged;
using SeltaVik.Properties;

namespace SeltaVik
{
    [AddINotifyPropertyChangedInterface]
    public class IssuePageVM : Bindable
    {
        public ICommand PrintCommand { get; private set; }
        public ICommand ClearCommand { get; private set; }
        /// <summary>
        /// The commands are built from private methods of this instance. Both CanExecute delegates
        /// always return true, so the bound controls are always enabled.
        /// </summary>
        public IssuePageVM(MainWindowVM mainWindowVM)
        {
            this.MainWindowVM = mainWindowVM;
            this.AppData = new AppData();
            this.StdReceiptVM = new StdReceiptVM(this);
            PrintCommand = CommandHelper.Create(PrintCmdExecute, PrintCmdCanExecute);
            ClearCommand = CommandHelper.Create(ClearCmdExecute, ClearCmdCanExecute);
        }
        public  MainWindowVM MainWindowVM { get; private set; }

        public StdReceiptVM StdReceiptVM { get; private set; }

        /// <summary>
        /// Builds a new list on every read by asking the local print server, so printers added
        /// later appear the next time a binding reads this property.
        /// </summary>
        public IList<string> Printers
        {
            get
            {
                // The server, the collection and each queue hold native print handles, so all are
                // disposed once the names are read.
                using (LocalPrintServer localPrintServer = new LocalPrintServer())
                using (PrintQueueCollection localPrinterCollection
                    = localPrintServer.GetPrintQueues())
                {
                    // ToList runs inside the using blocks, forcing the lazy Select to read every
                    // name before the collection and server are disposed.
                    return localPrinterCollection
                        .Select(s => { using (s) { return s.FullName; } }).ToList();
                }
            }
        }

        public string Version
        {
            get
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                var product = Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
                return String.Format("{0}/{1}", product.Product, asm.GetName().Version);
            }
        }
        public AppData AppData { get; private set; }
        /// <summary>
        /// Write-only switch: true subscribes AppData_PropertyChanged to AppData changes and false
        /// removes it. Setting true twice adds the handler twice, because += does not check for
        /// duplicates.
        /// </summary>
        public bool EnableUpdateView
        {
            set
            {
                if (value)
                {
                    AppData.PropertyChanged += AppData_PropertyChanged;
                }
                else
                {
                    AppData.PropertyChanged -= AppData_PropertyChanged;
                }
            }
        }

        private void AppData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateVM();
        }

        /// <summary>
        /// An empty stored key and one that cannot be decoded or unprotected both end as an empty
        /// LicKey. Bad Base64 and data protected for another user throw inside the try, and those
        /// exceptions are swallowed.
        /// </summary>
        public void LoadAppDataFromSettings()
        {
          
            AppData.PrinterName = Settings.Default.SelectedPrinterName;
           
            //LicKeyの復号
            string licKey = "";
            if (Settings.Default.LicKey.Length > 0)
            {
                try
                {
                    var encryptedBytes = Convert.FromBase64String(Settings.Default.LicKey);
                    var decryptedBytes = ProtectedData.Unprotect(encryptedBytes, null, DataProtectionScope.CurrentUser);
                    licKey = Encoding.UTF8.GetString(decryptedBytes);
                }
                catch
                {
                }
            }
            AppData.LicKey = licKey;
        }
        /// <summary>
        /// Reverse of LoadAppDataFromSettings: the key is UTF-8 encoded, protected with DPAPI for
        /// the current user and stored as Base64. An empty key, or a failed Protect, stores an
        /// empty string. Only Settings.Default is changed here; Save is not called.
        /// </summary>
        public void SaveToSettings()
        {
            Settings.Default.SelectedPrinterName = AppData.PrinterName;

            //LicKeyの暗号化
            string encoded = "";
            if (AppData.LicKey.Length > 0)
            {
                try
                {
                    var bytes = Encoding.UTF8.GetBytes(AppData.LicKey);
                    //Currentユーザのみ復号できるよう暗号化
                    var encryptedBytes = ProtectedData.Protect(bytes, null, DataProtectionScope.CurrentUser);
                    encoded = Convert.ToBase64String(encryptedBytes);
                }
                catch
                {
                }
            }
            Settings.Default.LicKey = encoded;
        }
        public void UpdateVM()
        {
        }
        private bool PrintCmdCanExecute(object parameter)
        {
            return true;
        }
        private void PrintCmdExecute(object parameter)
        {
            // The command parameter must be an IssueReceiptParameter. The view model is read from
            // it rather than from this instance.
            IssueReceiptParameter iP = parameter as IssueReceiptParameter;

            // Asks for confirmation only when a non-empty receipt number equals the number saved
            // after the last completed print. Any answer other than Yes, including closing the
            // dialog, stops here.
            if (iP.IssuePageVM.StdReceiptVM.ReceiptData.Number.Length > 0 && iP.IssuePageVM.StdReceiptVM.ReceiptData.Number == Settings.Default.LastReceiptNumber)
            {
                ConfirmMessageBox confirmMessageBox = new ConfirmMessageBox() { Owner = iP.IssuePageVM.MainWindowVM.MainWindow };
                if (confirmMessageBox.Show("前回発行した領収証№と同じです。再発行しますか？", "確認") != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            var currentDir = System.IO.Directory.GetCurrentDirectory();
            // The DLL is looked up in the current working directory, which may differ from the
            // executable's folder.
            var dllPath = Path.Combine(currentDir, "ESPrintLibrary.dll");
            var asm = Assembly.LoadFile(dllPath);
            // The whole embedded resource is read into buff as the ciphertext to decrypt.
            var stream = asm.GetManifestResourceStream("ESPrintLibrary.data.bin");
            byte[] buff = new byte[stream.Length];
            stream.Read(buff, 0, buff.Length);
            byte[] aes256key = new byte[0];
            byte[] aes256IV = new byte[0];
            Assembly a = Assembly.GetExecutingAssembly();
            // The IV is the MD5 (16 bytes) of the GUID of the runtime type of the Assembly object
            // a. The key is the SHA-256 (32 bytes) of this module's version id, so decryption
            // depends on the exact module this code runs in.
            using (var md5cs = new MD5CryptoServiceProvider())
            {
                aes256IV = md5cs.ComputeHash(a.GetType().GUID.ToByteArray());
            }
            using (var hashS = new SHA256CryptoServiceProvider())
            {
                aes256key = hashS.ComputeHash(a.GetModule(a.ManifestModule.Name).ModuleVersionId.ToByteArray());
            }
            byte[] decryptedBuff = new byte[0];
            using (var aesCs = new AesCryptoServiceProvider())
            {
                // Sizes follow the hash lengths: 16 bytes gives a 128-bit block and 32 bytes gives
                // a 256-bit key.
                aesCs.BlockSize = aes256IV.Length * 8;
                aesCs.KeySize = aes256key.Length * 8;
                aesCs.Mode = CipherMode.CBC;
                aesCs.Padding = PaddingMode.PKCS7;
                aesCs.IV = aes256IV;
                aesCs.Key = aes256key;
                using (var aesDecrypter = aesCs.CreateDecryptor(aesCs.Key, aesCs.IV))
                {
                    // If TransformFinalBlock throws, for example on invalid padding after a key
                    // mismatch, the exception is swallowed and decryptedBuff stays empty. The
                    // empty buffer selects the error dialog below.
                    try
                    {
                        decryptedBuff = aesDecrypter.TransformFinalBlock(buff, 0, buff.Length);
                    }
                    catch
                    {

                    }
                }
            }
            if (decryptedBuff.Length > 0)
            {
                // The decrypted bytes are loaded as an in-memory assembly, and its
                // PrintLibrary.Print is called late-bound through reflection. The job name is
                // receipt_ followed by the local time as yyyyMMddHHmmss.
                var ar = Assembly.Load(decryptedBuff);
                object printLibrary = ar.CreateInstance("ESPrintLibraryInner.PrintLibrary");
                Type t = printLibrary.GetType();
                var stdReceipt = new StdReceipt();
                stdReceipt.DataContext = iP.IssuePageVM.StdReceiptVM;

                t.InvokeMember("Print", BindingFlags.InvokeMethod, null, printLibrary, new object[] { iP.IssuePageVM.AppData.PrinterName, String.Format("receipt_{0}", DateTime.Now.ToString("yyyyMMddHHmmss")), stdReceipt });
                // These settings are updated only if Print returns without throwing, so a failed
                // print does not trigger the duplicate-number warning next time.
                Settings.Default.LastReceiptNumber = iP.IssuePageVM.StdReceiptVM.ReceiptData.Number;
                Settings.Default.SelectedPrinterName = iP.IssuePageVM.AppData.PrinterName;
            }
            else
            {
                ErrorMessageBox errorMs = new ErrorMessageBox() { Owner = iP.IssuePageVM.MainWindowVM.MainWindow };
                errorMs.Show("アプリケーションファイルが壊れているようです。お手数ですが、　\n一度アンインストールしてから再度インストールしてみてください。", "エラー");
            }
        }

        private bool ClearCmdCanExecute(object parameter)
        {
            return true;
        }
        private void ClearCmdExecute(object parameter)
        {
            StdReceiptVM.ClearRyousyuunaiyou();
        }
    }
    /// <summary>
    /// Deriving from Freezable lets instances declared in XAML receive IssuePageVM through a
    /// binding, so the object can be passed as the print command parameter.
    /// </summary>
    internal sealed class IssueReceiptParameter : System.Windows.Freezable
    {
        public static System.Windows.DependencyProperty IssuePageVMProperty =
          System.Windows.DependencyProperty.Register(nameof(IssuePageVM), typeof(IssuePageVM), typeof(IssueReceiptParameter), new System.Windows.UIPropertyMetadata(null));
        public IssuePageVM IssuePageVM
        {
            get { return (IssuePageVM)this.GetValue(IssuePageVMProperty); }
            set { this.SetValue(IssuePageVMProperty, value); }
        }
        /// <summary>
        /// Freezable requires this factory to create copies when cloning or freezing.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new IssueReceiptParameter();
        }
    }
}
