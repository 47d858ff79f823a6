namespace RalteTec.GeoDataBase
{
    //数据文件信息类@brief

    public class DBFileInfo
    {
        /** @brief  文件路径*/
        public string FilePath;
        /** @brief  文件初始大小*/
        public uint InitSize;
        /** @brief  文件扩展信息*/
        public FileExtendInfo ExtendInfo;
    }
}
