/*
 * User entity holding names, phone numbers, address and a UserType, with static readers for all
 * users, one by Id, or those of one type.
 */
using PoultryFarmManager.Data;
using PoultryFarmManager.Entities;

namespace PoultryFarmManager.ComponentLayer
{
    // A farmer (UserType 1) or a customer (UserType 2).
    public class TblUsers : EntityBase
    {
        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string LandlineNumber { get; set; }

        public string MobileNumber { get; set; }

        public string Address { get; set; }

        public int UserType { get; set; }
    }

    public static class TblUsersBase
    {
        public static TList<TblUsers> GetAll()
        {
            return EntityStore.Find<TblUsers>("", "");
        }

        public static TblUsers GetById(long id)
        {
            return EntityStore.FindById<TblUsers>(id);
        }

        public static TList<TblUsers> GetByUserType(int userType)
        {
            // GetByUserType(2) reads rows with "[UserType] = 2" and gives an empty list when none
            // match.
            return EntityStore.Find<TblUsers>("[UserType] = " + userType, "");
        }
    }
}
