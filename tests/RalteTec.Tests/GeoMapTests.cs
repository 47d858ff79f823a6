/*
 * Checks the map-side types: layer order in a Map, tile cache heads, statistics series, label
 * offsets, font clones and a map element's grid. The layers and the map element are built on
 * zeroed unmanaged blocks from KernelObject. Each fact works only on objects it creates itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Geometry;
using Xunit;

namespace RalteTec.Tests
{
    public class GeoMapTests
    {
        /// <summary>Zeroed memory standing for a native layer the kernel would own.</summary>
        private static IntPtr KernelObject(int size = 256)
        {
            // AllocHGlobal leaves memory uncleared, so the loop zeroes every byte; any field read
            // from the block then starts at zero.
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        [Fact]
        public void LayersAppendedToAMapAreFoundByNameMovedAndRemoved()
        {
            var map = new Map();
            foreach (string name in new[] { "roads", "rivers", "towns" })
            {
                // Append returns the new layer's index, which equals LayerCount before the call:
                // 0, 1 and 2 for roads, rivers and towns.
                Assert.Equal(map.LayerCount, map.Append(new VectorLayer(KernelObject(), null) { Name = name, State = LayerState.Editable }));
            }

            Assert.Equal(3, map.LayerCount);
            Assert.Equal(1, map.IndexOf("rivers"));
            // Trace of the moves. MoveToTop(2) gives towns, roads, rivers. Move(0, 2) gives roads,
            // rivers, towns. Move(1, 1) changes nothing yet returns true. Remove(0) leaves rivers,
            // towns.
            Assert.True(map.MoveToTop(2));
            Assert.Equal("towns", map[0].Name);
            Assert.True(map.Move(0, 2));
            Assert.True(map.Move(1, 1));
            Assert.Equal(2, map.IndexOf("towns"));
            Assert.True(map.Remove(0));
            Assert.Equal("rivers", map[0].Name);
            Assert.Equal(LayerState.Editable, map[0].State);
            Assert.Equal(2, map.LayerCount);
        }

        [Fact]
        public void ATileCacheHeadKeepsTwentyOneLevelsApartAndCutsItsTexts()
        {
            var head = new GeoGTileHeadInfo { TileWidth = 256, Title = new string('t', 200) };
            head[2].Scale = 0.5;
            head[2].TileLogicRect = new Rect(1, 2, 3, 4);

            Assert.Equal(0.5, head[2].Scale);
            // Levels are stored apart, so setting level 2 leaves level 3 at 0.
            Assert.Equal(0, head[3].Scale);
            Assert.Equal(3, head[2].TileLogicRect.XMax);
            // The indexer accepts levels 0 to 20; 21 and -1 give null.
            Assert.Null(head[21]);
            Assert.Null(head[-1]);
            Assert.Equal(127, head.Title.Length);

            var disp = new GeoGCachDisplayInfo { DisplayHit = DisplayHint.Normal, SzReserve = "background" };
            // The shorter value leaves no tail of "background" behind it.
            disp.SzReserve = "bg";
            Assert.Equal(DisplayHint.Normal, disp.DisplayHit);
            Assert.Equal("bg", disp.SzReserve);
            // A fresh display info starts with Antialiasing.
            Assert.Equal(DisplayHint.Antialiasing, new GeoGCachDisplayInfo().DisplayHit);

            var hdf = new GeoTileHDF();
            // SaveImg with null image data answers -1.
            Assert.Equal(-1, hdf.SaveImg(0, 0, 0, null));
            hdf.GetTileHeadInfo(out GeoGTileHeadInfo read);
            Assert.NotNull(read);
        }

        [Fact]
        public void StatisticValuesSetAgainReplaceTheOldOnesInEverySeries()
        {
            var stat = new StatDataInfo();
            stat.StatVals = new[] { new List<double> { 1, 2 }, new List<double> { 3, 4 }, new List<double> { 5 } };
            // The second assignment replaces all three series, and the third series goes from one
            // value to two.
            stat.StatVals = new[] { new List<double> { 6 }, new List<double> { 7 }, new List<double> { 8, 9 } };

            Assert.Equal(new[] { 6.0 }, stat.StatVals[0]);
            Assert.Equal(new[] { 7.0 }, stat.StatVals[1]);
            Assert.Equal(new[] { 8.0, 9.0 }, stat.StatVals[2]);
        }

        [Fact]
        public void ALabelCanBeShiftedLeftAndDown()
        {
            var label = new SimpleLabel { XOffset = -12, YOffset = -4 };

            Assert.Equal(-12, label.XOffset);
            Assert.Equal(-4, label.YOffset);
        }

        [Fact]
        public void ClonedFontsHoldANativeFontOfTheirOwn()
        {
            var vector = new VectorFont();
            var trueType = new TrueTypeFont();

            Assert.NotEqual(IntPtr.Zero, vector.Clone().Handle);
            // Each Clone call makes its own native font, so its handle differs from the
            // original's.
            Assert.NotEqual(vector.Handle, vector.Clone().Handle);
            Assert.NotEqual(IntPtr.Zero, trueType.Clone().Handle);
            Assert.NotEqual(trueType.Handle, trueType.Clone().Handle);
        }

        /// <summary>A map element whose listener the kernel can mark as no longer working.</summary>
        private class StoppableMapElement : MapElement
        {
            public StoppableMapElement() : base(KernelObject(), null) { }
            /// <summary>
            /// m_listener is a pointer field inherited from MapElement. Writing 1 to its Dead flag
            /// makes GetGrid answer null in the fact below.
            /// </summary>
            public unsafe void Stop() => m_listener->Dead = 1;
        }

        [Fact]
        public void AMapElementWhoseListenerStoppedGivesNoGrid()
        {
            var element = new StoppableMapElement();
            Assert.NotNull(element.GetGrid());

            element.Stop();

            Assert.Null(element.GetGrid());
        }
    }
}
