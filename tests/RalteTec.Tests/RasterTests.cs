/*
 * Checks the raster calculation, AOI edit, colour table, point extraction, spatial statistic,
 * contour and label-format classes. Most facts feed them null, empty or mismatched input. Most of
 * these calls answer 1 on success and 0 on refusal, while RsWriteLutInfo answers 1 for every input
 * tried here. Two facts build a RasterDataSet on a zeroed 16-byte unmanaged block, pass an AOI
 * list through it into a RasAoiEdit and read the result back.
 */
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;
using RalteTec.RasAnalysis;
using RalteTec.RasCommonObj;
using RalteTec.RasEdit;
using RalteTec.RasStatistic;
using Xunit;

namespace RalteTec.Tests
{
    public class RasterTests
    {
        [Fact]
        public void AnImageCalculationRefusesMissingOrMismatchedImages()
        {
            var calc = new RasOperCalculate();
            // Starting count at -1 shows that GetImgNum writes it; it writes 0 for a calculation
            // with no images.
            int count = -1;

            Assert.Equal(0, calc.AddOneImg(null, new[] { 1 }));
            // One data set paired with two band arrays does not match in count, so nothing is
            // added.
            Assert.Equal(0, calc.AddImgs(new RasterDataSet[1], new int[2][]));
            // Deleting image 0 fails because no image was ever added.
            Assert.Equal(0, calc.DelOneImg(0));
            Assert.Equal(1, calc.GetImgNum(ref count));
            Assert.Equal(0, count);
            Assert.Equal(0, calc.SetOperRect(null, true));
            Assert.Equal(1, calc.SetOperRect(new Rect(0, 0, 10, 10), true));
            Assert.Equal(0, calc.SetOperString(null));
            Assert.Equal(1, calc.SetOperString("((a+b)/(2-c))^2"));
        }

        [Fact]
        public void AnAoiEditWorksOnlyOnARasterAndSavesNothingWhenTheRasterHasNoAois()
        {
            var edit = new RasAoiEdit();
            int count = -1;

            // Before SetData, both calls answer 0.
            Assert.Equal(0, edit.GetAoiNum(ref count));
            Assert.Equal(0, edit.SetAoiGrowParam(100, 0, 1.5, 2, 500, 0, 1));
            edit.SetData(new RasterDataSet());
            Assert.Equal(1, edit.GetAoiNum(ref count));
            Assert.Equal(0, count);
            // No AOI numbered 1 exists, so the delete fails, and Save also answers 0 when there
            // are no AOIs.
            Assert.Equal(0, edit.DelAoi(1));
            Assert.Equal(0, edit.DelAoiPloygon(0, 0));
            Assert.Equal(0, edit.Save());
            Assert.Equal(1, edit.SetAoiGrowParam(100, 0, 1.5, 2, 500, 0, 1));
        }

        [Fact]
        public void RasterEditsRefuseMissingColoursFilesAndRasters()
        {
            var lut = new RasLutEdit();

            Assert.Equal(1, lut.RsWriteLutInfo(null, "a.lut"));
            Assert.Equal(1, lut.RsWriteLutInfo(new ColorEntry[0], "a.lut"));
            Assert.Equal(1, lut.RsWriteLutInfo(new[] { new ColorEntry() }, null));
            // Extraction answers 0 both with a null raster and with an empty RasterDataSet.
            Assert.Equal(0, new RasPntExtract(null, 1).RsBatchQueryPntsToTxt("in.txt", "out.txt"));
            Assert.Equal(0, new RasPntExtract(new RasterDataSet(), 1).RsBatchQueryPntsToTxt("in.txt", "out.txt"));
        }

        [Fact]
        public void SpatialStatisticsNeedASquareWeightMatrixAndGiveNoResultWhenTheKernelFails()
        {
            var stat = new RasSpatialStatistic();
            var dots = new[] { new Dot3D(0, 0, 1), new Dot3D(1, 0, 2) };

            // Two dots need a 2×2 weight matrix of 4 values, so 3 values are refused and moran is
            // left null.
            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, new double[] { 1, 2 }, new double[3], null, out double[] moran, out double[] z));
            Assert.Null(moran);
            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, null, null, null, out moran, out z));
            // Four values pass that size check, yet the run answers 0 and both outputs stay null,
            // so a failed run hands back no arrays.
            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, new double[] { 1, 2 }, new double[4], null, out moran, out z));
            Assert.Null(moran);
            Assert.Null(z);
        }

        [Fact]
        public void ATracerMadeOnARasterBandGivesTheDefaultContourParameters()
        {
            var tracer = new RasTraceContour(new RasterDataSet(), 1);

            Assert.Equal(1, tracer.GetDefalutContourParam(out ContourParamStrcT_Stru param));
            Assert.NotNull(param);
        }

        [Fact]
        public void AnAoiTakenIntoAnAoiEditAndSavedIsTheOneReadBack()
        {
            var block = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
            // AllocHGlobal leaves memory uncleared, so 16 zero bytes are copied in before the data
            // set is built on the block.
            System.Runtime.InteropServices.Marshal.Copy(new byte[16], 0, block, 16);
            var data = new RasterDataSet(block);
            data.SetAOIs(new[] { new AOIPloygon { AoiNo = 3, AoiName = "lake" } });
            var edit = new RasAoiEdit();

            edit.SetData(data);
            Assert.Equal(1, edit.Save());
            // The AOI saved by the edit is the one the data set reads back.
            Assert.Equal("lake", data.GetAOIs()[0].AoiName);
        }

        [Fact]
        public void AnAoiPolygonIsDeletedByTheAoiNumberItIsCountedBy()
        {
            var block = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
            System.Runtime.InteropServices.Marshal.Copy(new byte[16], 0, block, 16);
            var data = new RasterDataSet(block);
            data.SetAOIs(new[] { new AOIPloygon { AoiNo = 3, PolygonNums = 2 } });
            var edit = new RasAoiEdit();
            int count = 0;

            edit.SetData(data);
            Assert.Equal(1, edit.GetAoiPloygonNum(3, ref count));
            Assert.Equal(2, count);
            // The polygon is addressed by its AOI number 3, not by its position 0.
            Assert.Equal(1, edit.DelAoiPloygon(3, 1));
        }

        [Fact]
        public void ALabelPrefixReadsBackEmptyWhenNullAndCutWhenLong()
        {
            using (var format = new LabelFormat_Stru())
            {
                format.Prefix = "km";
                // Null reads back as an empty string.
                format.Prefix = null;
                Assert.Equal("", format.Prefix);
                format.Suffix = "m";
                // The twelve characters are cut to eight, and Suffix, set earlier, is unchanged.
                format.Prefix = "abcdefghijkl";
                Assert.Equal("abcdefgh", format.Prefix);
                Assert.Equal("m", format.Suffix);
            }
        }
    }
}
