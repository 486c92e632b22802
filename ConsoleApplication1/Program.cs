/*
 * Registers the installer first, so its registrations exist when the business service is resolved
 * and record 3 is updated.
 */
using Crow.Library.BusinessFactory;
using Crow.Library.Common;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            CrowCore.RegisterOnDemand(new StartupInstaller());
            Business.Get<IDataBusiness>().UpdateDataByIdAndReturnNewData(3);
            
        }
    }
}
