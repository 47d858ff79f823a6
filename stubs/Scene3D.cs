// Stand-in for the native GIS kernel (3D scene part): the native objects of the 3D scene, its layers,
// labels, themes and particle effects. A native object is zeroed memory; what the caller sets is kept
// in it and read back; whatever the 3D engine would compute gives the neutral result.
using System.Runtime.InteropServices;

#region Shared helpers of the 3D stand-in

/// <summary>A growable list of pointers in native memory; a zeroed list is empty.</summary>
internal unsafe struct S3DList
{
    public void** items;
    public int count;
    public int capacity;
    public int cursor;
}

internal unsafe partial class Module1
{
    /// <summary>Replaces the string kept in *slot with a copy of value (null clears it).</summary>
    private static void s3d_SetString(sbyte** slot, sbyte* value)
    {
        if (*slot != null)
            free(*slot);
        *slot = null;
        if (value != null)
        {
            uint n = strlen(value) + 1;
            *slot = (sbyte*)malloc(n);
            memcpy(*slot, value, n);
        }
    }

    /// <summary>Copies a kept string into a caller's buffer of len bytes, always terminated.</summary>
    private static void s3d_GetString(sbyte* kept, sbyte* buffer, int len)
    {
        if (buffer == null || len <= 0)
            return;
        int i = 0;
        if (kept != null)
            for (; i < len - 1 && kept[i] != 0; i++)
                buffer[i] = kept[i];
        buffer[i] = 0;
    }

    private static bool s3d_ListInsert(S3DList* list, int index, void* item)
    {
        if (list == null || index < 0 || index > list->count)
            return false;
        if (list->count == list->capacity)
        {
            int cap = list->capacity == 0 ? 8 : list->capacity * 2;
            void** items = (void**)malloc((uint)(cap * sizeof(void*)));
            for (int i = 0; i < list->count; i++)
                items[i] = list->items[i];
            if (list->items != null)
                free(list->items);
            list->items = items;
            list->capacity = cap;
        }
        for (int i = list->count; i > index; i--)
            list->items[i] = list->items[i - 1];
        list->items[index] = item;
        list->count++;
        return true;
    }

    private static void* s3d_ListRemoveAt(S3DList* list, int index)
    {
        if (list == null || index < 0 || index >= list->count)
            return null;
        void* item = list->items[index];
        for (int i = index; i < list->count - 1; i++)
            list->items[i] = list->items[i + 1];
        list->count--;
        return item;
    }

    private static void* s3d_ListAt(S3DList* list, int index)
    {
        if (list == null || index < 0 || index >= list->count)
            return null;
        return list->items[index];
    }

    private static bool s3d_ListMove(S3DList* list, int from, int to)
    {
        if (list == null || from < 0 || from >= list->count || to < 0 || to >= list->count)
            return false;
        void* item = s3d_ListRemoveAt(list, from);
        return s3d_ListInsert(list, to, item);
    }

    private static bool s3d_ListExchange(S3DList* list, int a, int b)
    {
        if (list == null || a < 0 || a >= list->count || b < 0 || b >= list->count)
            return false;
        void* t = list->items[a];
        list->items[a] = list->items[b];
        list->items[b] = t;
        return true;
    }

    private static void s3d_ListReverse(S3DList* list)
    {
        for (int i = 0, j = list->count - 1; i < j; i++, j--)
            s3d_ListExchange(list, i, j);
    }

    /// <summary>The iteration codes of the native sets: 0 for a current item, -1 past the end.</summary>
    private static uint s3d_ListCursorCode(S3DList* list) => list->cursor < list->count ? 0u : uint.MaxValue;
}

#endregion

#region Native enums named by the 3D code

/// <summary>The native forms of the managed scene enums; only casts reach them.</summary>
internal enum GSceneDetailLevel { }
internal enum GSProjectionType { }
internal enum GSFogMode { }
internal enum GSLightTypes { }
internal enum CChart3DType { }
internal enum DEFFAULT_PARTICLE_TYPE { }

namespace CGeoMap
{
    internal struct ThemeInfo { }
    internal struct ChartThemeInfo { }
    internal struct ChartThemeRepresentInfo { }
    internal struct CMultiClassThemeInfo { }
    internal enum ClassItemType { }
    internal enum AllOtherDataItemInfoSource
    {
        E_DataItemIntrinsicInfo = 2,
        E_MultiClassThemeInfo = 1
    }
}

#endregion

#region Scene, camera, lights, fog, sky

/// <summary>A scene; its event source sits 12 bytes in, as the code reads it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CGScene { }

internal unsafe struct CGCamera
{
    public sbyte* name;
    public double nearClip;
    public double farClip;
    public double fov;
    public double tiltAngle;
    public double azimuthAngle;
    public double bankAngle;
    public int detailType;
    public int projectionType;
    public sbyte cutOutFlag;
}

internal unsafe struct CGLight
{
    public sbyte* name;
    public int lightType;
    public double attenuationRange;
    public double attenuationConstant;
    public double attenuationLinear;
    public double attenuationQuadric;
    public double outerAngle;
    public double falloff;
    public double innerAngle;
}

internal struct CGFog
{
    public int mode;
    public double density;
    public double start;
    public double end;
}

internal unsafe struct CGSky
{
    public sbyte startFlag;
    public sbyte firstDrawFlag;
    public sbyte* materialName;
    public double distance;
}

internal struct CGEnvLight { }

internal unsafe partial class Module1
{
    /// <summary>A new scene: zeroed memory of its size.</summary>
    internal static CGScene* GetNewScene() => (CGScene*)@new((uint)sizeof(CGScene));

    internal static void CGCamera_GetName(CGCamera* p, sbyte* buffer, int len) => s3d_GetString(p->name, buffer, len);
    internal static void CGCamera_SetName(CGCamera* p, sbyte* value) => s3d_SetString(&p->name, value);
    internal static double CGCamera_GetNearClip(CGCamera* p) => p->nearClip;
    internal static void CGCamera_SetNearClip(CGCamera* p, double value) => p->nearClip = value;
    internal static double CGCamera_GetFarClip(CGCamera* p) => p->farClip;
    internal static void CGCamera_SetFarClip(CGCamera* p, double value) => p->farClip = value;
    internal static sbyte CGCamera_GetCutOutFlag(CGCamera* p) => p->cutOutFlag;
    internal static void CGCamera_SetCutOutFlag(CGCamera* p, sbyte value) => p->cutOutFlag = value;
    internal static double CGCamera_GetFov(CGCamera* p) => p->fov;
    internal static void CGCamera_SetFov(CGCamera* p, double value) => p->fov = value;
    internal static GSceneDetailLevel CGCamera_GetDetailType(CGCamera* p) => (GSceneDetailLevel)p->detailType;
    internal static void CGCamera_SetDetailType(CGCamera* p, GSceneDetailLevel value) => p->detailType = (int)value;
    internal static GSProjectionType CGCamera_GetProjectionType(CGCamera* p) => (GSProjectionType)p->projectionType;
    internal static void CGCamera_SetProjectionType(CGCamera* p, GSProjectionType value) => p->projectionType = (int)value;
    internal static double CGCamera_GetTiltAngle(CGCamera* p) => p->tiltAngle;
    internal static void CGCamera_SetTiltAngle(CGCamera* p, double value) => p->tiltAngle = value;
    internal static double CGCamera_GetAzimuthAngle(CGCamera* p) => p->azimuthAngle;
    internal static void CGCamera_SetAzimuthAngle(CGCamera* p, double value) => p->azimuthAngle = value;
    internal static double CGCamera_GetBankAngle(CGCamera* p) => p->bankAngle;
    internal static void CGCamera_SetBankAngle(CGCamera* p, double value) => p->bankAngle = value;

