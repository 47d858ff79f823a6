/*
 * Looks up a name for a field type in the native library and returns it as a managed string, or
 * null when the native call returns no string.
 */
using System;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoDataBase.Convert;
using RalteTec;

public class DataConvertCommonFun
{
	public static unsafe string GetFieldTypeName(FieldType fieldType)
	{
		string result;
		sbyte* ptr = Module1._GetFieldTypeName((short)fieldType);
		if (ptr != (sbyte*)0)
		{
			result = Module1.UnManagedString2ManagedStringA(ptr);
		}
		else
		{
			result = null;
		}
		return result;
	}
}
