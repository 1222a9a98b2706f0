namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Rollover reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// The rollover is the let area of the running master contracts by the year they end in, from
    /// this year on; master contracts without an end are left out.
    /// </summary>
    public static class RolloverQueries
    {
        private const string EndingContracts = @"
FROM MasterContract mc
JOIN Client c ON c.Id = mc.ClientId
JOIN Contract ct ON ct.MasterContractId = mc.Id
JOIN Space s ON s.Id = ct.SpaceId
JOIN Asset a ON a.Id = s.AssetId
WHERE " + ContractQueries.RunningMasterContract + @" AND mc.EndsAt IS NOT NULL
    AND (@BrokerId IS NULL OR mc.BrokerId = @BrokerId)
    AND (@AssetIdCount = 0 OR s.AssetId = ANY(@AssetIds))
    AND (@SpecificCities = 0 OR a.City = ANY(@Cities))
    AND (@MarketCount = 0 OR a.MarketId = ANY(@MarketIds))";

        public const string GetRolloverStats = @"
SELECT CAST(EXTRACT(YEAR FROM mc.EndsAt) AS int) AS Year, SUM(ct.RentableArea) AS RentableArea" + EndingContracts + @"
GROUP BY 1
ORDER BY 1";

        // One row a master contract: the area it lets in the chosen assets, cities and markets.
        public const string GetRolloverStatsDetails = @"
SELECT CAST(EXTRACT(YEAR FROM mc.EndsAt) AS int) AS Year, mc.Id AS MasterContractId, mc.ContractNumber,
    mc.ClientId, c.Name AS ClientName, mc.EndsAt, SUM(ct.RentableArea) AS RentableArea" + EndingContracts + @"
GROUP BY mc.Id, c.Id
ORDER BY mc.EndsAt, mc.Id";
    }
}
