/*
 * Loads a JSON patch manifest from the update server and stops if it asks for a newer updater than
 * this assembly. It then downloads each listed file that is missing or whose size or SHA-256 hash
 * differs, deletes the listed obsolete files and enables the play button. Any exception's message
 * is shown as the status instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Windows;

namespace TalteLor;

public partial class MainWindow : Window
{
    public MainWindow() => InitializeComponent();

    private async void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            var client = new HttpClient { BaseAddress = new Uri(ServerConfig.UpdateBaseUri) };
            var manifest = await client.GetFromJsonAsync<PatchManifest>(ServerConfig.ManifestName);
            if (new Version(manifest.UpdaterVersion) > GetType().Assembly.GetName().Version)
            {
                throw new NotSupportedException($"Updater {manifest.UpdaterVersion} needed.");
            }
            foreach (var file in manifest.Files)
            {
                // Local files that already match are skipped, so only changed files are fetched.
                if (!File.Exists(file.Path) || !Matches(file, File.ReadAllBytes(file.Path)))
                {
                    var data = await client.GetByteArrayAsync(file.Path);
                    // Each download is checked before writing, so a bad download never overwrites
                    // the local copy.
                    if (!Matches(file, data)) throw new InvalidDataException($"Bad checksum: {file.Path}");
                    new FileInfo(file.Path).Directory.Create();
                    File.WriteAllBytes(file.Path, data);
                }
            }
            // Runs only if every file above succeeded, since any exception skips straight to the
            // catch.
            manifest.Delete.ForEach(File.Delete);
            StatusText.Text = $"Version {manifest.Version} ready.";
            PlayButton.IsEnabled = true;
        }
        catch (Exception error)
        {
            StatusText.Text = error.Message;
        }
    }

    /// <summary>
    /// The hex text from Convert.ToHexString is uppercase, so the manifest hash is uppercased to
    /// compare in any case.
    /// </summary>
    private static bool Matches(PatchFile file, byte[] data) =>
        data.Length == file.Size && Convert.ToHexString(SHA256.HashData(data)) == file.Sha256.ToUpperInvariant();

    private void PlayButton_Click(object sender, RoutedEventArgs e)
    {
        var path = Path.GetFullPath(ServerConfig.GameExecutable);
        // Runs the game from its own folder, so paths relative to it resolve there.
        Process.Start(new ProcessStartInfo(path) { WorkingDirectory = Path.GetDirectoryName(path) });
    }
}
