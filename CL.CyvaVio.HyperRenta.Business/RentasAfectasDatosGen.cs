/*
 * Builds, entirely in its constructor, the general figures for affected income. The taxable base
 * and IPE credit come from grouped RLI nodes, and deferred income and IDPC credits from two
 * transitional balance tables. The Art. 33 credit comes from another table, four credit totals are
 * summed over the taxpayer's perceptions, and PPM payments are each adjusted by a variation
 * factor. Every new instance queries the database again, and the properties only hold the results.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{

    public class RentasAfectasDatosGen
    {
        public long BaseImp { get; set; } = 0;
        public long IngDif { get; set; } = 0;

        public long CreIdpcSin { get; set; } = 0;
        public long CreIdpcCon { get; set; } = 0;

        public long CreArt33 { get; set; } = 0;

        public long CreIpeRentas { get; set; } = 0;
        public long? CreIpeRetDiv { get; set; } = 0;

        public long? CreIdpcSinResSinDer { get; set; } = 0;
        public long? CreIdpcSinResConDer { get; set; } = 0;

        public long? CreIdpcConResSinDer { get; set; } = 0;
        public long? CreIdpcConResConDer { get; set; } = 0;

        public long PpmObl { get; set; } = 0;
        public long PpmVol { get; set; } = 0;

        public RentasAfectasDatosGen()
        {
            // Called before both grouped-node reads below, which take their values from this
            // grouping.
            FuncionesDB.AgruparMontosRLI(false);
            // Clamps a negative base to zero, so -500 becomes 0; the IPE credit on the next line
            // is not clamped.
            BaseImp = Math.Max(FuncionesDB.GetValorNodoRLIAgrupado("BaseImponible"), 0);
            CreIpeRentas = FuncionesDB.GetValorNodoRLIAgrupado("CreditoTotalDisponiblePorIPE");

            //Rentas Sujetas a impuestos
            SqlRow r = SqlZ.ExcQry("SELECT * FROM Shrt_SaldoRegimenTrans WHERE Regtra_idRegTra = 3", true).GetRow(0);
            // With no matching row, these three fields keep their initial 0.
            if (r != null)
            {
                IngDif = r.GetLng("Regtra_UtilidadBruta");
                CreIdpcSin = r.GetLng("Regtra_CreditoIDPCsinrestitucion");
                CreIdpcCon = r.GetLng("Regtra_CreditoIDPCconrestitucion");
            }

            r = SqlZ.ExcQry("SELECT * FROM Shrt_Saldo14Transitorio WHERE TTra_id14Tra = 3", true).GetRow(0);
            if (r != null)
            {
                // Adds to the first table's values, so either table can be missing and the other
                // still counts.
                IngDif += r.GetLng("TTra_UtilidadBruta");
                CreIdpcSin += r.GetLng("TTra_CreditoIDPCsinrestitucion");
                CreIdpcCon += r.GetLng("TTra_CreditoIDPCconrestitucion");
            }

            //Art 33 duodecies
            var a33 = SqlZ.ExcQry(@"SELECT * FROM ShrT_RentasAfectas", true).GetRow(0);
            if (a33 != null)
            {
                // Only the first row of the table is read.
                CreArt33 = a33.GetLng("CredArt33");
            }

            //Percepciones
            List<PercepcionDto> percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);

            // Each total adds several per-perception amounts across the whole list; an empty list
            // yields 0.
            CreIpeRetDiv = percepciones.Sum(p => p.SacCredIpe) + percepciones.Sum(p => p.SacAnioAntCredIpe);
            CreIdpcSinResSinDer = percepciones.Sum(p => p.SacNsrSinDev) + percepciones.Sum(p => p.NoSujetoSDDev) + percepciones.Sum(p => p.SacAnioAntSinDev) + percepciones.Sum(p => p.CredRX2016SDDev);
            CreIdpcSinResConDer = percepciones.Sum(p => p.SacNsrConDev) + percepciones.Sum(p => p.NoSujetoCDDev) + percepciones.Sum(p => p.SacAnioAntConDev) + percepciones.Sum(p => p.CredRX2016CDDev);
            CreIdpcConResSinDer = percepciones.Sum(p => p.SacSrSinDev) + percepciones.Sum(p => p.CredRX2017SujetoSDDev);
            CreIdpcConResConDer = percepciones.Sum(p => p.SacSrConDev) + percepciones.Sum(p => p.CredRX2017SujetoCDDev);

            //PPM
            ContribuyenteDto c = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

            SqlRows rows = SqlZ.ExcQry(@"SELECT * FROM ShrT_ReajustesPPM_obl ORDER BY fechaPago", true);
            foreach (SqlRow row in rows)
            {
                long monto = row.GetLng("monto");
                DateTime fechaPago = Convert.ToDateTime(row.GetStr("fechaPago"));

                long reajustePPM;
                // That month's mandatory payment is taken as is. Other payments are multiplied by
                // the variation from the payment date to the activity end date and rounded, so
                // monto 1000 with Valor 1.05 gives 1050.
                if (fechaPago.Month == 1 && fechaPago.Year == 2023)
                    reajustePPM = monto;
                else
                    reajustePPM = (monto * VariacionBll.ObtenerVariacion(fechaPago, c.FechaFinActividad, false).SingleOrDefault().Valor).ToLongAproximado();

                PpmObl += reajustePPM;
            }

            // Reuses rows for the voluntary table, in the same payment-date order.
            rows = SqlZ.ExcQry(@"SELECT * FROM ShrT_ReajustesPPM_vol ORDER BY fechaPago", true);
            foreach (SqlRow row in rows)
            {
                long monto = row.GetLng("monto");
                DateTime fechaPago = Convert.ToDateTime(row.GetStr("fechaPago"));
                // Voluntary payments are rounded like the mandatory loop but have no January 2023
                // exception, as on the PPM adjustment screen.
                long reajustePPM = (monto * VariacionBll.ObtenerVariacion(fechaPago, c.FechaFinActividad, false).SingleOrDefault().Valor).ToLongAproximado();

                PpmVol += reajustePPM;
            }
        }
    }
}
