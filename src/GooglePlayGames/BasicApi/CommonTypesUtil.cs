/*
 * Counts any ResponseStatus above zero as success; zero or below fails.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class CommonTypesUtil
    {

        public static bool StatusIsSuccess(ResponseStatus status)
        {
            return status > 0;
        }
    }
}
