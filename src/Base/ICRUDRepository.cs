/*
 * Declares create, update, and delete, plus get and delete by int id, for any class type.
 */
namespace Melvanex.DataAccess.Base
{
  public  interface ICRUDRepository<T> where T : class
    {
        T GetById(int id);

        void Update(T t);

        void Create(T t);

        void Delete(int id);
    }

}
