/*
 * Groups a version, PatchFile entries, a Delete string list and updater version.
 */
using System.Collections.Generic;

namespace TalteLor;

public sealed record PatchManifest(
    string                Version,
    List<PatchFile>       Files,
    List<string>          Delete,
    string                UpdaterVersion
);
