/*
 * Registers the startup installer, inserts an active Data row through the repository proxy,
 * renames row 1 through the business proxy, then checks the stored name.
 */
using Crow.Library.BusinessFactory;
using Crow.Library.Common;
using Crow.Library.RepositoryFactory;
using Xunit;

namespace ConsoleApplication1.Tests
{
    public class DataBusinessTests
    {
        [Fact]
        public void UpdateDataByIdSavesTheRenamedRowAndCachesIt()
        {
            CrowCore.RegisterOnDemand(new StartupInstaller());
            Repository.Get<IDataRepository>().InsertData(new Data { IsActive = true });
            var data = Business.Get<IDataBusiness>().UpdateDataByIdAndReturnNewData(1);
            Assert.Equal("asfsdf", Repository.Get<IDataRepository>().GetDataById(1, 3).Name);
            // Assert.Same compares references, so the repeated call must return the object kept
            // from the first call, not an equal copy.
            Assert.Same(data, Business.Get<IDataBusiness>().UpdateDataByIdAndReturnNewData(1));
        }
    }
}
