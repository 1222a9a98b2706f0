namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Journal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class JournalQueries
    {
        // The change set's columns, then the modification's from ChangeType on (the split).
        private const string ChangeColumns = @"
SELECT j.CorrelationId, j.Timestamp, j.UserId, j.EntityId, j.EntityType,
       j.ChangeType, j.PropertyName, j.OldValue, j.NewValue
FROM Journal j";

        // The rows of the entity's last change set.
        public const string GetLastForEntityIdAndEntityTypeId = ChangeColumns + @"
WHERE j.EntityId = @EntityId AND j.EntityType = @EntityType
  AND j.CorrelationId = (SELECT l.CorrelationId FROM Journal l
                         WHERE l.EntityId = @EntityId AND l.EntityType = @EntityType
                         ORDER BY l.Timestamp DESC, l.Id DESC LIMIT 1)
ORDER BY j.Id";

        // Every row of the entity, newest change set first.
        public const string GetByEntityIdAndEntityType = ChangeColumns + @"
WHERE j.EntityId = @EntityId AND j.EntityType = @EntityType" + NewestSetFirst;

        // The rows of the last change set of each deal (EntityType 5) of the client.
        public const string GetLastForDealsByClientId = ChangeColumns + @"
JOIN (SELECT DISTINCT ON (l.EntityId) l.EntityId, l.CorrelationId
      FROM Journal l
      JOIN Deal d ON d.Id = l.EntityId
      WHERE l.EntityType = 5 AND d.ClientId = @ClientId
      ORDER BY l.EntityId, l.Timestamp DESC, l.Id DESC) lc
  ON lc.EntityId = j.EntityId AND lc.CorrelationId = j.CorrelationId
WHERE j.EntityType = 5" + NewestSetFirst;

        // Change sets by their last time, newest first, each set's rows together in journal order.
        private const string NewestSetFirst = @"
ORDER BY MAX(j.Timestamp) OVER (PARTITION BY j.CorrelationId) DESC, j.CorrelationId, j.Id";
    }
}
