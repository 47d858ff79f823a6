/*
 * Declares the int- and short-backed enumerations for 3D scenes, particles, lighting, labels and
 * rendering. It also declares ISDDriver, an interface that answers per-layer and per-tile queries
 * about a scene.
 */
namespace RalteTec.Scene3D
{
	public enum AffectorType : int
	{
		DirRandom_Type = 7,
		DefPlane_Type = 6,
		ColourImage_Type = 5,
		Rotator_Type = 4,
		Scaler_Type = 3,
		ColourFader2_Type = 2,
		ColourFader_Type = 1,
		Linear_Type = 0,
		Unknown_Type = -1
	}
	/// <summary>
	/// Values are 1, 2, 4, 7 and 8, so the default 0 and the unused numbers between them match no
	/// member.
	/// </summary>
	public enum Theme3DType : int
	{
		Unknown = -1,
		Type_3DLabelTheme = 8,
		Type_3DChartTheme = 7,
		Type_3DMultiClassTheme = 4,
		Type_3DUniqueTheme = 2,
		Type_3DBaseTheme = 1
	}
	/// <summary>
	/// <para>Chart3DType 图表专题图类型</para>
	/// <para>用于指定图表专题图的类型</para>
	/// </summary>
	public enum Chart3DType : int
	{
		Type_3DRingModel = 5,
		Type_3DOverlayBarModel = 4,
		Type_3DLineModel = 3,
		Type_3DPieModel = 2,
		/// <summary>
		/// Type_3DBarModel and Type_3DBarChart share 1, and Type_3DPieModel and Type_3DPieChart
		/// share 2. Each pair therefore compares equal, and converting such a value back to a name
		/// may yield either name.
		/// </summary>
		Type_3DBarModel = 1,
		/// <summary>
		/// 未定义
		/// </summary>
		Type_Unknown = -1,
		/// <summary>
		/// 柱状图
		/// </summary>
		Type_3DBarChart = 1,
		/// <summary>
		/// 饼图
		/// </summary>
		Type_3DPieChart = 2
	}
	public enum EmitterType : int
	{
		Ring_Emitter_Type = 5,
		HollowEllosoid_Emitter_Type = 4,
		Ellisoid_Emitter_Type = 3,
		Cylinder_Emitter_Type = 2,
		Point_Emitter_Type = 1,
		Box_Emitter_Type = 0,
		Unknown_Type = -1
	}
	public enum FogMode : int
	{
		FOG_LINEAR = 3,
		FOG_EXP2 = 2,
		FOG_EXP = 1,
		FOG_NONE = 0
	}
	/// <summary>
	/// Layers are addressed by layerIndex, levels of detail by lv, and tiles within a level by row
	/// and col. The tile getters write their result into the ref argument and return a uint. The
	/// MarshalAs U1 attributes make the bool results cross a native boundary as a single byte.
	/// </summary>
	public interface ISDDriver
	{
		System.IntPtr Handle { get; }
		SceneMode GetSceneMode();
		uint GetSceneLayerNum();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool GetLayerVisible(uint layerIndex);
		uint GetLayerRenderType(uint layerIndex);
		RalteTec.GeoObjects.Geometry.Rect GetLayerRange(uint layerIndex);
		uint GetOwnerLayer(uint layerIndex);
		double GetElevation(uint layerIndex);
		uint GetLayerLODNum(uint layerIndex);
		RalteTec.GeoObjects.Geometry.Dot GetOriginalPoint(uint layerIndex, uint lv);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		bool GetFrameSize(uint layerIndex, uint lv, ref double wid, ref double hei);
		uint GetCovering(uint layerIndex, uint lv, int row, int col, ref Covering cover);
		uint GetModels(uint layerIndex, uint lv, int row, int col, ref ModelSet geoms);
		uint GetTerrain(uint layerIndex, uint lv, int row, int col, ref Terrain terrain);
		uint GetLabels(uint layerIndex, uint lv, int row, int col, ref LabelSet labels);
	}
	/// <summary>
	/// Values 0 to 8 form a 3 by 3 grid read row by row. value / 3 gives the row from the top and
	/// value % 3 gives the column from the left, so Bottom_Center 7 is row 2, column 1.
	/// </summary>
	public enum LabelOriginType : short
	{
		Center = 4,
		Bottom_Right = 8,
		Bottom_Center = 7,
		Bottom_Left = 6,
		Center_Right = 5,
		Center_Left = 3,
		Top_Right = 2,
		Top_Center = 1,
		Top_Left = 0
	}
	public enum LightType : int
	{
		LT_SPOTLIGHT = 2,
		LT_DIRECTIONAL = 1,
		LT_POINT = 0
	}
	public enum ModelRenderType : int
	{
		RenderGrid = 1,
		RenderCommon = 0
	}
	public enum ProjectionType : int
	{
		PT_PERSPECTIVE = 1,
		PT_ORTHOGRAPHIC = 0
	}
	public enum RenderFaceType : short
	{
		Perpendicluar_Self = 4,
		Perpendicluar_Common = 3,
		Orientrd_Self = 2,
		Orientrd_Commom = 1,
		Type_Point = 0
	}
	public enum RenderType : int
	{
		Type_Extend = 2,
		Type_Overlay = 1,
		Type_Particle = 0,
		Unknown_Type = -1
	}
	public enum SceneBlendType : int
	{
		Modulate = 3,
		Add = 2,
		TransparentColour = 1,
		TransparentAlpha = 0
	}
	/// <summary>
	/// No member is 0, so a default SceneDetailLevel matches none. The three numbers match
	/// Scene3dDetailLevel in RalteTec.GeoMap.
	/// </summary>
	public enum SceneDetailLevel : int
	{
		SDL_SOLID = 3,
		SDL_WIREFRAME = 2,
		SDL_POINTS = 1
	}
	public enum SceneMode : int
	{
		LOCAL = 2,
		GLOBE = 1
	}
}
