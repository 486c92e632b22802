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
            var data = Business.Get<IDataBusiness>().UpdateDataByIdAndReturnNewData(3);
            Assert.Equal("asfsdf", Repository.Get<IDataRepository>().GetDataById(data.Id, 3).Name);
            Assert.Same(data, Business.Get<IDataBusiness>().UpdateDataByIdAndReturnNewData(3));
        }
    }
}
