/*
 * Static pass-through methods that send reads, deletions by id and saves of SaldoRegimenTransDto
 * lists straight to SaldoRegimenTransDal, with no checks or state here.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class SaldoRegimenTransBll
    {
        public static List<SaldoRegimenTransDto> ObtenerSaldoRegimenTransDto()
        {
            return SaldoRegimenTransDal.ObtenerSaldoRegimenTrans();
        }

        public static void EliminarSaldoRegimenTransDto(int id)
        {
            SaldoRegimenTransDal.EliminarSaldoRegimenTrans(id);
        }

        /// <summary>
        /// Unlike the Saldo14Transitorio save, this one takes only the list, with no regime or
        /// contributor id.
        /// </summary>
        public static void GuardarSaldoRegimenTransDto(List<SaldoRegimenTransDto> ent)
        {
            SaldoRegimenTransDal.GuardarSaldoRegimenTrans(ent);
        }
    }
}
