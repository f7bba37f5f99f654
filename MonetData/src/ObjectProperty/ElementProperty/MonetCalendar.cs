using System;
using System.Windows;
using System.Windows.Media;

namespace MonetData.ObjectProperty.ElementProperty
{
    /// <summary>
    /// 承載活月曆的資訊
    /// </summary>
    public class MonetCalendar : Base.ObjectPropertyBase
    {
        /// <summary>
        /// Border, background, gridline, title, cell and mini-month styles are created here.
        /// HourNumberTexStyle, DayNumberTextStyle and DayNameTextStyle start null and must be set
        /// before use.
        /// </summary>
        public MonetCalendar()
        {
            this.Border = new BorderStyle();
            this.BackgroundProperties = new Background();
            this.GridlineProperties = new Gridline();
            this.HeaderGridlineProperties = new Gridline();
            this.TitleTextStyle = new TextStyle();
            this.CellTextStyle = new TextStyle();
            this.MiniMonthTextStyle = new TextStyle();
        }
        /// <summary>
        /// 月曆類型
        /// </summary>
        public MonetData.Enum.CalendarSubType CalendarType { get; set; }

        /// <summary>
        /// 曆的開始日
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 月曆的結束日 當分多頁的時候會用一下 
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 月曆的起始天 當diary的時候會用到
        /// sysStartingDayOfWeek
        /// </summary>          
        public DayOfWeek SysStartingDayOfWeek { get; set; }

        /// <summary>
        /// titleFormat
        /// </summary>         
        public string TitleFormat { get; set; }

        /// <summary>
        /// 星期天的起始ID 設定給CalendarObj
        /// </summary>        
        public int DayNameFormatID { get; set; }

        /// <summary>
        /// 是否要使用24小時制
        /// </summary>       
        public bool IsUse24HourFormat { get; set; }

        /// <summary>
        /// 是否要顯示mini月曆
        /// </summary>     
        public bool IsMiniMonthVisible { get; set; }

        /// <summary>
        /// 是否要顯示備忘備註
        /// </summary>  
        public bool IsEventPlannerNotesVisible { get; set; }

        /// <summary>
        /// 是否要顯示假日
        /// </summary>
        public bool IsEventPlannerHolidayVisible { get; set; }
        
        /// <summary>
        /// 月曆的邊界資訊
        /// </summary>
        public BorderStyle Border { get; set; }

        /// <summary>
        /// 月曆背景的當名pattern
        /// </summary>                
        public MonetData.Enum.CalendarBackgroundPattern BackgroundNamePattern { get; set; }

        /// <summary>
        /// 月曆背景 
        /// </summary>                
        public MonetData.Enum.CalendarBackgroundPattern BackgroundPattern { get; set; }

        /// <summary>
        /// 下拉式選單上的Background 包括cell和header的顏色 結構下方有repository說明
        /// </summary>                
        public Background BackgroundProperties { get; set; }
        
        /// <summary>
        /// Gridline 月曆格子的Boday線
        /// </summary>                
        public Gridline GridlineProperties { get; set; }

        /// <summary>
        /// Header theday (HeaderGridline) 月曆上方日期的Boday線
        /// </summary>        
        public Gridline HeaderGridlineProperties { get; set; }

        /// <summary>
        /// 月曆標題的文字樣式
        /// </summary>
        public TextStyle TitleTextStyle { get; set; }

        /// <summary>
        /// 月曆Cellsdiary文字樣式
        /// </summary>
        public TextStyle CellTextStyle { get; set; }

        /// <summary>
        /// 月曆minimonthstudy文字樣式
        /// </summary>
        public TextStyle MiniMonthTextStyle { get; set; }

        /// <summary>
        /// HourNumberTexStyle 時間的文字樣式
        /// </summary>
        public TextStyle HourNumberTexStyle { get; set; }

