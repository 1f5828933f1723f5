using System;
using CL.CyvaVio.HyperRenta.Entity;

/// <summary>
/// Interfaces for all tables, they inherit of IRepository&lt;T&gt; ( all methods are found there )
/// </summary>
public partial interface IUnitOfWork : IDisposable
{
}
