/*
 * Startup hook that maps the business interface to its class, sets the query store's connection
 * string and registers the query that serves GetDataById.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Crow.Library.Bootstrappers;
using Crow.Library.InjectionContainer;
using Crow.Library.RepositoryStorage;

namespace ConsoleApplication1
{
    public class StartupInstaller : IStartupInstaller
    {
        private InstallationStatus _status;
        public InstallationStatus Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        public void Install()
        {
            // Lets Business.Get resolve IDataBusiness to DataBusiness.
            DIContainer.DefaultContainer.RegisterType<IDataBusiness, DataBusiness>();

            QueryStore.ConnectionString = "Data Source=.;User Id=sa;Password=<password>;Initial Catalog=Test";
            var dataWithPredicateJoint = QueryStore.Expression<IDataRepository, Data>("GetDataById");
            // Builds the GetDataById query, which selects active rows whose Id equals the id
            // argument or whose name contains the inserted name, orders them by Id and adds the
            // query to the store.
            dataWithPredicateJoint
                .Select()
                .Where((m, id,name) => m.IsActive == true && (m.Id == id || m.Name.Contains("privavex")))
                .OrderBy(m => m.Id)
                .AddToStore();

        }
    }
}
