namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Contract reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ContractQueries
    {
        public const string ContractGetAssetIdByContractId = "";
        public const string ContractsGetByAssetId = "";
        public const string ContractsGetByClientId = "";
        public const string ContractsGetBySpaceId = "";
        public const string ContractsGetStatsByCriteria = "";
        public const string ContractsSearchSpacesWithinContract = "";
        public const string FullContractById = "";
        public const string MasterContractGetAssetIdsByMasterContractId = "";
        public const string MasterContractGetEmpty = "";
        public const string MasterContractsGetGlobalStats = "";
        public const string MasterContractsSearchByCriteria = "";
        public const string MasterContractsSearchByCriteriaWithoutPaging = "";
    }
}
