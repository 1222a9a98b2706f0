/*
 * Exercises the operations every repository inherits against a real PostgreSQL test database,
 * through Market and Client repositories. Each test makes rows whose names start with a fresh
 * unique prefix and then finds them with a LIKE on that prefix, so runs and tests do not see each
 * other's rows. The tests cover synchronous and async insert, find, update and delete; validation;
 * how database failures are wrapped; paging; and whether a unit of work keeps or drops its writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Exceptions;
using Melvanex.DataAccess.Repositories.ClientAgg;
using Melvanex.DataAccess.Repositories.MarketAgg;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.MarketAgg;
using Npgsql;
using Xunit;

namespace Melvanex.DataAccess.Tests.Base
{
    /// <summary>
    /// The operations every repository inherits, its paging and units of work, on the test database.
    /// </summary>
    public class RepositoryBaseTests
    {
        /// <summary>
        /// The caller adds the wildcard itself: name + "%" matches by prefix, and a bare name
        /// matches only that exact name.
        /// </summary>
        private static IPredicate MarketNamed(string name) => Predicates.Field<Market>(m => m.Name, Operator.Like, name);

        /// <summary>
        /// The true argument sorts ascending, so "-1" comes before "-2" and suffix "a" before "e".
        /// </summary>
        private static IList<ISort> ByName => new List<ISort> { Predicates.Sort<Market>(m => m.Name, true) };

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the prefix carries no characters
        /// that LIKE treats specially.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N");

        [Fact]
        public void InsertReturnsTheKeyAndTheRecordIsFoundChangedAndDeleted()
        {
            var repository = new MarketRepository();
            var name = Unique("Market");
            var first = new Market { Name = name + "-1" };
            var second = new Market { Name = name + "-2" };
            using (var context = repository.CreateContext())
            {
                var id = repository.Insert(first, context);
                repository.Insert(second, context);

                // FindById takes no context, yet the test expects the row that was just inserted
                // through the context to be visible.
                Assert.Equal(first.Name, repository.FindById(id).Name);
                Assert.Equal(new[] { first.Name, second.Name }, repository.Find(MarketNamed(name + "%"), ByName).Select(m => m.Name));
                Assert.Equal(second.Id, repository.Find(context, MarketNamed(name + "-2")).Single().Id);
                // With the ascending name sort, the first match is the "-1" record, whose key
                // Insert returned.
                Assert.Equal(id, repository.FindSingle(MarketNamed(name + "%"), ByName).Id);

                first.Name = name + "-changed";
                Assert.True(repository.Update(first, context));
                Assert.Equal(first.Name, repository.FindById(id).Name);

                Assert.True(repository.Delete(first, context));
                Assert.True(repository.Delete(MarketNamed(second.Name), context));
                // After both deletes, the prefix matches nothing, so this test leaves no rows
                // behind.
                Assert.Empty(repository.Find(MarketNamed(name + "%")));
            }
        }

        [Fact]
        public async Task InsertAsyncReturnsTheKeyAndTheAsyncFormsFindChangeAndDeleteIt()
        {
            var repository = new ClientRepository();
            var name = Unique("Client");
            var first = new Client { Name = name + "-1", BrokerId = 3 };
            var second = new Client { Name = name + "-2", BrokerId = 3 };
            var named = Predicates.Field<Client>(c => c.Name, Operator.Like, name + "%");
            // The false argument sorts by Id descending, so the record inserted later is expected
            // to come first.
            var byId = new List<ISort> { Predicates.Sort<Client>(c => c.Id, false) };
            using (var context = repository.CreateContext())
            {
                var id = await repository.InsertAsync(first, context);
                await repository.InsertAsync(second, context);

                Assert.Equal(first.Name, (await repository.FindByIdAsync(id)).Name);
                // The expected order is second then first, because the later insert is expected to
                // get the higher Id.
                Assert.Equal(new[] { second.Id, id }, (await repository.FindAsync(named, byId)).Select(c => c.Id));
                Assert.Equal(2, (await repository.FindAsync(context, named)).Count());
                Assert.Equal(second.Id, (await repository.FindSingleAsync(named, byId)).Id);

                first.City = "Prague";
                Assert.True(await repository.UpdateAsync(first, context));
                Assert.Equal("Prague", (await repository.FindByIdAsync(id)).City);

                Assert.True(await repository.DeleteAsync(first, context));
                Assert.True(await repository.DeleteAsync(Predicates.Field<Client>(c => c.Id, Operator.Eq, second.Id), context));
                Assert.Empty(await repository.FindAsync(named));
            }
        }

        [Fact]
        public async Task ValidateRefusesABrokenRecordBeforeAnySqlRuns()
        {
            var repository = new MarketRepository();
            using (var context = repository.CreateContext())
            {
                // A Market with no fields set is expected to fail validation on both the insert
                // and the async update paths.
                Assert.Throws<ValidationException>(() => repository.Insert(new Market(), context));
                await Assert.ThrowsAsync<ValidationException>(() => repository.UpdateAsync(new Market { Id = 1 }, context));
            }
        }

        [Fact]
        public async Task AFailedReadComesBackAsDatabaseExceptionWithTheOriginalInside()
        {
            // This repository is built so that its reads fail in the database; the next asserts
            // expect each failure as DatabaseException with the PostgresException inside.
            var repository = new MarketRepository("MissingDatabase");

            Assert.IsType<PostgresException>(Assert.Throws<DatabaseException>(() => repository.FindById(1)).InnerException);
            var async = await Assert.ThrowsAsync<DatabaseException>(() => repository.FindByIdAsync(1));
            Assert.IsType<PostgresException>(async.InnerException);
        }

        [Fact]
        public async Task GetPageReturnsTheRequestedSliceInSortOrder()
        {
            var repository = new PagedMarketRepository();
            var name = Unique("Paged");
            using (var context = repository.CreateContext())
            {
                // The names are inserted out of order so that the expected pages can only come
                // from the sort, not from insertion order.
                foreach (var suffix in new[] { "e", "b", "d", "a", "c" })
                {
                    repository.Insert(new Market { Name = name + suffix }, context);
                }
            }

            // DapperExtensions counts pages from 0: page 1 of 2 is the third and fourth record.
            Assert.Equal(new[] { name + "c", name + "d" }, repository.GetPage(MarketNamed(name + "%"), ByName, 1, 2).Select(m => m.Name));
            // Page 2 of size 2 would hold the fifth and sixth records, but only five exist, so
            // this last page holds only the "e" record.
            Assert.Equal(new[] { name + "e" }, (await repository.GetPageAsync(MarketNamed(name + "%"), ByName, 2, 2)).Select(m => m.Name));
        }

        [Fact]
        public void WritesInAUnitOfWorkPersistAfterSaveChangesAndAreGoneWithoutIt()
        {
            var repository = new MarketRepository();
            var saved = new Market { Name = Unique("Saved") };
            var dropped = new Market { Name = Unique("Dropped") };
            using (var context = repository.CreateContext())
            {
                using (var unitOfWork = context.CreateUnitOfWork())
                {
                    repository.Insert(saved, context);
                    // SaveChanges keeps this write; it is still present after the context closes.
                    unitOfWork.SaveChanges();
                }

                // This unit of work is disposed without SaveChanges, so its insert is expected to
                // be undone.
                using (context.CreateUnitOfWork())
                {
                    repository.Insert(dropped, context);
                    // Inside the open unit of work, a read through the same context already sees
                    // the uncommitted row.
                    Assert.Single(repository.Find(context, MarketNamed(dropped.Name)));
                }
            }

            Assert.NotNull(repository.FindById(saved.Id));
            // Insert set dropped.Id, but after the rollback no row has that key, so FindById
            // returns null.
            Assert.Null(repository.FindById(dropped.Id));
        }

        /// <summary>
        /// Takes Market in all four type arguments; the empty class only gives the test access to
        /// the base class's GetPage and GetPageAsync.
        /// </summary>
        private class PagedMarketRepository : PagedRepositoryBase<Market, Market, Market, Market, int>
        {
        }
    }
}
