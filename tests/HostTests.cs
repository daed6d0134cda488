// What the tests of the host's scenes share: each starts from a first run, with what the host
// prints kept. The engine stand-in is static, so the tests run one at a time.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTests {
    protected readonly StringWriter output = new StringWriter();

    protected HostTests() {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
    }

    protected int Count(string line) {
        return Regex.Matches(output.ToString(), "^" + line + "$", RegexOptions.Multiline).Count;
    }
}