        /// <summary>
        /// DayNumberTextStyle上 date數的文字樣式
        /// </summary>       
        public TextStyle DayNumberTextStyle { get; set; }

        /// <summary>
        /// DayNameTextStyle前 星期的文字樣式       
        /// </summary>
        public TextStyle DayNameTextStyle { get; set; }

        /// <summary>
        /// 星期轉換
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static int ConvertDayOfWeek(DayOfWeek day)
        {
            // Maps .NET's Sunday-first numbering to a Monday-first index: Monday 0 up to Saturday
            // 5, Sunday 6, since (int)Saturday is 6. Example: Wednesday (3) gives 2.
            if (day == DayOfWeek.Sunday)
            {
                return (int)DayOfWeek.Saturday;
            }
            return (int)day - 1;
        }

        /// <summary>
        /// 星期轉換
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static DayOfWeek ConvertDayOfWeek(int day)
        {
            // Reverse of the mapping above: 0 to 5 give Monday to Saturday. Any value of 6 or
            // more, and also any negative value, gives Sunday. Example: 2 gives Wednesday, 9 gives
            // Sunday.
            if (day < 6)
            {
                return (DayOfWeek)(day + 1);
            }
            return DayOfWeek.Sunday;
        }

        /// <summary>
        /// Values 0 to 2 fix the order left, center, right and top, center, bottom; reordering
        /// changes the stored numbers.
        /// </summary>
        public enum TblHorizontalAlignment
        {
            THALIGN_LEFT = 0,
            THALIGN_CENTER = 1,
            THALIGN_RIGHT = 2,
            // Names the calendar picture placement uses (PAShell, 013).
            Left = THALIGN_LEFT,
            Center = THALIGN_CENTER,
            Right = THALIGN_RIGHT
        };

        public enum TblVerticalAlignment
        {
            TVALIGN_TOP = 0,
            TVALIGN_CENTER = 1,
            TVALIGN_BOTTOM = 2,
            // Names the calendar picture placement uses (PAShell, 013).
            Top = TVALIGN_TOP,
            Center = TVALIGN_CENTER,
            Bottom = TVALIGN_BOTTOM
        };

        /// <summary>
        /// Calendar border settings; the Width and Transparency units are not given here.
        /// </summary>
        public class BorderStyle
        {
            /// <summary>
            /// 是否要顯示
            /// </summary>            
            public bool IsVisible { get; set; }

            /// <summary>
            /// Border name
            /// </summary>            
            public string ArtBorderName { get; set; }

            /// <summary>
            /// Border顏色
            /// </summary>           
            public Color  Color { get; set; }

            /// <summary>
            /// Border寬
            /// </summary>           
            public int Width { get; set; }

            /// <summary>
            /// Border透明度
            /// </summary>           
            public int Transparency { get; set; }
        }
        /// <summary>
        /// 月曆的背景色設定
        /// </summary>
        public class Background
        {
            /// <summary>
            /// 月曆Cell的洋橘色
            /// </summary>            
            public Color CellBackgound1 { get; set; }

            /// <summary>
            /// 月曆Cell的Transparency
            /// </summary>           
            public int CellBackgoundTransparency1 { get; set; }

            /// <summary>
            /// 月曆Cell的洋橘色(第二個區塊)
            /// </summary>
            public Color CellBackgound2 { get; set; }

            /// <summary>
            /// 月曆Cell的Transparency(第二個區塊)
            /// </summary>            
            public int CellBackgoundTransparency2 { get; set; }

            /// <summary>
            /// 月曆的header的背景色
            /// </summary>
            /// <value></value>  
            public Color HeaderBackgound1 { get; set; }

            /// <summary>
            /// 月曆的headr的背景色Transparency
            /// </summary>            
            public int HeaderBackgoundTransparency1 { get; set; }

            /// <summary>
            /// 月曆的header的背景色(第二個區塊)
            /// </summary>     
            public Color HeaderBackgound2 { get; set; }

