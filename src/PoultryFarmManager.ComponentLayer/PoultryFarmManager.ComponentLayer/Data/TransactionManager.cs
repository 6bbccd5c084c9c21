using MySqlConnector;

namespace PoultryFarmManager.Data
{
    // A transaction on a connection of its own; while it is open, the request's commands run in it.
    public class TransactionManager
    {
        internal MySqlConnection Connection { get; private set; }

        internal MySqlTransaction Transaction { get; private set; }

        public bool IsOpen
        {
            get { return Transaction != null; }
        }

        public void BeginTransaction()
        {
            Connection = EntityStore.OpenConnection();
            Transaction = Connection.BeginTransaction();
        }

        public void Commit()
        {
            Transaction.Commit();
            Close();
        }

        public void Rollback()
        {
            Transaction.Rollback();
            Close();
        }

        private void Close()
        {
            Connection.Dispose();
            Connection = null;
            Transaction = null;
        }
    }
}
