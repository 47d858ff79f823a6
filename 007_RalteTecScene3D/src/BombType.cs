namespace RalteTec.Scene3D
{
    /// <summary>
    /// Values 0 to 2 select the explosion style; Random_Bomb is the default value.
    /// </summary>
    public enum BombType
    {
        //
        //   总结:
        //     轴向爆炸
        Axial_Bomb = 2,
        //
        //   总结:
        //     整体爆炸
        Whole_Bomb = 1,
        //
        //   总结:
        //     随机爆炸
        Random_Bomb = 0
    }
}
