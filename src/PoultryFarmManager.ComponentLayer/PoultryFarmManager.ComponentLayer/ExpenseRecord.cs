/*
 * Expense entity whose ExpenseCatId holds a category's Id, with static readers for all records,
 * one by Id, the records of one category, or a single page.
 */
using System;
using PoultryFarmManager.Data;
using PoultryFarmManager.Entities;

namespace PoultryFarmManager.ComponentLayer
{
    // An expense entry of a category.
    public class ExpenseRecord : EntityBase
    {
        public DateTime Date { get; set; }

        public long ExpenseCatId { get; set; }

        public decimal Cost { get; set; }

        public string Description { get; set; }
    }

    public static class ExpenseRecordBase
    {
        public static TList<ExpenseRecord> GetAll()
        {
            return EntityStore.Find<ExpenseRecord>("", "");
        }

        public static ExpenseRecord GetById(long id)
        {
            return EntityStore.FindById<ExpenseRecord>(id);
        }

        public static TList<ExpenseRecord> GetByExpenseCatId(long expenseCatId)
        {
            // The id is written into the SQL as a number, for example "[ExpenseCatId] = 3"; no
            // order is given.
            return EntityStore.Find<ExpenseRecord>("[ExpenseCatId] = " + expenseCatId, "");
        }

        public static TList<ExpenseRecord> GetPaged(string where, string orderBy, int start, int pageLength, out int count)
        {
            // where and orderBy are SQL text, start is a zero-based row offset, and count receives
            // the total number of matching rows, not just this page's.
            return EntityStore.Select<ExpenseRecord>(where, orderBy, start, pageLength, out count);
        }
    }
}
