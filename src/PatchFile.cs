/*
 * One manifest file entry: path, hash string and size.
 */
namespace TalteLor;

public sealed record PatchFile(
    string Path,
    string Sha256,
    long   Size
);
