/*
 * Static fields shared program-wide for account, password, token and nickname.
 */
namespace BraviTra
{
    class UserInfo
    { 
        public static string account;
        public static string password;
        public static string token;

        public static string nickname;
    }
}
