// Stands in for Microsoft Report Viewer for Windows Forms (Microsoft.Reporting.WinForms), a report
// renderer that no package registry serves. Plain stand-in: it keeps the report name, data sources
// and parameters the program hands it, renders nothing, raises RenderingComplete when asked to
// refresh, and its print dialog prints nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Control that would show a rendered report; here an empty panel.</summary>
    public class ReportViewer : UserControl
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
        }

        public LocalReport LocalReport { get; private set; }
        public ServerReport ServerReport { get; private set; }
        public int DocumentMapWidth { get; set; }
        public bool ShowBackButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        /// <summary>Raised after each RefreshReport, as a renderer does when a render ends.</summary>
        public event RenderingCompleteEventHandler RenderingComplete;

        /// <summary>Renders nothing and reports the render as complete.</summary>
        public void RefreshReport()
        {
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs());
        }

        /// <summary>Empties the view; there is nothing rendered to clear here.</summary>
        public void Clear() { }

        /// <summary>No printer is driven here: the dialog is answered as cancelled.</summary>
        public DialogResult PrintDialog()
        {
            return DialogResult.Cancel;
        }
    }

    /// <summary>What every report has: its parameters and a refresh.</summary>
    public abstract class Report
    {
        public abstract void SetParameters(IEnumerable<ReportParameter> parameters);

        public abstract void Refresh();
    }

    /// <summary>A note the renderer leaves about a render.</summary>
    public class Warning
    {
        public string Message { get; set; }
    }

    /// <summary>A report processed on this machine from an embedded definition.</summary>
    public class LocalReport : Report
    {
        private readonly List<ReportParameter> parametros = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportEmbeddedResource { get; set; }
        public string DisplayName { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        /// <summary>Parameters set so far, the last value of each name kept.</summary>
        public IList<ReportParameter> Parameters { get { return parametros; } }

        public override void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var p in parameters) SetParameters(p);
        }

        public void SetParameters(ReportParameter parameter)
        {
            parametros.RemoveAll(p => p.Name == parameter.Name);
            parametros.Add(parameter);
        }

        public void SetBasePermissionsForSandboxAppDomain(System.Security.PermissionSet permissions) { }

        public override void Refresh() { }

        /// <summary>
        /// Would render the report in the given format (e.g. "PDF"); nothing is rendered here, so
        /// the result is empty and there are no warnings.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = string.Empty;
            encoding = string.Empty;
            fileNameExtension = string.Empty;
            streams = new string[0];
            warnings = new Warning[0];
            return new byte[0];
        }
    }

    /// <summary>A report held on a report server; only its access token is kept.</summary>
    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>A named set of rows a report reads.</summary>
    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>A named report parameter with its values as text.</summary>
    public class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }

        public ReportParameter(string name, string value) : this()
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class RenderingCompleteEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
}
