namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Deal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealQueries
    {
        public const string DealFindByCriteriaCreateTempTable = "";
        public const string DealFindByCriteriaFromTemp = "";
        public const string DealFindByCriteriaOptionsFromTemp = "";
        public const string DealFindByCriteriaRepresentativesFromTemp = "";
        public const string DealFindByCriteriaSelectTempTable = "";
        public const string DealGetFull = "";
        public const string DealGetFullByClientId = "";
        public const string DealGetStats = "";
        public const string DealTopsByStageCreateTempTable = "";
        public const string DealTopsByStageFillTempTable = "";
        public const string DealTopsByStageSelectContactsFromTempTable = "";
        public const string DealTopsByStageSelectFromTempTable = "";
        public const string GetActivitiesStats = "";
        public const string GetAssetObjectItemsWithinDeals = "";
        public const string GetDeadDealInformation = "";
        public const string GetDealIdsByAssetId = "";
        public const string GetDealIdsBySpaceId = "";
        public const string GetDealLeadUsers = "";
        public const string GetDealStagesStats = "";
        public const string GetDealsInViewingStage = "";
        public const string GetFullMarketsWithinDeals = "";
        public const string GetFullRepresentativesWithinDeals = "";
        public const string GetRecentDeals = "";
        public const string GetSpaceTypesLocalizedWithinDeals = "";
        public const string GetSpaceTypesWithinDeals = "";
    }
}
