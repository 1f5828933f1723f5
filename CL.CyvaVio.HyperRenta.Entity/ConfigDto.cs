/*
 * Settings record in which every value is nullable, so an unset setting stays apart from false or
 * 0; the six Cred ints form a RegA triple and a RegB triple.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ConfigDto
    {
        public int Id { get; set; }
        public bool? ReconPpua { get; set; }
        public bool? PaisCdti { get; set; }
        public int? CredContar01EmpFueRegA { get; set; }
        public int? CredHasta31EmpFueRegA { get; set; }
        public int? CredPagVolEmpFueRegA { get; set; }
        public int? CredContar01EmpFueRegB { get; set; }
        public int? CredHasta31EmpFueRegB { get; set; }
        public int? CredPagVolEmpFueRegB { get; set; }
    }
}
