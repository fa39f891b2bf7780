using DraraRel.Configuration;
using Microsoft.Win32;

namespace DraraRel.Tests.Configuration;

/// <summary>
/// Points the agent at a test environment and clears what the tests write: the writable settings file, the logs,
/// the registry key and the settings files beside the program.
/// </summary>
internal sealed class AgentEnvironment : IDisposable
{
    public const string Name = "Testing";
    private readonly Dictionary<string, string?> _besideProgram = new();

    public AgentEnvironment(string name = Name)
    {
        Environment.SetEnvironmentVariable("SELLALIX__ENVIRONMENT", name);
        (_, ContentRoot, RegistryKey) = SellalixEnvironmentInformationDetector.GetHostEnvironmentInformation();
        Clear();
    }

    public string ContentRoot { get; }
    public string RegistryKey { get; }
    public string LogDirectory => Path.Combine(ContentRoot, "Logs");
    public string WritableSettingsFile => Path.Combine(ContentRoot, "Settings", "appsettings.json");

    public void WriteSettings(string json) => File.WriteAllText(WritableSettingsFile, json);

    public void SetRegistry(string name, string value)
    {
        using var key = Registry.LocalMachine.CreateSubKey(RegistryKey);
        key.SetValue(name, value);
    }

    public void WriteBesideProgram(string fileName, string json)
    {
        var path = Path.Combine(AppContext.BaseDirectory, fileName);
        if (!_besideProgram.ContainsKey(path))
            _besideProgram[path] = File.Exists(path) ? File.ReadAllText(path) : null;
        File.WriteAllText(path, json);
    }

    public static T WaitFor<T>(Func<T> read, Func<T, bool> until)
    {
        var deadline = DateTime.UtcNow.AddSeconds(15);
        var value = read();
        while (!until(value) && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(100);
            value = read();
        }

        return value;
    }

    private void Clear()
    {
        Registry.LocalMachine.DeleteSubKeyTree(RegistryKey, false);
        File.Delete(WritableSettingsFile);
        foreach (var log in Directory.GetFiles(LogDirectory))
            File.Delete(log);
    }

    public void Dispose()
    {
        Clear();
        foreach (var file in _besideProgram)
        {
            if (file.Value is null) File.Delete(file.Key);
            else File.WriteAllText(file.Key, file.Value);
        }

        Environment.SetEnvironmentVariable("SELLALIX__ENVIRONMENT", null);
    }
}
