// Stand-in for the online sign-in server, which is not part of this program and is not rebuilt:
// no address or protocol of it is known. It accepts every id and password, so that the pages
// behind the login can be reached.
namespace 문서생성기
{
    public static class SignInServer
    {
        public static bool SignIn(string id, string password)
        {
            return true;
        }
    }
}
