// Stand-in for Google Play Games (GooglePlayGames), a sign-in service: nobody is ever signed in.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public bool IsAuthenticated() => false;
    }
}