    internal static void CGLight_GetName(CGLight* p, sbyte* buffer, int len) => s3d_GetString(p->name, buffer, len);
    internal static void CGLight_SetName(CGLight* p, sbyte* value) => s3d_SetString(&p->name, value);
    internal static GSLightTypes CGLight_GetLightType(CGLight* p) => (GSLightTypes)p->lightType;
    internal static void CGLight_SetLightType(CGLight* p, GSLightTypes value) => p->lightType = (int)value;
    internal static double CGLight_GetAttenuationRange(CGLight* p) => p->attenuationRange;
    internal static void CGLight_SetAttenuationRange(CGLight* p, double value) => p->attenuationRange = value;
    internal static double CGLight_GetAttenuationConstant(CGLight* p) => p->attenuationConstant;
    internal static void CGLight_SetAttenuationConstant(CGLight* p, double value) => p->attenuationConstant = value;
    internal static double CGLight_GetAttenuationLinear(CGLight* p) => p->attenuationLinear;
    internal static void CGLight_SetAttenuationLinear(CGLight* p, double value) => p->attenuationLinear = value;
    internal static double CGLight_GetAttenuationQuadric(CGLight* p) => p->attenuationQuadric;
    internal static void CGLight_SetAttenuationQuadric(CGLight* p, double value) => p->attenuationQuadric = value;
    internal static double CGLight_GetOuterAngle(CGLight* p) => p->outerAngle;
    internal static void CGLight_SetOuterAngle(CGLight* p, double value) => p->outerAngle = value;
    internal static double CGLight_GetFalloff(CGLight* p) => p->falloff;
    internal static void CGLight_SetFalloff(CGLight* p, double value) => p->falloff = value;
    internal static double CGLight_GetInnerAngle(CGLight* p) => p->innerAngle;
    internal static void CGLight_SetInnerAngle(CGLight* p, double value) => p->innerAngle = value;

    internal static GSFogMode CGFog_GetMode(CGFog* p) => (GSFogMode)p->mode;
    internal static void CGFog_SetMode(CGFog* p, GSFogMode value) => p->mode = (int)value;
    internal static double CGFog_GetDensity(CGFog* p) => p->density;
    internal static void CGFog_SetDensity(CGFog* p, double value) => p->density = value;
    internal static double CGFog_GetStart(CGFog* p) => p->start;
    internal static void CGFog_SetStart(CGFog* p, double value) => p->start = value;
    internal static double CGFog_GetEnd(CGFog* p) => p->end;
    internal static void CGFog_SetEnd(CGFog* p, double value) => p->end = value;

    internal static sbyte CGSky_GetStartFlag(CGSky* p) => p->startFlag;
    internal static void CGSky_SetStartFlag(CGSky* p, sbyte value) => p->startFlag = value;
    internal static sbyte CGSky_GetFirstDrawFlag(CGSky* p) => p->firstDrawFlag;
    internal static void CGSky_SetFirstDrawFlag(CGSky* p, sbyte value) => p->firstDrawFlag = value;
    internal static void CGSky_GetMaterialName(CGSky* p, sbyte* buffer, int len) => s3d_GetString(p->materialName, buffer, len);
    internal static void CGSky_SetMaterialName(CGSky* p, sbyte* value) => s3d_SetString(&p->materialName, value);
    internal static double CGSky_GetDistance(CGSky* p) => p->distance;
    internal static void CGSky_SetDistance(CGSky* p, double value) => p->distance = value;

    /// <summary>The Win32 local heap, which is where Marshal's HGlobal memory comes from too.</summary>
    internal static void* LocalAlloc(uint size) => malloc(size);

    internal static void LocalFree(void* ptr) => free(ptr);

    /// <summary>Frees a string that the marshalling helpers allocated.</summary>
    internal static void czq(void* ptr) => free(ptr);

    internal static void Delete(void* ptr) => @delete(ptr);
}

#endregion

#region Labels

internal unsafe struct CG3DLabel
{
    public int beginLevel;
    public int endLevel;
    public int userData;
    public double xOffset;
    public double yOffset;
    public double zOffset;
    public sbyte* expression;
    public int precision;
    public int labelType;
    public int visible;
    public sbyte* name;
    public int priority;
}

internal struct CGLabel
{
    public CAnnDat ann;
    public D_3DOT pos;
}

internal struct CGLabelSet
{
    public S3DList labels;
}

internal unsafe partial class Module1
{
    internal static CG3DLabel* CG3DLabel_Malloc() => (CG3DLabel*)@new((uint)sizeof(CG3DLabel));

    internal static int CG3DLabel_SetLODLevel(CG3DLabel* p, int beginLevel, int endLevel)
    {
        p->beginLevel = beginLevel;
        p->endLevel = endLevel;
        return 1;
    }

    internal static int CG3DLabel_SetData(CG3DLabel* p, int userData)
    {
        p->userData = userData;
        return 1;
    }

    internal static int CG3DLabel_GetData(CG3DLabel* p) => p->userData;

    internal static int CG3DLabel_SetOffset(CG3DLabel* p, double xOffset, double yOffset, double zOffset)
    {
        p->xOffset = xOffset;
        p->yOffset = yOffset;
        p->zOffset = zOffset;
        return 1;
    }

    internal static int CG3DLabel_SetLabelExpression(CG3DLabel* p, sbyte* expression)
    {
        s3d_SetString(&p->expression, expression);
        return 1;
    }

    internal static sbyte* CG3DLabel_GetLabelExpression(CG3DLabel* p) => p->expression;

    internal static int CG3DLabel_SetNumericPrecision(CG3DLabel* p, int precision)
    {
        p->precision = precision;
        return 1;
    }

    internal static int CG3DLabel_GetNumericPrecision(CG3DLabel* p) => p->precision;
    internal static int CG3DLabel_GetLabelType(CG3DLabel* p) => p->labelType;
    internal static int CG3DLabel_GetVisible(CG3DLabel* p) => p->visible;
    internal static void CG3DLabel_SetVisible(CG3DLabel* p, int visible) => p->visible = visible;
    internal static sbyte* CG3DLabel_GetName(CG3DLabel* p) => p->name;
    internal static void CG3DLabel_SetName(CG3DLabel* p, sbyte* name) => s3d_SetString(&p->name, name);
    internal static int CG3DLabel_GetPriority(CG3DLabel* p) => p->priority;
    internal static void CG3DLabel_SetPriority(CG3DLabel* p, int priority) => p->priority = priority;

