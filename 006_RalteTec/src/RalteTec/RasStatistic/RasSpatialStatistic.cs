using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasStatistic
{
    //空间统计分析类
    public class RasSpatialStatistic
    {
        //功能：得到空间统计分析计算所需的空间权重矩阵
        public int RsSpatialWeight(
                                    Dot3D[] DotArray,
                                    int WeightMethod,
                                    SFeatureCls RegCls,
                                    int DistMethod,
                                    int StandardMethod,
                                    double DistThreshold,
                                    string DstURL
                                    )
        {
            int result = 0;

            return result;
        }

        //功能：计算空间局部Moran指数
        //参数：DotArray――空间点集结构体数组指针
        //      Atts――每个空间点对应的属性数组指针
        //      Weights――空间统计分析权重矩阵。注意，这里的权重矩阵可以是
        //      Row-Standard格式的，也可以是一般的二进制格式，一般都用前一种，
        //      同时如果Weights为空时，RasDataSet必须有效，空间统计权重直接从栅格矩阵
        //      RasDataSet中得到，因此二者（Weights与RasDataSet）至少有一个参数为有效，否则函数不能正确运行
        //      MoranIs――输出的每个点的Moran指数值
        //      MoranZScores――输出的每个点所对应的Moran指数Z得分
        //      RasDataSet――目标矩阵
        //返回：int型，成功返回1，不成功返回0
        public unsafe int RsSpatialLocalMoransIAly(
                                                    Dot3D[] DotArray,
                                                    double[] Atts,
                                                    double[] Weights,
                                                    RasterDataSet RasDataSet,
                                                    out double[] MoranIs,
                                                    out double[] MoranZScores
                                                    )
        {
            int nIsSus = 0;
            int nDotCount = 0;
            int nIsHaveCal = 0;
            D_3DOT* pDotArray = null;
            double* pAtts = null, pWeights = null;
            void* pDataSet = null;
            double* pMoranIs = null, pMoranZScores = null;

            // The outputs are nulled before validation so that every early return leaves them
            // null. Callers must check for a return of 1 before reading them.
            MoranIs = null;
            MoranZScores = null;

            // Rejects four cases: an empty or null point set, neither weights nor a raster, an
            // attribute count that differs from the point count, and a weight array not of length
            // n*n. For example, 3 points need exactly 9 weights.
            if ((DotArray == null || DotArray.Length < 1)
                || (Weights == null && RasDataSet == null)
                || (Atts != null && DotArray.Length != Atts.Length)
                || (Weights != null && Weights.Length != DotArray.Length * DotArray.Length)
                )
            {
                return 0;
            }

            nDotCount = DotArray.Length;

            // The buffers come from native memory, not the GC heap. Every later allocation failure
            // frees exactly the blocks obtained before it, so a new buffer must be added to each
            // of these cleanup lists.
            pDotArray = (D_3DOT*)Module1.Malloc((uint)(nDotCount * sizeof(D_3DOT)));
            if (pDotArray == null)
            {
                return 0;
            }

            pAtts = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pAtts == null)
            {
                Module1.Free(pDotArray);
                return 0;
            }

            pMoranIs = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pMoranIs == null)
            {
                Module1.Free(pDotArray);
                Module1.Free(pAtts);
                return 0;
            }

            pMoranZScores = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pMoranZScores == null)
            {
                Module1.Free(pDotArray);
                Module1.Free(pAtts);
                Module1.Free(pMoranIs);
                return 0;
            }

            // Copies each point's X, Y and Z into the native D_3DOT layout that the Module1
            // routines read.
            for (int i = 0; i < nDotCount; i++)
            {
                pDotArray[i].x = DotArray[i].X;
                pDotArray[i].y = DotArray[i].Y;
                pDotArray[i].z = DotArray[i].Z;

            }

            if (Atts != null)
            {
                for (int i = 0; i < nDotCount; i++)
                {
                    pAtts[i] = Atts[i];
                }
            }
            else
            {
                // When no attributes are given, every point gets the value 1.0 instead of failing.
                for (int i = 0; i < nDotCount; i++)
                {
                    pAtts[i] = 1.0;
                }
            }

            // If both weights and a raster are supplied, the explicit weights win and the raster
            // is ignored.
            if (Weights != null)
            {

                pWeights = (double*)Module1.Malloc(
                    (uint)(sizeof(double) * nDotCount * nDotCount));
                if (pWeights == null)
                {
                    Module1.Free(pDotArray);
                    Module1.Free(pAtts);
                    Module1.Free(pMoranIs);
                    Module1.Free(pMoranZScores);
                    return 0;
                }

                // The zero fill is then overwritten entirely, because the loop below copies all
                // n*n entries in the same flat order as the managed array.
                Module1.memset(pWeights, 0, (uint)(sizeof(double) * nDotCount * nDotCount));

                for (int nIndex = 0; nIndex < nDotCount * nDotCount; nIndex++)
                {
                    pWeights[nIndex] = Weights[nIndex];
                }

                nIsHaveCal = Module1._SpatialLocalMoransI(
                    pDotArray, pAtts, nDotCount, pWeights, pMoranIs, pMoranZScores,
                    1);
            }
            else if (RasDataSet != null)
            {
                // The raster is passed through its native handle. If that pointer is null,
                // nIsHaveCal stays 0 and the method returns 0 with null outputs.
                pDataSet = RasDataSet.Handle.ToPointer();

                if (pDataSet != null)
                {
                    nIsHaveCal = Module1._SpatialLocalMoransIByRas(
                        pDotArray, pAtts, nDotCount, pDataSet, pMoranIs, pMoranZScores,
                        1);
                }
            }
            else
            {
                nIsHaveCal = 0;
            }

            // Results are copied into new managed arrays only when the native call returns exactly
            // 1. Any other value discards the buffers' contents.
            if (nIsHaveCal == 1)
            {
                MoranIs = new double[nDotCount];
                MoranZScores = new double[nDotCount];

                for (int nIndex = 0; nIndex < nDotCount; nIndex++)
                {
                    MoranIs[nIndex] = pMoranIs[nIndex];
                    MoranZScores[nIndex] = pMoranZScores[nIndex];
                }

                nIsSus = 1;
            }

            //释放必要的资源
            Module1.Free(pDotArray);
            // All four fixed buffers are freed on every path that gets this far. pWeights exists
            // only in the explicit-weights branch, hence the null check below it.
            Module1.Free(pAtts);
            Module1.Free(pMoranIs);
            Module1.Free(pMoranZScores);

            if (pWeights != null)
            {
                Module1.Free(pWeights);
            }

            //根据返回值判断函数执行情况
            if (nIsSus == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        //功能：计算空间局部Geary指数
        //参数：DotArray――空间点集结构体数组指针
        //      Atts――每个空间点对应的属性数组指针
        //      Weights――空间统计分析权重矩阵。注意，这里的权重矩阵可以是
        //      Row-Standard格式的，也可以是一般的二进制格式，一般都用前一种，
        //      同时如果Weights为空时，RasDataSet必须有效，空间统计权重直接从栅格矩阵
        //      RasDataSet中得到，因此二者（Weights与RasDataSet）至少有一个参数为有效，否则函数不能正确运行
        //      GearysCs――输出的每个点的Geary指数值
        //      GearysZScores――输出的每个点所对应的Geary指数Z得分
        //      RasDataSet――目标矩阵
        //返回：int型，成功返回1，不成功返回0
        public unsafe int RsSpatialLocalGearysCAly(
                                                    Dot3D[] DotArray,
                                                    double[] Atts,
                                                    double[] Weights,
                                                    RasterDataSet RasDataSet,
                                                    out double[] GearysCs,
                                                    out double[] GearysZScores
                                                    )
        {
            // Mirrors RsSpatialLocalMoransIAly step for step, but calls the Geary routines on
            // Module1 and fills GearysCs and GearysZScores.
            int nIsSus = 0;
            int nDotCount = 0;
            int nIsHaveCal = 0;
            D_3DOT* pDotArray = null;
            double* pAtts = null, pWeights = null;
            void* pDataSet = null;
            double* pGearysCs = null, pGearysZScores = null;

            GearysCs = null;
            GearysZScores = null;

            // Same contract as the Moran method: at least one point, weights or a raster, matching
            // attribute count, and exactly n*n weights. For example, 4 points need 16 weights.
            if ((DotArray == null || DotArray.Length < 1)
                || (Weights == null && RasDataSet == null)
                || (Atts != null && DotArray.Length != Atts.Length)
                || (Weights != null && Weights.Length != DotArray.Length * DotArray.Length)
                )
            {
                return 0;
            }

            nDotCount = DotArray.Length;

            // Four native buffers are allocated in a fixed order. Each failure releases only the
            // buffers already obtained.
            pDotArray = (D_3DOT*)Module1.Malloc((uint)(nDotCount * sizeof(D_3DOT)));
            if (pDotArray == null)
            {
                return 0;
            }

            pAtts = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pAtts == null)
            {
                Module1.Free(pDotArray);
                return 0;
            }

            pGearysCs = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pGearysCs == null)
            {
                Module1.Free(pDotArray);
                Module1.Free(pAtts);
                return 0;
            }

            pGearysZScores = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pGearysZScores == null)
            {
                Module1.Free(pDotArray);
                Module1.Free(pAtts);
                Module1.Free(pGearysCs);
                return 0;
            }

            for (int i = 0; i < nDotCount; i++)
            {
                pDotArray[i].x = DotArray[i].X;
                pDotArray[i].y = DotArray[i].Y;
                pDotArray[i].z = DotArray[i].Z;

            }

            if (Atts != null)
            {
                for (int i = 0; i < nDotCount; i++)
                {
                    pAtts[i] = Atts[i];
                }
            }
            else
            {
                // Missing attributes default to 1.0 for every point.
                for (int i = 0; i < nDotCount; i++)
                {
                    pAtts[i] = 1.0;
                }
            }

            // Explicit weights take precedence over the raster when both are present.
            if (Weights != null)
            {

                pWeights = (double*)Module1.Malloc(
                    (uint)(sizeof(double) * nDotCount * nDotCount));
                if (pWeights == null)
                {
                    Module1.Free(pDotArray);
                    Module1.Free(pAtts);
                    Module1.Free(pGearysCs);
                    Module1.Free(pGearysZScores);
                    return 0;
                }

                Module1.memset(pWeights, 0, (uint)(sizeof(double) * nDotCount * nDotCount));

                for (int nIndex = 0; nIndex < nDotCount * nDotCount; nIndex++)
                {
                    pWeights[nIndex] = Weights[nIndex];
                }

                // Writes one C value and one Z score per point. Only a return of exactly 1 is
                // treated as success below.
                nIsHaveCal = Module1._SpatialLocalGearysC(
                    pDotArray, pAtts, nDotCount, pWeights, pGearysCs, pGearysZScores, 1);
            }
            else if (RasDataSet != null)
            {
                pDataSet = RasDataSet.Handle.ToPointer();

                if (pDataSet != null)
                {
                    // This branch runs only when the raster's handle yields a non-null pointer;
                    // otherwise the call is skipped and the method fails.
                    nIsHaveCal = Module1._SpatialLocalGearysCByRas(
                        pDotArray, pAtts, nDotCount, pDataSet, pGearysCs, pGearysZScores, 1);
                }
            }
            else
            {
                nIsHaveCal = 0;
            }

            // Managed output arrays are created only on success, so on failure both outs remain
            // null.
            if (nIsHaveCal == 1)
            {
                GearysCs = new double[nDotCount];
                GearysZScores = new double[nDotCount];

                for (int nIndex = 0; nIndex < nDotCount; nIndex++)
                {
                    GearysCs[nIndex] = pGearysCs[nIndex];
                    GearysZScores[nIndex] = pGearysZScores[nIndex];
                }

                nIsSus = 1;
            }

            //释放必要的资源
            Module1.Free(pDotArray);
            // Releases every native buffer regardless of outcome; the weight buffer is freed only
            // if it was allocated.
            Module1.Free(pAtts);
            Module1.Free(pGearysCs);
            Module1.Free(pGearysZScores);

            if (pWeights != null)
            {
                Module1.Free(pWeights);
            }

            //根据返回值判断函数执行情况
            if (nIsSus == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        //功能：计算空间局部会聚指数
        //参数：DotArray――空间点集结构体数组指针
        //      Atts――每个空间点对应的属性数组指针
        //      Weights――空间统计分析权重矩阵。注意，这里的权重矩阵可以是
        //      Row-Standard格式的，也可以是一般的二进制格式，一般都用前一种，
        //      同时如果Weights为空时，RasDataSet必须有效，空间统计权重直接从栅格矩阵
        //      RasDataSet中得到，因此二者（Weights与RasDataSet）至少有一个参数为有效，否则函数不能正确运行
        //      GiValues――输出的每个点的Getis-Ord Gi指数值
        //      RasDataSet――目标矩阵
        //返回：int型，成功返回1，不成功返回0
        public unsafe int RsSpatialGetisOrdGiAly(
                                                    Dot3D[] DotArray,
                                                    double[] Atts,
                                                    double[] Weights,
                                                    RasterDataSet RasDataSet,
                                                    out double[] GiValues
                                                    )
        {
            // Same pipeline as the Moran and Geary methods, except that it produces a single value
            // per point, so it needs three fixed buffers instead of four.
            int nIsSus = 0;
            int nDotCount = 0;
            int nIsHaveCal = 0;
            D_3DOT* pDotArray = null;
            double* pAtts = null, pWeights = null;
            void* pDataSet = null;
            double* pGiValues = null;

            GiValues = null;

            // Identical validation: non-empty points, a weight source, matching attributes and an
            // n*n weight array. For example, 5 points need 25 weights.
            if ((DotArray == null || DotArray.Length < 1)
                || (Weights == null && RasDataSet == null)
                || (Atts != null && DotArray.Length != Atts.Length)
                || (Weights != null && Weights.Length != DotArray.Length * DotArray.Length)
                )
            {
                return 0;
            }

            nDotCount = DotArray.Length;

            pDotArray = (D_3DOT*)Module1.Malloc((uint)(nDotCount * sizeof(D_3DOT)));
            if (pDotArray == null)
            {
                return 0;
            }

            pAtts = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pAtts == null)
            {
                Module1.Free(pDotArray);
                return 0;
            }

            // Only one result buffer is needed, so its failure path frees just the point and
            // attribute buffers.
            pGiValues = (double*)Module1.Malloc(sizeof(double) * (uint)nDotCount);
            if (pGiValues == null)
            {
                Module1.Free(pDotArray);
                Module1.Free(pAtts);
                return 0;
            }

            for (int i = 0; i < nDotCount; i++)
            {
                pDotArray[i].x = DotArray[i].X;
                pDotArray[i].y = DotArray[i].Y;
                pDotArray[i].z = DotArray[i].Z;

            }

            if (Atts != null)
            {
                for (int i = 0; i < nDotCount; i++)
                {
                    pAtts[i] = Atts[i];
                }
            }
            else
            {
                for (int i = 0; i < nDotCount; i++)
                {
                    // Without attributes, every point is given 1.0.
                    pAtts[i] = 1.0;
                }
            }

            if (Weights != null)
            {

                pWeights = (double*)Module1.Malloc(
                    (uint)(sizeof(double) * nDotCount * nDotCount));
                if (pWeights == null)
                {
                    Module1.Free(pDotArray);
                    Module1.Free(pAtts);
                    Module1.Free(pGiValues);
                    return 0;
                }

                Module1.memset(pWeights, 0, (uint)(sizeof(double) * nDotCount * nDotCount));

                for (int nIndex = 0; nIndex < nDotCount * nDotCount; nIndex++)
                {
                    pWeights[nIndex] = Weights[nIndex];
                }

                // The weights path writes one Gi value per point. There is no Z-score buffer here.
                nIsHaveCal = Module1._SpatialGetisOrdGi(
                    pDotArray, pAtts, nDotCount, pWeights, pGiValues, 1);
            }
            else if (RasDataSet != null)
            {
                pDataSet = RasDataSet.Handle.ToPointer();

                if (pDataSet != null)
                {
                    // Used only when no weight array was passed and the raster handle's pointer is
                    // non-null.
                    nIsHaveCal = Module1._SpatialGetisOrdGiByRas(
                        pDotArray, pAtts, nDotCount, pDataSet, pGiValues, 1);
                }
            }
            else
            {
                nIsHaveCal = 0;
            }

            if (nIsHaveCal == 1)
            {
                // GiValues is allocated and filled only when the native routine returns 1.
                GiValues = new double[nDotCount];

                for (int nIndex = 0; nIndex < nDotCount; nIndex++)
                {
                    GiValues[nIndex] = pGiValues[nIndex];
                }

                nIsSus = 1;
            }

            //释放必要的资源
            Module1.Free(pDotArray);
            Module1.Free(pAtts);
            // Frees the three fixed buffers, plus the weight buffer when it was allocated.
            Module1.Free(pGiValues);

            if (pWeights != null)
            {
                Module1.Free(pWeights);
            }

            //根据返回值判断函数执行情况
            if (nIsSus == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
