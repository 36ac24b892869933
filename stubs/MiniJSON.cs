// Stand-in for MiniJSON: the game imports the namespace (jsonmap.cs) and calls nothing in it, so the
// namespace alone stands here. The game reads and writes its JSON with System.Text.Json.
namespace MiniJSON
{
}
