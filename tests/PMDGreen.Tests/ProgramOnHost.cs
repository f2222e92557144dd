using PMDGreen.UI;
using Socotra;

namespace PMDGreen.Tests;

// The program from its start on the text host, with the data folder in a folder of the test's own.
// Input and the data folder's variable are static, so the tests that use this run in the Runtime collection.
public abstract class ProgramOnHost : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    protected readonly TextHost host;
    protected readonly Launcher launcher;
    protected string tree;

    protected ProgramOnHost()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        (host, launcher) = Start();
    }

    public virtual void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        Directory.Delete(data, true);
    }

    /// <summary>Starts the program again on a new host, as at the next start.</summary>
    protected static (TextHost, Launcher) Start()
    {
        var host = new TextHost(TextReader.Null, TextWriter.Null);
        return (host, Program.Start(host));
    }

    protected string Run(params string[] commands)
    {
        foreach (var command in commands)
            host.Execute(command);
        return tree = host.Print();
    }
}
