using MonetData.Enum.PrintingConfig;

namespace MonetData.Struct
{
    /// <summary>
    /// Duplex動畫相關資訊
    /// </summary>
   public class DuplexAnimationInfo
    {
       /// <summary>
       /// bReturnContinue
       /// </summary>
       public bool bReturnContinue { get; set; }
       /// <summary>
       /// PrinterName
       /// </summary>
       public string PrinterName { get; set; }
       /// <summary>
       /// 0 open 1 folder 2none
       /// </summary>
       public AnimationSceneType SceneType { get; set; }
       /// <summary>
       /// CustomGuide
       /// </summary>
       public string CustomGuide { get; set; }
       /// <summary>
       /// FrontImage
       /// </summary>
       public System.Windows.Media.ImageSource FrontImage { get; set; }
       /// <summary>
       /// BackImage
       /// </summary>
       public System.Windows.Media.ImageSource BackImage { get; set; }
    }
}
