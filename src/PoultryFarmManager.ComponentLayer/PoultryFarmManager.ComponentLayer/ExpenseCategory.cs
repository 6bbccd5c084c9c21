/*
 * Expense category entity with one Name column, plus static readers that load every category or
 * one by Id through EntityStore.
 */
using PoultryFarmManager.Data;
using PoultryFarmManager.Entities;

namespace PoultryFarmManager.ComponentLayer
{
    // A kind of expense; names are unique (key IX_ExpenseCategory).
    public class ExpenseCategory : EntityBase
    {
        public string Name { get; set; }
    }

    public static class ExpenseCategoryBase
    {
        public static TList<ExpenseCategory> GetAll()
        {
            // Empty where and orderBy read every row, in whatever order the database returns them.
            return EntityStore.Find<ExpenseCategory>("", "");
        }

        public static ExpenseCategory GetById(long id)
        {
            return EntityStore.FindById<ExpenseCategory>(id);
        }
    }
}
