/*
 * What a stored file belongs to, such as a user profile or a visiting card image; Custom has the
 * value 999.
 */
namespace PelveTix.Auth.Client.Types.FileStorage
{
    public enum FileEntityType
    {
        Undefined = 0,
        UserProfile = 1,
        ContactCompanyLogo = 2,
        ContactPersonProfile = 3,
        ContactPersonVisitingCardCover = 4,
        ContactPersonVisitingCardBack = 5,

        Custom = 999
    }
}