    internal static CAnnDat* CGLabel_GetAnnPtr(CGLabel* p) => &p->ann;
    internal static D_3DOT* CGLabel_GetAnnPosPtr(CGLabel* p) => &p->pos;
    internal static void CGLabel_UpdateAnnData(CAnnDat* ann, CAnnDat* updated) => CopyAnnData(ann, updated);

    /// <summary>Adds a new zeroed label at the end of the set and makes it the current one.</summary>
    internal static CGLabel* CGLabelSet_New(CGLabelSet* p)
    {
        CGLabel* label = (CGLabel*)@new((uint)sizeof(CGLabel));
        s3d_ListInsert(&p->labels, p->labels.count, label);
        p->labels.cursor = p->labels.count - 1;
        return label;
    }

    internal static uint CGLabelSet_MoveFirst(CGLabelSet* p)
    {
        p->labels.cursor = 0;
        return s3d_ListCursorCode(&p->labels);
    }

    internal static uint CGLabelSet_MoveNext(CGLabelSet* p)
    {
        if (p->labels.cursor < p->labels.count)
            p->labels.cursor++;
        return s3d_ListCursorCode(&p->labels);
    }

    internal static CGLabel* CGLabelSet_Get(CGLabelSet* p) => (CGLabel*)s3d_ListAt(&p->labels, p->labels.cursor);

    /// <summary>Frees every label of the set and returns how many there were.</summary>
    internal static uint CGLabelSet_RemoveAll(CGLabelSet* p)
    {
        uint n = (uint)p->labels.count;
        while (p->labels.count > 0)
        {
            CGLabel* label = (CGLabel*)s3d_ListRemoveAt(&p->labels, p->labels.count - 1);
            if (label->ann.text != null)
                free(label->ann.text);
            @delete(label);
        }
        p->labels.cursor = 0;
        return n;
    }
}

#endregion

#region Scene data: coverings, terrains, models

internal unsafe struct CGCovering
{
    public byte* data;
    public int size;
    public D_RECT range;
}

internal unsafe struct CGTerrain
{
    public double* matrix;
    public int rowNum;
    public int colNum;
    public D_RECT range;
    public double terrainMin;
    public double terrainMax;
}

internal unsafe struct CGModel
{
    public long modelID;
    public sbyte* materialScript;
    public PNTSYMBOL_INFOstruct pointInfo;
    public LINSTYLE_INFOstruct lineInfo;
    public PATTERN_INFOstruct regionInfo;
}

internal struct CGModelSet
{
    public S3DList models;
}

internal unsafe partial class Module1
{
    /// <summary>Keeps a copy of the covering's bytes; 0 for no bytes.</summary>
    internal static int iky(CGCovering* p, byte* data, int size)
    {
        if (data == null || size <= 0)
            return 0;
        if (p->data != null)
            free(p->data);
        p->data = (byte*)malloc((uint)size);
        memcpy(p->data, data, (uint)size);
        p->size = size;
        return 1;
    }

    internal static int ikx(CGCovering* p) => p->size;
    internal static byte* ikw(CGCovering* p) => p->data;
    internal static D_RECT* iku(CGCovering* p) => &p->range;

    /// <summary>A new zeroed matrix of rNum by cNum heights, replacing the old one; null for an empty size.</summary>
    internal static double* iks(CGTerrain* p, int rNum, int cNum)
    {
        if (rNum <= 0 || cNum <= 0)
            return null;
        if (p->matrix != null)
            free(p->matrix);
        p->matrix = (double*)@new((uint)(rNum * cNum * sizeof(double)));
        p->rowNum = rNum;
        p->colNum = cNum;
        return p->matrix;
    }

    internal static double* ekv(CGTerrain* p) => p->matrix;
    internal static int ekx(CGTerrain* p) => p->rowNum;
    internal static int ekw(CGTerrain* p) => p->colNum;
    internal static D_RECT* eku(CGTerrain* p) => &p->range;

    internal static int ikp(CGTerrain* p, double terrainMin, double terrainMax)
    {
        p->terrainMin = terrainMin;
        p->terrainMax = terrainMax;
        return 1;
    }

    internal static int ijv(CGModel* p, long fid)
    {
        p->modelID = fid;
        return 1;
    }

    internal static long iju(CGModel* p) => p->modelID;

    internal static int ikd(CGModel* p, sbyte* path)
    {
        s3d_SetString(&p->materialScript, path);
        return 1;
    }

    internal static sbyte* ikc(CGModel* p) => p->materialScript;
    internal static PNTSYMBOL_INFOstruct* ijy(CGModel* p) => &p->pointInfo;
    internal static LINSTYLE_INFOstruct* ijx(CGModel* p) => &p->lineInfo;
    internal static PATTERN_INFOstruct* ijw(CGModel* p) => &p->regionInfo;

    /// <summary>Adds a new zeroed model at the end of the set and makes it the current one.</summary>
    internal static CGModel* ijr(CGModelSet* p)
    {
        CGModel* model = (CGModel*)@new((uint)sizeof(CGModel));
        s3d_ListInsert(&p->models, p->models.count, model);
        p->models.cursor = p->models.count - 1;
        return model;
    }

    internal static uint ijq(CGModelSet* p)
    {
        p->models.cursor = 0;
        return s3d_ListCursorCode(&p->models);
    }

    internal static uint ijp(CGModelSet* p)
    {
        if (p->models.cursor < p->models.count)
            p->models.cursor++;
        return s3d_ListCursorCode(&p->models);
    }

    internal static CGModel* ijo(CGModelSet* p) => (CGModel*)s3d_ListAt(&p->models, p->models.cursor);

    /// <summary>Frees every model of the set and returns how many there were.</summary>
    internal static uint ijn(CGModelSet* p)
    {
        uint n = (uint)p->models.count;
        while (p->models.count > 0)
        {
            CGModel* model = (CGModel*)s3d_ListRemoveAt(&p->models, p->models.count - 1);
            if (model->materialScript != null)
                free(model->materialScript);
            @delete(model);
        }
        p->models.cursor = 0;
        return n;
    }

    /// <summary>The count and the dot buffer of a dot list, as the geometry part keeps them.</summary>
    internal static int dlr(CVarLine* line) => GetVarLineCount(line);

    internal static D_3DOT* dlq(CVarLine* line) => (D_3DOT*)GetVarLineData(line);
}

#endregion

#region Layers

internal struct G3DBaseLayer { }

/// <summary>The native 3D layer that event args hand over.</summary>
internal struct G3DLayer { }

internal unsafe struct CGServer3DLayer
{
    public int zoom;
    public int showGrid;
    public int showCopyright;
}

