namespace RalteTec.GeoDataBase
{
    //数据文件扩展信息类@brief

    public class FileExtendInfo
    {
        /** @brief  是否允许扩展*/
        public bool IsExtendable;


        /** @brief  扩展方式*/
        public FileExtendMode ExtendMode;

        /** @brief   扩展单位*/
        public FileExtendUnit ExtendUnit;

        /** @brief  扩展大小*/
        public uint ExtendSize;

        /** @brief  最大容量*/
        public uint MaxFileSize;
    }
}
