using System;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.Scene3D;
using Xunit;

namespace RalteTec.Tests
{
    public class Scene3DTests
    {
        /// <summary>Zeroed memory standing for a native object a scene or layer would own (camera, fog, theme list).</summary>
        private static IntPtr KernelObject(int size = 256)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        [Fact]
        public void ASceneCameraLightFogAndSkyKeepWhatTheyAreGiven()
        {
            var camera = new Camera(KernelObject()) { Name = "eye", Fov = 45, DetailType = SceneDetailLevel.SDL_WIREFRAME };
            var light = new Light(KernelObject()) { Name = "sun", Type = LightType.LT_SPOTLIGHT, OuterAngle = 30 };
            var fog = new Fog(KernelObject()) { Mode = FogMode.FOG_LINEAR, Start = 10, End = 90 };
            var sky = new Sky(KernelObject()) { MaterialName = "clouds" };

            Assert.Equal("eye", camera.Name);
            Assert.Equal(45, camera.Fov);
            Assert.Equal(SceneDetailLevel.SDL_WIREFRAME, camera.DetailType);
            Assert.Equal("sun", light.Name);
            Assert.Equal(LightType.LT_SPOTLIGHT, light.Type);
            Assert.Equal(30, light.OuterAngle);
            Assert.Equal(FogMode.FOG_LINEAR, fog.Mode);
            Assert.Equal(90, fog.End);
            Assert.Equal("clouds", sky.MaterialName);
        }

        [Fact]
        public void NamesComeBackThroughA128ByteBufferAndMissingNativesGiveTheDefaults()
        {
            var camera = new Camera(KernelObject()) { Name = new string('c', 200) };
            var light = new Light(KernelObject()) { Name = new string('l', 200) };
            Assert.Equal(127, camera.Name.Length);
            Assert.Equal(127, light.Name.Length);

            var none = new Camera(IntPtr.Zero) { Fov = 60 };
            Assert.Equal(string.Empty, none.Name);
            Assert.Equal(0, none.Fov);
            Assert.Equal(SceneDetailLevel.SDL_POINTS, none.DetailType);
            Assert.Equal(ProjectionType.PT_ORTHOGRAPHIC, none.ProjectionType);
            Assert.Equal(FogMode.FOG_EXP, new Fog(IntPtr.Zero).Mode);
        }

        [Fact]
        public void AScenesListWithoutItsKernelHandsOutNoScene()
        {
            Assert.Null(new Document().GetScenes());

            var scenes = new Scenes(IntPtr.Zero);
            Assert.Equal(0, scenes.Count);
            Assert.Null(scenes.GetScene(0));
            Assert.False(scenes.Remove(0));

            var kept = new Scenes(KernelObject());
            Assert.Equal(0, kept.Count);
            Assert.Null(kept.GetScene(-1));
        }

        [Fact]
        public void ALayersThemeListKeepsItsThemesInOrderAndHandsThemBackByKind()
        {
            var themes = new Themes3D(KernelObject());
            var simple = new SimpleTheme3D();
            var unique = new UniqueTheme3D();
            unique.SetExpression("LANDUSE");

            Assert.True(themes.Append(simple));
            Assert.True(themes.Append(unique));
            Assert.False(unique.m_isFree);
            Assert.Equal(2, themes.Count);
            Assert.IsType<SimpleTheme3D>(themes.GetTheme(0));
            var back = Assert.IsType<UniqueTheme3D>(themes.GetTheme(1));
            Assert.Equal(Theme3DType.Type_3DUniqueTheme, back.Type);
            Assert.Equal("LANDUSE", back.GetExpression());

            Assert.True(themes.Remove(0));
            Assert.IsType<UniqueTheme3D>(themes.GetTheme(0));
            Assert.Null(themes.GetTheme(1));
            Assert.False(themes.Remove(1));
            Assert.True(themes.Clear());
            Assert.Equal(0, themes.Count);
        }

        [Fact]
        public void AThemeListRefusesAThemeWithoutANativeAndAUniqueThemeMapsItsOtherItemsSource()
        {
            Assert.False(new Themes3D(KernelObject()).Append(new UniqueTheme3D(IntPtr.Zero)));
            Assert.False(new Themes3D(IntPtr.Zero).Append(new SimpleTheme3D()));
            Assert.Equal(0, new Themes3D(IntPtr.Zero).Count);

            var unique = new UniqueTheme3D();
            Assert.Equal(-1, unique.SetExpression(null));
            Assert.Equal(-1, unique.AddItem(null));
            Assert.Equal(-1, unique.SetAllOtherDataItemInfoSource(null));
            unique.SetAllOtherDataItemInfoSource(AllOtherDataItemInfoSource.DataItemIntrinsicInfo);
            Assert.Equal(AllOtherDataItemInfoSource.DataItemIntrinsicInfo, unique.GetAllOtherDataItemInfoSource());
            unique.SetAllOtherDataItemInfoSource(AllOtherDataItemInfoSource.DefaultThemeInfo);
            Assert.Equal(3, Convert.ToInt32(unique.GetAllOtherDataItemInfoSource()));
            Assert.Null(new UniqueTheme3D(IntPtr.Zero).GetExpression());
        }

        [Fact]
        public void ALayersLabelKeepsItsNameDataAndExpression()
        {
            var label = new Label3D { Name = "peaks", Priority = 2 };
            Assert.True(label.SetData(17));
            Assert.Equal(1, label.SetLabelExpression("[NAME]"));

            var shared = new Label3D(label.Handle);
            Assert.Equal("peaks", shared.Name);
            Assert.Equal(17, shared.GetData());
            Assert.Equal("[NAME]", shared.GetLabelExpression());

            var none = new Label3D(IntPtr.Zero);
            Assert.False(none.SetData(1));
            Assert.Equal(0, none.SetLabelExpression("[NAME]"));
            Assert.Equal(string.Empty, none.GetLabelExpression());
            Assert.Equal(LabelType.Unknown, none.Type);
        }
    }
}
