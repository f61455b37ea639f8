/*
 * Value converters for XAML bindings. Each one works only from the bound value and, for some, the
 * converter parameter. Most of them throw NotSupportedException in ConvertBack, so they only suit
 * OneWay bindings. Only the inverted bool and upper-case converters pass values back to the
 * source.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace dalrabex.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        /// <summary>
        /// Anything other than a boxed true maps to true: null gives true, false gives true and
        /// true gives false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
        /// <summary>
        /// Converting back inverts the same way, so a TwoWay bool binding round-trips.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    public class ToUpperConverter : IValueConverter
    {
        /// <summary>
        /// Null stays null. ToUpper uses the current culture, not the culture argument.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString().ToUpper();
        /// <summary>
        /// The target's text goes back to the source as is, still upper-cased.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }

    // True when the count equals the parameter.
    public class CountToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Compares string forms, so a count of 3 matches the XAML parameter "3". Null against null
        /// gives true, since both sides become null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString() == parameter?.ToString();
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        /// <summary>
        /// A string counts as empty when null or "". Any other object is true whenever it is not
        /// null, so an int 0 gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string s ? !string.IsNullOrEmpty(s) : value != null;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // True when the value equals the parameter.
    public class EqualConverter : IValueConverter
    {
        /// <summary>
        /// Uses object.Equals, so the types must match: a boxed int 1 does not equal the XAML
        /// string parameter "1".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, parameter);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // True for a number above zero.
    public class IntToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Only a boxed int counts. A long or the string "5" gives false, as do 0 and negatives.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int i && i > 0;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // The arrow of an access: in for an entry, out for an exit.
    public class SentidoToObjectConverter : IValueConverter
    {
        /// <summary>
        /// Only true picks the entry image. False, null and non-bool values all show the exit
        /// image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ImageSource.FromFile(value is bool entrada && entrada ? "entrada.png" : "saida.png");
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // The mark of an access: allowed or refused.
    public class AutorizadoToObjectConverter : IValueConverter
    {
        /// <summary>
        /// A null or non-bool value shows the refused mark, the same as false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ImageSource.FromFile(value is bool autorizado && autorizado ? "autorizado.png" : "nao_autorizado.png");
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
