namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Opening RAI balances. No code reads or writes its columns, so only the key, Id, is declared.
    /// </summary>
    public class ShrT_SaldoInicialRAI
    {
        /// <summary>Obtiene o establece el valor de Id.</summary>
        /// <value>Id.</value>
        public int Id { set; get; }
    }
}
