/*
 * Maps a bound value to a bool: null or false gives false, and true gives true. A non-null value
 * that is not a bool fails the cast. ConvertBack passes true through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MinoLix.EMRemindConfig
{
    public class ReminderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool img = true;
            if (value == null || (bool)value == false)
                img = false;
            return img;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object img = value;
            if (value == null || (bool)value == false)
                img = false;
            return img;
        }
    }
}
