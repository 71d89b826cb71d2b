// Stand-in for the Google Play Games plug-in: src/Assets/NewScripts/StarScreenMenu.cs names its namespace and
// reaches the service through Unity's Social API (see UnityEngine/Social.cs). Not Google's code.
namespace GooglePlayGames
{
	public static class PlayGamesNamespace { }
}
