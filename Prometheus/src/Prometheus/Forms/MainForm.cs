/*
 * Hosts the renderer in a Windows Forms window and runs the whole draw loop inside the Shown
 * handler (called once the form is shown). The loop applies pending resizes, draws a frame, updates the title with a per-second
 * frame count and pumps messages with DoEvents. It stops when the renderer reports it is ready to
 * exit or the form is disposed. SizeChanged only sets a flag for the loop to consume, and WndProc
 * lets the renderer take messages before default handling.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using GameToolsDotNet.Rendering.DirectX;

using Prometheus.Rendering;

using Message = System.Windows.Forms.Message;

namespace Prometheus.Forms
{
    public partial class MainForm : Form
    {
        private PrometheusUIRenderer renderer = null;

        private long startTime;
        private int framesPerSecond = 0;

        /// <summary>
        /// Starts true so the first loop pass sizes the view to the maximized client area.
        /// </summary>
        private Boolean hasResized = true;

        /// <summary>
        /// Set once the draw loop has ended; until then a close request only asks the renderer to get ready.
        /// </summary>
        private Boolean drawLoopEnded = false;

        public MainForm()
        {
            InitializeComponent();

            RenderConfig renderConfig = new RenderConfig()
            {
                DebugLayerEnabled = false,

                UpAxis = UpAxis.Z,
                RightHandPerspective = true,

                DrawDistanceMinimum = 0.01f
            };

            renderer = new PrometheusUIRenderer(Handle, this.ClientSize, renderConfig);
        }

        private void MainForm_Shown(Object sender, EventArgs e)
        {
            String titleText = String.Format("Prometheus Pre-Alpha v{0}", Assembly.GetExecutingAssembly().GetName().Version);

            this.Show();
            this.Focus();

            if (!renderer.InitializeGraphics())
            {
                throw new Exception("Failed to initialize rendering layer");
            }

            renderer.RenderTime.CurrentTickCount = DateTime.Now.Ticks;
            this.startTime = DateTime.Now.Ticks;

            while (!renderer.ReadyToExit && !IsDisposed)
            {
                if (this.hasResized)
                {
                    renderer.ResizeView(this.ClientSize);
                    this.hasResized = false;
                }

                renderer.DrawFrame();

                // DateTime ticks are 100 ns, so 10,000,000 ticks is one second and the title shows
                // the frames drawn in that second.
                if (renderer.RenderTime.CurrentTickCount >= startTime + TimeSpan.TicksPerSecond)
                {
                    Text = String.Format("{0}: {1} fps", titleText, framesPerSecond);

                    this.framesPerSecond = 0;
                    this.startTime = renderer.RenderTime.CurrentTickCount;
                }

                this.framesPerSecond++;

                // Lets the application process some UI events
                Application.DoEvents();
            }

            // Cleanup runs only after the loop ends.
            drawLoopEnded = true;
            renderer.Cleanup();
            Application.Exit();
        }

        protected override void WndProc(ref Message m)
        {
            if (renderer != null)
            {
                // A nonzero result means the renderer handled the message, so default processing
                // is skipped.
                if (renderer.WndProcMessageUpdate(m.HWnd, (GameToolsDotNet.Utilities.WindowMessage)m.Msg, m.WParam, m.LParam) != IntPtr.Zero)
                {
                    return;
                }
            }

            base.WndProc(ref m);
        }

        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // If closing is cancelled, the loop keeps running until ReadyToExit is set. While the loop
            // runs the form stays open: the loop ends once the renderer is ready to exit and then
            // closes the form itself (Mono loses the end of a form closed inside the loop).
            if (!renderer.PrepareForShutdown() || !drawLoopEnded)
            {
                e.Cancel = true;
            }
        }

        private void MainForm_SizeChanged(Object sender, EventArgs e)
        {
            // Minimizing gives a zero-size client area, so skipping it keeps the last valid view
            // size.
            if (this.ClientSize.Width == 0 || this.ClientSize.Height == 0)
            {
                return;
            }

            this.hasResized = true;
        }
    }
}
