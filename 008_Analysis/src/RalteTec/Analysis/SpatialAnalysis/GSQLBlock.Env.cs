namespace RalteTec.Analysis.SpatialAnalysis
{
    /// <summary>
    /// The part of GSQLBlock that closes the SQL environment when the object goes.
    /// </summary>
    public partial class GSQLBlock
    {
        /// <summary>
        /// Releases the environment of the block given by the caller; the block itself stays the
        /// caller's.
        /// </summary>
        private unsafe void CloseEnv()
        {
            if (this.m_native != null)
            {
                Module1.ReleaseEnvironment(m_native);
            }
        }
    }
}
