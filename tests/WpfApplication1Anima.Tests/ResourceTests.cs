/*
 * Checks that the built exe's WPF resource blob holds every png path named in Window1.xaml.cs, the
 * 57 Star1 frames and window1.baml, by reading g.resources straight from the PE file and matching
 * keys.
 */
using System.Collections;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace WpfApplication1Anima.Tests;

public class ResourceTests
{
    // Window1 throws on any pack URI that the built exe doesn't hold, so every image it names,
    // and the 57 frames that RocketTick builds, must be compiled into the exe's resources.
    [Fact]
    public void ExeHoldsEveryImageWindow1LoadsAndItsBaml()
    {
        string dir = AppContext.BaseDirectory;
        string source = File.ReadAllText(Path.Combine(dir, "Window1.xaml.cs"));
        // Keys are compared lowercased with spaces as %20, so "resource/Star1/light0001.PNG"
        // becomes "resource/star1/light0001.png".
        var expected = Regex.Matches(source, @"Component/(resource/[^""]+\.png)""", RegexOptions.IgnoreCase)
            .Select(m => m.Groups[1].Value)
            .Concat(Enumerable.Range(1, 57).Select(n => $"resource/Star1/light{n:0000}.PNG"))
            .Select(p => p.ToLowerInvariant().Replace(" ", "%20"))
            .Append("window1.baml")
            .ToList();
        // 92 source images, 57 frames and the baml must all be distinct, so a changed regex or
        // source shows up here.
        Assert.Equal(92 + 57 + 1, expected.Distinct().Count());

        var keys = new HashSet<string>();
        using (var pe = new PEReader(File.OpenRead(Path.Combine(dir, "WpfApplication1Anima.exe"))))
        {
            MetadataReader md = pe.GetMetadataReader();
            ManifestResource gResources = md.ManifestResources.Select(md.GetManifestResource)
                .Single(r => md.GetString(r.Name) == "WpfApplication1Anima.g.resources");
            PEMemoryBlock block = pe.GetSectionData(pe.PEHeaders.CorHeader!.ResourcesDirectory.RelativeVirtualAddress);
            // The manifest resource Offset counts from the start of the CLR resources directory.
            BlobReader blob = block.GetReader((int)gResources.Offset, block.Length - (int)gResources.Offset);
            // Each embedded resource starts with a 4-byte length, read first so exactly its bytes
            // are taken.
            byte[] data = blob.ReadBytes(blob.ReadInt32());
            using var reader = new ResourceReader(new MemoryStream(data));
            foreach (DictionaryEntry entry in reader)
            {
                keys.Add((string)entry.Key);
            }
        }

        Assert.All(expected, path => Assert.Contains(path, keys));
    }
}
