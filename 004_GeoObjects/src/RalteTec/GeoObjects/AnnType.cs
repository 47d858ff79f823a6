/*
 * Annotation kinds; TextAnno.AnnType always reports Text, and Unknown is -1 rather than zero.
 */
namespace RalteTec.GeoObjects
{
    /// <summary>
    /// 标注类型
    /// </summary>
    public enum AnnType  
    {
        Unknown= -1,
        Text = 0,
        HTML = 1,
        //ttf字体的标注对象 
        Att = 2,
        Dim = 3,
        Arc = 4,
        CirCle = 5,
        Image = 6  
    }
}
