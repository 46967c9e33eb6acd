/*
 * Flag set of email notifications. The values skip 1, so added plus updated emails gives 6, and 0
 * disables all of them.
 */
using System;

namespace PelveTix.Auth.Client.Types.News
{
    [Flags]
    public enum NewsNotificationType
    {
        Disabled = 0,
        SendsEmailWhenFeedIsAdded = 1 << 1,        // 2
        SendsEmailWhenFeedIsUpdated = 1 << 2,        // 4
        SendsEmailForUserInteractionWhenFeedIsAdded = 1 << 3           // 8
    }
}
