using System;

namespace RalteTec.GeoDataBase.GeoRaster
{
	/// <summary>
	/// TypeCount is not a data type. It equals the number of real types (0 to 13) and can size
	/// tables indexed by type, so new types must go before it and move it up.
	/// </summary>
	public enum RasDataType
	{ 
		//! Unknown or unspecified type
		RasDataType_Unknown = 0,
		//! Eight bit unsigned integer
		RasDataType_Byte = 1,
		//! Sixteen bit unsigned integer
		RasDataType_UInt16 = 2,
		//! Sixteen bit signed integer
		RasDataType_Int16 = 3,
		//! Thirty two bit unsigned integer
		RasDataType_UInt32 = 4,
		//! Thirty two bit signed integer
		RasDataType_Int32 = 5,
		//! Thirty two bit floating point
		RasDataType_Float32 = 6,
		//! Sixty four bit floating point
		RasDataType_Float64 = 7,
		//! Complex Int16
		RasDataType_CInt16 = 8,
		//! Complex Int32
		RasDataType_CInt32 = 9,
		//! Complex Float32
		RasDataType_CFloat32 = 10,
		//! Complex Float64
		RasDataType_CFloat64 = 11,
		//! One Bit
		RasDataType_1Bit = 12,
		//! Eight bit signed integer
		RasDataType_Int8 = 13,
		//! count
		RasDataType_TypeCount = 14
	};
}
