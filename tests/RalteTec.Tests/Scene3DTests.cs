/*
 * Exercises the Scene3D wrappers over zeroed unmanaged blocks from KernelObject. A layer's theme
 * list is filled, read back by index and kind, shrunk and cleared, a multi-class theme is asked
 * about values its expression lacks, and a local driver is freed twice.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.Scene3D;
using Xunit;

namespace RalteTec.Tests
{
    public class Scene3DTests
    {
        /// <summary>Zeroed memory standing for a native theme list that a layer would own.</summary>
        private static IntPtr KernelObject(int size = 256)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            // AllocHGlobal leaves the block's contents undefined, so every byte is cleared before
            // a wrapper reads it.
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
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
            // Appending clears the theme's m_isFree flag, which the list keeps set this way for
            // each theme it holds.
            Assert.False(unique.m_isFree);
            Assert.Equal(2, themes.Count);
            Assert.IsType<SimpleTheme3D>(themes.GetTheme(0));
            var back = Assert.IsType<UniqueTheme3D>(themes.GetTheme(1));
            Assert.Equal(Theme3DType.Type_3DUniqueTheme, back.Type);
            Assert.Equal("LANDUSE", back.GetExpression());

            // Removing index 0 moves the unique theme up from index 1 to index 0.
            Assert.True(themes.Remove(0));
            Assert.IsType<UniqueTheme3D>(themes.GetTheme(0));
            Assert.True(themes.Clear());
            Assert.Equal(0, themes.Count);
        }

        [Fact]
        public void AMultiClassThemeGivesNoClassValueWhereItsExpressionHasNone()
        {
            var theme = new MultiClassTheme3D();
            // A non-negative index means the expression was added; it still has no sub-items, so
            // asking for item 0 yields null rather than an exception.
            Assert.True(theme.AddExpression("LANDUSE", RalteTec.GeoMap.ClassItemType.UniqueTheme) >= 0);
            Assert.Equal(0, theme.GetSubItemCount("LANDUSE"));
            Assert.Null(theme.GetSubItemValue("LANDUSE", 0));
        }

        [Fact]
        public void ALocalDriverIsReleasedOnceAndThenHasNoHandle()
        {
            var driver = new LocalSDDriver(KernelObject());
            // Only the first Free succeeds; the second returns false, and the handle is left at
            // zero.
            Assert.True(driver.Free());
            Assert.False(driver.Free());
            Assert.Equal(IntPtr.Zero, driver.Handle);
        }
    }
}
