#:project ../src/4ELogger.csproj
using _4ELogger;

foreach (var line in args)
    Logger.Log(line, "Example", "4ELogger");
// Each line is written by a background thread, which a process exit can stop.
Thread.Sleep(500);
Console.Write(File.ReadAllText("c:\\tempFiles\\4ELogger\\Example_" + DateTime.Now.ToString("yyyyMMMdd") + ".log"));
