/*
 * One parameter entry keyed by table and record number, with short and long texts and a string
 * value.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ParametroDto
    {
        public int? ParTabla { get; set; }
        public int? ParRegistro { get; set; }
        public string ParGlosaCorta { get; set; }
        public string ParGlosaLarga { get; set; }
        public string ParValor { get; set; }
    }
}
