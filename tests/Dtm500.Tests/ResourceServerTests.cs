/*
 * Writes four small tables (Lib, Lib.de-DE, Device, Device.de-DE) to a temp folder and points the
 * registry values at them, so each test checks against known texts how ResourceServer chooses a
 * culture table and falls back to the neutral one. It also checks that an id found in no table
 * comes back unchanged. xUnit builds a new instance per test, so the constructor's setup runs
 * before each test and Dispose undoes it afterwards.
 */
using System;
using System.IO;
using System.Resources;
using DRAVEVIO.DTM500.Library;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The ResourceServer reads the folder and base name of its tables from
/// HKLM\SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\ResourceInfo. These tests point that key at small tables
/// of their own in a temp folder and put the old values back afterwards.
/// </summary>
[Collection("Registry")]
public class ResourceServerTests : IDisposable
{
    private const string InfoKey = @"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\ResourceInfo";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ResourceServerTests" + Guid.NewGuid().ToString("N"));
    private readonly object oldLocation;
    private readonly object oldNameSpace;
    private readonly bool rootWasThere;

    public ResourceServerTests()
    {
        Directory.CreateDirectory(folder);
        WriteTable("Lib", "Greeting", "Hello", "OnlyDefault", "Default text");
        WriteTable("Lib.de-DE", "Greeting", "Hallo");
        // The neutral Device table is written empty, so DeviceText exists only in the German
        // Device table.
        WriteTable("Device");
        WriteTable("Device.de-DE", "DeviceText", "Geraet");
        // Checked before CreateSubKey below creates the key, so Dispose knows whether the whole
        // tree was made by this test.
        using (RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DRAVEVIO"))
            rootWasThere = root != null;
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InfoKey))
        {
            oldLocation = key.GetValue("ResourceLocation");
            oldNameSpace = key.GetValue("ResourceNameSpace");
            key.SetValue("ResourceLocation", folder);
            key.SetValue("ResourceNameSpace", "Lib");
        }
    }

    public void Dispose()
    {
        // A tree this test created is removed entirely; an existing one only gets its two values
        // back.
        if (!rootWasThere)
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\DRAVEVIO", false);
        else
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InfoKey))
            {
                Restore(key, "ResourceLocation", oldLocation);
                Restore(key, "ResourceNameSpace", oldNameSpace);
            }
        }
        Directory.Delete(folder, true);
    }

    [Fact]
    public void CultureTableIsReadAndFallsBackToTheDefaultTable()
    {
        IResourceServer server = new ResourceServer("de-DE");
        Assert.Equal("Hallo", server.GetString("Greeting"));
        Assert.Equal("Default text", server.GetString("OnlyDefault"));
        Assert.Equal("Unknown_Id", server.GetString("Unknown_Id"));

        // No fr-FR table exists here, so the neutral Lib table answers with "Hello".
        server.SetCulture("fr-FR");
        Assert.Equal("Hello", server.GetString("Greeting"));
        // SetCulture also takes a numeric culture id: 0x407 is de-DE, so the German table answers
        // again.
        server.SetCulture(0x407);
        Assert.Equal("Hallo", server.GetString("Greeting"));
    }

    [Fact]
    public void NamedTableIsReadFromTheSameFolder()
    {
        IResourceServer server = new ResourceServer(0x407);
        Assert.Equal("Geraet", server.GetStringFromFile("DeviceText", "Device"));
        // An id that the named table lacks comes back as itself, which sends the callers on to the
        // library table.
        Assert.Equal("Greeting", server.GetStringFromFile("Greeting", "Device"));
    }

    private void WriteTable(string name, params string[] idsAndTexts)
    {
        using (ResourceWriter writer = new ResourceWriter(Path.Combine(folder, name + ".resources")))
        {
            // The arguments come in id/text pairs: even positions are ids, the following odd
            // positions their texts.
            for (int i = 0; i < idsAndTexts.Length; i += 2)
                writer.AddResource(idsAndTexts[i], idsAndTexts[i + 1]);
        }
    }

    private static void Restore(RegistryKey key, string name, object value)
    {
        // A null old value means the name was absent before, so it is deleted, with no error if it
        // is already gone.
        if (value == null)
            key.DeleteValue(name, false);
        else
            key.SetValue(name, value);
    }
}
