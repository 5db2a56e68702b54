// Turns each Assets/Data/<TABLE>.json (a list of rows) into Assets/Resources/Data/<TABLE>.bytes:
// the rows go into the game's own table class <TABLE> (its Para map, keyed by ID) and protobuf-net
// writes it, so the file is what DataLoader.Load<TABLE>() reads.
// A data file in a folder, Assets/Data/<path>/<Class>/<name>.json (one object of the game's class <Class>, e.g.
// Skills/SkillData/1001.json), becomes Assets/Resources/<path>/<Class>/<name>.bytes, what
// DataLoaderCommon.Load<Class>("<path>/<Class>/", name) reads. Enum values may be written by name.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

static class Program
{
    static int Main(string[] args)
    {
        string assets = args.Length > 0 ? args[0] : FindAssets();
        var game = typeof(DataLoader).Assembly;
        var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
        Directory.CreateDirectory(Path.Combine(assets, "Resources", "Data"));
        foreach (string json in Directory.GetFiles(Path.Combine(assets, "Data"), "*.json").OrderBy(f => f))
        {
            string name = Path.GetFileNameWithoutExtension(json);
            Type table = game.GetTypes().Single(t => t.Name == name && t.GetMethod("AddItem") != null);
            Type row = game.GetTypes().Single(t => t.Name == name + "_DATA" && t.Namespace == table.Namespace);
            object data = Activator.CreateInstance(table);
            int count = 0;
            foreach (JsonElement e in JsonDocument.Parse(File.ReadAllText(json)).RootElement.EnumerateArray())
            {
                table.GetMethod("AddItem").Invoke(data, new[] { e.GetProperty("ID").GetInt32(), e.Deserialize(row, options) });
                count++;
            }
            string bytes = Path.Combine(assets, "Resources", "Data", name + ".bytes");
            using (var file = File.Create(bytes))
                ProtoBuf.Serializer.NonGeneric.Serialize(file, data);
            Console.WriteLine(name + ": " + count + " rows");
        }
        string dataDir = Path.Combine(assets, "Data");
        foreach (string json in Directory.GetFiles(dataDir, "*.json", SearchOption.AllDirectories).Where(f => Path.GetDirectoryName(f) != dataDir).OrderBy(f => f))
        {
            string folder = Path.GetDirectoryName(Path.GetRelativePath(dataDir, json));
            Type type = game.GetTypes().Single(t => t.Name == Path.GetFileName(folder));
            string bytes = Path.Combine(assets, "Resources", folder, Path.GetFileNameWithoutExtension(json) + ".bytes");
            Directory.CreateDirectory(Path.GetDirectoryName(bytes));
            using (var file = File.Create(bytes))
                ProtoBuf.Serializer.NonGeneric.Serialize(file, JsonSerializer.Deserialize(File.ReadAllText(json), type, options));
            Console.WriteLine(Path.Combine(folder, Path.GetFileName(json)));
        }
        return 0;
    }

    static string FindAssets()
    {
        for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Data"))) return Path.Combine(d.FullName, "Assets");
        throw new DirectoryNotFoundException("Assets/Data");
    }
}