internal unsafe struct CGVector3DLayer
{
    public CG3DLabel label;
    public CG3DThemes themes;
    public int globeStretch;
    public sbyte* stretchExpression;
    public int vectorMode;
}

internal struct CGModelLayer
{
    public CG3DLabel label;
    public int renderType;
    public int gridRows;
    public int gridCols;
}

internal struct CGTerrainLayer { }

internal unsafe partial class Module1
{
    internal static int hmy(CGServer3DLayer* p) => p->zoom;

    internal static int hmx(CGServer3DLayer* p, bool bShow)
    {
        p->showGrid = bShow ? 1 : 0;
        return 1;
    }

    internal static bool hmw(CGServer3DLayer* p) => p->showGrid != 0;

    internal static int hmv(CGServer3DLayer* p, bool bShow)
    {
        p->showCopyright = bShow ? 1 : 0;
        return 1;
    }

    internal static bool hmu(CGServer3DLayer* p) => p->showCopyright != 0;

    internal static CG3DLabel* hnq(CGVector3DLayer* p) => &p->label;
    internal static CG3DThemes* hns(CGVector3DLayer* p) => &p->themes;

    internal static int hnp(CGVector3DLayer* p, bool bStretch)
    {
        p->globeStretch = bStretch ? 1 : 0;
        return 1;
    }

    internal static bool hno(CGVector3DLayer* p) => p->globeStretch != 0;

    internal static int hnn(CGVector3DLayer* p, sbyte* expression)
    {
        s3d_SetString(&p->stretchExpression, expression);
        return 1;
    }

    internal static sbyte* hnm(CGVector3DLayer* p) => p->stretchExpression;

    internal static int hnl(CGVector3DLayer* p, bool bIsVectorMode)
    {
        p->vectorMode = bIsVectorMode ? 1 : 0;
        return 1;
    }

    internal static bool hnk(CGVector3DLayer* p) => p->vectorMode != 0;

    internal static CG3DLabel* hol(CGModelLayer* p) => &p->label;

    internal static int ihv(CGModelLayer* p, sbyte renderType)
    {
        p->renderType = renderType;
        return 1;
    }

    internal static int ihu(CGModelLayer* p) => p->renderType;

    internal static int iht(CGModelLayer* p, int row, int col)
    {
        p->gridRows = row;
        p->gridCols = col;
        return 1;
    }
}

#endregion

#region Themes

/// <summary>The head every native 3D theme starts with: the theme's type code.</summary>
internal struct G3DTheme
{
    public int themeType;
}

internal struct CG3DThemes
{
    public S3DList themes;
}

internal struct CG3DSimpleTheme
{
    public G3DTheme head;
    public int geomType;
}

internal unsafe struct CG3DUniqueTheme
{
    public G3DTheme head;
    public int geomType;
    public sbyte* expression;
    public int allOtherSource;
    public S3DList items;
}

internal unsafe struct CG3DChartTheme
{
    public G3DTheme head;
    public int chartType;
    public S3DList items;
    public CGeoMap.ChartThemeRepresentInfo* representInfo;
}

/// <summary>A classification expression of a multi-class theme.</summary>
internal unsafe struct S3DExpression
{
    public sbyte* text;
    public int itemType;
}

internal struct CG3DMultiClassTheme
{
    public G3DTheme head;
    public int dataInfoType;
    public int allOtherSource;
    public S3DList expressions;
}

internal unsafe struct CG3DLabelTheme
{
    public G3DTheme head;
    public GGeneralVectorLabel* label;
}

/// <summary>The native records that the theme calls name; their layout belongs to the map part.</summary>
internal struct ThemeInfo { }
internal struct UniqueThemeInfo { }
/// <summary>A class item value: int kind at 0, a 256-byte start value at 4, a 256-byte end value at 260.</summary>
[StructLayout(LayoutKind.Sequential, Size = 516)]
internal struct CClassItemValue { }
internal struct GGeneralVectorLabel { }

internal unsafe partial class Module1
{
    private static G3DTheme* s3d_NewTheme(uint size, RalteTec.Scene3D.Theme3DType type)
    {
        G3DTheme* theme = (G3DTheme*)@new(size);
        theme->themeType = (int)type;
        return theme;
    }

    internal static CG3DSimpleTheme* G3DTHEME_CreateSimpleTheme() => (CG3DSimpleTheme*)s3d_NewTheme((uint)sizeof(CG3DSimpleTheme), RalteTec.Scene3D.Theme3DType.Type_3DBaseTheme);
    internal static CG3DUniqueTheme* G3DTHEME_CreateUniqueTheme() => (CG3DUniqueTheme*)s3d_NewTheme((uint)sizeof(CG3DUniqueTheme), RalteTec.Scene3D.Theme3DType.Type_3DUniqueTheme);
    internal static CG3DChartTheme* CreateChartTheme3D() => (CG3DChartTheme*)s3d_NewTheme((uint)sizeof(CG3DChartTheme), RalteTec.Scene3D.Theme3DType.Type_3DChartTheme);
    internal static CG3DMultiClassTheme* CreateMultiClassTheme3D() => (CG3DMultiClassTheme*)s3d_NewTheme((uint)sizeof(CG3DMultiClassTheme), RalteTec.Scene3D.Theme3DType.Type_3DMultiClassTheme);
    internal static CG3DLabelTheme* CreateLabelTheme3D() => (CG3DLabelTheme*)s3d_NewTheme((uint)sizeof(CG3DLabelTheme), RalteTec.Scene3D.Theme3DType.Type_3DLabelTheme);

    /// <summary>The label theme keeps the label it is given.</summary>
    internal static int SetLabelTheme3DLabel(CG3DLabelTheme* p, GGeneralVectorLabel* label)
    {
        p->label = label;
        return 1;
    }

    internal static int G3DTHEME_GetThemeType(G3DTheme* theme) => theme == null ? -1 : theme->themeType;

    // The theme collection keeps the themes appended to it.
    internal static int G3DTHS_GetThemeCount(CG3DThemes* p) => p->themes.count;
    internal static int G3DTHS_Append(CG3DThemes* p, G3DTheme* theme) => s3d_ListInsert(&p->themes, p->themes.count, theme) ? 1 : 0;
    internal static int G3DTHS_Remove(CG3DThemes* p, int index) => s3d_ListRemoveAt(&p->themes, index) != null ? 1 : 0;

    internal static int G3DTHS_Clear(CG3DThemes* p)
    {
        p->themes.count = 0;
        return 1;
    }

    internal static G3DTheme* G3DTHS_GetTheme(CG3DThemes* p, int index) => (G3DTheme*)s3d_ListAt(&p->themes, index);

    internal static void G3DTHEME_SetGeomType(CG3DSimpleTheme* p, int type) => p->geomType = type;
    internal static void G3DTHEME_SetGeomType(CG3DUniqueTheme* p, int type) => p->geomType = type;
    internal static int G3DTHEME_GetGeomType(CG3DSimpleTheme* p) => p->geomType;

