namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Space reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class SpaceQueries
    {
        public const string SpaceCheckIfVacant = "";
        public const string SpacesContracts = "";
        public const string SpacesFindByCriteria = "";
        public const string SpacesFindByCriteriaWithoutPaging = "";
        public const string SpacesGetAvailable = "";
        public const string SpacesGetFull = "";
        public const string SpacesGetFullByIds = "";
        public const string SpacesGetSingleWithContract = "";
        public const string SpacesGetStats = "";
    }
}
