using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrewControl.Tests
{
    /// <summary>
    /// Drives the main window as a user does: its menu commands, the panels' own controls and the
    /// message loop, which the Windows Forms timers need.
    /// </summary>
    static class Ui
    {
        public static parentForm MainWindow()
        {
            var Window = new parentForm();
            Window.Show();
            return Window;
        }

        public static void Command(parentForm Window, string Text)
        {
            Window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(Item => Item.Text == Text).PerformClick();
            Pump(50);
        }

        public static PID AddPid(parentForm Window)
        {
            Command(Window, "Add PID Controller");
            return (PID)Window.LoadedDevices.Last();
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> Condition, int Milliseconds = 3000)
        {
            var Clock = Stopwatch.StartNew();
            while (!Condition() && Clock.ElapsedMilliseconds < Milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return Condition();
        }

        public static void Pump(int Milliseconds)
        {
            PumpUntil(() => false, Milliseconds);
        }

        public static T Find<T>(Control Panel, string Name) where T : Control
        {
            return (T)Panel.Controls.Find(Name, true).Single();
        }

        public static string Text(Control Panel, string Name)
        {
            return Find<TextBox>(Panel, Name).Text;
        }

        /// <summary>Types the text into the PID panel's box and presses Enter.</summary>
        public static void Type(PID Panel, string Name, string Text)
        {
            var Box = Find<TextBox>(Panel, Name);
            Box.Text = Text;
            typeof(PID).GetMethod("TextBox_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Panel, new object[] { Box, new KeyPressEventArgs('\r') });
        }
    }
}
