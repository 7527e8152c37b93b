using System;
using System.Globalization;

namespace Telravel.Shared
{
    public static class Conversion
    {
        /// <summary>
        /// Converts the string to the type: an enum by name in any case or by number, an array from
        /// its comma-separated parts. Returns null when the string does not convert.
        /// </summary>
        public static object AsValue(Type type, string value)
        {
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                string[] parts = value.Split(',');
                Array result = Array.CreateInstance(elementType, parts.Length);

                for (int i = 0; i < parts.Length; i++)
                {
                    object item = AsValue(elementType, parts[i].Trim());
                    if (item == null)
                        return null;
                    result.SetValue(item, i);
                }
                return result;
            }

            try
            {
                if (type.IsEnum)
                    return Enum.Parse(type, value, true);

                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
            {
                return null;
            }
        }
    }
}
