using System;

// The map library's own glue between native objects and their managed wrappers.
internal unsafe partial class Module1
{
    /// <summary>
    /// Wraps a legend item of a legend item list. Which kind of item it is would be the kernel's to
    /// tell, so it is wrapped as a base legend item; the list keeps it.
    /// </summary>
    internal static RalteTec.GeoMap.BaseLegendItem GetLegendItem(GBaseLegendItem* pBaseItem)
    {
        if (pBaseItem == null)
        {
            return null;
        }
        return new RalteTec.GeoMap.BaseLegendItem(new IntPtr(pBaseItem));
    }

    /// <summary>
    /// A native copy of an ellipsoid transformation parameter set, laid out as the spatial reference
    /// code writes it (name at the start, then the numbers and the three equations); null for null.
    /// The caller frees it with Delete.
    /// </summary>
    internal static GElpTransParam* NewGElpTransParam(RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
    {
        if (param == null)
        {
            return null;
        }
        GElpTransParam* p = (GElpTransParam*)@new((uint)sizeof(GElpTransParam));
        p->Angunit = (short)param.Angunit;
        p->A2 = param.A2;
        p->F2 = param.F2;
        p->M = param.M;
        p->S2 = param.S2;
        p->Dx = param.Dx;
        p->Dy = param.Dy;
        p->Dz = param.Dz;
        p->Wx = param.Wx;
        p->Wy = param.Wy;
        p->Wz = param.Wz;
        p->InCord = (short)param.InCord;
        p->InUnit = (short)param.InUnit;
        p->Lenunit = (short)param.Lenunit;
        p->OutCord = (short)param.OutCord;
        p->OutUnit = (short)param.OutUnit;
        p->dRes1 = param.Res1;
        p->dRes2 = param.Res2;
        p->Type = (short)param.Type;
        CopyText((sbyte*)p, param.TransName);
        CopyText(p->EquationX, param.EquationX);
        CopyText(p->EquationY, param.EquationY);
        CopyText(p->EquationZ, param.EquationZ);
        return p;
    }

    /// <summary>Copies a string into a 128-byte native text field, cut to fit.</summary>
    private static void CopyText(sbyte* dest, string text)
    {
        sbyte* str = ManagedString2UnmanagedStringA(text);
        if (str != null)
        {
            strncpy(dest, str, 127);
            dest[127] = 0;
            FreeUnmanagedBuffer(str);
        }
    }
}
