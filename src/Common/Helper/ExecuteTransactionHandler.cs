/*
 * Delegates for work run inside an Entity Framework DbContextTransaction, with or without a
 * result.
 */
using System.Data.Entity;

namespace Common.Helper
{
    public delegate void ExecuteTransactionHandler(DbContextTransaction transaction);

    public delegate T ExecuteTransactionHandler<T>(DbContextTransaction transaction);
}