    internal static int G3DTHEME_SetExpressionEx(CG3DUniqueTheme* p, sbyte* expression)
    {
        s3d_SetString(&p->expression, expression);
        return 1;
    }

    internal static sbyte* G3DTHEME_GetExpression(CG3DUniqueTheme* p) => p->expression;

    internal static int G3DTHEME_SetAllOtherDataItemInfoSource(CG3DUniqueTheme* p, AllOtherDataItemInfoSource source)
    {
        p->allOtherSource = (int)source;
        return 1;
    }

    internal static AllOtherDataItemInfoSource G3DTHEME_GetAllOtherDataItemInfoSource(CG3DUniqueTheme* p) => (AllOtherDataItemInfoSource)p->allOtherSource;

    // The unique theme keeps the item records it is given, in order.
    internal static int G3DTHEME_AddItemEx(CG3DUniqueTheme* p, UniqueThemeInfo* item) => s3d_ListInsert(&p->items, p->items.count, item) ? 1 : 0;
    internal static int G3DTHEME_InsertItemEx(CG3DUniqueTheme* p, int index, UniqueThemeInfo* item) => s3d_ListInsert(&p->items, index, item) ? 1 : 0;

    internal static int G3DTHEME_SetItemEx(CG3DUniqueTheme* p, int index, UniqueThemeInfo* item)
    {
        if (index < 0 || index >= p->items.count)
            return 0;
        p->items.items[index] = item;
        return 1;
    }

    internal static int G3DTHEME_RemoveItem(CG3DUniqueTheme* p, int index) => s3d_ListRemoveAt(&p->items, index) != null ? 1 : 0;
    internal static int G3DTHEME_MoveItemTo(CG3DUniqueTheme* p, int fromIndex, int toIndex) => s3d_ListMove(&p->items, fromIndex, toIndex) ? 1 : 0;

    internal static int G3DTHEME_ReverseInfo(CG3DUniqueTheme* p)
    {
        s3d_ListReverse(&p->items);
        return 1;
    }

    internal static int G3DTHEME_Clear(CG3DUniqueTheme* p)
    {
        p->items.count = 0;
        return 1;
    }

    internal static int G3DTHEME_GetItemCount(CG3DUniqueTheme* p) => p->items.count;

    internal static CChart3DType get_chartType_G3DChartTheme(CG3DChartTheme* p) => (CChart3DType)p->chartType;
    internal static void set_chartType_G3DChartTheme(CG3DChartTheme* p, CChart3DType type) => p->chartType = (int)type;

    // The chart theme keeps the item records it is given, in order.
    internal static int get_chartCount_G3DChartTheme(CG3DChartTheme* p) => p->items.count;
    internal static int AppendChartItem_G3DChartTheme(CG3DChartTheme* p, CGeoMap.ChartThemeInfo* item) => s3d_ListInsert(&p->items, p->items.count, item) ? 1 : 0;
    internal static int InsertChartItem_G3DChartTheme(CG3DChartTheme* p, int index, CGeoMap.ChartThemeInfo* item) => s3d_ListInsert(&p->items, index, item) ? 1 : 0;
    internal static int Remove_G3DChartTheme(CG3DChartTheme* p, int index) => s3d_ListRemoveAt(&p->items, index) != null ? 1 : 0;
    internal static int ExchangeItem_G3DChartTheme(CG3DChartTheme* p, int index1, int index2) => s3d_ListExchange(&p->items, index1, index2) ? 1 : 0;

    internal static int Clear_G3DChartTheme(CG3DChartTheme* p)
    {
        p->items.count = 0;
        return 1;
    }

    internal static void SetThemeDataInfoType_G3DMultiClassTheme(CG3DMultiClassTheme* p, int type) => p->dataInfoType = type;

    internal static int SetAllOtherDataItemInfoSource_G3DMultiClassTheme(CG3DMultiClassTheme* p, CGeoMap.AllOtherDataItemInfoSource source)
    {
        p->allOtherSource = (int)source;
        return 1;
    }

    internal static int GetAllOtherDataItemInfoSource_G3DMultiClassTheme(CG3DMultiClassTheme* p) => p->allOtherSource;

    // The multi-class theme keeps its classification expressions: a copy of each text and its item type.
    internal static int AddExpression_G3DMultiClassTheme(CG3DMultiClassTheme* p, sbyte* expression, CGeoMap.ClassItemType itemType)
    {
        if (expression == null || IndexOfExpression_G3DMultiClassTheme(p, expression) >= 0)
            return 0;
        S3DExpression* e = (S3DExpression*)@new((uint)sizeof(S3DExpression));
        s3d_SetString(&e->text, expression);
        e->itemType = (int)itemType;
        return s3d_ListInsert(&p->expressions, p->expressions.count, e) ? 1 : 0;
    }

    internal static int IndexOfExpression_G3DMultiClassTheme(CG3DMultiClassTheme* p, sbyte* expression)
    {
        if (expression == null)
            return -1;
        for (int i = 0; i < p->expressions.count; i++)
        {
            sbyte* s = ((S3DExpression*)p->expressions.items[i])->text;
            int k = 0;
            while (s[k] != 0 && s[k] == expression[k])
                k++;
            if (s[k] == expression[k])
                return i;
        }
        return -1;
    }

    internal static int RemoveExpression0_G3DMultiClassTheme(CG3DMultiClassTheme* p, sbyte* expression)
    {
        S3DExpression* e = (S3DExpression*)s3d_ListRemoveAt(&p->expressions, IndexOfExpression_G3DMultiClassTheme(p, expression));
        if (e == null)
            return 0;
        free(e->text);
        @delete(e);
        return 1;
    }

    internal static int GetExpressionCount0_G3DMultiClassTheme(CG3DMultiClassTheme* p) => p->expressions.count;

    internal static sbyte* GetExpression_G3DMultiClassTheme(CG3DMultiClassTheme* p, int index)
    {
        S3DExpression* e = (S3DExpression*)s3d_ListAt(&p->expressions, index);
        return e == null ? null : e->text;
    }

    /// <summary>The item type the expression was added with; -1 (unknown) for an expression not kept.</summary>
    internal static int GetExpressionClassItemType_G3DMultiClassTheme(CG3DMultiClassTheme* p, sbyte* expression)
    {
        S3DExpression* e = (S3DExpression*)s3d_ListAt(&p->expressions, IndexOfExpression_G3DMultiClassTheme(p, expression));
        return e == null ? -1 : e->itemType;
    }

    internal static int ExchangeExpressions_G3DMultiClassTheme(CG3DMultiClassTheme* p, int index1, int index2) => s3d_ListExchange(&p->expressions, index1, index2) ? 1 : 0;

