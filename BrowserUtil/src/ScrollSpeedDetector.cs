/*
 * Samples a scrollable subject's offset on a background-priority DispatcherTimer and raises
 * LowSpeed when scrolling slows below a limit, or when it stops after a fast or resized phase.
 * _delay records that an event is still owed. Start, the subject's size-change callback and fast
 * scrolls set it, and raising LowSpeed clears it.
 */
using System;
using System.Windows.Threading;

namespace BrowserUtil
{
  public class ScrollSpeedDetector
  {

    IScrollableSubject _subject;
    DispatcherTimer _timer;
    double _oldOffset;
    bool _delay;

    public ScrollSpeedDetector(IScrollableSubject subject)
    {
      _subject = subject;
      _subject.SizeChangedHandler = ResetScrollState;
      SetDefaultProfile();
    }

    private void SetDefaultProfile()
    {
      this.ScrollSpeedDetectionInterval = 200;
      this.ScrollSpeedLimit = 1d;
    }

    void ResetScrollState()
    {
      _delay = true;
    }

    public int ScrollSpeedDetectionInterval { get; set; }

    public double ScrollSpeedLimit { get; set; }


    public IScrollableSubject Subject
    {
      get
      {
        return _subject;
      }
    }



    public delegate void LowSpeedDelegate();

    public event LowSpeedDelegate LowSpeed;

    public void Start()
    {
      ResetScrollState();

      if (_timer == null)
      {
        // Created once, on the dispatcher of the thread that first calls Start, with the interval
        // value held at that moment.
        _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(this.ScrollSpeedDetectionInterval), DispatcherPriority.Background, OnTimer, Dispatcher.CurrentDispatcher);
      }

      if (!_timer.IsEnabled)
      {
        _timer.Start();
      }
    }

    public void Stop()
    {
      if (_timer != null && _timer.IsEnabled)
      {
        _timer.Stop();
      }

    }

    void OnTimer(object sender, EventArgs e)
    {
      const double kDelayThreshhold = 5d; // smaller than touch slope

      // A movement of 5 units or less per tick counts as stopped.
      if (Math.Abs(_subject.Offset - _oldOffset) > kDelayThreshhold)
      {
        var diff = _subject.Offset - _oldOffset;
        var speed = (diff / this.ScrollSpeedDetectionInterval);
        // speed is units per millisecond, so times 1000 gives units per second, compared against
        // ScrollSpeedLimit times 96. With the defaults, a 200 ms tick that moves 50 gives 250 per
        // second, which sets _delay; a move of 15 gives 75 per second, which raises LowSpeed.
        if (Math.Abs(speed) * 1000 < ScrollSpeedLimit * 96)
        {
          RaiseLowSpeedEvent();
          _delay = false;
        }
        else
        {
          _delay = true;
        }
      }
      else
      {
        // quickly raise an event when user stop scrolling
        if (_delay)
        {
          RaiseLowSpeedEvent();
          _delay = false;
        }
      }

      _oldOffset = _subject.Offset;
    }

    void RaiseLowSpeedEvent()
    {
      if (LowSpeed != null)
      {
        LowSpeed();
      }
    }
  }
}
