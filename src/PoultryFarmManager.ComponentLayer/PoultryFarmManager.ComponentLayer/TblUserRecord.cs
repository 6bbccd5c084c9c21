using System;
using PoultryFarmManager.Data;
using PoultryFarmManager.Entities;

namespace PoultryFarmManager.ComponentLayer
{
    // An entry in a user's book: what was weighed and paid, and the balance carried.
    public class TblUserRecord : EntityBase
    {
        private TblUsers userIdSource;

        public long UserId { get; set; }

        public DateTime Date { get; set; }

        public decimal TotalWeight { get; set; }

        public long Pieces { get; set; }

        public decimal Price { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal PreviousBalance { get; set; }

        public decimal Paid { get; set; }

        public decimal TotalBalance { get; set; }

        public string Description { get; set; }

        // The user of UserId, read on first use.
        public TblUsers UserIdSource
        {
            get
            {
                if (userIdSource == null)
                    userIdSource = TblUsersBase.GetById(UserId);
                return userIdSource;
            }
        }
    }

    public static class TblUserRecordBase
    {
        // The user's book in date order.
        public static TList<TblUserRecord> GetByUserId(long userId)
        {
            return EntityStore.Find<TblUserRecord>("[UserId] = " + userId, "[Date], [Id]");
        }

        public static TList<TblUserRecord> GetPaged(string where, string orderBy, int start, int pageLength, out int count)
        {
            return EntityStore.Select<TblUserRecord>(where, orderBy, start, pageLength, out count);
        }
    }
}
