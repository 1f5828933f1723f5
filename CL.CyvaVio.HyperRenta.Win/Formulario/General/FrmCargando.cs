using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Loading indicator. FrmMenu.ShowCargando shows it with ShowDialog on a worker thread, and the
    /// UI thread ends it with CancelCargando.
    /// </summary>
    public partial class FrmCargando : Form
    {
        /// <summary>
        /// Set by CancelCargando; a cancel that comes before the window is shown closes it as soon
        /// as it appears.
        /// </summary>
        private volatile bool _cancelado;

        public FrmCargando()
        {
            InitializeComponent();
            lblCargando.Text = ResourceSelnoRix.MsgCargaDatos;
        }

        /// <summary>
        /// Starts the moving bar.
        /// </summary>
        public void RunCargando()
        {
            pbCargando.Style = ProgressBarStyle.Marquee;
            pbCargando.MarqueeAnimationSpeed = 30;
        }

        /// <summary>
        /// Closes the indicator from any thread.
        /// </summary>
        public void CancelCargando()
        {
            _cancelado = true;
            // The window belongs to the thread that shows it, so the close is posted to it.
            if (IsHandleCreated && Visible)
                BeginInvoke(new MethodInvoker(Close));
        }

        private void FrmCargando_Shown(object sender, EventArgs e)
        {
            if (_cancelado)
                Close();
        }
    }
}
