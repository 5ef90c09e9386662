/*
 * Compile-time constants naming the update source and the game launch path.
 */
namespace TalteLor;

internal static class ServerConfig
{
    public const string UpdateBaseUri = "https://updates.shardhost.example/updates/";
    public const string ManifestName = "manifest.json";
    /// <summary>
    /// The verbatim string keeps the backslash as a literal path separator.
    /// </summary>
    public const string GameExecutable = @"system\l2.exe";
}
