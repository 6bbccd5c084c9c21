using PoultryFarmManager.Data;

namespace PoultryFarmManager.ComponentLayer
{
    // A row of the table named as its type; two entities of one type are equal when their Ids are.
    public abstract class EntityBase
    {
        public long Id { get; set; }

        // Adds the row and sets Id from it.
        public void Insert()
        {
            Id = EntityStore.Insert(this);
        }

        public void Update()
        {
            EntityStore.Update(this);
        }

        public void Delete()
        {
            EntityStore.Delete(this);
        }

        public override bool Equals(object obj)
        {
            EntityBase other = obj as EntityBase;
            return other != null && other.GetType() == GetType() && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
