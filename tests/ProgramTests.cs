using System;
using System.IO;
using System.Reflection;
using Xunit;

// All in one class, so that no two tests swap the console at once.
public class ProgramTests
{
	// Runs a program's entry point as the runtime starts it, with one line on standard input; returns its output lines and what it left unread.
	private static (string[] Lines, string Unread) Run(string assemblyName)
	{
		// The console is restored in finally, so a throwing entry point leaves no swapped streams
		// for later tests.
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		// One empty line stands in for the keypress each program waits for before it exits.
		StringReader input = new StringReader("\n");
		StringWriter output = new StringWriter();
		Console.SetIn(input);
		Console.SetOut(output);
		try
		{
			// Main takes string[] args, so the empty array is wrapped as its single argument.
			Assembly.Load(assemblyName).EntryPoint.Invoke(null, new object[] { new string[0] });
		}
		finally
		{
			Console.SetIn(stdin);
			Console.SetOut(stdout);
		}
		return (output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries), input.ReadToEnd());
	}

	[Theory]
	[InlineData("ConsoleApplication2", @"^Time:\d+(\.\d{1,3})?\[s\]$")]
	[InlineData("Benchmark", @"^Time:\d{1,3}(,\d{3})*\.\d{3}\[s\]$")]
	[InlineData("tarai_net", @"^Time:\d+(\.\d{1,3})?\[s\]$")]
	public void ProgramPrintsTaraiAndTimeThenReadsALine(string assemblyName, string timePattern)
	{
		var (lines, unread) = Run(assemblyName);
		Assert.Collection(lines, line => Assert.Equal("12", line), line => Assert.Matches(timePattern, line));
		// Empty means the program consumed the one input line.
		Assert.Equal("", unread);
	}

	[Fact]
	public void PhpDispatchStubReadsXYZFromTheFrameInOrder()
	{
		// tarai(3, 1, 2) is 2 and tarai(2, 3, 1) is 3; every other order of the frame's arguments misses one of them.
		Assert.Equal(2, App.Benchmark.TaraiScript.tarai(null, new PHP.Core.PhpStack(null, 3, 1, 2)));
		Assert.Equal(3, App.Benchmark.TaraiScript.tarai(null, new PHP.Core.PhpStack(null, 2, 3, 1)));
	}
}
