/*
 * Holds the int-backed enumerations and event delegate types used by the map, layout, symbol,
 * selection and editing code. Each enum sets its values explicitly, and the source order of
 * members often differs from numeric order, so only the numbers count when a value is cast to or
 * from int. Several enums have no member at 0, so default(T) or an unset field holds an unnamed
 * value. Some put Unknown at -1 rather than 0.
 */
namespace RalteTec.GeoMap
{
	/// <summary>
	/// Values run 1 to 10, so a default NorthArrowType of 0 names no arrow type.
	/// </summary>
	public enum NorthArrowType : int
	{
		UserDefine = 10,
		PictureFile = 9,
		ArrowAndPole = 8,
		DoubleArrow = 7,
		TwoDirectionTopFillWithColor = 6,
		Cross = 5,
		TwoDirectionLeftFillWithColor = 4,
		ArrowInsideCircle = 3,
		FourDirection = 2,
		ArrowFillWithColor = 1
	}
	public enum OperationDataType : int
	{
		Unknown = 0,
		V6xReg = 11,
		V6xArc = 10,
		V6xNode = 9,
		CADGroup = 8,
		OClsRecord = 7,
		SFClsMReg = 6,
		SFClsReg = 5,
		SFClsMLin = 4,
		SFClsLin = 3,
		SFClsPnt = 2,
		AClsAnn = 1
	}
	/// <summary>
	/// Values run 20 through 33 with no gaps, so any number outside that range, including the
	/// default 0, matches no member.
	/// </summary>
	public enum OperationElementType : int
	{
		Polygon = 24,
		Line = 23,
		Group = 21,
		Map = 26,
		Text = 25,
		Legend = 33,
		Chart = 32,
		ScaleBar = 31,
		NorthArrow = 30,
		Table = 28,
		Picture = 27,
		Marker = 22,
		Frame = 20,
		MapSurround = 29
	}
	/// <summary>
	/// Unknown is 0, so an unset OperationType reads as Unknown.
	/// </summary>
	public enum OperationType : int
	{
		Delete = 2,
		Append = 1,
		Unknown = 0,
		Modify = 3,
		ElementUnGroup = 7,
		ElementGroup = 6,
		CADUngroup = 5,
		CADGroup = 4
	}
	public enum PSymbolLocType : int
	{
		Orgin = 3,
		Center = 2,
		Left = 1
	}
	/// <summary>
	/// Unknown is -1, so a default PageOrientation of 0 is neither Unknown nor a real orientation.
	/// </summary>
	public enum PageOrientation : int
	{
		Unknown = -1,
		Landscape = 2,
		Portrait = 1
	}
	public enum PageType : int
	{
		SuperB0 = 14,
		B0 = 13,
		B1 = 12,
		B2 = 11,
		B3 = 10,
		B4 = 9,
		B5 = 8,
		A5 = 7,
		A4 = 6,
		A3 = 5,
		SuperA3_B = 4,
		A2 = 3,
		A1 = 2,
		A0 = 1,
		SuperA0 = 0
	}
	/// <summary>
	/// Portrait 1 and Landscape 2 match PageOrientation and SeperatorOrientation, so an int cast
	/// between these enums keeps the orientation.
	/// </summary>
	public enum PaperOrientation : int
	{
		Landscape = 2,
		Portrait = 1
	}
	public enum PictureType : int
	{
		JPG = 3,
		PNG = 2,
		GIF = 1
	}
	/// <summary>
	/// Each nonzero member is a distinct power of two, so members combine with | and are tested
	/// with &amp;. For example, Symid | Height | Angle is 1 + 2 + 8 = 11. The enum has no Flags
	/// attribute, so ToString on such a combination prints the number rather than member names.
	/// </summary>
	public enum PntInfoMask : int
	{
		Backclr = 16384,
		Backexp = 8192,
		Fillflg = 4096,
		Ovprnt = 2048,
		Outclr3 = 1024,
		Outclr2 = 512,
		Outclr1 = 256,
		Outclr0 = 128,
		Outpenw2 = 64,
		Outpenw1 = 32,
		Outpenw0 = 16,
		Symid = 1,
		Null = 0,
		Angle = 8,
		Width = 4,
		Height = 2
	}
	public enum PointEightLocationPriority : int
	{
		SouthEast = 8,
		SouthWest = 7,
		NorthWest = 6,
		South = 5,
		West = 3,
		NorthEast = 2,
		East = 1,
		North = 4
	}
	public enum PointPlaceType : int
	{
		Unknown = -1,
		OnPointSymbolPlace = 3,
		AnyLocationPlace = 2,
		EightLocationPlace = 1
	}
	public delegate void SketchEventHandler(object sender, SketchEventArgs e);
	public enum SnaptorMode : int
	{
		Scale = 0,
		Distance = 1
	}
	public delegate void SnapEventHandler(object sender, SnapEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public enum ScaleBarType : int
	{
		Hollow = 2,
		Line = 0,
		StepLine = 6,
		Alternate2 = 5,
		Alternate1 = 4,
		Alternate = 3,
		Rect = 1
	}
	/// <summary>
	/// Scale_Unkown is 0 and is the default, and the other members run 1 to 9.
	/// </summary>
	public enum ScaleType : int
	{
		Scale_100w = 9,
		Scale_50w = 8,
		Scale_25w = 7,
		Scale_20w = 6,
		Scale_10w = 5,
		Scale_5w = 4,
		Scale_2w5 = 3,
		Scale_1w = 2,
		Scale_5000 = 1,
		Scale_Unkown = 0
	}
	/// <summary>
	/// SDL_POINTS, SDL_WIREFRAME and SDL_SOLID use the same numbers 1 to 3 as SceneDetailLevel in
	/// RalteTec.Scene3D, which lacks the Unknown value -1 declared here.
	/// </summary>
	public enum Scene3dDetailLevel : int
	{
		SDL_SOLID = 3,
		SDL_WIREFRAME = 2,
		SDL_POINTS = 1,
		Unknown = -1
	}
	public enum Script3DSubType : int
	{
		Type_XML = 2,
		Type_MATERIAL = 1,
		Type_Unknown = 0
	}
	public enum ScrollBarCode : int
	{
		PageUp = 12,
		PageDown = 11,
		LineUp = 10,
		LineDown = 9,
		EndScroll = 8,
		ThumbTrack = 5,
		ThumbPositon = 4,
		PageRight = 3,
		PageLeft = 2,
		LineRight = 1,
		LineLeft = 0,
		Top = 14,
		Bottom = 13,
		Right = 7,
		Left = 6
	}
	public enum SelectDataType : int
	{
		Mapset = 12,
		Net = 11,
		Tin = 9,
		RasterAnyRaster = 8,
		RasterCat = 7,
		RasterDataset = 6,
		AnyVector = 5,
		Polygon = 3,
		Line = 2,
		Anyone = 0,
		Object = 10,
		Ann = 4,
		Pnt = 1
	}
	public enum SelectLayerControl : int
	{
		All = 4,
		Front = 3,
		Active = 2,
		Editable = 1,
		Visible = 0
	}
	public enum SelectMode : int
	{
		Multiply = 1,
		Single = 0
	}
	public enum SeperatorOrientation : int
	{
		Landscape = 2,
		Portrait = 1
	}
	/// <summary>
	/// Values rise with the scale denominator, from 1 for Scale5000 to 8 for Scale1000000, so
	/// comparing enum values orders the scales. No member is 0.
	/// </summary>
	public enum StandardScale : int
	{
		Scale1000000 = 8,
		Scale500000 = 7,
		Scale250000 = 6,
		Scale100000 = 5,
		Scale50000 = 4,
		Scale25000 = 3,
		Scale10000 = 2,
		Scale5000 = 1
	}
	/// <summary>
	/// UnKnow is -1, so a default StyleElementType of 0 reads as Lace, not as unknown.
	/// </summary>
	public enum StyleElementType : int
	{
		MatrixLabel = 4,
		NorthArrow = 6,
		ScaleBar = 5,
		Label = 3,
		Chart = 2,
		Lace = 0,
		LegendBoard = 8,
		Grid = 7,
		ColorStrip = 1,
		UnKnow = -1
	}
	public enum SymbolGeomType : int
	{
		Unknown = 0,
		GeomEnt3D = 5,
		GeomSur3D = 4,
		GeomReg = 3,
		GeomLin = 2,
		GeomPnt = 1
	}
	public enum SymbolItemColorUseMode : int
	{
		OutColor3 = 3,
		OutColor2 = 2,
		OutColor1 = 1,
		IntrinsicColor = 0
	}
	public enum SymbolItemPenWidthUseMode : int
	{
		OutPenWidth3 = 3,
		OutPenWidth2 = 2,
		OutPenWidth1 = 1,
		IntrinsicPenWidth = 0
	}
	public enum SymbolItemType : int
	{
		Polygon = 3,
		Circle = 2,
		Surface = 8,
		TTF = 6,
		Ann = 5,
		Arc = 4,
		PolyLine = 1,
		UnKnown = 0,
		Image = 7
	}
	public enum SymbolType : int
	{
		Unknown = 0,
		Ent3D = 4097,
		Sur3D = 2049,
		Lin3D = 528,
		Pnt3D = 272,
		GIFPnt = 264,
		TrueTypeReg = 1028,
		TrueTypePnt = 260,
		RasterReg = 1026,
		RasterPnt = 258,
		VectorReg = 1025,
		VectorLin = 513,
		VectorPnt = 257
	}
	public enum TextAlignType : int
	{
		Middle = 2,
		Right = 3,
		Left = 1
	}
	public enum Texture3DSubType : int
	{
		Type_RAW = 19,
		Type_AI = 18,
		Type_EPS = 17,
		Type_UFO = 16,
		Type_DXF = 15,
		Type_PCD = 14,
		Type_CDR = 13,
		Type_PSD = 12,
		Type_SVG = 11,
		Type_FPX = 10,
		Type_EXIF = 9,
		Type_TGA = 8,
		Type_PCX = 7,
		Type_DDS = 6,
		Type_PNG = 5,
		Type_GIF = 4,
		Type_TIFF = 3,
		Type_JPEG = 2,
		Type_BMP = 1,
		Type_Unknown = 0
	}
	public enum ThemeType : int
	{
		RasterRGBTheme = 14,
		RasterDrawTheme = 13,
		RasterChartTheme = 12,
		FourColorTheme = 11,
		RasterRangeTheme = 10,
		RasterUniqueTheme = 9,
		RandomTheme = 8,
		ChartTheme = 7,
		GraduatedSymbolTheme = 6,
		DotDensityTheme = 5,
		MultiExpClassTheme = 4,
		RangeTheme = 3,
		UniqueTheme = 2,
		SimpleTheme = 1,
		Unknown = -1
	}
	public enum UnionMode : int
	{
		Copy = 3,
		Sub = 1,
		Add = 0,
		Xor = 2
	}
	public enum Resource3DType : int
	{
		Type_Script = 2,
		Type_Texture = 1,
		Type_Unknown = 0
	}
	public enum PolygonUnionMode : int
	{
		Anomalpoly = 1,
		Buildingpoly = 0
	}
	public enum PrintStyle : int
	{
		Canon = 3,
		Epson = 2,
		Hp = 1,
		Unknown = 0
	}
	/// <summary>
	/// A default RegPlaceType of 0 is HorizationPlace, so Unknown has to be set explicitly as -1.
	/// </summary>
	public enum RegPlaceType : int
	{
		Unknown = -1,
		OutsidePlace = 4,
		BoundrayPlace = 3,
		CurvedPlace = 2,
		StraightPlace = 1,
		HorizationPlace = 0
	}
	public enum UnitMode : int
	{
		Logic = 1,
		Pixel = 0
	}
	public enum ViewPortDrawCode : int
	{
		ForcePart = 2,
		ForceEntire = 1,
		Cache = 0
	}
	public enum VectorLayerType : int
	{
		SF3dLayer = 4,
		CADLayer = 3,
		AnnLayer = 2,
		SFclsLayer = 1,
		Unknown = -1
	}
	/// <summary>
	/// Only 1 and 2 are named, so a default WorkingState of 0 is neither state.
	/// </summary>
	public enum WorkingState : int
	{
		Editing = 1,
		Drawing = 2
	}
}
namespace RalteTec.GeoMap.EditUtility
{
	/// <summary>
	/// Left is 0 and is what a default EditAlignMode holds.
	/// </summary>
	public enum EditAlignMode : int
	{
		Bottom = 3,
		Up = 2,
		Right = 1,
		Left = 0
	}
	public enum EditDrawMode : int
	{
		Default = 0,
		Erase = 1
	}
	public enum SmoothMode : int
	{
		TwoSmooth = 3,
		ThreeSmooth = 2,
		ThreeB = 1,
		ThreeBeizer = 0
	}
	public enum MirrorMode : int
	{
		Symmetry = 2,
		Origin = 1,
		MirrorNull = 0
	}
}
