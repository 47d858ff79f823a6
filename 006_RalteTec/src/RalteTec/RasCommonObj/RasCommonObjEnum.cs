/*
 * Declares the option enumerations shared by the raster modules: morphology operations, matrix
 * features and gray-level reduction, color combine, split and transform modes, coordinate systems,
 * filters, fusion types and their assessment measures, geometric correction models, meshing and
 * mosaic methods, polynomial transform types, enhancement, classification types and a
 * vector-to-raster rate. Every member has an explicit value. Most enumerations are plain choices.
 * MatrixFeatureParamType and RasFusionAssessedType instead give each member its own bit, so a
 * caller can request several members in one value.
 */
namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// Values run from 0 to 11 without gaps, so any integer in that range casts to a named
    /// operation.
    /// </summary>
    public enum MathMorphologyType
    {
        OPENING_OPERATION = 0,
        CLOSING_OPERATION = 1,
        CORRODE_OPERATION = 2,
        EXPAND_OPERATION = 3,
        GRADIENT_CHECK = 4,
        INNERBOUNDARY_CHECK = 5,
        OUTERBOUNDARY_CHECK = 6,
        THINNING_OPERATION = 7,
        SEQTHINNING_OPERATION = 8,
        SHAPEKEEPTHINNING_OPERATION = 9,
        SHAPEFASTTHINNING_OPERATION = 10,
        SHAPEFASTKEEPTHINNING_OPERATION = 11,
    };
    public enum MatrixFeatureParamType
    {
        /// <summary>
        /// Each member is a separate bit from 0x0001 to 0x0800, so several features combine with
        /// bitwise OR; for example, MatrixMean | MatrixStdv gives 0x0018. The enum has no Flags
        /// attribute, so ToString on a combination prints 24 rather than the member names.
        /// </summary>
        MatrixHomogeneity = 0x0001,
        MatrixContrast = 0x0002,
        MatrixDissimilarity = 0x0004,
        MatrixMean = 0x0008,
        MatrixStdv = 0x0010,
        MatrixEntropy = 0x0020,
        MatrixAsm = 0x0040,
        MatrixCorrelation = 0x0080,
        MatrixGLDVAsm = 0x0100,
        MatrixGLDVEntropy = 0x0200,
        MatrixGLDVMean = 0x0400,
        MatrixGLDVContrast = 0x0800,
    };
    public enum MatrixGrayPressType
    {
        /// <summary>
        /// Apart from the none option at 0, each value equals the number in its name and doubles
        /// from 8 up to 256.
        /// </summary>
        MatrixNonePress = 0,
        MatrixPressTo8 = 8,
        MatrixPressTo16 = 16,
        MatrixPressTo32 = 32,
        MatrixPressTo64 = 64,
        MatrixPressTo128 = 128,
        MatrixPressTo256 = 256,
    };
    public enum RasColorCombineType
    {
        RsRGBCombine = 0,
        RsHSVCombine = 1,
        RsHLSCombine = 2,
    };
    public enum RasColorSlipType
    {
        RsRGBSlip = 0,
        RsHSVSlip = 1,
        RsIHSSlip = 2,
    };
    public enum RasColorTransType
    {
        RsRGBtoIHS = 0,
        RsIHStoRGB = 1,
        RsRGBtoPal = 2,
        RsPaltoRGB = 3,
    };
    public enum RasCoordsysType
    {
        RsIMGCoordType = 0,
        RsMAPcoordType = 1,
    };
    public enum RasFTFilterEnumType
    {
        LowPass = 0,
        HighPass = 1,
        StripPass = 2,
        StripRestrain = 3,
    };
    public enum RasFilterEnumType
    {
        /// <summary>
        /// The numbering has gaps: 0 to 9, then 16 to 19, then 32 to 39. Integers such as 10 or 20
        /// therefore cast to unnamed values.
        /// </summary>
        BIBUN1H = 0,
        BIBUN1V = 1,
        BIBUN2 = 2,
        NJIB1 = 3,
        NJIB2 = 4,
        NJIB3 = 5,
        LAPLAC1 = 6,
        LAPLAC2 = 7,
        KIRSCH = 8,
        PREWITT = 9,
        SOBEL = 16,
        ROBERTS = 17,
        ROBINS = 18,
        FRCHEN = 19,
        FILE33 = 32,
        FILE55 = 33,
        MEDIAN33 = 34,
        MEDIAN55 = 35,
        CMEDIA33 = 36,
        SELAVR = 37,
        MAXMODIFIL33 = 38,
        MINMODIFIL33 = 39,
    };
    public enum RasFusionAssessedType
    {
        /// <summary>
        /// Each member is a single bit from 0x0001 to 0x0020, so several measures can be requested
        /// together; for example, RsMeanValue | RsEntropy gives 0x0005.
        /// </summary>
        RsMeanValue = 0x0001,
        RsStdDeviation = 0x0002,
        RsEntropy = 0x0004,
        RsMeanGrad = 0x0008,
        RsDevExponent = 0x0010,
        RsCorCoefficient = 0x0020,
    };
    public enum RasFusionType
    {
        RsIHSFusion = 0,
        RsPCAFusion = 1,
        RsWeightFusion = 2,
        RsTrousFusion = 3,
        RsTrousIHS = 4,
    };
    public enum RasGeoCorrectMode
    {
        MODULE_AFFINE_MODE = 0,
        MODULE_POLY_MODE = 1,
        MODULE_DLT_MODE = 2,
        MDDULE_SPOT_P_CCD_MODE = 3,
        MODULE_SPOT_M_CCD_MODE = 4,
        MODULE_CBERS_CCD_MODE = 5,
        MODULE_FRAME_MODE = 6,
        MODULE_IKONOS_RPC_MODE = 7,
        MODULE_QUICKBIRD_RPC_MODE = 8,
        MODULE_P5_RPC_MODE = 9,
        WORLDVIEW2_RPC_MODE = 10,
        TIANHUI_RPC_MODE = 11,
    };
    public enum RasMeshingMethod
    {
        /// <summary>
        /// The values jump from 1 to 3, so 2 has no named method.
        /// </summary>
        DIST_INS_WEIGHT_METHOD = 0,
        DIST_INS_WEIGHT_MQS_METHOD = 1,
        KRIGING_METHOD = 3,
        MBDATA_MID_METHOD = 4,
        MBDATA_DIST_WEIGHT_METHOD = 5,
        MUTIL_BSPLINE_METHOD = 6,
        TIN_TRIANGLE_METHOD = 7,
    };
    public enum RasMosaicMethod
    {
        OVERLAY_FUNC_TOP_METHOD = 0,
        OVERLAY_FUNC_MAX_METHOD = 1,
        OVERLAY_FUNC_MIN_METHOD = 2,
        OVERLAY_FUNC_AVR_METHOD = 3,
        CUTLINE_FUNC_CUT_METHOD = 4,
        CUTLINE_FUNC_CUTFEA_METHOD = 5,
    };
    public enum RasPolyTransform
    {
        /// <summary>
        /// The digit in each name equals the member's value, and the no-convert type is 0.
        /// </summary>
        RAS_HWTOCOFORM_NOCONVERT_TYPE = 0,
        RAS_HWTOCOFORM_1CONVERT_TYPE = 1,
        RAS_HWTOCOFORM_2CONVERT_TYPE = 2,
        RAS_HWTOCOFORM_3CONVERT_TYPE = 3,
        RAS_HWTOCOFORM_4CONVERT_TYPE = 4,
        RAS_HWTOCOFORM_5CONVERT_TYPE = 5,
    };
    public enum RsEnhanceType
    {
        RsNone = 0,
        RsEqualize = 1,
        RsNormalize = 2,
        RsRoot = 3,
        RsSquare = 4,
        RsLinear = 5,
        RsInvert = 6,
        RsAdaptive = 7,
    };
    public enum RsJDClassType
    {
        RsMiniDist = 0,
        RsGYDist = 1,
        RsBox = 2,
        RsMaxLiklihood = 3,
        RsBPNN = 4,
        RsRBFNN = 5,
        RsLVQ2NN = 6,
        RsHRBPNN = 7,
        RsLinearDecom = 8,
    };
    public enum VectorToRasMinRate
    {
        /// <summary>
        /// Values rise in steps of 25 from 0 to 100, following the count in each name: ONE_PART is
        /// 25 and FOUR_PART is 100.
        /// </summary>
        REG_ZERO_PART = 0,
        REG_ONE_PART = 25,
        REG_TWO_PART = 50,
        REG_THREE_PART = 75,
        REG_FOUR_PART = 100,
    };
}
