/*
 * Data access contract: insert and update carry attributes, and GetDataById runs the query the
 * installer registers under that name.
 */
using Crow.Library.DatabaseLayer.DataAttributes;
using Crow.Library.RepositoryStorage;

namespace ConsoleApplication1
{
    public interface IDataRepository
    {
        [InsertAttribute]
        void InsertData(Data data);

        Data GetDataById(int id, int y);

        [UpdateAttribute]
        void UpdateData(Data data);
    }
}