    // Finding an item by its value needs the item record's layout, which the map part owns: not found.
    internal static int G3DTHEME_IndexOf(CG3DUniqueTheme* p, sbyte* value) => -1;
    internal static int IndexOf_G3DChartTheme(CG3DChartTheme* p, sbyte* expression) => -1;
    internal static int IndexOfSubItem_G3DMultiClassTheme(CG3DMultiClassTheme* p, sbyte* expression, sbyte* itemValue) => -1;

    internal static void set_themeRepresentInfo_G3DChartTheme(CG3DChartTheme* p, CGeoMap.ChartThemeRepresentInfo* info) => p->representInfo = info;
}

#endregion

#region Affectors, emitters, particle and overlay elements

internal unsafe struct CG3DAffector
{
    /// <summary>The deleting destructor: frees the object when bit 1 of flags is set.</summary>
    public void Destroy(int flags)
    {
        fixed (CG3DAffector* p = &this)
            Module1.DReleaseObject(p, (uint)flags);
    }
}

internal struct CG3DLinearAffector { }
internal struct CG3DColourFaderAffector { }

internal struct CG3DColourFader2Affector
{
    public int stateChange;
}

internal unsafe struct CG3DScalerAffector
{
    public float rate;

    public void Destroy(int flags)
    {
        fixed (CG3DScalerAffector* p = &this)
            Module1.DReleaseObject(p, (uint)flags);
    }

    public float GetRate() => rate;
}

internal unsafe struct CG3DRotatorAffector
{
    public float startSpeed;
    public float endSpeed;
    public float startAngle;
    public float endAngle;

    public void Destroy(int flags)
    {
        fixed (CG3DRotatorAffector* p = &this)
            Module1.DReleaseObject(p, (uint)flags);
    }

    public float GetStartSpeed() => startSpeed;
    public float GetEndSpeed() => endSpeed;
    public float GetStartAngle() => startAngle;
    public float GetEndAngle() => endAngle;
}

internal unsafe struct CG3DDefPlaneAffector
{
    public float bounce;

    public void Destroy(int flags)
    {
        fixed (CG3DDefPlaneAffector* p = &this)
            Module1.DReleaseObject(p, (uint)flags);
    }

    public float GetBounce() => bounce;
}

internal unsafe struct CG3DDirRandomAffector
{
    public int randomness;
    public float scope;
    public int keepVelocity;

    public void Destroy(int flags)
    {
        fixed (CG3DDirRandomAffector* p = &this)
            Module1.DReleaseObject(p, (uint)flags);
    }

    public int GetRandoMness() => randomness;
    public float GetScope() => scope;
    public void SetKeepVelocity(bool bKeep) => keepVelocity = bKeep ? 1 : 0;
    public bool GetKeepVelocity() => keepVelocity != 0;
}

internal unsafe struct CG3DColourImageAffector
{
    public sbyte* imageName;

    public void Destroy(int flags)
    {
        fixed (CG3DColourImageAffector* p = &this)
        {
            if ((flags & 1) != 0 && p->imageName != null)
                Module1.free(p->imageName);
            Module1.DReleaseObject(p, (uint)flags);
        }
    }

    public void SetImgPath(sbyte* path)
    {
        fixed (sbyte** slot = &imageName)
            Module1.s3d_SetStringSlot(slot, path);
    }

    public sbyte* GetImgName() => imageName;
}

internal struct CG3DEmitter { }

internal struct CGBoxEmitter
{
    public float width;
    public float height;
    public float depth;
}

internal struct CGPointEmitter { }

internal struct CGCylinderEmitter
{
    public float width;
    public float height;
    public float depth;
}

internal struct CGEllisoidEmitter
{
    public float width;
    public float height;
    public float depth;
}

internal struct CGHollowEllosoidEmitter
{
    public float innerWidth;
    public float innerHeight;
    public float innerDepth;
}

internal struct CGRingEmitter
{
    public float innerWidth;
    public float innerHeight;
}

internal unsafe struct CG3DParticleInfo
{
    public uint quota;
    public sbyte* textureImage;
    public float textureRotate;
    public int blendType;
    public float width;
    public float height;
    public int sort;
    public short faceType;
    public sbyte* name;

    public void Destroy(int flags)
    {
        fixed (CG3DParticleInfo* p = &this)
        {
            if ((flags & 1) == 0)
                return;
            Module1.free(p->textureImage);
            Module1.free(p->name);
            Module1.@delete(p);
        }
    }

    /// <summary>Copies every value of src, the strings included.</summary>
    public void Clone(CG3DParticleInfo* src)
    {
        if (src == null)
            return;
        fixed (CG3DParticleInfo* p = &this)
        {
            if (p == src)
                return;
            sbyte* texture = p->textureImage;
            sbyte* ownName = p->name;
            *p = *src;
            p->textureImage = texture;
            p->name = ownName;
            Module1.s3d_SetStringSlot(&p->textureImage, src->textureImage);
            Module1.s3d_SetStringSlot(&p->name, src->name);
        }
    }

    public uint GetQuota() => quota;
    public sbyte* GetTextureImage() => textureImage;

    public void SetTextureImage(sbyte* value)
    {
        fixed (sbyte** slot = &textureImage)
            Module1.s3d_SetStringSlot(slot, value);
    }

    public float GetTextureRotate() => textureRotate;
    public int GetBlendType() => blendType;
    public float GetWidth() => width;
    public float GetHeight() => height;
    public bool GetSort() => sort != 0;
    public void SetSort(bool value) => sort = value ? 1 : 0;
    public short GetFaceType() => faceType;
    public void SetFaceType(short value) => faceType = value;
    public sbyte* GetName() => name;

    public void SetName(sbyte* value)
    {
        fixed (sbyte** slot = &name)
            Module1.s3d_SetStringSlot(slot, value);
    }
}

internal unsafe struct CG3DOverlayInfo
{
    public sbyte* name;
    public sbyte* image;
    public D_3DOT position;
    public float xscale;
    public float yscale;

    public void Destroy(int flags)
    {
        fixed (CG3DOverlayInfo* p = &this)
        {
            if ((flags & 1) == 0)
                return;
            Module1.free(p->name);
            Module1.free(p->image);
            Module1.@delete(p);
        }
    }

    /// <summary>Copies every value of src, the strings included.</summary>
    public void Clone(CG3DOverlayInfo* src)
    {
        if (src == null)
            return;
        fixed (CG3DOverlayInfo* p = &this)
        {
            if (p == src)
                return;
            sbyte* ownName = p->name;
            sbyte* ownImage = p->image;
            *p = *src;
            p->name = ownName;
            p->image = ownImage;
            Module1.s3d_SetStringSlot(&p->name, src->name);
            Module1.s3d_SetStringSlot(&p->image, src->image);
        }
    }

    public sbyte* GetName() => name;

    public void SetName(sbyte* value)
    {
        fixed (sbyte** slot = &name)
            Module1.s3d_SetStringSlot(slot, value);
    }

    public sbyte* GetImage() => image;

