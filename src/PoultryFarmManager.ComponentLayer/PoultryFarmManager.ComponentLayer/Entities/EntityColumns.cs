namespace PoultryFarmManager.Entities
{
    // Each name is a column in SQL and a property of the entity.
    public enum TblUserRecordColumn
    {
        Id,
        UserId,
        Date
    }

    public enum ExpenseRecordColumn
    {
        Date,
        ExpenseCatId
    }
}
