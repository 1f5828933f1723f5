namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(int value, int text)
        {
            Text = text.ToString();
            Value = value;
        }

        public ComboBoxItem(int value, string text)
        {
            Text = text;
            Value = value;
        }

        public ComboBoxItem(string value, string text)
        {
            Text = text;
            ValueStr = value;
            // SalidaComp is set only here, e.g. value "A1" and text "Renta" give "A1 - Renta". The
            // int constructors leave SalidaComp and ValueStr null.
            SalidaComp = ValueStr + " - " + Text;
        }

        public string Text { get; set; }
        public int Value { get; set; }
        public string ValueStr { get; set; }
        public string SalidaComp { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
