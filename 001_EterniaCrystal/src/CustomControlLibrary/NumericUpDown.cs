using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CustomControlLibrary
{
    /// <summary>
    /// A box for one decimal number with up and down buttons. Value stays between Minimum and
    /// Maximum, which by default take any decimal, so showing a value never changes it; each change
    /// raises ValueChanged.
    /// </summary>
    public class NumericUpDown : UserControl
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<decimal>), typeof(NumericUpDown));

        private readonly TextBox _text = new TextBox { Text = "0", MinWidth = 60 };
        private decimal _value;

        public NumericUpDown()
        {
            RepeatButton up = new RepeatButton { Content = "+" };
            RepeatButton down = new RepeatButton { Content = "-" };
            up.Click += (sender, e) => Value += 1;
            down.Click += (sender, e) => Value -= 1;
            _text.LostFocus += (sender, e) => TakeText();
            _text.KeyDown += (sender, e) => { if (e.Key == Key.Enter) TakeText(); };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(up, Dock.Right);
            DockPanel.SetDock(down, Dock.Right);
            panel.Children.Add(up);
            panel.Children.Add(down);
            panel.Children.Add(_text);
            Content = panel;
        }

        public event RoutedPropertyChangedEventHandler<decimal> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public decimal Minimum { get; set; } = decimal.MinValue;

        public decimal Maximum { get; set; } = decimal.MaxValue;

        public decimal Value
        {
            get { return _value; }
            set
            {
                value = Math.Max(Minimum, Math.Min(Maximum, value));
                _text.Text = value.ToString(CultureInfo.CurrentCulture);
                if (value == _value)
                    return;
                decimal old = _value;
                _value = value;
                RaiseEvent(new RoutedPropertyChangedEventArgs<decimal>(old, value, ValueChangedEvent));
            }
        }

        /// <summary>
        /// Takes a typed number; anything else puts the current value back.
        /// </summary>
        private void TakeText()
        {
            decimal typed;
            Value = decimal.TryParse(_text.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed) ? typed : _value;
        }
    }
}
