using System;
using System.Globalization;
using RalteTec.GeoObjects.Att;

// Attribute glue: managed values into the native value form of a field type.
internal partial class Module1
{
    /// <summary>
    /// Converts a managed value to the native form of a field of type fieldType: the value
    /// converted to that type and written as ANSI text in an unmanaged buffer (the caller frees it
    /// with FreeUnmanagedBuffer). Returns null when there is no value or it does not
    /// convert to the type; for example "12" converts for FldLong, "abc" does not.
    /// </summary>
    internal unsafe static sbyte* ObjectToNativeVal(short fieldType, object value)
    {
        if (value == null || value is DBNull)
            return null;
        string text;
        CultureInfo inv = CultureInfo.InvariantCulture;
        try
        {
            switch ((FieldType)fieldType)
            {
                case FieldType.FldByte:
                    text = Convert.ToByte(value, inv).ToString(inv);
                    break;
                case FieldType.FldBool:
                    text = Convert.ToBoolean(value, inv) ? "1" : "0";
                    break;
                case FieldType.FldShort:
                    text = Convert.ToInt16(value, inv).ToString(inv);
                    break;
                case FieldType.FldLong:
                    text = Convert.ToInt32(value, inv).ToString(inv);
                    break;
                case FieldType.FldInt64:
                    text = Convert.ToInt64(value, inv).ToString(inv);
                    break;
                case FieldType.FldFloat:
                    text = Convert.ToSingle(value, inv).ToString("R", inv);
                    break;
                case FieldType.FldDouble:
                    text = Convert.ToDouble(value, inv).ToString("R", inv);
                    break;
                case FieldType.FldNumberic:
                    text = Convert.ToDecimal(value, inv).ToString(inv);
                    break;
                case FieldType.FldDate:
                    text = Convert.ToDateTime(value, inv).ToString("yyyy-MM-dd", inv);
                    break;
                case FieldType.FldTime:
                    text = Convert.ToDateTime(value, inv).ToString("HH:mm:ss", inv);
                    break;
                case FieldType.FldTimeStamp:
                    text = Convert.ToDateTime(value, inv).ToString("yyyy-MM-dd HH:mm:ss", inv);
                    break;
                default:
                    text = Convert.ToString(value, inv);
                    break;
            }
        }
        catch (FormatException)
        {
            return null;
        }
        catch (InvalidCastException)
        {
            return null;
        }
        catch (OverflowException)
        {
            return null;
        }
        return ManagedString2UnmanagedStringA(text);
    }
}
