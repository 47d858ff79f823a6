namespace RalteTec.Scene3D
{
    /// <summary>
    /// Layer actions run from 1 to 6 with no zero member, so default(LayerOperType) matches no
    /// action.
    /// </summary>
    public enum LayerOperType
    {
        //
        //   总结:
        //     置为可编辑状态
        SetLayerUpdate = 6,
        //
        //   总结:
        //     置为激活状态
        SetLayerActive = 5,
        //
        //   总结:
        //     置为不可见状态
        SetLayerUnVisible = 4,
        //
        //   总结:
        //     置为可见状态
        SetLayerVisible = 3,
        //
        //   总结:
        //     添加图层
        SetLayerAppend = 2,
        //
        //   总结:
        //     删除图层
        SetLayerDelete = 1
    }
}
