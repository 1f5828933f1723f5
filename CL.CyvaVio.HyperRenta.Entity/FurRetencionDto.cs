/*
 * Defines three report row types. RetencionIA_14D8Dto is the only one with logic: its constructor
 * turns null inputs into zero, and read-only properties derive a 35% figure from RentaAfecta and
 * then subtract the credit fields, the CredSj pair weighted at 65%. Ddjj1947Dto and Ddjj1948Dto
 * only hold nullable amounts and identifying fields.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Built only through its eight-argument constructor, since no parameterless one exists; the
    /// derived properties recompute on every read, so a later change to an input changes them too.
    /// </summary>
    public class RetencionIA_14D8Dto
    {
        public string NombrePropietario { get; set; }
        public int RUTPropietario { get; set; }
        public string Dig { get; set; }
        /// <summary>
        /// Joins the number and Dig with a hyphen, e.g. 1234 and "5" give "1234-5"; a null Dig
        /// leaves a trailing hyphen.
        /// </summary>
        public string RutFormat { get { return RUTPropietario.ToString() + "-" + Dig; } }
        public long RentaAfecta { get; set; }
        /// <summary>
        /// Multiplies RentaAfecta by 0.35 as a double and rounds to the nearest whole number,
        /// midpoints going to the even neighbour; e.g. 1000 gives 350.
        /// </summary>
        public long TasaRetencion { get { return (long)Math.Round(RentaAfecta * 0.35); } }
        public long CredNsjSinD { get; set; }
        public long CredNsjConD { get; set; }
        public long CredSjSinD { get; set; }
        public long CredSjConD { get; set; }
        /// <summary>
        /// Subtracts both CredNsj credits in full and the CredSj pair at 65% from TasaRetencion,
        /// floors at 0 and truncates to long. Example: RentaAfecta 1000 gives 350; with CredNsjSinD
        /// 50, CredNsjConD 0 and both CredSj values 100, 350 - 50 - 200 * 0.65 = 170. Credits
        /// larger than the retention yield 0, never a negative.
        /// </summary>
        public long ImpAdicRe { get { return (long)Math.Max(0d, TasaRetencion - CredNsjSinD - CredNsjConD - (CredSjSinD + CredSjConD) * 0.65); } }

        /// <summary>
        /// Each nullable amount falls back to 0, so the derived properties never see null; nom and
        /// dig are stored as given.
        /// </summary>
        public RetencionIA_14D8Dto(string nom, int rut, string dig, long? ren, long? NsjSinD, long? NsjConD, long? SjSinD, long? SjConD)
        {
            NombrePropietario = nom;
            RUTPropietario = rut;
            Dig = dig;
            RentaAfecta = ren ?? 0;

            CredNsjSinD = NsjSinD ?? 0;
            CredNsjConD = NsjConD ?? 0;
            CredSjSinD = SjSinD ?? 0;
            CredSjConD = SjConD ?? 0;
        }
    }

    /// <summary>
    /// Pure data row: amounts stay null when missing, and RutFormat joins RUTPropietario and sDv
    /// with a hyphen as in RetencionIA_14D8Dto.
    /// </summary>
    public class Ddjj1947Dto
    {
        public string NombrePropietario { get; set; }
        public int RUTPropietario { get; set; }
        public string sDv { get; set; }
        public string RutFormat { get { return RUTPropietario.ToString() + "-" + sDv; } }
        public int Tipo { get; set; }
        public string TipoGlosa { get; set; }
        public Nullable<long> PorAsignación { get; set; }
        public Nullable<long> BaseImponibleAfectaImpuestosF { get; set; }
        public Nullable<long> MontoDifImpFinales { get; set; }
        public Nullable<long> RetiroAño { get; set; }
        public Nullable<long> CredIDPCNSujetosSinDerecho { get; set; }
        public Nullable<long> CredIDPCNSujetosConDerecho { get; set; }
        public Nullable<long> CredIDPCSujetosSinDerecho { get; set; }
        public Nullable<long> CredIDPCSujetosConDerecho { get; set; }
        public Nullable<long> CredIPEContraIF { get; set; }
        public Nullable<long> CredImpAnoNSujeto { get; set; }
        public Nullable<long> CredImpSujetos65 { get; set; }
        public Nullable<long> CredArt33Bis { get; set; }
        public Nullable<long> PPMDisposicion { get; set; }
    }

    /// <summary>
    /// Data row with no derived members; it carries two identifier pairs, Rut/Dv and RutTC/DvTC,
    /// neither formatted here.
    /// </summary>
    public class Ddjj1948Dto
    {
        public DateTime? FechaRetiro { get; set; }

        public int SacId { get; set; }
        public int IdPersona { get; set; }
        public int CsoId { get; set; }
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        public Nullable<long> NumDividendo { get; set; }
        public Nullable<long> CantAcciones { get; set; }
        public Nullable<long> Monto { get; set; }
        public Nullable<long> ConCredito01 { get; set; }
        public Nullable<long> ConCredito31 { get; set; }
        public Nullable<long> ConCreditoIdpcVoluntario { get; set; }
        public Nullable<long> SinCredito { get; set; }
        public Nullable<long> RentasExentas { get; set; }
        public Nullable<long> Inr { get; set; }
        public Nullable<long> RentasRAP { get; set; }
        public Nullable<long> RentasIsfut { get; set; }
        public Nullable<long> AcumNoRestSinDev01 { get; set; }
        public Nullable<long> AcumNoRestConDev01 { get; set; }
        public Nullable<long> AcumRestSinDev01 { get; set; }
        public Nullable<long> AcumRestConDev01 { get; set; }
        public Nullable<long> Acum01CreditoIpe { get; set; }
        public Nullable<long> Acum31ConDev { get; set; }
        public Nullable<long> Acum31SinDev { get; set; }
        public Nullable<long> Acum31CreditoIpe { get; set; }
        public Nullable<long> CredImpTasaEx21Lir { get; set; }
        public Nullable<long> DevCapitalArt17 { get; set; }
        public int RutTC { get; set; }
        public string DvTC { get; set; }
        public Nullable<long> MontoExceso { get; set; }
        public string TipoPropietario { get; set; }
        public Nullable<long> Renex14tera { get; set; }
        public Nullable<long> RentasExcesoDistrD { get; set; }
        public Nullable<long> Rentas1983ISFUT { get; set; }
        public Nullable<long> RenCapPopu { get; set; }

        public Nullable<long> NoSujResSinDerechoDevol2020 { get; set; }
        public Nullable<long> NoSujResConDerechoDevol2020 { get; set; }
        public Nullable<long> SujResSinDerechoDevol2017 { get; set; }
        public Nullable<long> SujResConDerechoDevol2017 { get; set; }
        public Nullable<long> SujResSinDerechoDevol2016 { get; set; }
        public Nullable<long> SujResConDerechoDevol2016 { get; set; }

    }
}
