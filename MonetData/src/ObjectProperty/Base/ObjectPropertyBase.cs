namespace MonetData.ObjectProperty.Base
{
    /// <summary>
    /// 物件屬性的基底類別
    /// </summary>
    public class ObjectPropertyBase
    {
    }
}