    public void SetImage(sbyte* value)
    {
        fixed (sbyte** slot = &image)
            Module1.s3d_SetStringSlot(slot, value);
    }

    public D_3DOT* GetPosition()
    {
        fixed (D_3DOT* p = &position)
            return p;
    }

    public float GetXscale() => xscale;
    public float GetYscale() => yscale;
}

/// <summary>A particle element holds the particle info it renders.</summary>
internal unsafe struct CGParticleElement
{
    public CG3DParticleInfo info;

    public CG3DParticleInfo* GetParticleInfo()
    {
        fixed (CG3DParticleInfo* p = &info)
            return p;
    }

    /// <summary>Loading a preset particle is the 3D engine's work: nothing is loaded.</summary>
    public int GetDefaultParticle(DEFFAULT_PARTICLE_TYPE type) => 0;

    /// <summary>Writing and reading the element's XML is the 3D engine's work.</summary>
    public sbyte* ToXML() => null;

    public int FromXML(sbyte* xml) => 0;
}

internal struct CGOverlayElement
{
    public unsafe sbyte* ToXML() => null;

    public unsafe int FromXML(sbyte* xml) => 0;
}

/// <summary>The particle record that ParticleRenderInfo reads by offsets (up to the direction at 408..431).</summary>
[StructLayout(LayoutKind.Sequential, Size = 432)]
internal struct _ParticleInfo { }

internal unsafe partial class Module1
{
    /// <summary>The public form of s3d_SetString for the native objects' own methods.</summary>
    internal static void s3d_SetStringSlot(sbyte** slot, sbyte* value) => s3d_SetString(slot, value);

    /// <summary>The deleting destructor of the 3D engine's objects: frees when bit 1 of flags is set.</summary>
    internal static void DReleaseObject(void* obj, uint flags)
    {
        if (obj != null && (flags & 1u) != 0)
            @delete(obj);
    }

    internal static int GetStateChange(CG3DColourFader2Affector* p) => p->stateChange;
    internal static void SetStateChange(CG3DColourFader2Affector* p, int count) => p->stateChange = count;

    internal static void SetBoxInfo(CGBoxEmitter* p, float fWidth, float fHeight, float fDepth)
    {
        p->width = fWidth;
        p->height = fHeight;
        p->depth = fDepth;
    }

    internal static void SetCylinderInfo(CGCylinderEmitter* p, float fWidth, float fHeight, float fDepth)
    {
        p->width = fWidth;
        p->height = fHeight;
        p->depth = fDepth;
    }

    internal static void SetEllisoidInfo(CGEllisoidEmitter* p, float fWidth, float fHeight, float fDepth)
    {
        p->width = fWidth;
        p->height = fHeight;
        p->depth = fDepth;
    }

    internal static void SetHollowEllisoidInfo(CGHollowEllosoidEmitter* p, float fInner_Width, float fInner_Height, float fInner_Depth)
    {
        p->innerWidth = fInner_Width;
        p->innerHeight = fInner_Height;
        p->innerDepth = fInner_Depth;
    }

    internal static void SetRingInfo(CGRingEmitter* p, float fInner_Width, float fInner_Height)
    {
        p->innerWidth = fInner_Width;
        p->innerHeight = fInner_Height;
    }

    internal static CGParticleElement* CreateParticleElement() => (CGParticleElement*)@new((uint)sizeof(CGParticleElement));
    internal static CG3DParticleInfo* CreateParticleInfo() => (CG3DParticleInfo*)@new((uint)sizeof(CG3DParticleInfo));
    internal static CG3DOverlayInfo* CreateOverlayInfo() => (CG3DOverlayInfo*)@new((uint)sizeof(CG3DOverlayInfo));
}

#endregion

#region Selection

/// <summary>The event source of a native object: linking a listener is the 3D engine's event loop.</summary>
internal unsafe partial struct CGEvents
{
    public void LinkListenerEvent(GListener* listener, EventType type)
    {
    }

    public void UnLinkListenerEvent(GListener* listener, EventType type)
    {
    }
}

/// <summary>The args of a common native event; only the engine fills them.</summary>
public unsafe partial struct CGCommonEventArgs
{
    public void* GetExtera() => null;
}

/// <summary>One selected item: the native layer it lies on and its geometry ID.</summary>
internal unsafe struct Select3DSetItem
{
    public void* layer;
    public long geoID;

    public void* GetLayer() => layer;
    public long GetGeoID() => geoID;
}

/// <summary>The items of a selection set.</summary>
internal unsafe struct NativeSelectItem
{
    public S3DList list;

    public int GetCount() => list.count;

    public Select3DSetItem* GetByIndex(int index)
    {
        if (index < 0 || index >= list.count)
            return null;
        return (Select3DSetItem*)list.items[index];
    }
}

internal unsafe struct CGSelect3DSet
{
    public NativeSelectItem items;

    public NativeSelectItem* Get()
    {
        fixed (NativeSelectItem* p = &items)
            return p;
    }

    /// <summary>Combining two sets by a union mode is the 3D engine's work: nothing changes.</summary>
    public int Union(CGSelect3DSet* other, UnionMode mode) => 0;

    /// <summary>Frees every item; 1 when there were items, 0 when the set was already empty.</summary>
    public int Clear()
    {
        int n = items.list.count;
        for (int i = 0; i < n; i++)
            Module1.@delete(items.list.items[i]);
        items.list.count = 0;
        return n > 0 ? 1 : 0;
    }

    /// <summary>Notifying the listeners is the 3D engine's event loop: nothing is sent.</summary>
    public void FireEvent()
    {
    }
}

/// <summary>The listener of a selection set: valid from its creation; it keeps the callback it is given.</summary>
internal unsafe struct CSelectSetListener
{
    public int valid;
    public void* callback;
    public int eventType;

    public bool IsValid() => valid != 0;

    public void SetCallback(void* fun, EventType type)
    {
        callback = fun;
        eventType = (int)type;
    }
}

internal unsafe partial class Module1
{
    internal static CSelectSetListener* CreateSelectSetListener()
    {
        CSelectSetListener* p = (CSelectSetListener*)@new((uint)sizeof(CSelectSetListener));
        p->valid = 1;
        return p;
    }
}

#endregion

#region What the 3D engine computes: neutral results

