/*
 * Static helpers that fetch process-wide native 3D resources from Module1 and wrap them in managed
 * objects.
 */
using RalteTec.Scene3D;
using System;

namespace RalteTec.GeoMap
{
	public class G3DSymbol
	{
		private unsafe static IntPtr GetMemDBPtr()
		{
			// There is no null check here, so a null native database comes back as IntPtr.Zero.
			return new(Module1.GetMemDB());
		}

		private unsafe static Resource3DClasses GetRes3DCls()
		{
			Resource3DClasses result = null;
			CGResource3DClasses* ptr = Module1.GetRes3DClasses();
			result = null;
			// Each Get helper returns null rather than a wrapper when the native call yields a
			// null pointer.
			if (ptr != null)
			{
				return new(new IntPtr(ptr));
			}

			return result;
		}

		private unsafe static Resource3DLibrary GetRes3DLib()
		{
			Resource3DLibrary result = null;
			result = null;
			CGResource3DLibrary* ptr = Module1.GetRes3DLibrary();
			if (ptr != null)
			{
				return new(new IntPtr(ptr));
			}

			return result;
		}

		private unsafe static Symbol3DLibrary GetSym3DLib()
		{
			Symbol3DLibrary result = null;
			result = null;
			CGSymbol3DLibrary* ptr = Module1.GetSym3DLibrary();
			if (ptr != null)
			{
				return new(new IntPtr(ptr));
			}

			return result;
		}
	}
}
