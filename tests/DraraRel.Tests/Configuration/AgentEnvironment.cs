using DraraRel.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Win32;

namespace DraraRel.Tests.Configuration;

/// <summary>
/// Points the agent at a test environment and clears what the tests write: the writable settings file, the logs,
/// the registry key and the settings files beside the program.
/// </summary>
public sealed class AgentEnvironment : IDisposable
{
    public const string Name = "Testing";
    private readonly Dictionary<string, string?> _besideProgram = new();

    /// <summary>
    /// The variable is set before detection, which picks the content root and registry key from it;
    /// Clear then removes whatever an earlier run left there.
    /// </summary>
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
        key.Flush(); // Mono writes its registry files later; another handle to the key reads the file.
    }

    /// <summary>
    /// Only the first write records the file's prior content, so Dispose restores the file as it
    /// was before the test however often it is rewritten; null means there was no file.
    /// </summary>
    public void WriteBesideProgram(string fileName, string json)
    {
        var path = Path.Combine(AppContext.BaseDirectory, fileName);
        if (!_besideProgram.ContainsKey(path))
            _besideProgram[path] = File.Exists(path) ? File.ReadAllText(path) : null;
        File.WriteAllText(path, json);
    }

    /// <summary>
    /// Builds a host. Under Mono, two handles opened on one registry key at once can drop each other's view of it,
    /// and the registry provider's watch thread opens the key while the first load runs: build again on that error,
    /// and load the configuration again once the thread has gone to sleep.
    /// </summary>
    public static IHost Build(Func<HostApplicationBuilder> create)
    {
        // At most three builds: the IOException of the third one propagates.
        for (var attempt = 1; ; attempt++)
        {
            try
            {
                var host = create().Build();
                Thread.Sleep(200);
                ((IConfigurationRoot)host.Services.GetRequiredService<IConfiguration>()).Reload();
                return host;
            }
            catch (IOException) when (attempt < 3)
            {
            }
        }
    }

    /// <summary>
    /// Polls every 100 ms for up to 15 s and returns the last value read even when the condition
    /// never held, so callers assert on the result.
    /// </summary>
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
        // Values only: Mono's registry keeps handing out a deleted key while other handles to it live.
        using (var key = Registry.LocalMachine.CreateSubKey(RegistryKey))
        {
            foreach (var value in key.GetValueNames())
                key.DeleteValue(value);
            key.Flush();
        }

        // File.Delete does nothing when the file does not exist, so a test that wrote no settings
        // can still clear.
        File.Delete(WritableSettingsFile);
        foreach (var log in Directory.GetFiles(LogDirectory))
            File.Delete(log);
    }

    public void Dispose()
    {
        Clear();
        foreach (var file in _besideProgram)
        {
            // A null content means the file did not exist before the test, so it is removed rather
            // than rewritten.
            if (file.Value is null) File.Delete(file.Key);
            else File.WriteAllText(file.Key, file.Value);
        }

        Environment.SetEnvironmentVariable("SELLALIX__ENVIRONMENT", null);
    }
}
