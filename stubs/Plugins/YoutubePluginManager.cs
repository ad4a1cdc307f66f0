// Stand-in for the YouTube player plugin (YoutubePluginManager). Nothing is played: the manager keeps the last playlist
// call's arguments and does nothing else.
public class YoutubePluginManager
{
	public static readonly YoutubePluginManager manager = new YoutubePluginManager();

	public string playlistId;
	public int index;
	public string startTime;
	public bool option1;
	public bool option2;

	public void _playPlaylistWithCustomActions(string playlistId, int index, string startTime, bool option1, bool option2)
	{
		this.playlistId = playlistId;
		this.index = index;
		this.startTime = startTime;
		this.option1 = option1;
		this.option2 = option2;
	}
}
