using System;

namespace MonetData.Struct
{
    /// <summary>
    /// 列印時使用的手續
    /// </summary>
    public class PrinterInfo
    {
        /// <summary>
        /// 印表機狀態
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 印表機名稱
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 列印端口該顯示的文字
        /// </summary>
        /// <remarks>
        /// 1==parrel
        /// 2==usb
        /// 4==network
        /// </remarks>
        public string Where { get; set; }

        /// <summary>
        /// 端口名稱
        /// </summary>
        public string PortName { get; set; }

        public string Comment { get; set; }

        public int Copies { get; set; }

        public bool Collate { get; set; }
    }
}
