/*
 * Maps the UserInvitationHistoryItem entity onto a table named UserInvitationHistory, so the table
 * name differs from the class name. Each row stores an InvitationId and a TimeStamp.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.UserInvitationHistoryAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class UserInvitationHistoryItemMapper : ClassMapper<UserInvitationHistoryItem>
    {
        public UserInvitationHistoryItemMapper()
        {
            // The table name is set explicitly because it does not match the class name.
            Table("UserInvitationHistory");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.InvitationId).Column("InvitationId");
            Map(f => f.TimeStamp).Column("TimeStamp");
        }
    }
}
