using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrewControl
{
    /// <summary>
    /// The Data Log chart of a PID panel. It keeps the recent samples and draws set point, process
    /// value and output as three lines across its width, one pixel a sample, newest at the right,
    /// scaled between yMin and yMax. A sample outside that range widens it.
    /// </summary>
    public class StripChart : Control
    {
        public const int MaxSamples = 2000;
        public double yMin = 0;
        public double yMax = 1;
        private Queue<double[]> samples = new Queue<double[]>(MaxSamples);
        private static readonly Pen[] LinePens = { Pens.Green, Pens.Blue, Pens.Red };

        public StripChart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public void addSample(double setPoint, double processValue, double output)
        {
            var sample = new double[] { setPoint, processValue, output };
            yMin = Math.Min(yMin, sample.Min());
            yMax = Math.Max(yMax, sample.Max());
            while (samples.Count >= MaxSamples) samples.Dequeue();
            samples.Enqueue(sample);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var shown = samples.Skip(Math.Max(0, samples.Count - ClientSize.Width)).ToArray();
            if (shown.Length < 2 || yMax <= yMin)
                return;
            double scale = (ClientSize.Height - 1) / (yMax - yMin);
            int left = ClientSize.Width - shown.Length;
            for (int line = 0; line < LinePens.Length; line++)
            {
                var points = new PointF[shown.Length];
                for (int i = 0; i < shown.Length; i++)
                    points[i] = new PointF(left + i, (float)((yMax - shown[i][line]) * scale));
                e.Graphics.DrawLines(LinePens[line], points);
            }
        }
    }
}
