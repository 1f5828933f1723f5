namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SaldoSemiIntegradoDto
    {
        public long? Sim_IdSemiInte { get; set; }
        public long? Sim_RAI { get; set; }
        public long? Sim_Excesosretiros { get; set; }
        public long? Sim_SACIDPCCRes { get; set; }
        public long? Sim_SACIDPCSRes { get; set; }
        public long? Ren_TotalSaldoSemiIntegradoDto 
        {
            get
            {
                // Unlike SaldoRentaAtribuidaDto, this sum uses lifted nullable addition, so a
                // single null part makes the total null. It has no floor at zero.
                return  Sim_RAI + Sim_Excesosretiros + Sim_SACIDPCCRes +  Sim_SACIDPCSRes;
            }
        }

    }
}
