/*
 * Base class for the view models that raises INotifyPropertyChanged events. SetProp stores a new
 * value and raises the event named after the calling property, and does neither when the value is
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PropertyChanged;
namespace SeltaVik
{
    [AddINotifyPropertyChangedInterface]
    /// <summary>
    /// PropertyChanged.Fodyを使っているため、PropertyChangedの発行は、各setterにある
    /// SetProp("xxxx"）で行われている。
    /// </summary>
    public class Bindable : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Compares with object.Equals, so two nulls count as equal. Returns true only when the
        /// field was replaced and the event raised.
        /// </summary>
        protected bool SetProp<T>(ref T obj, T value, [CallerMemberName]string propName = null)
        {
            if (object.Equals(obj,value))
            {
                return false;
            }
            else
            {
                
                obj = value;
                OnPropChanged(propName);
                return true;
            }
        }
        protected void OnPropChanged([CallerMemberName]string propName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
