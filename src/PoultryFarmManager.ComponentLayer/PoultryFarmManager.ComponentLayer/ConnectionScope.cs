/*
 * Keeps one TransactionManager per web request in the HttpContext items, keyed by its type, so
 * every data call made during that request finds and shares the same manager.
 */
using System.Web;
using PoultryFarmManager.Data;

namespace PoultryFarmManager.ComponentLayer
{
    // The request's transaction, kept in the request's items.
    public static class ConnectionScope
    {
        public static TransactionManager ValidateOrCreateTransaction(bool createTransaction)
        {
            HttpContext context = HttpContext.Current;
            // With createTransaction false a missing manager is not created and null is returned;
            // with true the first call creates it and later calls get that same object.
            if (context.Items[typeof(TransactionManager)] == null && createTransaction)
                context.Items[typeof(TransactionManager)] = new TransactionManager();
            return (TransactionManager)context.Items[typeof(TransactionManager)];
        }
    }
}
