/*
 * Holds the selected printer name and the license key as bindable state. Each setter goes through
 * SetProp, so PropertyChanged is raised only when the new value differs from the stored one.
 */
using PropertyChanged;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SeltaVik
{
    [AddINotifyPropertyChangedInterface]
    public sealed class AppData : Bindable
    {
        private string _printerName;
        public string PrinterName
        {
            get
            {
                return _printerName;
            }
            set
            {
                if(SetProp(ref _printerName,value))
                {
                }
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so Length can be read before anything has
        /// been assigned.
        /// </summary>
        private string _licKey = "";
        public string LicKey
        {
            get
            {
                return _licKey;
            }
            set
            {
                if (SetProp(ref _licKey, value))
                {
                }
            }
        }
    }
}
