/*
 * Routes exceso-retiro and saldo-inicial reads and writes to three data classes:
 * SaldoInicialBaseDal, SaldoInicialDal and SaldoInicialDbfDal in the Dbf namespace. Which class
 * serves a call depends on the method, not on the DTO type. Saving a withdrawal goes to
 * SaldoInicialDal but deleting one goes to SaldoInicialDbfDal, and base balances can be read from
 * either SaldoInicialDal or SaldoInicialBaseDal.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.Dbf;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class SaldoInicialBll
    {
        public static List<ExcesoRetiroDto> ObtenerExcesoRetiroBase()
        {
            List<ExcesoRetiroDto> retiros = new List<ExcesoRetiroDto>();
            // The caller receives the list returned by SaldoInicialBaseDal, since the assignment
            // replaces the one created above.
            retiros = SaldoInicialBaseDal.ObtenerExcesoRetiros();
            return retiros;
        }

        public static List<ExcesoRetiroDto> ObtenerExcesoRetiroHr14()
        {
            List<ExcesoRetiroDto> retiros = new List<ExcesoRetiroDto>();
            // Same pattern, but the HR14 data is read from SaldoInicialDal rather than
            // SaldoInicialBaseDal.
            retiros = SaldoInicialDal.ObtenerExcesoRetiroHr14();
            return retiros;
        }

        /// <summary>
        /// The withdrawal to remove is identified by both cntId and rut, and the deletion goes
        /// through the Dbf data class.
        /// </summary>
        public static void EliminarRetiro(int cntId, int rut)
        {
            SaldoInicialDbfDal.EliminarRetiro(cntId, rut);
        }

        public static void GuardarRetiro(ExcesoRetiroDto retiro)
        {
            //GuardarRetirosExceso
            SaldoInicialDal.GuardarRetirosExceso(retiro);
        }

        /// <summary>
        /// The list overload calls the same GuardarRetirosExceso name as the single-item overload,
        /// with the whole list passed in one call.
        /// </summary>
        public static void GuardarRetiro(List<ExcesoRetiroDto> retiro)
        {
            //GuardarRetirosExceso
            SaldoInicialDal.GuardarRetirosExceso(retiro);
        }

        public static void EliminarSaldosIniciales()
        {
            SaldoInicialDal.EliminarSaldosIniciales();
        }

        public static void GuardarSaldosInicialesBase(SaldoInicialBaseDto dto,
            SaldoInicialBaseDto dto21)
        {
            // The second DTO is passed alongside the first in one data-layer call; the
            // one-argument overload below omits it.
            SaldoInicialDal.GuardarSaldosInicialesBase(dto, dto21);
        }

        public static void GuardarSaldosInicialesBase(SaldoInicialBaseDto dto)
        {
            SaldoInicialDal.GuardarSaldosInicialesBase(dto);
        }
        public static SaldoInicialBaseDto ObtenerSaldosBase()
        {
            // Reads from SaldoInicialDal, whereas ObtenerSaldosInicialesBase returns the same DTO
            // type from SaldoInicialBaseDal.
            return SaldoInicialDal.ObtenerSaldosBase();
        }

        public static SaldoRaiTransicionDto ObtenerSaldosBaseRaiTran()
            {
                 return SaldoInicialDal.ObtenerSaldosBaseRaiTran();
            }
        
        public static SaldoInicialBaseDto ObtenerSaldosInicialesBase()
        {
            //ObtenerSaldosInicialesBase
            return SaldoInicialBaseDal.ObtenerSaldoInicialBase();
        }

        public static SaldoInicialBaseDto ObtenerSaldoInicialCred21Base()
        {
            return SaldoInicialBaseDal.ObtenerSaldoInicialCred21Base();
        }

        /// <summary>
        /// Returns the data layer's long value unchanged.
        /// </summary>
        public static long ObtenerCPTInicialBase()
        {
            return SaldoInicialBaseDal.ObtenerCPTInicialBase();
        }

    }
}
