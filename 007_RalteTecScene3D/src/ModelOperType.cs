namespace RalteTec.Scene3D
{
    /// <summary>
    /// Starts at 1, so a zero value names no model action.
    /// </summary>
    public enum ModelOperType
    {
        //
        //   总结:
        //     更新模型
        UpdateMdl = 3,
        //
        //   总结:
        //     删除模型
        DeleteMdl = 2,
        //
        //   总结:
        //     添加模型
        AppendMdl = 1
    }
}