            /// <summary>
            /// 月曆的header的背景色Transparency(第二個區塊)
            /// </summary>            
            public int HeaderBackgoundTransparency2 { get; set; }

            /// <summary>
            /// 月曆的HeaderDate文字色
            /// </summary>            
            public Color HeaderText1 { get; set; }

            /// <summary>
            /// 星期文字色(第二區塊)
            /// </summary>          
            public Color HeaderText2 { get; set; }

            /// <summary>
            /// 月曆的HeaderDate數字色
            /// </summary>                
            public Color HeaderNumber1 { get; set; }

            /// <summary>
            /// 數字文字色(第二區塊)
            /// </summary>                
            public Color HeaderNumber2 { get; set; }
        }


        /// <summary>
        /// Shared by body and header gridlines; the two flags switch horizontal and vertical lines
        /// independently.
        /// </summary>
        public class Gridline
        {
            /// <summary>
            /// 水平
            /// </summary>            
            public bool ShowHorizontal { get; set; }

            /// <summary>
            /// 垂直
            /// </summary>            
            public bool ShowVertical { get; set; }

            /// <summary>
            /// gridline顏色
            /// </summary>           
            public Color Color { get; set; }

            /// <summary>
            /// Gridline寬
            /// </summary>            
            public int Width { get; set; }

            /// <summary>
            /// Gridline透明度
            /// </summary>            
            public int Transparency { get; set; }
        }

        /// <summary>
        /// Public fields rather than properties; each flag marks a mixed value across the selected
        /// text.
        /// </summary>
        public class TextStatus
        {
            /// <summary>
            /// 加上要load體
            /// </summary>
            public bool MultipleFonts;

            /// <summary>
            /// 加上要load體
            /// </summary>
            public bool MultipleSizes;

            /// <summary>
            /// 加上要loadStyle
            /// </summary>
            public bool MultipleStyles;

            /// <summary>
            /// 水平
            /// </summary>
            public bool MultipleHorAlign;

            /// <summary>
            /// 垂直
            /// </summary>
            public bool MultipleVerAlign;

            /// <summary>
            /// 文字色
            /// </summary>
            public bool MultipleColors;
        }

        /// <summary>
        /// Each Ignore flag pairs with a setting. TextStatus is not created here, so it starts
        /// null.
        /// </summary>
        public class TextStyle
        {
            /// <summary>
            /// TextStatus
            /// </summary>            
            public TextStatus TextStatus { get; set; }

            /// <summary>
            /// 字體
            /// </summary>            
            public string FontName { get; set; }

            /// <summary>
            /// 忽略使用的體
            /// </summary>            
            public bool IgnoreFont { get; set; }

            /// <summary>
            /// 文字大小
            /// </summary>            
            public float FontSize { get; set; }

            /// <summary>
            /// 忽略文字大小
            /// </summary>            
            public bool IgnoreFontSize { get; set; }

            /// <summary>
            /// 粗體
            /// </summary>            
            public bool Bold { get; set; }

            /// <summary>
            /// 斜體
            /// </summary>            
            public bool Italic { get; set; }

            /// <summary>
            /// 底線
            /// </summary>            
            public bool Underline { get; set; }

            /// <summary>
            /// 忽略Style
            /// </summary>            
            public bool IgnoreStyle { get; set; }

            /// <summary>
            /// 背景色
            /// </summary>            
            public Color BackgroundColor { get; set; }

            /// <summary>
            /// 顏色
            /// </summary>            
            public Color Color { get; set; }

            public bool IgnoreColor { get; set; }

            /// <summary>
            /// 水平
            /// </summary>            

            public TblHorizontalAlignment HorAlign { get; set; }

            public bool IgnoreHorAlign { get; set; }

            /// <summary>
            /// 垂直
            /// </summary>            
            public TblVerticalAlignment VerAlign { get; set; }

            public bool IgnoreVerAlign { get; set; }
        }
    }
}
