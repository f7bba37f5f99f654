using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Progress
{
    /// <summary>
    /// Interaction logic for CircularProgressBar.xaml
    /// </summary>
    public partial class CircularProgressBar : UserControl
    {
        /// <summary>
        /// The static constructor runs once per process, so every Timeline in the app defaults to
        /// 30 frames per second, not just this control's.
        /// </summary>
        static CircularProgressBar()
        {
            //Animation timeline config for all animation;
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 30 });
        }

        public CircularProgressBar()
        {
            InitializeComponent();
        }
    }
}
