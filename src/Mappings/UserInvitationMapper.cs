/*
 * Maps the UserInvitation entity onto the UserInvitation table for DapperExtensions. It stores the
 * send and accept times, the token and the UserId, and excludes the User object from generated
 * SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.UserInvitationAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class UserInvitationMapper : ClassMapper<UserInvitation>
    {
        public UserInvitationMapper()
        {
            Table("UserInvitation");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.AcceptedAt).Column("AcceptedAt");
            Map(f => f.SentAt).Column("SentAt");
            Map(f => f.Token).Column("Token");
            Map(f => f.UserId).Column("UserId");
            // Only UserId is persisted; User has no column and stays unset after DapperExtensions
            // reads.
            Map(f => f.User).Ignore();
        }
    }
}
