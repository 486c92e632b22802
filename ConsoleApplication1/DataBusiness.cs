/*
 * Inserts a new active record, loads a record by id through the repository, renames it, saves that
 * change and returns the renamed record.
 */
using Crow.Library.Common.Context;
using Crow.Library.RepositoryFactory;

namespace ConsoleApplication1
{
    public class DataBusiness : IDataBusiness
    {
        public virtual Data UpdateDataByIdAndReturnNewData(int id)
        {
            IDataRepository dataRepository = Repository.Get<IDataRepository>();
           
            var newData = new Data
                              {
                                  IsActive = true,
                                  Name = "privavex"
                              };
            // The inserted name matches the Contains filter of the GetDataById query the installer
            // registers.
            dataRepository.InsertData(newData);
            var data =dataRepository.GetDataById(id,3);
            data.Name = "asfsdf";
            dataRepository.UpdateData(data);
            return data;
        }

    }

}
