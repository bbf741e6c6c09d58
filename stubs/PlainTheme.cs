// Stand-in for DockPanelSuite's theme packages (ThemeVS2005, ThemeVS2015 and the rest), which the
// NuGet registry here does not serve. DockPanel shows no panel until its Theme is a real theme.
// This one takes over the library's own plain factories and adds the part they leave empty: a tab
// strip with one tab per panel. Their drop indicators are left unfinished, so a DockPanel with this
// theme keeps AllowEndUserDocking off (under Mono the library turns it off anyway).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BrewControl
{
    public class PlainTheme : ThemeBase
    {
        /// <param name="Plain">The extender of a DockPanel's own theme, holding the plain factories.</param>
        public PlainTheme(DockPanelExtender Plain)
        {
            Extender.AutoHideStripFactory = Plain.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = Plain.AutoHideWindowFactory;
            Extender.WindowSplitterControlFactory = Plain.WindowSplitterControlFactory;
            Extender.DockWindowFactory = Plain.DockWindowFactory;
            Extender.DockPaneSplitterControlFactory = Plain.DockPaneSplitterControlFactory;
            Extender.DockPaneCaptionFactory = Plain.DockPaneCaptionFactory;
            Extender.DockIndicatorFactory = Plain.DockIndicatorFactory;
            Extender.DockOutlineFactory = Plain.DockOutlineFactory;
            Extender.PaneIndicatorFactory = Plain.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = Plain.PanelIndicatorFactory;
            Extender.DockPaneStripFactory = new TabStripFactory();
        }

        private class TabStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        /// <summary>
        /// One tab per panel, left to right, showing its TabText; the active one is drawn in the
        /// window colour. Clicking and middle-clicking are handled by DockPaneStripBase through
        /// HitTest.
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TabPadding = 6;

            public TabStrip(DockPane pane)
                : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 2 * TabPadding;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                foreach (Tab Other in Tabs)
                {
                    int width = TextRenderer.MeasureText(Other.Content.DockHandler.TabText, Font).Width + 2 * TabPadding;
                    if (Other == tab)
                        return new Rectangle(x, 0, width, Height);
                    x += width;
                }
                return Rectangle.Empty;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point))
                        return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var Outline = new GraphicsPath();
                Outline.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return Outline;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
                Invalidate();
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.ControlDark);
                foreach (Tab tab in Tabs)
                {
                    Rectangle Bounds = GetTabBounds(tab);
                    e.Graphics.FillRectangle(tab.Content == DockPane.ActiveContent ? SystemBrushes.Window : SystemBrushes.Control, Bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, Bounds, SystemColors.ControlText);
                }
            }
        }
    }
}