internal struct CG3DLayerEventArgs { }
internal struct CG3DRenderElemEventArgs { }
internal struct CGGSceneEventArgs { }
internal struct CGLayerEventArgs { }
internal struct CGSceneArgs { }
internal struct CGScenesArgs { }
internal struct CGSDDriver { }
internal struct CPolyLine { }
internal unsafe partial class Module1
{
    internal static uint CGSDDriver_GetCovering(CGSDDriver* native, uint layerIndex, uint lv, int row, int col, CGCovering** arg5) => default;
    internal static double CGSDDriver_GetElevation(CGSDDriver* native, uint layerIndex) => default;
    internal static int CGSDDriver_GetFrameSize(CGSDDriver* native, uint layerIndex, uint lv, double* arg3, double* arg4) => default;
    internal static uint CGSDDriver_GetLabels(CGSDDriver* native, uint layerIndex, uint lv, int row, int col, CGLabelSet** arg5) => default;
    internal static uint CGSDDriver_GetLayerLODNum(CGSDDriver* native, uint layerIndex) => default;
    internal static int CGSDDriver_GetLayerRange(CGSDDriver* native, uint layerIndex, D_RECT* arg2) => default;
    internal static uint CGSDDriver_GetLayerRenderType(CGSDDriver* native, uint layerIndex) => default;
    internal static int CGSDDriver_GetLayerVisible(CGSDDriver* native, uint layerIndex) => default;
    internal static uint CGSDDriver_GetModels(CGSDDriver* native, uint layerIndex, uint lv, int row, int col, CGModelSet** arg5) => default;
    internal static int CGSDDriver_GetOriginalPoint(CGSDDriver* native, uint layerIndex, uint lv, D_DOT* arg3) => default;
    internal static uint CGSDDriver_GetOwnerLayer(CGSDDriver* native, uint layerIndex) => default;
    internal static uint CGSDDriver_GetSceneLayerNum(CGSDDriver* native) => default;
    internal static int CGSDDriver_GetSceneMode(CGSDDriver* native) => default;
    internal static uint CGSDDriver_GetTerrain(CGSDDriver* native, uint layerIndex, uint lv, int row, int col, CGTerrain** arg5) => default;
    internal static int ClearSubItems0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression) => default;
    internal static bool czb(CGeoMapListener* listener) => default;
    internal static void czc(CGeoMapListener* listener, bool arg1) { }
    internal static void czd(CGeoMapListener* listener, void* arg1, EventType propertyChangedEventType) { }
    internal static void djl(CAnyPolygon* any, CPolygon* pln) { }
    internal static void dor(CMultiLine* polyLine, CPolyLine* line) { }
    internal static void dsy(CGEvents* arg0, GListener* listener, EventType propertyChangedEventType) { }
    internal static void dsz(CGEvents* arg0, GListener* arg1, EventType propertyChangedEventType) { }
    internal static void EnableListener(CGeoMapListener* listener, bool arg1) { }
    internal static ThemeInfo* G3DTHEME_GetInfo(CG3DSimpleTheme* native_inner) => default;
    internal static int G3DTHEME_OnGetSetCursorType(CG3DSimpleTheme* native_inner) => default;
    internal static int G3DTHEME_RemoveItemEx(CG3DUniqueTheme* native_inner, sbyte* value55) => default;
    internal static int G3DTHEME_SetDefaultInfo(CG3DUniqueTheme* native_inner, ThemeInfo* native) => default;
    internal static int G3DTHEME_SetInfo(CG3DSimpleTheme* native_inner, ThemeInfo* native) => default;
    internal static G3DTheme* G3DTHS_GetThemeByName(CG3DThemes* native_inner, sbyte* value0, int arg2) => default;
    internal static G3DTheme* G3DTHS_GetVisibleBaseTheme(CG3DThemes* native_inner) => default;
    internal static G3DTheme* G3DTHS_GetVisibleSurfaceTheme(CG3DThemes* native_inner) => default;
    internal static CGScene* gcl(CG3DRenderElemEventArgs* arg0) => default;
    internal static int gdb(CGGSceneEventArgs* arg0) => default;
    internal static int gdc(CGGSceneEventArgs* arg0) => default;
    internal static int gdd(CGGSceneEventArgs* arg0) => default;
    internal static G3DLayer* gde(CGGSceneEventArgs* arg0) => default;
    internal static G3DLayer* gdf(CGGSceneEventArgs* arg0) => default;
    internal static CGScene* gdg(CGGSceneEventArgs* arg0) => default;
    internal static sbyte* gdi(CG3DLayerEventArgs* arg0) => default;
    internal static G3DLayer* gdj(CG3DLayerEventArgs* arg0) => default;
    internal static sbyte* gdl(CGSceneArgs* arg0) => default;
    internal static CGScene* gdm(CGSceneArgs* arg0) => default;
    internal static int gdn(CGScenesArgs* arg0) => default;
    internal static CGScene* gdo(CGScenesArgs* arg0) => default;
    internal static CGScene* gdp(CGScenesArgs* arg0) => default;
    internal static CGScenes* gdq(CGScenesArgs* arg0) => default;
    internal static sbyte* gej(CGLayerEventArgs* arg0) => default;
    internal static CGDisplay* gek(CGLayerEventArgs* arg0) => default;
    internal static GLayer* gel(CGLayerEventArgs* arg0) => default;
    internal static int GetItemCount_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner) => default;
    internal static CGScene* GetScene(CGScenes* scenes, int index) => default;
    internal static int GetScenesCount(CGScenes* scenes) => default;
    internal static int GetSubItemCount0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression) => default;
    internal static CClassItemValue* GetSubItemValue_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression, int index) => default;
    internal static int hms(CGServer3DLayer* native_inner, CGTransformation* pTrans, int dx, int dy, int ux, int uy, bool bUseMouseWheel, bool bRestore) => default;
    internal static int iho(CGTerrainLayer* native_inner, int arg1, D_3DOT* arg2) => default;
    internal static CPolyLine* ikf(CGModel* native) => default;
    internal static CPolygon* ikg(CGModel* native) => default;
    internal static CPoints* ikh(CGModel* native) => default;
    internal static CMultiEntity* iki(CGModel* native) => default;
    internal static CMultiSurface* ikj(CGModel* native) => default;
    internal static CAnyEntity* ikk(CGModel* native) => default;
    internal static CAnySurface* ikl(CGModel* native) => default;
    internal static void InitGEventsPtr(CGeoMapListener* listener, bool arg1) { }
    internal static bool IsPtrCanUseFlag(CGeoMapListener* listener) => default;
    internal static int MakeItems_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, bool maintainExistentStyle) => default;
    internal static int MergeSubItems0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression, int index, int count) => default;
    internal static void ReleaseSceneDataDriver(CGSDDriver* native) { }
    internal static int RemoveScene(CGScenes* scenes, int index) => default;
    internal static int RemoveSubItem0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression, int index) => default;
    internal static void SetCListenerCallback(CGeoMapListener* listener, void* arg1, EventType arg2) { }
    internal static int SetDefaultInfo0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, CGeoMap.ThemeInfo* handle) => default;
    internal static void SetEventInnerCallback(CGEvents* arg0, GListener* listener, EventType arg2) { }
    internal static int SetItem_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, int index, CGeoMap.CMultiClassThemeInfo* arg2) => default;
    internal static int SplitSubItem0_G3DMultiClassTheme(CG3DMultiClassTheme* native_inner, sbyte* pStrExpression, int index, double splitValue) => default;
    internal static void UnSetEventInnerCallback(CGEvents* arg0, GListener* listener, EventType arg2) { }
}

#endregion
