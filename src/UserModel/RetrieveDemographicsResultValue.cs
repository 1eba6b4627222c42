/*
 * Outcome of a demographics retrieval. Success is zero, so it is the default value.
 */
namespace Lanrabex.UserModel
{
    internal enum RetrieveDemographicsResultValue
    {
        Success,
        Error
    }
}
