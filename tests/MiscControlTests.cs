/*
 * Exercises assorted Brironex controls inside throwaway forms: the schedule and calendar defaults,
 * the progress gauge's timed sweep, aborting a background worker, check-box keys, a desktop
 * button's double-click and a rounded button region. Timers and painting run only while Windows
 * messages are processed. Pump therefore runs the message loop on the test thread until a
 * condition holds or a time limit passes. Worker facts wait on ManualResetEvents with 2000 ms
 * timeouts, so a missing signal fails an assertion instead of hanging the run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SystemClass;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class MiscControlTests
    {
        // Runs the message loop, as a host's Application.Run does, until done() holds or ms pass.
        static void Pump(Func<bool> done, int ms)
        {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            // done() is tested before each DoEvents, with a 5 ms sleep between passes. On timeout
            // the loop simply returns, so callers assert afterwards. When done is always false, as
            // in the hidden-gauge fact, it runs for the full time.
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(5); }
        }

        [Fact]
        public void ScheduleAndCalendarCarryTheirCalendarAndPrintStyles()
        {
            // Translation entry for the calendar's Text; finally removes it because the map is
            // static.
            General.gblLangCaptions["Holiday Calendar"] = "Bidako Patro";
            try
            {
                using (Container container = new Container())
                using (Form form = new Form())
                {
                    BrironexSchedule schedule = new BrironexSchedule(container);
                    BrironexCalender calendar = new BrironexCalender(container) { Text = "Holiday Calendar" };
                    form.Controls.AddRange(new Control[] { schedule, calendar });
                    form.Show();
                    // Both controls must end up with identical calendar settings.
                    foreach (C1.C1Schedule.CalendarInfo info in new[] { schedule.CalendarInfo, calendar.CalendarInfo })
                    {
                        // The settings are joined into one string: en-US culture, M/d/yyyy dates,
                        // a working day from 07:00 to 19:00 in 30-minute slots, and Monday to
                        // Friday as work days.
                        Assert.Equal("en-US M/d/yyyy 07:00:00-19:00:00/00:30:00 Monday,Tuesday,Wednesday,Thursday,Friday",
                            $"{info.CultureInfo.Name} {info.DateFormatString} {info.StartDayTime}-{info.EndDayTime}/{info.TimeScale} {string.Join(",", info.WorkDays)}");
                    }
                    Assert.Equal(Day.Sunday, calendar.FirstDayOfWeek);
                    Assert.Equal("Bidako Patro", calendar.Text);
                    // The five print styles must appear in this order, and each must carry a
                    // preview image.
                    Assert.Equal(new[] { "Daily", "Week", "Month", "Details", "Memo" }, schedule.PrintInfo.PrintStyles.Select(p => p.StyleName));
                    Assert.All(schedule.PrintInfo.PrintStyles, p => Assert.NotNull(p.PreviewImage));
                }
            }
            finally
            {
                General.gblLangCaptions.Remove("Holiday Calendar");
            }
        }

        [Fact]
        public void GaugeSweepGrowsBy15EachTickAndWrapsFrom370To100()
        {
            using (Form form = new Form())
            {
                BrironexProgressBarForm gauge = new BrironexProgressBarForm();
                form.Controls.Add(gauge);
                form.Show();
                // Starting at 325, three 15-degree steps reach 370 and the next one wraps to 100.
                // The 325 itself is not recorded because the handler is attached afterwards.
                gauge.RadialGauge.SweepAngle = 325;
                // Each sweep set repaints the gauge control; a slow DoEvents may hold two ticks.
                List<double> seen = new List<double>();
                gauge.Controls[0].Invalidated += (s, e) =>
                {
                    // LastOrDefault gives 0 on an empty list, so the first angle is always
                    // recorded; later invalidations at an unchanged angle are ignored.
                    if (seen.LastOrDefault() != gauge.RadialGauge.SweepAngle) { seen.Add(gauge.RadialGauge.SweepAngle); }
                };
                // Stops as soon as 100 has been seen; if two seconds pass first, the sequence
                // check fails.
                Pump(() => seen.LastOrDefault() == 100, 2000);
                Assert.Equal(new double[] { 340, 355, 370, 100 }, seen);
            }
        }

        [Fact]
        public void GaugeSweepStaysWhileTheGaugeIsHidden()
        {
            using (Form form = new Form())
            {
                BrironexProgressBarForm gauge = new BrironexProgressBarForm();
                form.Controls.Add(gauge);
                form.Show();
                gauge.Visible = false;
                // With no stop condition the loop runs the full 350 ms, and afterwards the angle
                // must still be 100.
                Pump(() => false, 350);
                Assert.Equal(100, gauge.RadialGauge.SweepAngle);
            }
        }

        [Fact]
        public void AbortWorkerStopsTheRunningDoWork()
        {
            // A host starts the worker from its UI thread; xunit's own context would wait for a
            // completion that an aborted job never posts.
            SynchronizationContext xunitContext = SynchronizationContext.Current;
            // The earlier context is put back in finally, so later tests on this thread get
            // xunit's context again.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (ManualResetEvent started = new ManualResetEvent(false), stopped = new ManualResetEvent(false))
                using (BrironexBackGroundWorker worker = new BrironexBackGroundWorker())
                {
                    // Captured inside DoWork to prove that the work ran on a different thread from
                    // the test.
                    Thread workThread = null;
                    bool finished = false;
                    worker.DoWork += (s, e) =>
                    {
                        // The 5000 ms sleep outlasts the 2000 ms waits, so stopped is signalled in
                        // time only if the abort cuts the sleep short. finally sets stopped
                        // however DoWork ends, and finished stays false when the sleep is cut
                        // short.
                        try { workThread = Thread.CurrentThread; started.Set(); Thread.Sleep(5000); finished = true; }
                        finally { stopped.Set(); }
                    };
                    worker.RunWorkerAsync();
                    Assert.True(started.WaitOne(2000));
                    worker.AbortWorker();
                    Assert.True(stopped.WaitOne(2000));
                    Assert.False(finished);
                    Assert.NotSame(Thread.CurrentThread, workThread);
                    // Once the aborted job is gone, a second AbortWorker is expected to throw
                    // NullReferenceException.
                    Assert.Throws<NullReferenceException>(() => worker.AbortWorker());
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(xunitContext);
            }
        }

        [Fact]
        public void AbortWorkerBeforeAnyWorkAndAfterItFinishedThrows()
        {
            using (ManualResetEvent done = new ManualResetEvent(false))
            using (BrironexBackGroundWorker worker = new BrironexBackGroundWorker())
            {
                // The fact expects NullReferenceException both before any RunWorkerAsync and after
                // a normal completion.
                Assert.Throws<NullReferenceException>(() => worker.AbortWorker());
                // Subscribed before the worker starts, so the completion cannot be missed; no
                // DoWork handler is attached here.
                worker.RunWorkerCompleted += (s, e) => done.Set();
                worker.RunWorkerAsync();
                Assert.True(done.WaitOne(2000));
                Assert.Throws<NullReferenceException>(() => worker.AbortWorker());
            }
        }

        class HostCheckBox : BrironexCheckBox
        {
            public HostCheckBox(IContainer container) : base(container, 10, 10, 80, 20, "chkActive", "Active", 0, true) { }

            /// <summary>
            /// Raises key-down and then key-up directly through the protected handlers, without the
            /// message loop or focus routing.
            /// </summary>
            public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); OnKeyUp(new KeyEventArgs(key)); }
        }

        class HostDesktopButton : BrironexDesktopButton
        {
            public HostDesktopButton(IContainer container) : base(container, 10, 40, 80, 30, 1, true, "Open", "btnOpen") { }

            // The mouse messages of a double-click: down, up, double-click, up.
            public void DoubleClickAt(int x, int y)
            {
                foreach (int msg in new[] { 0x201, 0x202, 0x203, 0x202 })
                {
                    // wParam 1 is the left-button flag, and lParam packs the client point with y
                    // in the high 16 bits and x in the low 16 bits, so (5, 5) becomes 0x50005.
                    Message m = Message.Create(Handle, msg, (IntPtr)1, (IntPtr)((y << 16) | x));
                    // Calling WndProc directly skips the message queue, so the button handles the
                    // four messages in order at once.
                    WndProc(ref m);
                }
            }
        }

        [Fact]
        public void CheckBoxReturnMovesOnEscapeClosesAndDesktopButtonRaisesItsDoubleClick()
        {
            using (Container container = new Container())
            using (Form form = new Form())
            {
                HostCheckBox chk = new HostCheckBox(container);
                HostDesktopButton btn = new HostDesktopButton(container);
                int doubleClicks = 0;
                btn.MouseDoubleClick += (s, e) => doubleClicks++;
                form.Controls.AddRange(new Control[] { chk, btn });
                form.Show();
                // The double-click is sent before focus moves, and exactly one MouseDoubleClick is
                // expected.
                btn.DoubleClickAt(5, 5);
                Assert.Equal(1, doubleClicks);
                chk.Focus();
                // Return in the check box must move focus to the next control, the button. Escape
                // then disposes the whole form, and the later Dispose from the using block is
                // harmless on an already disposed form.
                chk.Press(Keys.Return);
                Assert.True(btn.Focused);
                chk.Press(Keys.Escape);
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void RoundBorderRoundsTheButtonsCornersOnPaint()
        {
            using (Form form = new Form())
            {
                BrironexButton btn = new BrironexButton { RoundBorder = true, Size = new Size(80, 30) };
                form.Controls.Add(btn);
                form.Show();
                // The region is expected only after a paint, so the loop pumps messages until it
                // is set, for up to one second.
                Pump(() => btn.Region != null, 1000);
                // The top-left corner lies outside the rounded region, while the centre of the
                // 80x30 button lies inside it.
                Assert.False(btn.Region.IsVisible(0, 0));
                Assert.True(btn.Region.IsVisible(40, 15));
            }
        }
    }
}
