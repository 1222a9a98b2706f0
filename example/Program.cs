/*
 * A short tour of the data access library: it creates repositories from the connection string in
 * App.config, stores a market and a client in one unit of work, finds and changes them, and prints
 * what comes back.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ClientAgg;
using Melvanex.DataAccess.Repositories.MarketAgg;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.MarketAgg;

namespace Melvanex.Example
{
    public static class Program
    {
        public static async Task Main()
        {
            var markets = new MarketRepository();
            var clients = new ClientRepository();

            int marketId;
            using (var context = clients.CreateContext())
            using (var unitOfWork = context.CreateUnitOfWork())
            {
                marketId = markets.Insert(new Market { Name = "Prague" }, context);
                var client = new Client { Name = "Acme Leasing", ShortName = "Acme", City = "Prague", BrokerId = 1 };
                var clientId = await clients.InsertAsync(client, context);
                unitOfWork.SaveChanges();
                Console.WriteLine($"Stored market {marketId} and client {clientId}");

                client.City = "Brno";
                await clients.UpdateAsync(client, context);
            }

            foreach (var client in await clients.FindAllByBrokerIdAsync(1))
            {
                Console.WriteLine($"Client {client.Id}: {client.Name} ({client.ShortName}), {client.City}");
            }

            var market = await markets.FindByIdAsync(marketId);
            Console.WriteLine($"Market {market.Id}: {market.Name}");
        }
    }
}
