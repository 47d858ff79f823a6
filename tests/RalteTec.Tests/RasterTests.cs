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
        public void InterpolationParametersStartFromTheDefaultsAndTheirPartsWriteIntoTheWhole()
        {
            var param = new MeshingParamStrcT_Stru();

            Assert.Equal(RasMeshingMethod.DIST_INS_WEIGHT_METHOD, param.Method);
            Assert.Equal(2, param.SearchParam.nSeekWay);
            Assert.Equal(24, param.SearchParam.nDotPerSec);
            Assert.Equal(5, param.SearchParam.nMinAllDot);
            Assert.Equal(1, param.KringParam.nKringTyp);
            Assert.Equal(1.0, param.KringParam.dfRatio);
            Assert.Equal(4, param.MBSplineParam.nLayerNum);
            Assert.Equal(8, param.MBSplineParam.nXCtrlNum);

            param.Method = RasMeshingMethod.KRIGING_METHOD;
            param.KringParam.dfAngle = 30;
            Assert.Equal(RasMeshingMethod.KRIGING_METHOD, param.Method);
            Assert.Equal(30, param.KringParam.dfAngle);
        }

        [Fact]
        public void ContourNotesStartFromTheDefaults()
        {
            var note = new ContourNoteParam_Stru();

            Assert.Equal(3, note.NoteFreq);
            Assert.Equal(90f, note.MaxAngle);
            Assert.Equal(80f, note.MinDist);
            Assert.Equal(0.05f, note.LineWidth);
        }

        [Fact]
        public void AnImageCalculationRefusesMissingOrMismatchedImages()
        {
            var calc = new RasOperCalculate();
            int count = -1;

            Assert.Equal(0, calc.AddOneImg(null, new[] { 1 }));
            Assert.Equal(0, calc.AddImgs(new RasterDataSet[1], new int[2][]));
            Assert.Equal(0, calc.DelOneImg(0));
            Assert.Equal(1, calc.GetImgNum(ref count));
            Assert.Equal(0, count);
            Assert.Equal(0, calc.SetOperRect(null, true));
            Assert.Equal(1, calc.SetOperRect(new Rect(0, 0, 10, 10), true));
            Assert.Equal(0, calc.SetOperString(null));
            Assert.Equal(1, calc.SetOperString("((a+b)/(2-c))^2"));
        }

        [Fact]
        public void RasterFunctionsRefuseWhatTheyCannotMeasure()
        {
            var line = new Dots();
            line.Append(new Dot(0, 0));

            Assert.Equal(0, RasCommonFunction.RsCalculateLength(null));
            Assert.Equal(0, RasCommonFunction.RsCalculateLength(line));
            Assert.False(RasCommonFunction.RsRect1CrossRect2(null, new Rect(0, 0, 1, 1)));
            Assert.False(RasCommonFunction.RsPolygonCrossRect(new Dot[0], new Rect(0, 0, 1, 1)));
            Assert.False(RasCommonFunction.RsQuickSort(new RasterDataSet(), 1, 0, 10));
            Assert.Equal(0, new RasFilter().RsSaveKernel(null, new double[9], 3, 3));
        }

        [Fact]
        public void GcpOptionsStartFromTheDefaults()
        {
            var option = new RasGcpOption();

            Assert.Equal(0, option.RectifyType);
            Assert.Equal(1, option.nPolyNum);
            Assert.Equal(520.0, option.dFocusLen);
            Assert.Equal(13.0, option.dPixelSize);
            Assert.Equal(-1, option.lRpcPolyOrder);
            option.nPolyNum = 3;
            Assert.Equal(3, option.nPolyNum);
        }

        [Fact]
        public void AnAoiEditWorksOnlyOnARasterAndSavesNothingWhenTheRasterHasNoAois()
        {
            var edit = new RasAoiEdit();
            int count = -1;

            Assert.Equal(0, edit.GetAoiNum(ref count));
            Assert.Equal(0, edit.SetAoiGrowParam(100, 0, 1.5, 2, 500, 0, 1));
            edit.SetData(new RasterDataSet());
            Assert.Equal(1, edit.GetAoiNum(ref count));
            Assert.Equal(0, count);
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
            Assert.Equal(0, new RasPntExtract(null, 1).RsBatchQueryPntsToTxt("in.txt", "out.txt"));
            Assert.Equal(0, new RasPntExtract(new RasterDataSet(), 1).RsBatchQueryPntsToTxt("in.txt", "out.txt"));
        }

        [Fact]
        public void SpatialStatisticsNeedASquareWeightMatrixAndGiveNoResultWhenTheKernelFails()
        {
            var stat = new RasSpatialStatistic();
            var dots = new[] { new Dot3D(0, 0, 1), new Dot3D(1, 0, 2) };

            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, new double[] { 1, 2 }, new double[3], null, out double[] moran, out double[] z));
            Assert.Null(moran);
            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, null, null, null, out moran, out z));
            Assert.Equal(0, stat.RsSpatialLocalMoransIAly(dots, new double[] { 1, 2 }, new double[4], null, out moran, out z));
            Assert.Null(moran);
            Assert.Null(z);
        }

        [Fact]
        public void ClassStatisticsNeedBothRastersAndReclassFallsBackToTheFirstBand()
        {
            var reclass = new RasReClass(null, 3);
            reclass.BandNo = 2;

            Assert.Equal(0, RasStatistic.RasStatistic.RsClassStatistic(null, 1, new RasterDataSet(), 1, RasAnalyzeType.RsMean, 0, "out.txt"));
            Assert.Equal(0, RasStatistic.RasStatistic.RsClassStatistic(new RasterDataSet(), 1, new RasterDataSet(), 1, RasAnalyzeType.RsMean | RasAnalyzeType.RsMax, 0, "out.txt"));
            Assert.Equal(1, reclass.BandNo);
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
            System.Runtime.InteropServices.Marshal.Copy(new byte[16], 0, block, 16);
            var data = new RasterDataSet(block);
            data.SetAOIs(new[] { new AOIPloygon { AoiNo = 3, AoiName = "lake" } });
            var edit = new RasAoiEdit();

            edit.SetData(data);
            Assert.Equal(1, edit.Save());
            Assert.Equal("lake", data.GetAOIs()[0].AoiName);
        }
    }
}
