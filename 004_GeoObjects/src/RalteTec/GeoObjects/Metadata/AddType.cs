namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 数据保存类型
    /// </summary>
   public enum AddType
   {
        /// <summary>
        /// Only value; zero stands for picture data.
        /// </summary>
        Picture=0,
   }
}
