/*
 * Checks that Logger.Log appends stamped lines, in call order, to a dated file per application and
 * software under c:\tempFiles, polling because writing lags the call.
 */
using System;
using System.IO;
using System.Threading;
using _4ELogger;
using Xunit;

public class LoggerTests
{
    public LoggerTests()
    {
        // Each test runs from a fresh temporary working directory.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
    }

    private static void AssertLogged(string application, string software, params string[] contents)
    {
        var filePath = "c:\\tempFiles\\" + software + "\\" + application + "_" + DateTime.Now.ToString("yyyyMMMdd") + ".log";
        // Polls up to 100 times at 50 ms, about five seconds, until enough lines exist.
        for (var i = 0; i < 100 && !(File.Exists(filePath) && File.ReadAllLines(filePath).Length >= contents.Length); i++)
            Thread.Sleep(50);
        var lines = File.ReadAllLines(filePath);
        Assert.Equal(contents.Length, lines.Length);
        for (var i = 0; i < lines.Length; i++)
            Assert.Matches(@"^\d\d-\d\d-\d\d - \d\d:\d\d:\d\d \d{4} - " + contents[i] + "$", lines[i]);
    }

    [Fact]
    public void LogAppendsStampedLinesInCallOrderToTheirOwnFiles()
    {
        Logger.Log("first", "A", "Soft");
        Logger.Log("second", "B", "Soft");
        Logger.Log("third", "A", "Other");
        Logger.Log("fourth", "A", "Soft");
        AssertLogged("A", "Soft", "first", "fourth");
        AssertLogged("B", "Soft", "second");
        AssertLogged("A", "Other", "third");
    }

    [Fact]
    public void LineWhoseFileCannotBeWrittenIsDroppedAlone()
    {
        // The slash makes the path point into a missing subfolder.
        Logger.Log("lost", "no/such", "S");
        Logger.Log("kept", "A", "S");
        AssertLogged("A", "S", "kept");
    }
}
