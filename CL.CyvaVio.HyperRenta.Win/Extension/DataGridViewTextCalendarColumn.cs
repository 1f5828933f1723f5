using System;
using System.Globalization;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    /// <summary>
    /// Grid column of dates: each cell shows its date as text (short date of the current culture)
    /// and is edited with a calendar. A DgvCalColTag in Tag bounds the dates that can be picked.
    /// </summary>
    public class DataGridViewTextCalendarColumn : DataGridViewColumn
    {
        public DataGridViewTextCalendarColumn() : base(new CalendarCell())
        {
        }

        /// <summary>
        /// Column with a tag, usually a DgvCalColTag with the date bounds.
        /// </summary>
        public DataGridViewTextCalendarColumn(object tag) : this()
        {
            Tag = tag;
        }

        /// <summary>
        /// Column whose cells are of the given type, a CalendarCell or one derived from it.
        /// </summary>
        public DataGridViewTextCalendarColumn(Type tipoCelda) : base((DataGridViewCell)Activator.CreateInstance(tipoCelda))
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !(value is CalendarCell))
                    throw new InvalidCastException("La plantilla de celda debe ser CalendarCell.");
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// Grid cell that holds a date (or nothing) shown as a short date and edited with a calendar.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            Style.Format = "d";
        }

        private static readonly bool EnMono = Type.GetType("Mono.Runtime") != null;

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        /// <summary>
        /// A new row starts with no date, so a required date is not filled in unseen.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return null; }
        }

        /// <summary>
        /// The calendar opens on the cell's date, or today when it holds none, within the
        /// column's DgvCalColTag bounds.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text cell would put its own text box in place of the calendar the grid built
            // for this cell, so there only the calendar is set up.
            if (!EnMono) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var calendario = DataGridView.EditingControl as CalendarEditingControl;
            if (calendario == null) return;

            DateTime minimo, maximo;
            var limites = OwningColumn == null ? null : OwningColumn.Tag as DgvCalColTag;
            calendario.MinDate = DateTimePicker.MinimumDateTime;
            calendario.MaxDate = DateTimePicker.MaximumDateTime;
            if (limites != null && DateTime.TryParse(limites.maxDate, out maximo)) calendario.MaxDate = maximo;
            if (limites != null && DateTime.TryParse(limites.minDate, out minimo)) calendario.MinDate = minimo;

            var valor = GetValue(rowIndex);
            DateTime fecha = valor is DateTime ? (DateTime)valor : DateTime.Today;
            if (fecha < calendario.MinDate) fecha = calendario.MinDate;
            if (fecha > calendario.MaxDate) fecha = calendario.MaxDate;
            calendario.Value = fecha;
        }
    }

    /// <summary>
    /// The calendar a CalendarCell is edited with.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool cambiado;

        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString("d", CultureInfo.CurrentCulture); }
            set
            {
                DateTime fecha;
                if (value is string && DateTime.TryParse((string)value, out fecha)) Value = fecha;
            }
        }

        public bool EditingControlValueChanged
        {
            get { return cambiado; }
            set { cambiado = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        /// <summary>
        /// The keys that move within a date (arrows, page and home/end) stay with the calendar.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// A date picked is reported to the grid as a change of the cell.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            cambiado = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
