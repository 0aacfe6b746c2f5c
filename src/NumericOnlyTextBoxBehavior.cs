/*
 * Attached behavior that limits a TextBox to digits. Setting Enabled to true hooks KeyDown to
 * block every key except digits, Delete, Backspace and Tab. It also hooks TextChanged to strip any
 * non-digit that still gets in, such as pasted text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace SeltaVik
{
    public class NumericOnlyTextBoxBehavior
    {
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached(
                "Enabled", typeof(bool), typeof(NumericOnlyTextBoxBehavior),
                new UIPropertyMetadata(false, new PropertyChangedCallback(EnabledChanged)));

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }
        private static void EnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not a TextBox are ignored without error.
            var textBox = sender as TextBox;

            if (textBox != null)
            {
                // Removing before adding keeps one subscription each, even if Enabled is set
                // several times; false leaves none, so filtering stops.
                textBox.KeyDown -= new KeyEventHandler(textBox_KeyDown);
                textBox.TextChanged -= new TextChangedEventHandler(textBox_TextChanged);
                if ((bool)e.NewValue)
                {
                    textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
                    textBox.TextChanged += new TextChangedEventHandler(textBox_TextChanged);
                }
            }
        }

        /// <summary>
        /// Setting Handled to true swallows the key before the TextBox acts on it, so arrow keys
        /// and Enter are blocked too. Shift+1 passes here as Key.D1, and its "!" is removed later
        /// in textBox_TextChanged.
        /// </summary>
        private static void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            //テンキーも通すようにしている
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Matches any single non-digit character. In .NET, \d also matches non-ASCII decimal
        /// digits such as full-width ones, so those are kept.
        /// </summary>
        private static readonly Regex _regNum = new Regex("[^\\d]", RegexOptions.Compiled);

        private static void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            // Assigning Text can re-enter this handler, but the cleaned text has nothing left to
            // strip, so the second pass changes nothing.
            textBox.Text = _regNum.Replace(textBox.Text, "");
        }
    }
}
