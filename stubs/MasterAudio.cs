// Stand-in for the MasterAudio plug-in's namespace: four scripts import it and call nothing in it,
// so it holds one empty type, which makes the namespace exist for their using lines.
namespace DarkTonic.MasterAudio
{
	internal static class Empty
	{
	}
}
