// Stand-in for Crow.Library, which no registry serves; SQLite through EF Core replaces SQL Server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Crow.Library.Bootstrappers;
using Crow.Library.DatabaseLayer.DataAttributes;
using Crow.Library.RepositoryStorage;
using Microsoft.EntityFrameworkCore;

namespace Crow.Library.Bootstrappers
{
    public enum InstallationStatus
    {
        NotInstalled,
        Installed
    }

    public interface IStartupInstaller
    {
        InstallationStatus Status { get; set; }
        void Install();
    }
}

namespace Crow.Library.Common
{
    public static class CrowCore
    {
        public static void RegisterOnDemand(IStartupInstaller installer)
        {
            installer.Install();
            installer.Status = InstallationStatus.Installed;
        }
    }

    internal class CrowProxy : DispatchProxy
    {
        private Func<MethodInfo, object[], object> _handler;

        protected override object Invoke(MethodInfo method, object[] args) => this._handler(method, args);

        public static T Create<T>(Func<MethodInfo, object[], object> handler)
        {
            var proxy = DispatchProxy.Create<T, CrowProxy>();
            (proxy as CrowProxy)._handler = handler;
            return proxy;
        }
    }
}

namespace Crow.Library.Common.Context
{
}

namespace Crow.Library.InjectionContainer
{
    public class DIContainer
    {
        internal readonly Dictionary<Type, Type> Types = new();

        public static DIContainer DefaultContainer { get; } = new();

        public void RegisterType<TFrom, TTo>() where TTo : TFrom => this.Types[typeof(TFrom)] = typeof(TTo);
    }
}

namespace Crow.Library.BusinessFactory
{
    public static class Business
    {
        private static readonly Dictionary<string, object> _cache = new();

        public static T Get<T>()
        {
            var target = (T)Activator.CreateInstance(InjectionContainer.DIContainer.DefaultContainer.Types[typeof(T)]);
            return Common.CrowProxy.Create<T>((method, args) =>
            {
                if (!method.IsDefined(typeof(Aspects.Attributes.CacheAttribute)))
                {
                    return method.Invoke(target, args);
                }

                var key = typeof(T) + method.Name + string.Join(",", args);
                return _cache.TryGetValue(key, out var result) ? result : _cache[key] = method.Invoke(target, args);
            });
        }
    }
}

namespace Crow.Library.Aspects.Attributes
{
    public abstract class AspectAttributeBase : Attribute;
    public class WorksBeforeAttribute : Attribute;
    public class CacheAttribute : AspectAttributeBase;
}

namespace Crow.Library.Foundation.Common.Aspects
{
    public interface IMethodInvocationContext
    {
        object[] Args { get; }
        bool Cancel { get; set; }
        void Proceed();
    }
}

namespace Crow.Library.Foundation.DatabaseLayer
{
    public class PrimaryKeyAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }
}

namespace Crow.Library.DatabaseLayer.DataAttributes
{
    public class InsertAttribute : Attribute;
    public class UpdateAttribute : Attribute;
}

namespace Crow.Library.RepositoryStorage
{
    public static class QueryStore
    {
        internal static readonly Dictionary<MethodInfo, Func<DbContext, object[], object>> Queries = new();
        public static string ConnectionString { get; set; }

        public static QueryBuilder<TRepository, TEntity> Expression<TRepository, TEntity>(string methodName) where TEntity : class => new(methodName);
    }

    public record QueryBuilder<TRepository, TEntity>(string MethodName) where TEntity : class
    {
        private Expression<Func<TEntity, int, int, bool>> Predicate { get; init; }
        private Func<IQueryable<TEntity>, IQueryable<TEntity>> Order { get; init; }

        public QueryBuilder<TRepository, TEntity> Select() => this;
        public QueryBuilder<TRepository, TEntity> Where(Expression<Func<TEntity, int, int, bool>> predicate) => this with { Predicate = predicate };
        public QueryBuilder<TRepository, TEntity> OrderBy<TKey>(Expression<Func<TEntity, TKey>> key) => this with { Order = query => query.OrderBy(key) };

        public void AddToStore() => QueryStore.Queries[typeof(TRepository).GetMethod(this.MethodName)] = (context, args) =>
        {
            var entity = Expression.Parameter(typeof(TEntity));
            Expression<Func<int>> first = () => (int)args[0], second = () => (int)args[1];
            var predicate = Expression.Lambda<Func<TEntity, bool>>(Expression.Invoke(this.Predicate, entity, first.Body, second.Body), entity);
            return this.Order(context.Set<TEntity>().Where(predicate)).FirstOrDefault();
        };
    }
}

namespace Crow.Library.RepositoryFactory
{
    internal class CrowContext : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder options) => options.UseSqlite($"Data Source={new System.Data.Common.DbConnectionStringBuilder { ConnectionString = QueryStore.ConnectionString }["Initial Catalog"]}.db");

        protected override void OnModelCreating(ModelBuilder model)
        {
            foreach (var type in QueryStore.Queries.Keys.Select(method => method.ReturnType))
            {
                model.Entity(type).HasKey(type.GetCustomAttribute<Foundation.DatabaseLayer.PrimaryKeyAttribute>().Name);
            }
        }
    }

    public static class Repository
    {
        public static T Get<T>() => Common.CrowProxy.Create<T>((method, args) =>
        {
            using var context = new CrowContext();
            context.Database.EnsureCreated();
            var insert = method.IsDefined(typeof(InsertAttribute));
            if (insert || method.IsDefined(typeof(UpdateAttribute)))
            {
                context.Entry(args[0]).State = insert ? EntityState.Added : EntityState.Modified;
                context.SaveChanges();
                return null;
            }

            return QueryStore.Queries[method](context, args);
        });
    }
}
